/*
 * Builds the default parameters for shape 5. Each of Count teeth gets six Enabled flags set to
 * true and six set explicitly to false, a face and back of length 2 at 10°, and program number 500
 * + i. It then calls SetAsDefaults and is stored in Teeth under its Index.
 */
namespace ToothDesigner.ToothShapes
{
    internal class ShapeL5ParametersSet : ShapeParametersSet
    {
        #region Public constructors

        public ShapeL5ParametersSet(TeethParametersSet parent)
            : base(parent)
        {
            for (int i = 0; i < Count; i++)
            {
                // Metoda is enabled but not assigned here, unlike the other shapes, so its value
                // is whatever the ToothParameters constructor leaves. Flags set to false are
                // written through the existing Enabled indexer just like the true ones.
                var item = new ToothParameters(this, i)
                {
                    Enabled =
                    {
                        [ToothParameter.Roztec] = true,
                        [ToothParameter.UhelCela] = true,
                        [ToothParameter.DelkaCela] = true,
                        [ToothParameter.DelkaTylu] = true,
                        [ToothParameter.UhelTylu] = true,
                        [ToothParameter.Metoda] = true,
                        [ToothParameter.Odjehleni] = false,
                        [ToothParameter.BplFeedR] = false,
                        [ToothParameter.FeedProfile] = false,
                        [ToothParameter.ZimniSirka] = false,
                        [ToothParameter.ZimniHloubka] = false,
                        [ToothParameter.ZimniCyklu] = false
                    },
                    Roztec = 10,
                    Hloubka = 4,
                    UhelCela = 10,
                    DelkaCela = 2,
                    Radius1 = 0,
                    DelkaDna = 0,
                    Radius2 = 0,
                    Radius3 = 0,
                    DelkaTylu = 2,
                    UhelTylu = 10,
                    PrgNum =  500 + i
                };
                // Called after every initializer value is assigned, so it sees the final values.
                item.SetAsDefaults();
                Teeth.Add(item.Index, item);
            } //for
        } //ShapeL5ParametersSet
        #endregion

        #region Public properties

        public override ShapeType Shape => ShapeType.Shape5;
        #endregion

    } //ShapeL5ParametersSet
} //ToothDesigner.ToothShapes
