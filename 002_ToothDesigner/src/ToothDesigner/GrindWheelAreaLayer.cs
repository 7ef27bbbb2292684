using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using CncView.Geometry;
using CncView.XyzDrawing;

namespace ToothDesigner
{
    /// <summary>
    /// Draws the area the grinding wheel sweeps while its centre follows Points. The path is cut
    /// into chords that stay within a pixel of it, and the wheel's move along each chord is
    /// filled as the convex hull of its outlines at both ends.
    /// </summary>
    internal class GrindWheelAreaLayer : GrindWheelLayerBase
    {
        private const double ChordTolerancePixels = 1;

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
                    PointF[] previous = null;
                    foreach (Point2D position in ChordEnds())
                    {
                        PointF[] outline = Outline(stone, new Point3D(position));
                        PointF[] hull = ConvexHull(previous == null ? outline : previous.Concat(outline));
                        if (hull.Length >= 3) area.AddPolygon(hull);
                        previous = outline;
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
        /// The path reduced to chords (Douglas-Peucker) that no path point leaves by more than the
        /// tolerance, a pixel of the current view.
        /// </summary>
        private IEnumerable<Point2D> ChordEnds()
        {
            var ends = new List<int> { 0 };
            Reduce(0, Points.Count - 1, ChordTolerancePixels / Transformations.MScale, ends);
            ends.Add(Points.Count - 1);
            return ends.Select(i => Points[i]);
        }

        private void Reduce(int first, int last, double tolerance, List<int> ends)
        {
            int farthest = -1;
            double max = tolerance;
            for (int i = first + 1; i < last; i++)
            {
                double d = Distance(Points[first], Points[last], Points[i]);
                if (d > max)
                {
                    max = d;
                    farthest = i;
                }
            }
            if (farthest < 0) return;

            Reduce(first, farthest, tolerance, ends);
            ends.Add(farthest);
            Reduce(farthest, last, tolerance, ends);
        }

        /// <summary>
        /// The wheel outline at position in drawing coordinates, with its arcs as polylines.
        /// </summary>
        private PointF[] Outline(GrindingWheelPoints stone, Point3D position)
        {
            Point[] pts = stone.Points.Select(p => ToTransformed(p, position)).ToArray();
            using (var path = new GraphicsPath())
            {
                path.AddLine(pts[0], pts[1]);
                path.AddLine(pts[1], pts[2]);
                DrawArc(path, position, stone.T1, R1, stone.Points[2], stone.Points[3]);
                DrawArc(path, position, stone.T2, R2, stone.Points[3], stone.Points[4]);
                path.AddLine(pts[4], pts[5]);
                path.AddLine(pts[5], pts[7]);
                path.AddLine(pts[7], pts[8]);
                path.AddLine(pts[8], pts[6]);
                return path.PathPoints;
            }
        }

        /// <summary>
        /// Distance of p from the segment a-b.
        /// </summary>
        private static double Distance(Point2D a, Point2D b, Point2D p)
        {
            double dx = b.X - a.X;
            double dy = b.Y - a.Y;
            double squared = dx * dx + dy * dy;
            double t = squared == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / squared));
            return Point2D.Distance(p, new Point2D(a.X + t * dx, a.Y + t * dy));
        }

        /// <summary>
        /// Monotone chain; every hull turns the same way, so the winding fill gives their union.
        /// </summary>
        private static PointF[] ConvexHull(IEnumerable<PointF> points)
        {
            PointF[] p = points.Distinct().OrderBy(x => x.X).ThenBy(x => x.Y).ToArray();
            if (p.Length < 3) return p;
            var hull = new PointF[2 * p.Length];
            int k = 0;
            for (int i = 0; i < p.Length; i++)
            {
                while (k >= 2 && Cross(hull[k - 2], hull[k - 1], p[i]) <= 0) k--;
                hull[k++] = p[i];
            }
            for (int i = p.Length - 2, lower = k + 1; i >= 0; i--)
            {
                while (k >= lower && Cross(hull[k - 2], hull[k - 1], p[i]) <= 0) k--;
                hull[k++] = p[i];
            }
            return hull.Take(k - 1).ToArray();
        }

        private static double Cross(PointF o, PointF a, PointF b) => (a.X - o.X) * (double)(b.Y - o.Y) - (a.Y - o.Y) * (double)(b.X - o.X);
    }
}
