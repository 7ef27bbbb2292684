/*
 * A plain 2D point whose arithmetic operators and Move return new instances, with comparisons that
 * treat coordinates within 0.001 of each other as equal.
 */
using System;
using System.Linq;

namespace Geometry2D
{
    public class   Point2D
    {
        /// <summary>
        /// These are public mutable fields, so CopyFrom or a direct write changes the instance in
        /// place, and every holder of the reference sees the change.
        /// </summary>
        public double X;
        public double Y;
        /// <summary>
        /// Near and Less apply this tolerance to each axis separately, not to the Euclidean
        /// distance.
        /// </summary>
        const double accuracy = 0.001;

        public Point2D()
        {
            X = 0;
            Y = 0;
        }

        public Point2D(double px, double py)
        {
            X = px;
            Y = py;
        }
        public Point2D(double[] pos)
        {
            X = pos[0];
            Y = pos[1];
        }
        public Point2D(Point2D p)
        {
            X = p.X;
            Y = p.Y;
        }
        public void CopyFrom(Point2D from)
        {
            X = from.X;
            Y = from.Y;
        }
        /// <summary>
        /// Steps d units from b in direction alpha (radians from +X); a negative d steps backwards.
        /// Example: Move((1,1), π/2, 2) gives (1,3).
        /// </summary>
        public static Point2D Move(Point2D b, double alpha, double d)
        {
            return new Point2D(b.X + d * Math.Cos(alpha), b.Y + d * Math.Sin(alpha));
        }
        public static Point2D operator +(Point2D a, Point2D b)
        {
            return new Point2D(a.X + b.X, a.Y + b.Y);
        }
        public static Point2D operator -(Point2D a, Point2D b)
        {
            return new Point2D(a.X - b.X, a.Y - b.Y);
        }

        public static Point2D operator *(double f, Point2D a)
        {
            return new Point2D(f * a.X, f * a.Y);
        }
        /// <summary>
        /// Both differences must be strictly under 0.001, so points exactly 0.001 apart on one axis
        /// are not near.
        /// </summary>
        public static bool Near(Point2D b1, Point2D b2)
        {
            return Math.Abs(b1.X - b2.X) < accuracy && Math.Abs(b1.Y - b2.Y) < accuracy;
        }

        /// <summary>
        /// Orders by Y first and then by X, and a Y difference within tolerance falls through to X.
        /// Example: (5, 0.0005) against (1, 0) has Y within tolerance, 5 is not less than 1, so the
        /// result is false.
        /// </summary>
        public static bool Less(Point2D b1, Point2D b2)
        {
            if (b1.Y - b2.Y < -accuracy) return true;
            if (b1.Y - b2.Y > accuracy) return false;
            if (b1.X - b2.X < -accuracy) return true;
            return false;
        }
        public static double Distance(Point2D a, Point2D b)
        {
            double dx = a.X - b.X;
            double dy = a.Y - b.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        public override string ToString()
        {
            return "(" + X.ToString("F3") + "," + Y.ToString("F3") + ")";
        }

    }

}
