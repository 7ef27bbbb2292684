/*
 * Fills the shape-1 set with Count tooth entries. All of them share the same geometry and enabled
 * flags and differ only in program number.
 */
namespace ToothDesigner.ToothShapes
{
    internal class ShapeL1ParametersSet : ShapeParametersSet
    {
        public ShapeL1ParametersSet(TeethParametersSet parent)
            : base(parent)
        {
            for (var i = 0; i < Count; i++)
            {
                // The object initializer runs before SetAsDefaults below, so SetAsDefaults sees
                // these values. DelkaCela and Radius1 are given values here although their flags
                // are not switched on in this list.
                var p = new ToothParameters(this, i)
                {
                    Enabled =
                    {
                        [ToothParameter.Roztec] = true,
                        [ToothParameter.HloubkaZubu] = true,
                        [ToothParameter.UhelCela] = true,
                        [ToothParameter.DelkaDna] = true,
                        [ToothParameter.Radius2] = true,
                        [ToothParameter.Radius3] = true,
                        [ToothParameter.DelkaTylu] = true,
                        [ToothParameter.UhelTylu] = true
                    },

                    Roztec = 10,
                    Hloubka = 2.5f,
                    UhelCela = 18,
                    DelkaCela = 0f,
                    Radius1 = 1.6,
                    DelkaDna = 2.5f,
                    Radius2 = 2.5f,
                    Radius3 = 0f,
                    DelkaTylu = 0.6,
                    UhelTylu = 8,
                    Metoda = 0,
                    PrgNum = 100 + i
                };
                p.SetAsDefaults();
                // PrgNum = 100 + i gives 100 for slot 0 and 109 for slot 9. Teeth.Add throws if
                // two entries report the same Index.
                Teeth.Add(p.Index, p);
            }
        }

        public override ShapeType Shape => ShapeType.Shape1;
    }
}
