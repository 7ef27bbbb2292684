using System;

namespace CncView.Geometry
{
    /// <summary>
    /// Infinite line through a point in the direction of an angle in radians.
    /// </summary>
    public class Line
    {
        public Line(Point2D point, double angle)
        {
            Point = point;
            Angle = angle;
        }

        public double Angle { get; }

        public Point2D Point { get; }

        /// <summary>
        /// Crossing point of two lines; parallel lines have none and give NaN coordinates.
        /// </summary>
        public static Point2D Intersection(Line l1, Line l2)
        {
            double dx1 = Math.Cos(l1.Angle), dy1 = Math.Sin(l1.Angle);
            double dx2 = Math.Cos(l2.Angle), dy2 = Math.Sin(l2.Angle);
            double det = dx1 * dy2 - dy1 * dx2;
            if (Math.Abs(det) < 1e-12) return new Point2D(double.NaN, double.NaN);
            double t = ((l2.Point.X - l1.Point.X) * dy2 - (l2.Point.Y - l1.Point.Y) * dx2) / det;
            return Point2D.Move(l1.Point, l1.Angle, t);
        }
    }
}
