/*
 * Fills the shape-2 set the same way as shape 1. It enables DelkaCela and Radius1 instead of
 * DelkaDna and Radius2, and its default tooth is deeper (4 instead of 2.5).
 */
namespace ToothDesigner.ToothShapes
{
    internal class ShapeL2ParametersSet : ShapeParametersSet
    {
        public ShapeL2ParametersSet(TeethParametersSet parent)
            : base(parent)
        {
            for (var i = 0; i < Count; i++)
            {
                // All geometry is assigned in the initializer before SetAsDefaults runs. DelkaDna
                // and Radius2 are set to zero, and their flags are not switched on in this list.
                var p = new ToothParameters(this, i)
                {
                    Enabled =
                    {
                        [ToothParameter.Roztec] = true,
                        [ToothParameter.HloubkaZubu] = true,
                        [ToothParameter.UhelCela] = true,
                        [ToothParameter.DelkaCela] = true,
                        [ToothParameter.Radius1] = true,
                        [ToothParameter.Radius3] = true,
                        [ToothParameter.DelkaTylu] = true,
                        [ToothParameter.UhelTylu] = true
                    },
                    Roztec = 10,
                    Hloubka = 4f,
                    UhelCela = 18,
                    DelkaCela = 1.9,
                    Radius1 = 3f,
                    DelkaDna = 0f,
                    Radius2 = 0f,
                    Radius3 = 0f,
                    DelkaTylu = 1.25f,
                    UhelTylu = 12,
                    Metoda = 0,
                    PrgNum = 200 + i
                };
                p.SetAsDefaults();
                // Count is fixed at 10, so PrgNum = 200 + i runs from 200 to 209. This keeps them
                // apart from shape 1's numbers 100 to 109.
                Teeth.Add(p.Index, p);
            }
        }

        public override ShapeType Shape => ShapeType.Shape2;
    }
}
