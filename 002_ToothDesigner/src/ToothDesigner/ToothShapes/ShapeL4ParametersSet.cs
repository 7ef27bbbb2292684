/*
 * Builds the default parameters for shape 4. Each of Count teeth gets seven Enabled flags, default
 * dimensions with the back, chamfer-face and second radius values at 0, and program number 400 +
 * i. It then calls SetAsDefaults and is stored in Teeth under its Index.
 */
namespace ToothDesigner.ToothShapes
{
    internal class ShapeL4ParametersSet : ShapeParametersSet
    {
        #region Public constructors

        public ShapeL4ParametersSet(TeethParametersSet parent)
            : base(parent)
        {
            for (int i = 0; i < Count; i++)
            {
                // SnizeniSudych and its switch SnizeniSudychEn are both enabled, while the switch
                // itself defaults to false with an amount of 0. Flags not listed here keep what
                // Enabled already holds.
                var item = new ToothParameters(this, i)
                {
                    Enabled =
                    {
                        [ToothParameter.Roztec] = true,
                        [ToothParameter.HloubkaZubu] = true,
                        [ToothParameter.UhelCela] = true,
                        [ToothParameter.Radius1] = true,
                        [ToothParameter.DelkaDna] = true,
                        [ToothParameter.SnizeniSudych] = true,
                        [ToothParameter.SnizeniSudychEn] = true
                    },
                    Roztec = 10,
                    Hloubka = 5,
                    UhelCela = 15,
                    DelkaCela = 0,
                    Radius1 = 1.75,
                    DelkaDna = 0,
                    Radius2 = 0,
                    Radius3 = 0,
                    DelkaTylu = 0,
                    UhelTylu = 0,
                    Metoda = 0,
                    SnizeniSudych = 0,
                    SnizeniSudychEn = false,
                    PrgNum =  400 + i
                };
                // Called after every initializer value is assigned, so it sees the final values.
                item.SetAsDefaults();
                Teeth.Add(item.Index, item);
            } //for
        } //ShapeL4ParametersSet
        #endregion

        #region Public properties

        public override ShapeType Shape => ShapeType.Shape4;
        #endregion

    } //ShapeL4ParametersSet
} //ToothDesigner.ToothShapes
