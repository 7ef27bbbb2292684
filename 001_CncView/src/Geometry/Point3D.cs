/*
 * Stores an immutable point whose coordinates can also be read by index, with exact value equality
 * and a three-decimal text form. Json.NET builds it through the three-double constructor. The
 * two-coordinate and Point2D constructors set Z to 0, and the decimal constructors convert their
 * arguments to double.
 */
using System;
using Newtonsoft.Json;

namespace CncView.Geometry
{
    /// <summary>
    /// Point in space; index 0, 1, 2 reads X, Y, Z. Equal when all three coordinates are equal.
    /// </summary>
    public readonly struct Point3D : IEquatable<Point3D>
    {
        public static readonly Point3D Zero = new Point3D(0.0, 0.0, 0.0);

        public Point3D(double x, double y) : this(x, y, 0)
        {
        }

        [JsonConstructor]
        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Point3D(Point2D p) : this(p.X, p.Y, 0)
        {
        }

        public Point3D(decimal x, decimal y, decimal z) : this((double)x, (double)y, (double)z)
        {
        }

        public Point3D(decimal x, decimal y, double z) : this((double)x, (double)y, z)
        {
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public double this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return X;
                    case 1: return Y;
                    case 2: return Z;
                    // Only 0, 1 and 2 are valid; any other index throws.
                    default: throw new ArgumentOutOfRangeException(nameof(index), index, null);
                }
            }
        }

        /// <summary>
        /// double.Equals compares exactly, so 0.1 + 0.2 and 0.3 differ. It also treats NaN as equal
        /// to NaN, which keeps equality consistent with the hash.
        /// </summary>
        public bool Equals(Point3D other) => X.Equals(other.X) && Y.Equals(other.Y) && Z.Equals(other.Z);

        public override bool Equals(object obj) => obj is Point3D other && Equals(other);

        /// <summary>
        /// The hashes are mixed by multiplying by 397 and XOR-ing, so swapped coordinates usually
        /// hash differently. Overflow wraps in the default unchecked context.
        /// </summary>
        public override int GetHashCode() => (X.GetHashCode() * 397 ^ Y.GetHashCode()) * 397 ^ Z.GetHashCode();

        public static bool operator ==(Point3D a, Point3D b) => a.Equals(b);

        public static bool operator !=(Point3D a, Point3D b) => !a.Equals(b);

        public override string ToString()
        {
            // F3 rounds to three decimals using the current culture's separator, so (1.5, 2, 0)
            // prints as (1.500,2.000,0.000) where the separator is a point.
            return "(" + X.ToString("F3") + "," + Y.ToString("F3") + "," + Z.ToString("F3") + ")";
        }
    }
}
