/*
 * Fills the shape-0 set with one ToothParameters for each slot from 0 to Count−1. SetAsDefaults is
 * called on each one without assigning any shape values first.
 */
namespace ToothDesigner.ToothShapes
{
    internal class ShapeL0ParametersSet : ShapeParametersSet
    {
        public ShapeL0ParametersSet(TeethParametersSet parent)
            : base(parent)
        {
            for (var i = 0; i < Count; i++)
            {
                var parameters = new ToothParameters(this, i);
                parameters.SetAsDefaults();
                Teeth.Add(parameters.Index, parameters);
            }
        }

        public override ShapeType Shape => ShapeType.Shape0;
    }
}
