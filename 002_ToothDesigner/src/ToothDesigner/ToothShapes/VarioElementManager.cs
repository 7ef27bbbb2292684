/*
 * Ties a drawing element manager to one tooth index; its app-specific visibility check returns
 * true for every element.
 */
using CncView.XyzDrawing;
using CncView.XyzDrawing.Elements;

namespace ToothDesigner.ToothShapes {
    internal class VarioElementManager : IElementManager {
        public VarioElementManager (ToothIndex index) {
            Index = index;
        }

        public ToothIndex Index { get; }

        public bool AppSpecificVisibility (DrawingElement element) => true;
    }
}
