using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using CncView.Geometry;
using CncView.XyzDrawing;

namespace ToothDesigner
{
    /// <summary>
    /// Draws the area the grinding wheel sweeps while its centre follows Points: the union of the
    /// wheel outlines at the path points, taken wherever the centre has moved at least two pixels.
    /// </summary>
    internal class GrindWheelAreaLayer : GrindWheelLayerBase
    {
        private const int MinStepPixels = 2;

        public GrindWheelAreaLayer(Transformations transformations, int bitmapMargin) : base(transformations, bitmapMargin)
        {
        }

        public override void Paint(IPainter painter, bool force)
        {
            if (!force && !Dirty) return;

            if (Visible && Points.Count > 0)
            {
                GrindingWheelPoints stone = ComputeStonePoints();
                using (var area = new GraphicsPath(FillMode.Winding))
                {
                    Point last = Point.Empty;
                    for (int i = 0; i < Points.Count; i++)
                    {
                        var position = new Point3D(Points[i]);
                        Point centre = Transformations.PhysToDraw(in position);
                        bool moved = i == 0 || i == Points.Count - 1
                                     || (centre.X - last.X) * (centre.X - last.X) + (centre.Y - last.Y) * (centre.Y - last.Y) >= MinStepPixels * MinStepPixels;
                        if (!moved) continue;

                        last = centre;
                        AddOutline(area, stone, position);
                    }
                    painter.DrawPath(NamedPen.None, NamedBrush.Material, area);
                }
            }

            Dirty = false;
        }

        public void SetPoints(IEnumerable<Point2D> points)
        {
            Points.Clear();
            Points.AddRange(points);
            Dirty = true;
        }

        /// <summary>
        /// Takes over the wheel geometry; visibility and points stay this layer's own.
        /// </summary>
        public void Sync(GrindWheelLayer wheel)
        {
            R1 = wheel.R1;
            R2 = wheel.R2;
            AngleR1R2 = wheel.AngleR1R2;
            W = wheel.W;
            InAngle = wheel.InAngle;
            OutAngle = wheel.OutAngle;
            StoneAngle = wheel.StoneAngle;
        }

        /// <summary>
        /// One closed wheel outline, in the same order as the wheel layer draws it, so all outlines
        /// turn the same way and the winding fill gives their union.
        /// </summary>
        private void AddOutline(GraphicsPath area, GrindingWheelPoints stone, Point3D position)
        {
            Point[] pts = stone.Points.Select(p => ToTransformed(p, position)).ToArray();
            area.StartFigure();
            area.AddLine(pts[0], pts[1]);
            area.AddLine(pts[1], pts[2]);
            DrawArc(area, position, stone.T1, R1, stone.Points[2], stone.Points[3]);
            DrawArc(area, position, stone.T2, R2, stone.Points[3], stone.Points[4]);
            area.AddLine(pts[4], pts[5]);
            area.AddLine(pts[5], pts[7]);
            area.AddLine(pts[7], pts[8]);
            area.AddLine(pts[8], pts[6]);
            area.CloseFigure();
        }
    }
}
