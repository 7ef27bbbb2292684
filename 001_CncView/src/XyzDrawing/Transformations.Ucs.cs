using CncView.Geometry;

namespace CncView.XyzDrawing
{
    public partial class Transformations
    {
        /// <summary>
        /// User coordinates to machine coordinates: rotated by the Ucs angle, then moved to its
        /// zero point.
        /// </summary>
        public Point3D UcsToMcs(Point3D p)
        {
            var cs = Ucs;
            return new Point3D(cs.NullPt.X + p.X * cs.CosA - p.Y * cs.SinA,
                               cs.NullPt.Y + p.X * cs.SinA + p.Y * cs.CosA,
                               cs.NullPt.Z + p.Z);
        }

        /// <summary>
        /// Inverse of UcsToMcs.
        /// </summary>
        public Point3D McsToUcs(Point3D p)
        {
            var cs = Ucs;
            double dx = p.X - cs.NullPt.X;
            double dy = p.Y - cs.NullPt.Y;
            return new Point3D(dx * cs.CosA + dy * cs.SinA, -dx * cs.SinA + dy * cs.CosA, p.Z - cs.NullPt.Z);
        }
    }
}
