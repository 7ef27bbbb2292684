/*
 * Builds a fixed catalogue of display metadata for tooth parameters, once per process. It
 * publishes the catalogue both as an ordered list and as a map keyed by ToothParameter. Each entry
 * holds a P-number, a localized name, a second text (a unit, a tip or empty), a Grinding flag and
 * a decimal count. Only the static constructor can create instances, so the catalogue cannot grow
 * after the type is first used. MetaData gives iteration order, and MetaMap gives lookup by
 * parameter.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ToothDesigner.Properties;

namespace ToothDesigner.ToothShapes
{
    /// <summary>
    /// One immutable metadata record. Every property is get-only and is set by the private
    /// constructor.
    /// </summary>
    internal class ToothParameterMeta
    {
        /// <summary>
        /// Runs once, before the first use of any member. Resources strings are therefore read
        /// under the culture that is current at that moment. Name and ToolTip keep those strings,
        /// so a later culture change does not refresh them.
        /// </summary>
        static ToothParameterMeta()
        {
            // The three unit texts are fetched once and reused by every entry that needs them.
            var unitMillimeters = Resources.UnitMillimeters;
            var unitArcDegrees = Resources.UnitArcDegrees;
            var unitMmPerMinute = Resources.UnitMmPerMinute;
            // Entries are listed in MetaData order, which is not Index order. The numbers jump
            // from 14 to 18 and from 37 to 43, and CisloProgramu (34) comes after HloubkaZkoseni
            // (37). Grinding is false for 1 to 14, 34, 43 and 44, and true for 18 to 33, 35 to 37
            // and 45 to 51. Decimals varies even among angles: UhelCela and UhelTylu use 1,
            // UhelNapojeniR1R2 uses 0, and UhelNabehu and UhelVybehu use 2. Four entries pass
            // string.Empty as their second text: SnizeniSudychEn, ZapnoutChl, PrvniPostrk and
            // CisloProgramu.
            var list = new List<ToothParameterMeta>
            {
                new ToothParameterMeta(
                    ToothParameter.Roztec,
                    1,
                    Resources.ToothMetaPitchOfTeeth,
                    unitMillimeters,
                    false,
                    2),
                new ToothParameterMeta(
                    ToothParameter.HloubkaZubu,
                    2,
                    Resources.ToothMetaDepthOfTooth,
                    unitMillimeters,
                    false,
                    2),
                new ToothParameterMeta(
                    ToothParameter.UhelCela,
                    3,
                    Resources.ToothMetaFaceAngle,
                    unitArcDegrees,
                    false,
                    1),
                new ToothParameterMeta(
                    ToothParameter.DelkaCela,
                    4,
                    Resources.ToothMetaFaceLength,
                    unitMillimeters,
                    false,
                    2),
                new ToothParameterMeta(
                    ToothParameter.Radius1,
                    5,
                    Resources.ToothMetaRadius1,
                    unitMillimeters,
                    false,
                    2),
                new ToothParameterMeta(
                    ToothParameter.DelkaDna,
                    6,
                    Resources.ToothMetaGapLength,
                    unitMillimeters,
                    false,
                    2),
                new ToothParameterMeta(
                    ToothParameter.Radius2,
                    7,
                    Resources.ToothMetaRadius2,
                    unitMillimeters,
                    false,
                    2),
                new ToothParameterMeta(
                    ToothParameter.Radius3,
                    8,
                    Resources.ToothMetaRadius3,
                    unitMillimeters,
                    false,
                    2),
                new ToothParameterMeta(
                    ToothParameter.DelkaTylu,
                    9,
                    Resources.ToothMetaBackLength,
                    unitMillimeters,
                    false,
                    2),
                new ToothParameterMeta(
                    ToothParameter.UhelTylu,
                    10,
                    Resources.ToothMetaBackAngle,
                    unitArcDegrees,
                    false,
                    1),
                new ToothParameterMeta(
                    ToothParameter.Metoda,
                    11,
                    Resources.ToothMetaMethod,
                    Resources.ToothMetaMethodTip,
                    false,
                    0),
                new ToothParameterMeta(
                    ToothParameter.PrumerKotouce,
                    12,
                    Resources.ToothMetaSawBladeDiameter,
                    unitMillimeters,
                    false,
                    2),
                new ToothParameterMeta(
                    ToothParameter.SnizeniSudych,
                    13,
                    Resources.ToothMetaHeightDifference,
                    unitMillimeters,
                    false,
                    2),
                new ToothParameterMeta(
                    ToothParameter.SnizeniSudychEn,
                    14,
                    Resources.ToothMetaEnableHeightDiff,
                    string.Empty,
                    false,
                    0),

                new ToothParameterMeta(
                    ToothParameter.Odjehleni,
                    18,
                    Resources.ToothMetaLaeppfase,
                    unitMillimeters,
                    true,
                    2),
                new ToothParameterMeta(
                    ToothParameter.PresahTvaru,
                    19,
                    Resources.ToothMetaLeadInOut,
                    unitMillimeters,
                    true,
                    2),
                new ToothParameterMeta(
                    ToothParameter.FeedProfile,
                    20,
                    Resources.ToothMetaFeedProfile,
                    Resources.ToothMetaFeedProfileTip,
                    true,
                    0),
                new ToothParameterMeta(
                    ToothParameter.PocetZubu,
                    21,
                    Resources.ToothMetaNumberOfTeeth,
                    Resources.ToothMetaNumberOfTeethTip,
                    true,
                    0),
                new ToothParameterMeta(
                    ToothParameter.PocetPrujezdu,
                    22,
                    Resources.ToothMetaNumberOfCycles,
                    Resources.ToothMetaNumberOfCyclesTip,
                    true,
                    0),
                new ToothParameterMeta(
                    ToothParameter.InkrementX,
                    23,
                    Resources.ToothMetaStepInX,
                    unitMillimeters,
                    true,
                    2),
                new ToothParameterMeta(
                    ToothParameter.InkrementZ,
                    24,
                    Resources.ToothMetaStepInZ,
                    unitMillimeters,
                    true,
                    2),
                new ToothParameterMeta(
                    ToothParameter.BplFeed,
                    25,
                    Resources.ToothMetaGrindingFeed,
                    unitMmPerMinute,
                    true,
                    0),
                new ToothParameterMeta(
                    ToothParameter.BplFeedR,
                    26,
                    Resources.ToothMetaFaster,
                    Resources.ToothMetaFasterTip,
                    true,
                    1),
                new ToothParameterMeta(
                    ToothParameter.ZapnoutChl,
                    27,
                    Resources.ToothMetaCooling,
                    string.Empty,
                    true,
                    0),
                new ToothParameterMeta(
                    ToothParameter.PolomerBrusu,
                    28,
                    Resources.ToothMetaToolRadius,
                    unitMillimeters,
                    true,
                    2),
                new ToothParameterMeta(
                    ToothParameter.MsBrusu,
                    29,
                    Resources.ToothMetaGrinding,
                    Resources.ToothMetaGrindingTip,
                    true,
                    1),
                new ToothParameterMeta(
                    ToothParameter.PrvniPostrk,
                    30,
                    Resources.ToothMetaFirstToothMissing,
                    string.Empty,
                    true,
                    0),
                new ToothParameterMeta(
                    ToothParameter.PolomerBrusu2,
                    31,
                    Resources.ToothMetaToolRadius2,
                    unitMillimeters,
                    true,
                    2),
                new ToothParameterMeta(
                    ToothParameter.TloustkaTela,
                    32,
                    Resources.ToothMetaBodyThickness,
                    unitMillimeters,
                    true,
                    2),

                new ToothParameterMeta(
                    ToothParameter.ReznaSpara,
                    33,
                    Resources.ToothMetaCuttingKerf,
                    unitMillimeters,
                    true,
                    2),
                new ToothParameterMeta(
                    ToothParameter.MetodaZkoseni,
                    35,
                    Resources.ToothMetaChamferingMethod,
                    Resources.ToothMetaChamferingMethodTip,
                    true,
                    0),
                new ToothParameterMeta(
                    ToothParameter.SirkaZkoseni,
                    36,
                    Resources.ToothMetaChamferingWidth,
                    unitMillimeters,
                    true,
                    2),
                new ToothParameterMeta(
                    ToothParameter.HloubkaZkoseni,
                    37,
                    Resources.ToothMetaChamferingDepth,
                    unitMillimeters,
                    true,
                    2),
                new ToothParameterMeta(
                    ToothParameter.CisloProgramu,
                    34,
                    Resources.ProgramNumber,
                    string.Empty,
                    false,
                    2),
                new ToothParameterMeta(
                    ToothParameter.Radius4,
                    43,
                    Resources.ToothMetaRadius4,
                    unitMillimeters,
                    false,
                    2),
                new ToothParameterMeta(
                    ToothParameter.Radius5,
                    44,
                    Resources.ToothMetaRadius5,
                    unitMillimeters,
                    false,
                    2),
                new ToothParameterMeta(
                    ToothParameter.ZimniSirka,
                    45,
                    Resources.ToothMetaZimniSirka,
                    unitMillimeters,
                    true,
                    2),
                new ToothParameterMeta(
                    ToothParameter.ZimniHloubka,
                    46,
                    Resources.ToothMetaZimniHloubka,
                    unitMillimeters,
                    true,
                    2),
                new ToothParameterMeta(
                    ToothParameter.ZimniCyklu,
                    47,
                    Resources.ToothMetaZimniCyklu,
                    unitMillimeters,
                    true,
                    0),
                new ToothParameterMeta(
                    ToothParameter.UhelNapojeniR1R2,
                    48,
                    Resources.ToothMetaUhelNapojeniR1R2,
                    unitArcDegrees,
                    true,
                    0),
                new ToothParameterMeta(
                    ToothParameter.TloustkaBrusu,
                    49,
                    Resources.ToothMetaTloustkaBrusu,
                    unitMillimeters,
                    true,
                    1),
                new ToothParameterMeta(
                    ToothParameter.UhelNabehu,
                    50,
                    Resources.ToothMetaUhelNabehu,
                    unitArcDegrees,
                    true,
                    2),
                new ToothParameterMeta(
                    ToothParameter.UhelVybehu,
                    51,
                    Resources.ToothMetaUhelVybehu,
                    unitArcDegrees,
                    true,
                    2)
            };
            // ToDictionary throws if a ToothParameter appears twice. Inside the static constructor
            // that failure makes every later use of the type throw TypeInitializationException, so
            // each parameter may appear at most once. A parameter left out of the list has no key,
            // and MetaMap[parameter] throws KeyNotFoundException for it. The ReadOnlyDictionary
            // wrapper stops callers from adding or replacing entries through the map.
            MetaMap = new ReadOnlyDictionary<ToothParameter, ToothParameterMeta>(list.ToDictionary((x) => x.Parameter, (x) => x));
            // MetaData keeps declaration order. It holds the same instances that MetaMap points
            // to, so both views always agree.
            MetaData = list;
        }

        /// <summary>
        /// Private, so the entries built above are the only instances. The arguments are stored as
        /// given, with no validation, and empty strings are accepted.
        /// </summary>
        private ToothParameterMeta(ToothParameter parameter, int index, string name, string toolTip, bool grinding, int decimals)
        {
            Parameter = parameter;
            Index = index;
            Name = name;
            ToolTip = toolTip;
            Grinding = grinding;
            Decimals = decimals;
        }

        public int Decimals { get; }
        /// <summary>
        /// D2 pads Index to at least two digits. For example, Index 5 with name N gives "P05 N" and
        /// Index 43 gives "P43 N". An index of 100 or more would print all of its digits.
        /// </summary>
        public string FullName => string.Format("P{0:D2} {1}", Index, Name);
        public bool Grinding { get; }
        /// <summary>
        /// The displayed P-number, passed in separately for each entry. It is not the position in
        /// MetaData: CisloProgramu has 34 but sits after the entry numbered 37.
        /// </summary>
        public int Index { get; }
        /// <summary>
        /// Both static views are assigned once in the static constructor and never replaced.
        /// </summary>
        public static IReadOnlyList<ToothParameterMeta> MetaData { get; }
        public static IReadOnlyDictionary<ToothParameter, ToothParameterMeta> MetaMap { get; }
        /// <summary>
        /// The localized text on its own. FullName adds the P-number in front of it.
        /// </summary>
        public string Name { get; }
        /// <summary>
        /// The MetaMap key. Because of the ToDictionary check, each value occurs at most once.
        /// </summary>
        public ToothParameter Parameter { get; }
        /// <summary>
        /// For most entries this holds a unit string such as UnitMillimeters or UnitArcDegrees.
        /// Some entries use a dedicated tip resource, and four use string.Empty.
        /// </summary>
        public string ToolTip { get; }
    }
}
