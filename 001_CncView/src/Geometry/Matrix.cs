/*
 * Holds a dense matrix indexed from 1, multiplies matrices, and builds 4×4 homogeneous rotations
 * about the X and Z axes. The indexer subtracts one from each index before reaching the zero-based
 * array. A rotation matrix is meant to be multiplied with a 4×1 column vector whose fourth element
 * is 1.
 */
using System;

namespace CncView.Geometry
{
    /// <summary>
    /// Dense matrix; row and column indices start at 1.
    /// </summary>
    public class Matrix
    {
        private readonly double[,] _values;

        public Matrix(int rows, int columns)
        {
            _values = new double[rows, columns];
            Rows = rows;
            Columns = columns;
        }

        public int Columns { get; }

        public int Rows { get; }

        public double this[int row, int column]
        {
            // Row or column 0, or an index past the size, becomes an out-of-range array index and
            // throws.
            get => _values[row - 1, column - 1];
            set => _values[row - 1, column - 1] = value;
        }

        public static Matrix operator *(Matrix m1, Matrix m2)
        {
            // An r×n matrix times an n×c matrix gives r×c, so a 4×4 rotation times a 4×1 vector
            // gives a 4×1 vector.
            if (m1.Columns != m2.Rows) throw new ArgumentException("Matrix sizes do not match.");
            var result = new Matrix(m1.Rows, m2.Columns);
            for (int i = 1; i <= m1.Rows; i++)
                for (int j = 1; j <= m2.Columns; j++)
                {
                    double s = 0;
                    // Each entry is the dot product of row i of m1 and column j of m2.
                    for (int k = 1; k <= m1.Columns; k++)
                        s += m1[i, k] * m2[k, j];
                    result[i, j] = s;
                }
            return result;
        }

        /// <summary>
        /// Rotation about the X axis by alfa radians, for 4-element homogeneous column vectors.
        /// </summary>
        public static Matrix GenRotX(double alfa)
        {
            double a = Math.Sin(alfa);
            double b = Math.Cos(alfa);
            var res = new Matrix(4, 4);
            res[1, 1] = 1;
            res[2, 2] = b;
            res[2, 3] = -a;
            res[3, 2] = a;
            res[3, 3] = b;
            res[4, 4] = 1;
            return res;
        }

        /// <summary>
        /// Rotation about Z by alfa radians. For alfa = π/2, sin is 1 and cos is 0, so the vector
        /// (1,0,0,1) maps to (0,1,0,1).
        /// </summary>
        public static Matrix GenRotZ(double alfa)
        {
            double a = Math.Sin(alfa);
            double b = Math.Cos(alfa);
            var res = new Matrix(4, 4);
            res[1, 1] = b;
            res[1, 2] = -a;
            res[2, 1] = a;
            res[2, 2] = b;
            res[3, 3] = 1;
            res[4, 4] = 1;
            return res;
        }
    }
}
