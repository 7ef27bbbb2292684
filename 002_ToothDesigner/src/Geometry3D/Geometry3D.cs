/*
 * Point3D keeps its coordinates in a three-element array, reachable both through P and through
 * X/Y/Z. Matrix is a dense matrix with 1-based row and column access. Its static factories build
 * 4×4 homogeneous rotations and translations, and the product operator composes them. Neither type
 * references the other, so callers combine points and transforms themselves.
 */
using System;
using System.Linq;
using Geometry2D;

namespace Geometry3D
{
    public class Point3D
    {
        /// <summary>
        /// Every constructor allocates a fresh array, so two points never share storage; P hands
        /// out that array itself, and writes through it change the point.
        /// </summary>
        double[] p;
        public double[] P { get { return p; } }
        public Point3D()
        {
            p=new double[3];
            p[0] = 0;
            p[1] = 0;
            p[2] = 0;
        }

        public Point3D(double px, double py, double pz)
        {
            p = new double[3];
            p[0] = px;
            p[1] = py;
            p[2] = pz;
        }
        public Point3D(double[] pt)
        {
            p = new double[3];
            p[0] = pt[0];
            p[1] = pt[1];
            p[2] = pt[2];
        }
        public Point3D(Point3D pt)
        {
            p = new double[3];
            p[0] = pt.P[0];
            p[1] = pt.P[1];
            p[2] = pt.P[2];
        }

        /// <summary>
        /// Lifts a planar point into the Z = 0 plane.
        /// </summary>
        public Point3D(Point2D pt)
        {
            p = new double[3];
            p[0] = pt.X;
            p[1] = pt.Y;
            p[2] = 0;
        }

        public double X
        {
            get { return p[0]; }
            set { p[0] = value; }
        }
        public double Y
        {
            get { return p[1]; }
            set { p[1] = value; }
        }
        public double Z
        {
            get { return p[2]; }
            set { p[2] = value; }
        }

        /// <summary>
        /// The result is a new point and neither operand changes.
        /// </summary>
        public static Point3D operator +(Point3D a, Point3D b)
        {
            return new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public void CopyFrom(Point3D from)
        {
            p[0] = from.X;
            p[1] = from.Y;
            p[2] = from.Z;
        }
        public override string ToString()
        {
            return "(" + p[0].ToString("F3") + "," + p[1].ToString("F3") + "," + p[2].ToString("F3") + ")";
        }
    }

    public class Matrix
    {
        /// <summary>
        /// Stored 0-based, while every public accessor takes 1-based indices and subtracts 1.
        /// </summary>
        double[,] values;
        int rows, columns;

        public int Rows { get { return rows; } }
        public int Columns { get { return columns; } }
        
        public Matrix(int pocetRadku, int pocetSloupcu)
        {
            values = new double[pocetRadku, pocetSloupcu];
            rows = pocetRadku;
            columns = pocetSloupcu;
            // The explicit zero fill repeats the default contents of a new double array.
            for (int i = 1; i <= rows; i++)
                for (int j = 1; j <= columns; j++)
                    values[i - 1, j - 1] = 0;
        }

        /// <summary>
        /// Rows and columns start at 1, so an index of 0 or one above Rows/Columns throws
        /// IndexOutOfRangeException from the array.
        /// </summary>
        public void SetRC(int radek, int sloupec, double hodnota)
        {
            values[radek - 1, sloupec - 1] = hodnota;
        }

        public double GetRC(int radek, int sloupec)
        {
            return values[radek - 1, sloupec - 1];
        }

        /// <summary>
        /// Computes the usual row-by-column product, but returns null instead of throwing when the
        /// inner dimensions differ, so callers must check for null. Example: 4×4 times 4×1 gives a
        /// 4×1 matrix, each entry a sum of four products.
        /// </summary>
        public static Matrix operator *(Matrix m1, Matrix m2)
        {
            if (m1.Columns != m2.Rows) return null;
            Matrix vysledek = new Matrix(m1.Rows, m2.Columns);
            for (int i = 1; i <= m1.Rows; i++)
                for (int j = 1; j <= m2.Columns; j++)
                {
                    double s = 0;
                    for (int k = 1; k <= m1.Columns; k++)
                        s += m1.GetRC(i, k) * m2.GetRC(k, j);
                    vysledek.SetRC(i, j, s);
                }
            return vysledek;
        }
        /// <summary>
        /// Поворот вокруг оси X 
        /// </summary>
        /// <param name="alfa">угол в радианах</param>
        public static Matrix GenRotX(double alfa)
        {
            // Row and column 1 stay identity, and the Y-Z block is [cos −sin; sin cos]. For α =
            // π/2 the column vector (0,1,0,1) maps to (0,0,1,1).
            double a=Math.Sin(alfa);
            double b=Math.Cos(alfa);
            Matrix res = new Matrix(4, 4);
            res.SetRC(1, 1, 1);
            res.SetRC(2, 2, b);
            res.SetRC(2, 3, -a);
            res.SetRC(3, 2, a);
            res.SetRC(3, 3, b);
            res.SetRC(4, 4, 1);
            return res;
        }

        public static Matrix GenRotY(double alfa)
        {
            // Sin sits at (1,3) and −sin at (3,1). For α = π/2 the column vector (1,0,0,1) maps to
            // (0,0,−1,1).
            double a = Math.Sin(alfa);
            double b = Math.Cos(alfa);
            Matrix res = new Matrix(4, 4);
            res.SetRC(1, 1, b);
            res.SetRC(1, 3, a);
            res.SetRC(2, 2, 1);
            res.SetRC(3, 1, -a);
            res.SetRC(3, 3, b);
            res.SetRC(4, 4, 1);
            return res;
        }

        public static Matrix GenRotZ(double alfa)
        {
            // The X-Y block is [cos −sin; sin cos]. For α = π/2 the column vector (1,0,0,1) maps
            // to (0,1,0,1).
            double a = Math.Sin(alfa);
            double b = Math.Cos(alfa);
            Matrix res = new Matrix(4, 4);
            res.SetRC(1, 1, b);
            res.SetRC(1, 2, -a);
            res.SetRC(2, 1, a);
            res.SetRC(2, 2, b);
            res.SetRC(3, 3, 1);
            res.SetRC(4, 4, 1);
            return res;
        }

        public static Matrix GenMov(double x, double y, double z)
        {
            // The offsets sit in column 4, so they act on column vectors whose fourth component is
            // 1; a vector with 0 there is not moved. Example: GenMov(2,3,4) times (1,1,1,1) gives
            // (3,4,5,1).
            Matrix res = new Matrix(4, 4);
            res.SetRC(1, 1, 1);
            res.SetRC(1, 4, x);
            res.SetRC(2, 2, 1);
            res.SetRC(2, 4, y);
            res.SetRC(3, 3, 1);
            res.SetRC(3, 4, z);
            res.SetRC(4, 4, 1);
            return res;
        }

        public override string ToString()
        {
            // Each value is followed by " , ", including the last one in a row, and each row ends
            // with a newline.
            string res = "";
            for (int i = 1; i <= rows; i++)
            {
                for (int j = 1; j <= columns; j++)
                {
                    res += String.Format("{0} , ", GetRC(i, j));
                }
                    res+="\n";
            }
            return res;
        } 
    }
}
