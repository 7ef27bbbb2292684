/*
 * Mirrors Painter's drawing calls without producing any pixels: it keeps only the image's size for
 * the bounds test, never creates a Graphics and leaves the image untouched. Each call still runs
 * the same bounds test, raises the same counters and resolves the same pens, brushes and fonts. A
 * drawing pass run against it therefore counts primitives and hits missing names exactly as a real
 * pass would. The objects it resolves are fetched and then dropped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace CncView.XyzDrawing {
    public class PainterDummy : PainterBase, IDisposable, IPainter {

        private readonly Rectangle _bounds;
        private readonly string _id;

        private int _statsArcs;
        private int _statsEllipses;
        private int _statsFilledEllipses;
        private int _statsFilledPolygons;
        private int _statsLines;
        private int _statsPolygons;

        private readonly Stopwatch _stopwatch = new Stopwatch();

        // The same tables as Painter, so an unknown key fails the same way.
        private static readonly List<Brush> IndexedBrushes = Painter.IndexedBrushes;

        private static readonly Dictionary<NamedBrush, Brush> NamedBrushes = Painter.NamedBrushes;

        private static readonly Dictionary<NamedFont, Font> NamedFonts = Painter.NamedFonts;

        private static readonly Dictionary<NamedPen, Pen> NamedPens = Painter.NamedPens;

        /// <summary>
        /// Only image.Width and image.Height are read; the image is neither drawn on nor disposed
        /// here.
        /// </summary>
        public PainterDummy(string id, Image image, Transformations transformator, bool reducedQuality)
            : base(transformator) {
            _id = id;
            _stopwatch.Start();
            ReducedQuality = reducedQuality;

            _bounds = new Rectangle(0, 0, image.Width, image.Height);

            // Starts with the None pen, as Painter does, so SetPen and RestorePen sequences behave
            // the same.
            _pen = NamedPen.None;
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void DrawArc(Rectangle rect, float startAngle, float sweepAngle) {
            if (!CheckBoundingRect(rect)) {
                return;
            }

            _statsArcs++;

            // The lookup is kept for its effect: an unknown pen name throws here just as it would
            // in Painter.
            var pen = PenOf(_pen, NamedPens);
        }

        public void DrawEllipse(float x, float y, float width, float height) {
            if (!CheckBoundingRectEllipse(x, y, width, height)) {
                return;
            }

            _statsEllipses++;

            var pen = PenOf(_pen, NamedPens);
        }

        public void DrawEllipse(Rectangle rect) {
            if (!CheckBoundingRect(rect)) {
                return;
            }

            _statsEllipses++;

            var pen = PenOf(_pen, NamedPens);
        }

        /// <summary>
        /// Matches Painter, which also neither bounds-tests nor counts images; nothing is done
        /// here.
        /// </summary>
        public void DrawImage(Image image, Point[] destPoints, Rectangle srcRect, GraphicsUnit srcUnit, ImageAttributes imageAttr) {
        }

        public void DrawLine(Point pt1, Point pt2) {
            if (!CheckBoundingRect(pt1, pt2)) {
                return;
            }

            _statsLines++;

            var pen = PenOf(_pen, NamedPens);
        }

        /// <summary>
        /// The pen passed in is neither resolved nor touched; only the line is counted.
        /// </summary>
        public void DrawLine(Pen pen, Point pt1, Point pt2) {
            if (!CheckBoundingRect(pt1, pt2)) {
                return;
            }

            _statsLines++;
        }

        public void DrawLine(Point pt1, Point pt2, int alpha) {
            if (!CheckBoundingRect(pt1, pt2)) {
                return;
            }

            _statsLines++;

            // AlphaPenOf creates a new pen, so it is disposed at once rather than left for the
            // finalizer.
            AlphaPenOf(_pen, NamedPens, alpha).Dispose();
        }

        public void DrawLine(int x1, int y1, int x2, int y2) {
            if (!CheckBoundingRect(x1, x2, y1, y2)) {
                return;
            }

            _statsLines++;

            var pen = PenOf(_pen, NamedPens);
        }

        public void DrawLine(Pen pen, int x1, int y1, int x2, int y2) {
            if (!CheckBoundingRect(x1, x2, y1, y2)) {
                return;
            }

            _statsLines++;
        }

        public void DrawPath(NamedPen penName, NamedBrush brushName, GraphicsPath path) {
            // The path bounds are still computed, so a null path throws here as it would in
            // Painter.
            if (!CheckBoundingRectEllipse(path.GetBounds())) {
                return;
            }

            _statsFilledPolygons++;

            var brush = BrushOf(brushName, NamedBrushes);
            var pen = PenOf(penName, NamedPens);
        }

        /// <summary>
        /// DrawPolygon and FillPolygon are counted without any bounds test, as in Painter.
        /// </summary>
        public void DrawPolygon(Point[] points) {
            _statsPolygons++;

            var pen = PenOf(_pen, NamedPens);
        }

        public void DrawString(string s, NamedFont fontName, NamedBrush brushName, float x, float y) {
            var brush = BrushOf(brushName, NamedBrushes);
            // The font is indexed directly, so an unknown NamedFont throws KeyNotFoundException,
            // as in Painter.
            var font = NamedFonts[fontName];
        }

        public void FillEllipse(int brushIndex, float x, float y, float width, float height) {
            if (!CheckBoundingRectEllipse(x, y, width, height)) {
                return;
            }

            _statsFilledEllipses++;

            // Wraps the index as Painter does; e.g. index 4 picks entry 1 (4 % 3) of the three
            // built-in brushes.
            var brush = IndexedBrushOf(brushIndex, IndexedBrushes);
        }

        public void FillEllipse(NamedBrush brushName, float x, float y, float width, float height) {
            if (!CheckBoundingRectEllipse(x, y, width, height)) {
                return;
            }

            _statsFilledEllipses++;

            var brush = BrushOf(brushName, NamedBrushes);
        }

        /// <summary>
        /// Bounds-tested but, as in Painter, not counted.
        /// </summary>
        public void FillPie(NamedBrush brushName, Rectangle rect, float startAngle, float sweepAngle) {
            if (!CheckBoundingRect(rect)) {
                return;
            }

            var brush = BrushOf(brushName, NamedBrushes);
        }

        public void FillPolygon(NamedBrush brushName, Point[] points) {
            _statsFilledPolygons++;

            var brush = BrushOf(brushName, NamedBrushes);
        }

        /// <summary>
        /// There is no Graphics to release, so both the explicit and the finalizer path only stop
        /// the stopwatch.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            _stopwatch.Stop();
        }

        #region Inner logic

        /// <summary>
        /// Copies of Painter's bounds tests, so a shape is counted here exactly when Painter would
        /// draw it.
        /// </summary>
        private bool CheckBoundingRect(int x1, int x2, int y1, int y2) {
            var xMin = Math.Min(x1, x2);
            var xMax = Math.Max(x1, x2);
            var yMin = Math.Min(y1, y2);
            var yMax = Math.Max(y1, y2);
            var rectF = new RectangleF(xMin, yMin, xMax - xMin, yMax - yMin);
            rectF.Inflate(1, 1);

            return rectF.IntersectsWith(_bounds);
        }

        private bool CheckBoundingRect(Point p1, Point p2) => CheckBoundingRect(p1.X, p2.X, p1.Y, p2.Y);

        private bool CheckBoundingRect(Rectangle rect) {
            rect.Inflate(1, 1);
            return rect.IntersectsWith(_bounds);
        }

        private bool CheckBoundingRectEllipse(float x, float y, float width, float height) {
            var rectF = new RectangleF(x, y, width, height);
            rectF.Inflate(1, 1);
            return rectF.IntersectsWith(_bounds);
        }

        private bool CheckBoundingRectEllipse(RectangleF rectF) => CheckBoundingRectEllipse(rectF.X, rectF.Y, rectF.Width, rectF.Height);

        /// <summary>
        /// Runs only if Dispose was never called.
        /// </summary>
        ~PainterDummy() {
            Dispose(false);
        }

        #endregion
    }
}
