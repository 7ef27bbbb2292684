/*
 * Draws 2D primitives onto a caller-supplied image through a GDI+ Graphics, which it creates in
 * the constructor and disposes in Dispose. Shape calls first test the shape's bounds, grown by 1
 * px on each side, against the image rectangle. They return silently on a miss; otherwise they
 * count the primitive and draw it. Pens and brushes are looked up by name, from the base's Palette
 * when it has the entry and otherwise from the static tables here, which PainterDummy also reads.
 * Lines and outlines use the current pen chosen with SetPen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Drawing.Text;

namespace CncView.XyzDrawing {
    public class Painter : PainterBase, IDisposable, IPainter {

        private readonly Rectangle _bounds;
        private readonly Graphics _context;

        /// <summary>
        /// Per-primitive counters, raised only for shapes that pass the bounds test.
        /// </summary>
        private int _statsArcs;
        private int _statsEllipses;
        private int _statsFilledEllipses;
        private int _statsFilledPolygons;
        private int _statsLines;
        private int _statsPolygons;

        private readonly Stopwatch _stopwatch = new Stopwatch();

        /// <summary>
        /// Fallback brushes for FillEllipse by index, used when the palette supplies no indexed
        /// brushes; with these three, index 4 picks Brown because 4 % 3 = 1.
        /// </summary>
        internal static readonly List<Brush> IndexedBrushes = new List<Brush>() { Brushes.Yellow, Brushes.Brown, Brushes.Gray };

        /// <summary>
        /// Every NamedBrush in use needs an entry here or in the palette, or the dictionary lookup
        /// throws KeyNotFoundException. The Brushes and SystemBrushes entries are shared framework
        /// objects, while the two SolidBrush entries are created once, with alpha 96 and 128 out of
        /// 255.
        /// </summary>
        internal static readonly Dictionary<NamedBrush, Brush> NamedBrushes = new Dictionary<NamedBrush, Brush>() {
            { NamedBrush.None, Brushes.Transparent },
            { NamedBrush.Black, Brushes.Black },
            { NamedBrush.White, Brushes.White },
            { NamedBrush.Yellow, Brushes.Yellow },
            { NamedBrush.Red, Brushes.Red },
            { NamedBrush.LightGray, Brushes.LightGray },
            { NamedBrush.Background, Brushes.Black },
            { NamedBrush.BackgroundHighlighted, SystemBrushes.ControlLight },
            { NamedBrush.GridText, Brushes.DimGray },
            { NamedBrush.MachineArea, Brushes.White },
            { NamedBrush.MachineSetup, Brushes.Black },
            { NamedBrush.MachineSetupHighlighted, Brushes.White },
            { NamedBrush.Material, Brushes.LightBlue },
            { NamedBrush.MaterialHighlighted, Brushes.LightSeaGreen },
            { NamedBrush.PositionText, Brushes.Black },
            { NamedBrush.Stone, new SolidBrush(Color.FromArgb(96, Color.Gray)) },
            { NamedBrush.Tool, new SolidBrush(Color.FromArgb(128, Color.Orange)) },
            { NamedBrush.ToothBase, Brushes.LightGray },
            { NamedBrush.ToothSide, Brushes.Yellow },
            { NamedBrush.ToothSideHighlighted, Brushes.Red },
            { NamedBrush.WheelCenter, Brushes.Black },
        };

        /// <summary>
        /// Fonts are looked up directly, with no palette step, so every NamedFont passed to
        /// DrawString needs an entry here or the lookup throws KeyNotFoundException.
        /// </summary>
        internal static readonly Dictionary<NamedFont, Font> NamedFonts = new Dictionary<NamedFont, Font>() {
            { NamedFont.SansSerif10, new Font(FontFamily.GenericSansSerif, 10) },
            { NamedFont.GridText, new Font(FontFamily.GenericSansSerif, 8) },
            { NamedFont.PositionText, new Font(FontFamily.GenericSansSerif, 10) },
        };

        /// <summary>
        /// These pens are created once and shared by every Painter and PainterDummy, so changing
        /// one changes drawing everywhere.
        /// </summary>
        internal static readonly Dictionary<NamedPen, Pen> NamedPens = new Dictionary<NamedPen, Pen>() {
            { NamedPen.None, new Pen(Color.Transparent) },
            { NamedPen.Part, new Pen(Color.Black, 1) },
            { NamedPen.SelectedPart, new Pen(Color.Blue, 1) },
            { NamedPen.Grid, new Pen(Color.DarkGray, 1) },
            { NamedPen.Axis, new Pen(Color.Black, 1) },
            { NamedPen.Cs, new Pen(Color.Black, 2) },
            { NamedPen.Mark, new Pen(Color.Red, 1) },
            { NamedPen.G0, new Pen(Color.Red, 1) },
            { NamedPen.BackgroundHighlighted, new Pen(Color.Black, 1) },
            { NamedPen.BackgroundHighlighted1, new Pen(Color.Blue, 1) },
            { NamedPen.CsNull, new Pen(Color.Blue, 1) },
            { NamedPen.Debug, new Pen(Color.Red, 1) },
            { NamedPen.Debug1, new Pen(Color.Black, 1) },
            { NamedPen.DimLines, new Pen(Color.LightGray, 1) },
            { NamedPen.Dimmed, new Pen(Color.LightGray, 1) },
            { NamedPen.Green, new Pen(Color.Green, 1) },
            { NamedPen.GridText, new Pen(Color.DimGray, 1) },
            { NamedPen.Lines, new Pen(Color.Black, 1) },
            { NamedPen.MachineMargin, new Pen(Color.DarkGray, 2) },
            { NamedPen.MachineSetup, new Pen(Color.DarkGray, 1) },
            { NamedPen.MachineSetupHighlighted, new Pen(Color.Black, 1) },
            { NamedPen.Normal, new Pen(Color.Black, 1) },
            { NamedPen.OriginalView, new Pen(Color.Black, 1) },
            { NamedPen.Red, new Pen(Color.Red, 1) },
            { NamedPen.StoneOutline, new Pen(Color.DimGray, 1) },
            { NamedPen.Tool, new Pen(Color.DarkOrange, 1) },
            { NamedPen.ToothBase, new Pen(Color.Red, 1) },
            { NamedPen.ToothSide, new Pen(Color.Black, 1) },
            { NamedPen.ToothSideHighlighted, new Pen(Color.Black, 2) },
            { NamedPen.WheelCenter, new Pen(Color.Black, 1) },
            { NamedPen.XyzPartLines, new Pen(Color.Black, 1) },
        };

        public Painter(Image image, Transformations transformator, bool reducedQuality)
            : base(transformator) {
            _stopwatch.Start();
            ReducedQuality = reducedQuality;
            // Graphics.FromImage throws for images with an indexed pixel format.
            _context = Graphics.FromImage(image);
            // Clearing to transparent means only what is drawn afterwards shows in the image.
            _context.Clear(Color.Transparent);
            // Text is drawn without antialiasing and snapped to the pixel grid.
            _context.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;

            _bounds = new Rectangle(0, 0, image.Width, image.Height);
            _context.SetClip(_bounds);

            // NamedPen.None maps to a transparent pen in NamedPens, so lines drawn before any
            // SetPen are invisible unless the palette supplies None.
            _pen = NamedPen.None;
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The test uses the arc's whole bounding rectangle, so an arc can pass it even when its
        /// own stroke lies off the image.
        /// </summary>
        public void DrawArc(Rectangle rect, float startAngle, float sweepAngle) {
            if (!CheckBoundingRect(rect)) {
                return;
            }

            _statsArcs++;

            var pen = PenOf(_pen, NamedPens);
            _context.DrawArc(pen, rect, startAngle, sweepAngle);
        }

        public void DrawEllipse(float x, float y, float width, float height) {
            if (!CheckBoundingRectEllipse(x, y, width, height)) {
                return;
            }

            _statsEllipses++;

            var pen = PenOf(_pen, NamedPens);
            _context.DrawEllipse(pen, x, y, width, height);
        }

        public void DrawEllipse(Rectangle rect) {
            if (!CheckBoundingRect(rect)) {
                return;
            }

            _statsEllipses++;

            var pen = PenOf(_pen, NamedPens);
            _context.DrawEllipse(pen, rect);
        }

        /// <summary>
        /// There is no bounds test or count here; off-image parts fall to the clip set in the
        /// constructor.
        /// </summary>
        public void DrawImage(Image image, Point[] destPoints, Rectangle srcRect, GraphicsUnit srcUnit, ImageAttributes imageAttr) {
            _context.DrawImage(image, destPoints, srcRect, srcUnit, imageAttr);
        }

        public void DrawLine(Point pt1, Point pt2) {
            if (!CheckBoundingRect(pt1, pt2)) {
                return;
            }

            _statsLines++;

            var pen = PenOf(_pen, NamedPens);
            _context.DrawLine(pen, pt1, pt2);
        }

        /// <summary>
        /// Uses the caller's pen as given, bypassing the current pen and the palette; the caller
        /// keeps ownership of the pen.
        /// </summary>
        public void DrawLine(Pen pen, Point pt1, Point pt2) {
            if (!CheckBoundingRect(pt1, pt2)) {
                return;
            }

            _statsLines++;

            _context.DrawLine(pen, pt1, pt2);
        }

        public void DrawLine(Point pt1, Point pt2, int alpha) {
            if (!CheckBoundingRect(pt1, pt2)) {
                return;
            }

            _statsLines++;

            // AlphaPenOf returns a new pen, so the using block disposes it after the line is
            // drawn.
            using (var alphaPen = AlphaPenOf(_pen, NamedPens, alpha)) {
                _context.DrawLine(alphaPen, pt1, pt2);
            }
        }

        public void DrawLine(int x1, int y1, int x2, int y2) {
            // The helper takes x1, x2, y1, y2 in that order, unlike this method's x1, y1, x2, y2.
            if (!CheckBoundingRect(x1, x2, y1, y2)) {
                return;
            }

            _statsLines++;

            var pen = PenOf(_pen, NamedPens);
            _context.DrawLine(pen, x1, y1, x2, y2);
        }

        public void DrawLine(Pen pen, int x1, int y1, int x2, int y2) {
            if (!CheckBoundingRect(x1, x2, y1, y2)) {
                return;
            }

            _statsLines++;

            _context.DrawLine(pen, x1, y1, x2, y2);
        }

        public void DrawPath(NamedPen penName, NamedBrush brushName, GraphicsPath path) {
            if (!CheckBoundingRectEllipse(path.GetBounds())) {
                return;
            }

            // This is counted as a filled polygon; the fill comes first, so the outline is drawn
            // on top of it.
            _statsFilledPolygons++;

            _context.FillPath(BrushOf(brushName, NamedBrushes), path);
            _context.DrawPath(PenOf(penName, NamedPens), path);
        }

        /// <summary>
        /// There is no bounds test here; GDI+ clipping removes any off-image parts.
        /// </summary>
        public void DrawPolygon(Point[] points) {
            _statsPolygons++;

            var pen = PenOf(_pen, NamedPens);
            _context.DrawPolygon(pen, points);
        }

        public void DrawString(string s, NamedFont fontName, NamedBrush brushName, float x, float y) {
            var brush = BrushOf(brushName, NamedBrushes);
            var font = NamedFonts[fontName];
            _context.DrawString(s, font, brush, x, y);
        }

        public void FillEllipse(int brushIndex, float x, float y, float width, float height) {
            if (!CheckBoundingRectEllipse(x, y, width, height)) {
                return;
            }

            _statsFilledEllipses++;

            var brush = IndexedBrushOf(brushIndex, IndexedBrushes);
            _context.FillEllipse(brush, x, y, width, height);
        }

        public void FillEllipse(NamedBrush brushName, float x, float y, float width, float height) {
            if (!CheckBoundingRectEllipse(x, y, width, height)) {
                return;
            }

            _statsFilledEllipses++;

            var brush = BrushOf(brushName, NamedBrushes);
            _context.FillEllipse(brush, x, y, width, height);
        }

        /// <summary>
        /// Bounds-tested but not counted in any statistic.
        /// </summary>
        public void FillPie(NamedBrush brushName, Rectangle rect, float startAngle, float sweepAngle) {
            if (!CheckBoundingRect(rect)) {
                return;
            }

            var brush = BrushOf(brushName, NamedBrushes);
            _context.FillPie(brush, rect, startAngle, sweepAngle);
        }

        public void FillPolygon(NamedBrush brushName, Point[] points) {
            _statsFilledPolygons++;

            var brush = BrushOf(brushName, NamedBrushes);
            _context.FillPolygon(brush, points);
        }

        /// <summary>
        /// Only an explicit Dispose releases the Graphics; on the finalizer path (disposing false),
        /// other managed objects may already be finalized, so only the stopwatch is stopped.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            _stopwatch.Stop();

            if (disposing) {
                _context.Dispose();
            }
        }

        #region Inner logic

        /// <summary>
        /// Builds the normalized box of the two end points and grows it by 1 px on each side.
        /// Without this, a vertical line at x = 0 has zero width and would miss. E.g. the line (−5,
        /// 10)–(−1, 10) grows to x −6…0 and is skipped, while (−5, 10)–(0, 10) reaches x 1 and is
        /// drawn.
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

        /// <summary>
        /// rect is a copy, so Inflate does not change the caller's rectangle.
        /// </summary>
        private bool CheckBoundingRect(Rectangle rect) {
            rect.Inflate(1, 1);
            return rect.IntersectsWith(_bounds);
        }

        /// <summary>
        /// Applies the same 1 px growth to float boxes, as used for ellipses and path bounds.
        /// </summary>
        private bool CheckBoundingRectEllipse(float x, float y, float width, float height) {
            var rectF = new RectangleF(x, y, width, height);
            rectF.Inflate(1, 1);
            return rectF.IntersectsWith(_bounds);
        }

        private bool CheckBoundingRectEllipse(RectangleF rectF) => CheckBoundingRectEllipse(rectF.X, rectF.Y, rectF.Width, rectF.Height);

        /// <summary>
        /// Runs only when Dispose was not called, since Dispose suppresses finalization.
        /// </summary>
        ~Painter() {
            Dispose(false);
        }

        #endregion
    }
}
