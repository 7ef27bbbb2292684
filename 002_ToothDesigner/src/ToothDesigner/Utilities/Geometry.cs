using CncView.Geometry;
using System;

namespace ToothDesigner.Utilities
{
    internal static class Geometry
    {
        #region Angle conversion

        /// <summary>
        /// Extension on double; multiply rather than divide by 180 first, e.g. 90 gives Pi/2 =
        /// 1.5708.
        /// </summary>
        public static double Deg2Rad(this double deg)
        {
            return deg * Math.PI / 180; // 180° = Pi rad
        }

        /// <summary>
        /// Works on float and narrows the double result back to float, so precision is limited to
        /// single.
        /// </summary>
        public static float Rad2Deg(this float rad)
        {
            return (float)(rad * 180 / Math.PI);
        }

        #endregion Angle conversion

        #region Coordinate transformation

        /// <summary>
        /// Treats the point as a 2x1 column vector and multiplies matrix * v, so matrix must have
        /// two columns; Matrix indices are 1-based here.
        /// </summary>
        public static Point2D Transform(this Point2D point, Matrix matrix)
        {
            Matrix v = new Matrix(2, 1) { [1, 1] = point.X, [2, 1] = point.Y };
            Matrix result = matrix * v;
            return new Point2D(result[1, 1], result[2, 1]);
        }

        #endregion Coordinate transformation

        #region Intersection

        /// <summary>
        /// Where the line leaves the circle: of the two crossings, the one further along the line's
        /// direction. Both coordinates are NaN when they do not meet.
        /// </summary>
        public static Point2D Intersection(Line line, Point2D centre, double radius)
        {
            double fx = line.Point.X - centre.X, fy = line.Point.Y - centre.Y;
            var half = fx * Math.Cos(line.Angle) + fy * Math.Sin(line.Angle);
            var root = Math.Sqrt(half * half - (fx * fx + fy * fy - radius * radius));
            return Point2D.Move(line.Point, line.Angle, -half + root);
        }

        #endregion Intersection
    }
}
