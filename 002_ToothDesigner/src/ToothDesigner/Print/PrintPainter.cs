/*
 * Carries out the IPainter drawing calls on a print page's Graphics, so a drawing can go to paper
 * the same way it goes to the screen. Overloads without a pen argument use the current pen name,
 * _pen, which is held in the base class. Named pens, brushes and fonts are looked up in the static
 * tables that Painter also uses. Overloads that take a Pen pass it straight through, and this
 * class never disposes that pen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using CncView.XyzDrawing;

namespace ToothDesigner.Print
{
    /// <summary>
    /// Draws on a print page's Graphics what Painter draws into a bitmap, with Painter's pens,
    /// brushes and fonts (or the palette's, when one is set). The page's transform and clip are
    /// left to the caller, and the Graphics stays the caller's.
    /// </summary>
    internal class PrintPainter : PainterBase, IPainter, IDisposable
    {
        // Print and screen draw with the same objects.
        private static readonly Dictionary<NamedPen, Pen> NamedPens = Painter.NamedPens;
        /// <summary>
        /// These are the same dictionary instances that Painter holds, so a change or disposal here
        /// also changes what the screen draws.
        /// </summary>
        private static readonly Dictionary<NamedBrush, Brush> NamedBrushes = Painter.NamedBrushes;
        private static readonly Dictionary<NamedFont, Font> NamedFonts = Painter.NamedFonts;
        private static readonly List<Brush> IndexedBrushes = Painter.IndexedBrushes;

        /// <summary>
        /// Borrowed from the caller, and left unchanged apart from what is drawn on it.
        /// </summary>
        private readonly Graphics _context;

        public PrintPainter(Graphics graphics, Transformations transformations)
            : base(transformations)
        {
            _context = graphics;
            // Until the pen name is changed, the overloads that take no pen draw with
            // NamedPen.None.
            _pen = NamedPen.None;
        }

        /// <summary>
        /// Nothing is released here: the Graphics belongs to the caller, and the pens, brushes and
        /// fonts are shared with Painter.
        /// </summary>
        public void Dispose()
        {
        }

        public void DrawArc(Rectangle rect, float startAngle, float sweepAngle)
        {
            _context.DrawArc(PenOf(_pen, NamedPens), rect, startAngle, sweepAngle);
        }

        public void DrawEllipse(float x, float y, float width, float height)
        {
            _context.DrawEllipse(PenOf(_pen, NamedPens), x, y, width, height);
        }

        public void DrawEllipse(Rectangle rect)
        {
            _context.DrawEllipse(PenOf(_pen, NamedPens), rect);
        }

        public void DrawImage(Image image, Point[] destPoints, Rectangle srcRect, GraphicsUnit srcUnit, ImageAttributes imageAttr)
        {
            _context.DrawImage(image, destPoints, srcRect, srcUnit, imageAttr);
        }

        public void DrawLine(Point pt1, Point pt2)
        {
            _context.DrawLine(PenOf(_pen, NamedPens), pt1, pt2);
        }

        public void DrawLine(Pen pen, Point pt1, Point pt2)
        {
            _context.DrawLine(pen, pt1, pt2);
        }

        public void DrawLine(Point pt1, Point pt2, int alpha)
        {
            // AlphaPenOf gives a pen that exists only for this call, so the using block disposes
            // it after the single line is drawn.
            using (var alphaPen = AlphaPenOf(_pen, NamedPens, alpha))
            {
                _context.DrawLine(alphaPen, pt1, pt2);
            }
        }

        public void DrawLine(int x1, int y1, int x2, int y2)
        {
            _context.DrawLine(PenOf(_pen, NamedPens), x1, y1, x2, y2);
        }

        public void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
        {
            _context.DrawLine(pen, x1, y1, x2, y2);
        }

        public void DrawPath(NamedPen penName, NamedBrush brushName, GraphicsPath path)
        {
            // The fill comes first so that it does not cover the outline.
            _context.FillPath(BrushOf(brushName, NamedBrushes), path);
            _context.DrawPath(PenOf(penName, NamedPens), path);
        }

        public void DrawPolygon(Point[] points)
        {
            _context.DrawPolygon(PenOf(_pen, NamedPens), points);
        }

        public void DrawString(string s, NamedFont fontName, NamedBrush brushName, float x, float y)
        {
            // Fonts are read through the dictionary indexer, so a font name missing from
            // NamedFonts throws KeyNotFoundException.
            _context.DrawString(s, NamedFonts[fontName], BrushOf(brushName, NamedBrushes), x, y);
        }

        public void FillEllipse(int brushIndex, float x, float y, float width, float height)
        {
            _context.FillEllipse(IndexedBrushOf(brushIndex, IndexedBrushes), x, y, width, height);
        }

        public void FillEllipse(NamedBrush brushName, float x, float y, float width, float height)
        {
            _context.FillEllipse(BrushOf(brushName, NamedBrushes), x, y, width, height);
        }

        public void FillPie(NamedBrush brushName, Rectangle rect, float startAngle, float sweepAngle)
        {
            _context.FillPie(BrushOf(brushName, NamedBrushes), rect, startAngle, sweepAngle);
        }

        public void FillPolygon(NamedBrush brushName, Point[] points)
        {
            _context.FillPolygon(BrushOf(brushName, NamedBrushes), points);
        }
    }
}
