using System.Collections.Generic;
using CncView.Geometry;
using System.Drawing;

namespace CncView.XyzDrawing {

    /// <summary>
    /// Holds the current pen and a stack of saved pens, so nested SetPen and RestorePen calls undo
    /// in order.
    /// </summary>
    public class PainterBase {
        protected NamedPen _pen;

        private readonly Stack<NamedPen> _savedPens = new Stack<NamedPen>();

        protected PainterBase(Transformations transformator) {
            Transformator = transformator;
        }

        public ViewMode ActivePlane => Transformator.DrawPlane;

        public Point LastDrawPosition { get; set; }

        public double MScale => Transformator.MScale;

        public Point NewP { get; set; }

        public Point OldP { get; set; }

        public bool ReducedQuality { get; protected set; }

        public Transformations Transformator { get; }

        /// <summary>
        /// The linked workspace's palette; names it lacks are drawn from the painter's own tables.
        /// </summary>
        public IPalette Palette { get; set; }

        public CoordinateSystem Ucs => Transformator.Ucs;

        /// <summary>
        /// Throws when it has no matching SetPen.
        /// </summary>
        public void RestorePen() => _pen = _savedPens.Pop();

        public void SetPen(NamedPen pen) {
            _savedPens.Push(_pen);
            _pen = pen;
        }

        protected Pen PenOf(NamedPen name, Dictionary<NamedPen, Pen> own) =>
            Palette != null && Palette.PenObjects.TryGetValue(name, out var pen) ? pen : own[name];

        protected Brush BrushOf(NamedBrush name, Dictionary<NamedBrush, Brush> own) =>
            Palette != null && Palette.BrushObjects.TryGetValue(name, out var brush) ? brush : own[name];

        /// <summary>
        /// A new pen, owned by the caller, with the named pen's colour at the given alpha.
        /// </summary>
        protected Pen AlphaPenOf(NamedPen name, Dictionary<NamedPen, Pen> own, int alpha) {
            if (Palette != null && Palette.PenObjects.ContainsKey(name)) return Palette.CreateAlphaPen(name, alpha);
            var pen = own[name];
            return new Pen(Color.FromArgb(alpha, pen.Color), pen.Width);
        }

        /// <summary>
        /// The index wraps around the list; a negative index throws.
        /// </summary>
        protected Brush IndexedBrushOf(int index, List<Brush> own) {
            IReadOnlyList<Brush> brushes = Palette?.IndexedBrushObjects.Count > 0 ? Palette.IndexedBrushObjects : own;
            return brushes[index % brushes.Count];
        }
    }
}
