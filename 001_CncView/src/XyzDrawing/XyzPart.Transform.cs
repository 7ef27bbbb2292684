using CncView.Geometry;

namespace CncView.XyzDrawing
{
    public partial class XyzPart
    {
        /// <summary>
        /// Draws the part with the dimmed pen, behind the normal ones.
        /// </summary>
        public bool Dimmed { get; set; }

        /// <summary>
        /// Part (work) coordinates to user coordinates: rotated by RotAngle about RotCenter, then
        /// shifted by Offset. Z is only shifted.
        /// </summary>
        public Point3D WcsToUcs(in Point3D p)
        {
            double dx = p.X - RotCenter.X;
            double dy = p.Y - RotCenter.Y;
            return new Point3D(RotCenter.X + dx * _cosA - dy * _sinA + Offset.X,
                               RotCenter.Y + dx * _sinA + dy * _cosA + Offset.Y,
                               p.Z + Offset.Z);
        }

        /// <summary>
        /// Inverse of WcsToUcs.
        /// </summary>
        public Point3D UcsToWcs(Point3D p)
        {
            double dx = p.X - Offset.X - RotCenter.X;
            double dy = p.Y - Offset.Y - RotCenter.Y;
            return new Point3D(RotCenter.X + dx * _cosA + dy * _sinA,
                               RotCenter.Y - dx * _sinA + dy * _cosA,
                               p.Z - Offset.Z);
        }
    }
}
