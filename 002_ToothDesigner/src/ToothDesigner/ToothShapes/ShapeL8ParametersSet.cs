/*
 * Builds the default parameters for shape 8. Each of Count teeth gets ten Enabled flags, face,
 * radius and back defaults, and program number 800 + i. It then calls SetAsDefaults and is stored
 * in Teeth under its Index.
 */
namespace ToothDesigner.ToothShapes
{
    internal class ShapeL8ParametersSet : ShapeParametersSet
    {
        #region Public constructors

        public ShapeL8ParametersSet(TeethParametersSet parent)
            : base(parent)
        {
            for (int i = 0; i < Count; i++)
            {
                // Radius3 is enabled but defaults to 0. DelkaTylu 0.6 is below 2, so ZkoseniY
                // would use a lead-in of 0.3 for this shape. Flags not listed keep what Enabled
                // already holds.
                var item = new ToothParameters(this, i)
                {
                    Enabled =
                    {
                        [ToothParameter.Roztec] = true,
                        [ToothParameter.HloubkaZubu] = true,
                        [ToothParameter.UhelCela] = true,
                        [ToothParameter.DelkaCela] = true,
                        [ToothParameter.Radius1] = true,
                        [ToothParameter.DelkaDna] = true,
                        [ToothParameter.Radius2] = true,
                        [ToothParameter.Radius3] = true,
                        [ToothParameter.DelkaTylu] = true,
                        [ToothParameter.UhelTylu] = true
                    },
                    Roztec = 10,
                    Hloubka = 3.5,
                    UhelCela = 10,
                    DelkaCela = 1.5,
                    Radius1 = 2.5,
                    DelkaDna = 0,
                    Radius2 = 5,
                    Radius3 = 0,
                    DelkaTylu = 0.6,
                    UhelTylu = 15,
                    Metoda = 0,
                    PrgNum = 800 + i
                };
                // Called after every initializer value is assigned, so it sees the final values.
                item.SetAsDefaults();
                Teeth.Add(item.Index, item);
            } //for
        } //ShapeL8ParametersSet
        #endregion

        #region Public properties

        public override ShapeType Shape => ShapeType.Shape8;
        #endregion

    } //ShapeL8ParametersSet
} //ToothDesigner.ToothShapes
