/*
 * Builds the default parameters for shape 6. Each of Count teeth gets seven Enabled flags, two
 * radii (1.6 and 12.5), a back angle of 30° and program number 600 + i. It then calls
 * SetAsDefaults and is stored in Teeth under its Index.
 */
namespace ToothDesigner.ToothShapes
{
    internal class ShapeL6ParametersSet : ShapeParametersSet
    {
        #region Public constructors

        public ShapeL6ParametersSet(TeethParametersSet parent)
            : base(parent)
        {
            for (int i = 0; i < Count; i++)
            {
                // UhelNapojeniR1R2 is enabled but not assigned here, so it keeps the value the
                // ToothParameters constructor gives it; CncZkoseniPripravaDat compares that value
                // with the wheel angle.
                var item = new ToothParameters(this, i)
                {
                    Enabled =
                    {
                        [ToothParameter.Roztec] = true,
                        [ToothParameter.HloubkaZubu] = true,
                        [ToothParameter.UhelCela] = true,
                        [ToothParameter.Radius1] = true,
                        [ToothParameter.Radius2] = true,
                        [ToothParameter.UhelTylu] = true,
                        [ToothParameter.UhelNapojeniR1R2] = true
                    },
                    Roztec = 10,
                    Hloubka = 2.7,
                    UhelCela = 10,
                    DelkaCela = 0,
                    Radius1 = 1.6,
                    DelkaDna =0,
                    Radius2 = 12.5,
                    Radius3 = 0,
                    DelkaTylu = 0,
                    UhelTylu = 30,
                    Metoda = 0,
                    PrgNum = 600 + i
                };
                // Called after every initializer value is assigned, so it sees the final values.
                item.SetAsDefaults();
                Teeth.Add(item.Index, item);
            } //for
        } //ShapeL6ParametersSet
        #endregion

        #region Public properties

        public override ShapeType Shape => ShapeType.Shape6;
        #endregion

    } //ShapeL6ParametersSet
} //ToothDesigner.ToothShapes
