using System;

namespace CncView.Geometry
{
    /// <summary>
    /// Immutable point in a plane; default is the origin.
    /// </summary>
    public readonly struct Point2D
    {
        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }

        /// <summary>
        /// Moves b a distance d in direction alpha in radians; a negative d moves the opposite way.
        /// </summary>
        public static Point2D Move(in Point2D b, double alpha, double d)
        {
            return new Point2D(b.X + d * Math.Cos(alpha), b.Y + d * Math.Sin(alpha));
        }

        public static double Distance(in Point2D a, in Point2D b)
        {
            double dx = a.X - b.X;
            double dy = a.Y - b.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        public static Point2D operator +(Point2D a, Point2D b) => new Point2D(a.X + b.X, a.Y + b.Y);

        public static Point2D operator -(Point2D a, Point2D b) => new Point2D(a.X - b.X, a.Y - b.Y);

        public override string ToString()
        {
            return "(" + X.ToString("F3") + "," + Y.ToString("F3") + ")";
        }
    }
}
