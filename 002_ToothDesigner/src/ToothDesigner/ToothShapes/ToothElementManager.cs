/*
 * Reports every drawing element as visible, so this manager never hides any element.
 */
using CncView.XyzDrawing;
using CncView.XyzDrawing.Elements;

namespace ToothDesigner.ToothShapes
{
    internal class ToothElementManager : IElementManager
    {
        public bool AppSpecificVisibility(DrawingElement element) => true;
    }
}
