/*
 * Pairs a shape level and a number as public ints, set to 1 and 1, to two given ints, or from a
 * ToothIndex's Shape and Index.
 */
using System;

namespace ToothDesigner.ToothShapes
{
    public class ShapeAndNumber
    {
        public int Level;
        public int Number;


        public ShapeAndNumber()
        {
            Level = 1;
            Number = 1;
        }


        public ShapeAndNumber(int s, int n)
        {
            Level = s;
            Number = n;
        }


        public ShapeAndNumber(ToothIndex ti)
        {
            Level = (int)ti.Shape;
            Number = ti.Index;
        }
    }
}
