/*
 * Draws a 20-pixel axis-pen cross centered on painter.NewP, as the painter already holds it, and
 * labels it with the element's X and Y to three decimals, 5 pixels to the right and 17 above.
 */
using CncView.Geometry;

namespace CncView.XyzDrawing.Elements
{
    public class CrossElement : DrawingElement
    {
        public CrossElement(XyzPart part, Point3D pos, int inx) : base(part, pos, inx)
        {

        }

        public override void Paint(IPainter painter)
        {
            painter.SetPen(NamedPen.Axis);
            painter.DrawLine(painter.NewP.X - 10, painter.NewP.Y, painter.NewP.X + 10, painter.NewP.Y);
            painter.DrawLine(painter.NewP.X, painter.NewP.Y - 10, painter.NewP.X, painter.NewP.Y + 10);
            painter.DrawString("(" + Pos.X.ToString("F3") + "," + Pos.Y.ToString("F3") + ")", NamedFont.SansSerif10, NamedBrush.Black,
                painter.NewP.X + 5, painter.NewP.Y - 17);
            painter.RestorePen();
        }
    }
}
