/*
 * Declares a single check that returns a boolean for one drawing element.
 */
using CncView.XyzDrawing.Elements;

namespace CncView.XyzDrawing
{
    public interface IElementManager
    {
        bool AppSpecificVisibility(DrawingElement element);
    }
}
