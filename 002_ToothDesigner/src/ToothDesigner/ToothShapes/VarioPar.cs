namespace ToothDesigner.ToothShapes
{
    using System.Collections.Generic;

    internal class VarioPar
    {
        public VarioPar()
        {
        }

        /// <summary>
        /// Builds two parallel lists, one entry each per vt.Teeth item; teeth must be indexed by
        /// Shape value, since the shape enum is cast to pick the list entry before Index picks the
        /// parameter set.
        /// </summary>
        public VarioPar(IReadOnlyList<RenraFen> teeth, VarioTooth vt)
        {
            foreach (var index in vt.Teeth)
            {
                var shapeAndNumber = new ShapeAndNumber(index);
                this.UsedTeeth.Add(shapeAndNumber);
                var p = teeth[(int)index.Shape].AllParameters[index.Index];
                this.Ta.Add(p);
            }
        }

        public List<RenraFenParams> Ta { get; set; } = new System.Collections.Generic.List<RenraFenParams>();

        public List<ShapeAndNumber> UsedTeeth { get; set; } = new System.Collections.Generic.List<ShapeAndNumber>();
    }
}
