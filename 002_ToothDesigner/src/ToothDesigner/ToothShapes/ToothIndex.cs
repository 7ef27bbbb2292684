using System;

namespace ToothDesigner.ToothShapes
{
    // Struct not to spend time on memory allocation, as the number of structs can be really huge
    public readonly struct ToothIndex
    {
        /// <summary>
        /// n is the sequence position, sh is the shape and ti is the index within that shape's
        /// parameter set.
        /// </summary>
        public ToothIndex(int n, ShapeType sh, int ti)
        {
            N = n;
            Shape = sh;
            Index = ti;
        }

        public int Index { get; }

        public int N { get; }

        public ShapeType Shape { get; }
    }
}
