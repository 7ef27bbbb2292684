/*
 * Represents a coordinate system as an origin NullPt plus a rotation angle in radians, and caches
 * the angle's sine and cosine for rotating points. The constructors and the Angle and AngleDg
 * setters all refresh SinA and CosA together with the angle. Because it is a mutable struct,
 * setting Angle on a copy leaves the original untouched.
 */
using System;
using CncView.Geometry;

namespace CncView.XyzDrawing {
    public struct CoordinateSystem : IEquatable<CoordinateSystem> {
        public static readonly CoordinateSystem Zero = new CoordinateSystem(0, 0, 0, 0);

        private double _angle;

        public CoordinateSystem(double x, double y, double z, double a) {
            NullPt = new Point3D(x, y, z);

            _angle = a;
            SinA = Math.Sin(a);
            CosA = Math.Cos(a);
        }

        public CoordinateSystem(Point3D p, double a) {
            NullPt = p;

            _angle = a;
            SinA = Math.Sin(a);
            CosA = Math.Cos(a);
        }

        public CoordinateSystem(Point3D p, decimal a) 
            : this(p, (double)a) {
        }

        public double Angle {
            get => _angle;
            set {
                _angle = value;
                SinA = Math.Sin(_angle);
                CosA = Math.Cos(_angle);
            }
        }

        /// <summary>
        /// This is a degree view of the same angle; e.g. setting 90 stores π/2, which gives SinA 1
        /// and CosA close to 0.
        /// </summary>
        public double AngleDg {
            get => _angle * 180 / Math.PI;
            set => Angle = value * Math.PI / 180;
        }

        public Point3D NullPt { get; set; }

        public double CosA { get; private set; }

        public double SinA { get; private set; }

        #region Equality members

        /// <summary>
        /// SinA and CosA are derived from the angle, so only the angle and NullPt are compared.
        /// </summary>
        public bool Equals(CoordinateSystem other) => _angle.Equals(other._angle) && NullPt.Equals(other.NullPt);

        public override bool Equals(object obj) => obj is CoordinateSystem other && Equals(other);

        public override int GetHashCode() => (_angle.GetHashCode() * 397) ^ NullPt.GetHashCode();

        public static bool operator ==(CoordinateSystem left, CoordinateSystem right) => left.Equals(right);

        public static bool operator !=(CoordinateSystem left, CoordinateSystem right) => !left.Equals(right);

        #endregion
    }
}
