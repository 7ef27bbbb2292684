/*
 * Builds the default parameters for shape 7. Each of Count teeth gets five Enabled flags, a single
 * radius Radius2 of 7 with Radius1 at 0, a back angle of 30° and program number 700 + i. It then
 * calls SetAsDefaults and is stored in Teeth under its Index.
 */
namespace ToothDesigner.ToothShapes
{
    internal class ShapeL7ParametersSet : ShapeParametersSet
    {
        #region Public constructors

        public ShapeL7ParametersSet(TeethParametersSet parent)
            : base(parent)
        {
            for (int i = 0; i < Count; i++)
            {
                // PrgNum 700 + i stays inside the 700 block only while Count is at most 100.
                var item = new ToothParameters(this, i)
                {
                    Enabled =
                    {
                        [ToothParameter.Roztec] = true,
                        [ToothParameter.HloubkaZubu] = true,
                        [ToothParameter.UhelCela] = true,
                        [ToothParameter.Radius2] = true,
                        [ToothParameter.UhelTylu] = true
                    },
                    Roztec = 10,
                    Hloubka = 3,
                    UhelCela = 10,
                    DelkaCela = 0,
                    Radius1 = 0,
                    DelkaDna = 0,
                    Radius2 = 7,
                    Radius3 = 0,
                    DelkaTylu = 0,
                    UhelTylu = 30,
                    Metoda = 0,
                    PrgNum = 700 + i
                };
                // Called after every initializer value is assigned, so it sees the final values.
                item.SetAsDefaults();
                Teeth.Add(item.Index, item);
            } //for
        } //ShapeL7ParametersSet
        #endregion

        #region Public properties

        public override ShapeType Shape => ShapeType.Shape7;
        #endregion

    } //ShapeL7ParametersSet
} //ToothDesigner.ToothShapes
