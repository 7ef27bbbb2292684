/*
 * Declares the drawing surface that drawable objects receive: IPainting.Paint is handed an
 * IPainter, which exposes the active plane, scale, transformations and coordinate system next to
 * the drawing calls. Draw calls either take an explicit Pen or name their pen, brush or font
 * through the NamedPen, NamedBrush and NamedFont enums. Overloads without a pen draw with the
 * current pen, which SetPen and RestorePen manage. IToolPositionDisplay holds a 3D position and a
 * tool radius.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using CncView.Geometry;

namespace CncView.XyzDrawing
{
    public interface IPainter
    {
        ViewMode ActivePlane { get; }
        Point LastDrawPosition { get; set; }
        double MScale { get; }
        Point NewP { get; set; }
        Point OldP { get; set; }
        bool ReducedQuality { get; }
        Transformations Transformator { get; }
        CoordinateSystem Ucs { get; }
        void DrawArc(Rectangle rect, float startAngle, float sweepAngle);
        void DrawEllipse(float x, float y, float width, float height);
        void DrawEllipse(Rectangle rect);
        void DrawImage(Image image, Point[] destPoints, Rectangle srcRect, GraphicsUnit srcUnit, ImageAttributes imageAttr);
        void DrawLine(Point pt1, Point pt2);
        void DrawLine(Pen pen, Point pt1, Point pt2);
        /// <summary>
        /// Draws with the current pen's colour at the given alpha, 0 to 255.
        /// </summary>
        void DrawLine(Point pt1, Point pt2, int alpha);
        void DrawLine(int x1, int y1, int x2, int y2);
        void DrawLine(Pen pen, int x1, int y1, int x2, int y2);
        /// <summary>
        /// Fills the path with the brush, then outlines it with the pen.
        /// </summary>
        void DrawPath(NamedPen penName, NamedBrush brushName, GraphicsPath path);
        void DrawPolygon(Point[] points);
        void DrawString(string s, NamedFont fontName, NamedBrush brushName, float x, float y);
        /// <summary>
        /// Takes the brush as a plain integer index, unlike the overload below, which takes a
        /// NamedBrush.
        /// </summary>
        void FillEllipse(int brushIndex, float x, float y, float width, float height);
        void FillEllipse(NamedBrush brushName, float x, float y, float width, float height);
        void FillPie(NamedBrush brushName, Rectangle rect, float startAngle, float sweepAngle);
        void FillPolygon(NamedBrush brushName, Point[] points);
        void RestorePen();
        void SetPen(NamedPen pen);
    }
    /// <summary>
    /// Implemented by objects that draw themselves with whatever painter they are given.
    /// </summary>
    public interface IPainting
    {
        void Paint(IPainter painter);
    }

    public interface IToolPositionDisplay
    {
        Point3D Position { get; set; }
        double ToolRadius { get; set; }
    }
}
