/*
 * Builds the default parameters for shape 3. For each of Count teeth it creates a ToothParameters,
 * sets the Enabled flag for thirteen parameters, fills in default dimensions, records them with
 * SetAsDefaults and stores the tooth in Teeth under its Index.
 */
namespace ToothDesigner.ToothShapes
{
    internal class ShapeL3ParametersSet : ShapeParametersSet
    {
        #region Public constructors

        public ShapeL3ParametersSet(TeethParametersSet parent)
            : base(parent)
        {
            for (int i = 0; i < Count; i++)
            {
                // Enabled = { [...] = true } writes through the indexer of the existing Enabled
                // object rather than replacing it, so flags not listed keep their prior values.
                // PrgNum 300 + i gives 300, 301 and so on; a Count above 100 would reach the 400
                // block used by shape 4.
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
                        [ToothParameter.UhelTylu] = true,
                        [ToothParameter.Radius4] = true,
                        [ToothParameter.Radius5] = true,
                        [ToothParameter.Metoda] = true
                    },
                    Roztec = 10,
                    Hloubka = 3,
                    UhelCela = 24,
                    DelkaCela = 0.6,
                    Radius1 = 1.7,
                    DelkaDna = 0,
                    Radius2 = 3,
                    Radius3 = 3.7,
                    DelkaTylu = 2.3,
                    UhelTylu = 13,
                    Metoda = 0,
                    PrgNum = 300 + i,
                    Radius4 = 7,
                    Radius5 = 10,
                    R3cOff = 0
                };
                // Runs after the initializer, so it sees every value set above.
                item.SetAsDefaults();
                Teeth.Add(item.Index, item);
            } //for
        } //ShapeL3ParametersSet
        #endregion

        #region Public properties

        public override ShapeType Shape => ShapeType.Shape3;
        #endregion

    } //ShapeL3ParametersSet
} //ToothDesigner.ToothShapes
