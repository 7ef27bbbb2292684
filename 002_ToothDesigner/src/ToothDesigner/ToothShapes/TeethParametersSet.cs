/*
 * Owns one ShapeParametersSet for each ShapeType from Shape0 to Shape8. All nine are built in the
 * constructor and can be fetched by enum or by int. The Shapes list names only Shape1 to Shape8,
 * so Shape0 can be reached through the indexers but is not listed.
 */
using System.Collections.Generic;
using ToothDesigner.Machines;

namespace ToothDesigner.ToothShapes
{
    internal class TeethParametersSet
    {
        private readonly Dictionary<ShapeType, ShapeParametersSet> _shapes =
            new Dictionary<ShapeType, ShapeParametersSet>();

        public TeethParametersSet(IParameterMetaProvider metaProvider)
        {
            // Assigned before the shape sets are created, because each of them forwards
            // MetaProvider to this object.
            MetaProvider = metaProvider;
            _shapes.Add(ShapeType.Shape0, new ShapeL0ParametersSet(this));
            _shapes.Add(ShapeType.Shape1, new ShapeL1ParametersSet(this));
            _shapes.Add(ShapeType.Shape2, new ShapeL2ParametersSet(this));
            _shapes.Add(ShapeType.Shape3, new ShapeL3ParametersSet(this));
            _shapes.Add(ShapeType.Shape4, new ShapeL4ParametersSet(this));
            _shapes.Add(ShapeType.Shape5, new ShapeL5ParametersSet(this));
            _shapes.Add(ShapeType.Shape6, new ShapeL6ParametersSet(this));
            _shapes.Add(ShapeType.Shape7, new ShapeL7ParametersSet(this));
            _shapes.Add(ShapeType.Shape8, new ShapeL8ParametersSet(this));
            Shapes = new List<ShapeType>
            {
                ShapeType.Shape1,
                ShapeType.Shape2,
                ShapeType.Shape3,
                ShapeType.Shape4,
                ShapeType.Shape5,
                ShapeType.Shape6,
                ShapeType.Shape7,
                ShapeType.Shape8
            };
        }

        public ShapeParametersSet this[ShapeType shape] => _shapes[shape];

        /// <summary>
        /// The int is cast without any check. A value outside the nine added keys throws
        /// KeyNotFoundException.
        /// </summary>
        public ShapeParametersSet this[int shape] => _shapes[(ShapeType)shape];
        public IReadOnlyList<ShapeType> Shapes { get; }
        public IParameterMetaProvider MetaProvider { get; set; }
    }
}
