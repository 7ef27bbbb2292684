using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ToothDesigner.Utilities;

namespace ToothDesigner.ToothShapes
{
    /// <summary>
    /// Stores every tooth parameter as a double, keyed by ToothParameter, together with a
    /// per-parameter UI visibility flag and a separate snapshot of default values. The typed
    /// properties below are views over the same _values dictionary.
    /// </summary>
    public class ToothParametersBase : IToothParameters
    {
        protected static readonly IReadOnlyList<ToothParameter> Parameters;

        static ToothParametersBase()
        {
            // Includes every value of the enum, so each parameter gets a slot even if it has no
            // metadata entry.
            Parameters = Enum.GetValues(typeof(ToothParameter)).Cast<ToothParameter>().ToList();
        }

        private readonly Dictionary<ToothParameter, double> _defaults = new Dictionary<ToothParameter, double>();
        private readonly Dictionary<ToothParameter, bool> _enabled = new Dictionary<ToothParameter, bool>();
        private readonly Dictionary<ToothParameter, double> _values = new Dictionary<ToothParameter, double>();

        /// <summary>
        /// Every enum value is seeded with 0 and disabled before anything else runs. The indexer
        /// and the typed properties read the dictionaries without TryGetValue and would throw on a
        /// missing key.
        /// </summary>
        protected ToothParametersBase()
        {
            foreach (var parameter in Parameters)
            {
                _enabled[parameter] = false;
                _values[parameter] = 0;
            }

            // Common starting values for all shapes. Shape subclasses override the geometry
            // afterwards in object initializers, which run after this constructor.
            PrgNum = 1;
            PocetZubu = 1;
            PocetPrujezdu = 2;
            InkrementX = 0.02;
            InkrementZ = 0.01;
            BplFeed = 250;
            ZapnoutChl = true;
            // The float literals are widened to double, so 1.5f stays exactly 1.5. A literal such
            // as 0.8f would not widen to exactly 0.8.
            PolomerBrusu = 1.5f;
            PolomerBrusu2 = 1.5f;
            MsBrusu = 40;
            // _defaults is still empty at this point. RestoreDefaults does nothing until
            // SetAsDefaults has been called.
            Odjehleni = 0;
            BplFeedR = 2;
            PrumerKotouce = 500;
            PrvniPostrk = false;
            // Najezd and Vyjezd share the PresahTvaru slot, so this also sets Vyjezd to 2.
            Najezd = 2;
            ReznaSpara = 1.6;
            HloubkaZkoseni = 0.2;
            MetodaZkoseni = 0;
            SirkaZkoseni = 0.8;
            TloustkaTela = 0.8;
            ZimniSirka = 0f;
            ZimniHloubka = 0f;
            ZimniCyklu = 1f;
            UhelNapojeniR1R2 = 0;
            TloustkaBrusu = 6.0f;
            UhelNabehu = 0f;
            UhelVybehu = 20f;

            Enabled[ToothParameter.PocetZubu] = true;
            Enabled[ToothParameter.PocetPrujezdu] = true;
            Enabled[ToothParameter.InkrementX] = true;
            Enabled[ToothParameter.InkrementZ] = true;
            Enabled[ToothParameter.BplFeed] = true;
            Enabled[ToothParameter.ZapnoutChl] = true;
            Enabled[ToothParameter.PolomerBrusu] = true;
            Enabled[ToothParameter.PolomerBrusu2] = true;
            Enabled[ToothParameter.MsBrusu] = true;
            Enabled[ToothParameter.Odjehleni] = true;
            Enabled[ToothParameter.BplFeedR] = true;
            Enabled[ToothParameter.FeedProfile] = true;

            // PrumerKotouce starts hidden. CircularBlade is the setter that reveals or hides it.
            Enabled[ToothParameter.PrumerKotouce] = false;
            Enabled[ToothParameter.PrvniPostrk] = true;
            Enabled[ToothParameter.PresahTvaru] = true;
            Enabled[ToothParameter.ReznaSpara] = true;
            Enabled[ToothParameter.HloubkaZkoseni] = true;
            Enabled[ToothParameter.MetodaZkoseni] = true;
            Enabled[ToothParameter.SirkaZkoseni] = true;
            Enabled[ToothParameter.TloustkaTela] = true;
            Enabled[ToothParameter.ZimniSirka] = true;
            Enabled[ToothParameter.ZimniHloubka] = true;
            Enabled[ToothParameter.ZimniCyklu] = true;
            Enabled[ToothParameter.UhelNapojeniR1R2] = true;
            Enabled[ToothParameter.TloustkaBrusu] = true;
            Enabled[ToothParameter.UhelNabehu] = true;
            Enabled[ToothParameter.UhelVybehu] = true;
            // Geometry parameters such as Roztec and the radii stay hidden here. Each shape
            // enables its own subset.
            Enabled[ToothParameter.CisloProgramu] = true;
        }

        /// <summary>
        ///     Vrací/Nastavuje hodnotu Enabled pro jednotlivé parametry.
        /// </summary>
        public IndexedProperty<ToothParameter, bool> Enabled => new IndexedProperty<ToothParameter, bool>(
            IsEnabled,
            (i, val) => { _enabled[i] = val; }
        );

        /// <summary>
        ///     Vrací/Nastavuje hodnotu jednotlivých parametrů.
        /// </summary>
        public double this[ToothParameter parameter]
        {
            // Throws KeyNotFoundException only for a value outside the enum, because the
            // constructor seeded every defined value.
            get => _values[parameter];
            set => _values[parameter] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru BplFeed.
        /// </summary>
        public double BplFeed
        {
            get => _values[ToothParameter.BplFeed];
            set => _values[ToothParameter.BplFeed] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru BplFeedR.
        /// </summary>
        public double BplFeedR
        {
            get => _values[ToothParameter.BplFeedR];
            set => _values[ToothParameter.BplFeedR] = value;
        }

        /// <summary>
        ///     Vrací/Nastavuje příznak kruhového kotouče; řídí zobrazení parametru PrumerKotouce.
        /// </summary>
        [XmlIgnore]
        public bool CircularBlade
        {
            get => _circularBlade;
            // Setting the flag also sets the visibility of PrumerKotouce. Setting Enabled directly
            // afterwards can make the two disagree.
            set
            {
                _circularBlade = value;
                Enabled[ToothParameter.PrumerKotouce] = value;
            }
        }

        /// <summary>
        ///     Vrací hodnotu parametru DelkaCela.
        /// </summary>
        public double DelkaCela
        {
            get => _values[ToothParameter.DelkaCela];
            set => _values[ToothParameter.DelkaCela] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru DelkaDna.
        /// </summary>
        public double DelkaDna
        {
            get => _values[ToothParameter.DelkaDna];
            set => _values[ToothParameter.DelkaDna] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru DelkaTylu.
        /// </summary>
        public double DelkaTylu
        {
            get => _values[ToothParameter.DelkaTylu];
            set => _values[ToothParameter.DelkaTylu] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru FeedProfile.
        /// </summary>
        public double FeedProfile
        {
            get => _values[ToothParameter.FeedProfile];
            set => _values[ToothParameter.FeedProfile] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru Hloubka.
        /// </summary>
        public double Hloubka
        {
            get => _values[ToothParameter.HloubkaZubu];
            set => _values[ToothParameter.HloubkaZubu] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru HloubkaZkoseni.
        /// </summary>
        public double HloubkaZkoseni
        {
            get => _values[ToothParameter.HloubkaZkoseni];
            set => _values[ToothParameter.HloubkaZkoseni] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru InkrementX.
        /// </summary>
        public double InkrementX
        {
            get => _values[ToothParameter.InkrementX];
            set => _values[ToothParameter.InkrementX] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru InkrementZ.
        /// </summary>
        public double InkrementZ
        {
            get => _values[ToothParameter.InkrementZ];
            set => _values[ToothParameter.InkrementZ] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru Metoda.
        /// </summary>
        public double Metoda
        {
            get => _values[ToothParameter.Metoda];
            set => _values[ToothParameter.Metoda] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru MetodaZkoseni.
        /// </summary>
        public double MetodaZkoseni
        {
            get => _values[ToothParameter.MetodaZkoseni];
            set => _values[ToothParameter.MetodaZkoseni] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru MsBrusu.
        /// </summary>
        public double MsBrusu
        {
            get => _values[ToothParameter.MsBrusu];
            set => _values[ToothParameter.MsBrusu] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru Najezd.
        /// </summary>
        public double Najezd
        {
            get => _values[ToothParameter.PresahTvaru];
            set => _values[ToothParameter.PresahTvaru] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru Odjehleni.
        /// </summary>
        public double Odjehleni
        {
            get => _values[ToothParameter.Odjehleni];
            set => _values[ToothParameter.Odjehleni] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru PocetPrujezdu.
        /// </summary>
        public double PocetPrujezdu
        {
            get => _values[ToothParameter.PocetPrujezdu];
            set => _values[ToothParameter.PocetPrujezdu] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru PocetZubu.
        /// </summary>
        public double PocetZubu
        {
            get => _values[ToothParameter.PocetZubu];
            set => _values[ToothParameter.PocetZubu] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru PolomerBrusu.
        /// </summary>
        public double PolomerBrusu
        {
            get => _values[ToothParameter.PolomerBrusu];
            set => _values[ToothParameter.PolomerBrusu] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru PolomerBrusu2.
        /// </summary>
        public double PolomerBrusu2
        {
            get => _values[ToothParameter.PolomerBrusu2];
            set => _values[ToothParameter.PolomerBrusu2] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru PrgNum.
        /// </summary>
        [XmlIgnore]
        public int PrgNum
        {
            get => (int)_values[ToothParameter.CisloProgramu];
            set => _values[ToothParameter.CisloProgramu] = value;
        }

        public string ProgramName { get; set; }

        /// <summary>
        ///     Vrací hodnotu parametru PrumerKotouce.
        /// </summary>
        public double PrumerKotouce
        {
            get => _values[ToothParameter.PrumerKotouce];
            set => _values[ToothParameter.PrumerKotouce] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru PrvniPostrk.
        /// </summary>
        public bool PrvniPostrk
        {
            get => _values[ToothParameter.PrvniPostrk] != 0;
            set => _values[ToothParameter.PrvniPostrk] = value ? 1 : 0;
        }

        /// <summary>
        ///     Vrací hodnotu parametru Radius1.
        /// </summary>
        public double Radius1
        {
            get => _values[ToothParameter.Radius1];
            set => _values[ToothParameter.Radius1] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru Radius2.
        /// </summary>
        public double Radius2
        {
            get => _values[ToothParameter.Radius2];
            set => _values[ToothParameter.Radius2] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru Radius3.
        /// </summary>
        public double Radius3
        {
            get => _values[ToothParameter.Radius3];
            set => _values[ToothParameter.Radius3] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru Radius4.
        /// </summary>
        public double Radius4
        {
            get => _values[ToothParameter.Radius4];
            set => _values[ToothParameter.Radius4] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru Radius5.
        /// </summary>
        public double Radius5
        {
            get => _values[ToothParameter.Radius5];
            set => _values[ToothParameter.Radius5] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru ReznaSpara.
        /// </summary>
        public double ReznaSpara
        {
            get => _values[ToothParameter.ReznaSpara];
            set => _values[ToothParameter.ReznaSpara] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru Roztec.
        /// </summary>
        public double Roztec
        {
            get => _values[ToothParameter.Roztec];
            set => _values[ToothParameter.Roztec] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru SirkaZkoseni.
        /// </summary>
        public double SirkaZkoseni
        {
            get => _values[ToothParameter.SirkaZkoseni];
            set => _values[ToothParameter.SirkaZkoseni] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru SnizeniSudych.
        /// </summary>
        public double SnizeniSudych
        {
            get => _values[ToothParameter.SnizeniSudych];
            set => _values[ToothParameter.SnizeniSudych] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru SnizeniSudychEn.
        /// </summary>
        public bool SnizeniSudychEn
        {
            get => _values[ToothParameter.SnizeniSudychEn] != 0;
            set => _values[ToothParameter.SnizeniSudychEn] = value ? 1 : 0;
        }

        /// <summary>
        ///     Vrací hodnotu parametru TloustkaTela.
        /// </summary>
        public double TloustkaTela
        {
            get => _values[ToothParameter.TloustkaTela];
            set => _values[ToothParameter.TloustkaTela] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru UhelCela.
        /// </summary>
        public double UhelCela
        {
            get => _values[ToothParameter.UhelCela];
            set => _values[ToothParameter.UhelCela] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru UhelTylu.
        /// </summary>
        public double UhelTylu
        {
            get => _values[ToothParameter.UhelTylu];
            set => _values[ToothParameter.UhelTylu] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru Vyjezd.
        /// </summary>
        public double Vyjezd
        {
            get => _values[ToothParameter.PresahTvaru];
            set => _values[ToothParameter.PresahTvaru] = value;
        }

        /// <summary>
        ///     Vrací hodnotu parametru ZapnoutChl.
        /// </summary>
        public bool ZapnoutChl
        {
            get => _values[ToothParameter.ZapnoutChl] != 0;
            set => _values[ToothParameter.ZapnoutChl] = value ? 1 : 0;
        }

        public double ZimniSirka
        {
            get => _values[ToothParameter.ZimniSirka];
            set => _values[ToothParameter.ZimniSirka] = value;
        }

        public double ZimniHloubka
        {
            get => _values[ToothParameter.ZimniHloubka];
            set => _values[ToothParameter.ZimniHloubka] = value;
        }

        public double ZimniCyklu
        {
            get => _values[ToothParameter.ZimniCyklu];
            set => _values[ToothParameter.ZimniCyklu] = value;
        }

        public double UhelNapojeniR1R2
        {
            get => _values[ToothParameter.UhelNapojeniR1R2];
            set => _values[ToothParameter.UhelNapojeniR1R2] = value;
        }

        public double TloustkaBrusu
        {
            get => _values[ToothParameter.TloustkaBrusu];
            set => _values[ToothParameter.TloustkaBrusu] = value;
        }

        public double UhelNabehu
        {
            get => _values[ToothParameter.UhelNabehu];
            set => _values[ToothParameter.UhelNabehu] = value;
        }

        public double UhelVybehu
        {
            get => _values[ToothParameter.UhelVybehu];
            set => _values[ToothParameter.UhelVybehu] = value;
        }

        /// <summary>
        ///     Vrací/Nastavuje hodnotu R3cOff.
        /// </summary>
        public double R3cOff { get; set; }

        /// <summary>
        ///     Vrací/Nastavuje hodnotu polomeru c1
        /// </summary>
        public double RadiusC1 { get; set; }

        /// <summary>
        ///     Vrací/Nastavuje hodnotu polomeru c3
        /// </summary>
        public double RadiusC3 { get; set; }

        /// <summary>
        ///     Vrací/Nastavuje hodnotu polomeru c4
        /// </summary>
        public double RadiusC4 { get; set; }

        /// <summary>
        ///     Vrací/Nastavuje hodnotu polomeru c5
        /// </summary>
        public double RadiusC5 { get; set; }

        /// <summary>
        ///     Vrací/Nastavuje hodnotu grinding wheel radius pro CR1 (G13.2)
        /// </summary>
        public double GrWhCR1 { get; set; }

        /// <summary>
        ///     Vrací/Nastavuje hodnotu grinding wheel radius pro CR2 (G13.2)
        /// </summary>
        public double GrWhCR2 { get; set; }

        public double RadiusC2 { get; set; }

        /// <summary>
        ///     Metoda vrací hodnotu, zda je parameter zobrazen v UI.
        /// </summary>
        /// <param name="parameter">Identifikace parametru.</param>
        /// <returns>True = parametr je vidět, False = jinak.</returns>
        protected virtual bool IsEnabled(ToothParameter parameter) => _enabled[parameter];

        /// <summary>
        ///     Metoda kopíruje hodnoty ze zdrojového nastavení tohoto nastavení.
        /// </summary>
        /// <param name="source">Zdrojové nastavení hodnot.</param>
        public void CloneFrom(ToothParametersBase source)
        {
            foreach (var pair in source._values) _values[pair.Key] = pair.Value;
        }

        private bool _circularBlade;

        /// <summary>
        ///     Metoda obnovuje defaultní hodnoty.
        /// </summary>
        public void RestoreDefaults()
        {
            foreach (var pair in _defaults) _values[pair.Key] = pair.Value;
        }

        /// <summary>
        ///     Metoda nastavuje současné hodnoty jako defaultní.
        /// </summary>
        public void SetAsDefaults()
        {
            foreach (var pair in _values) _defaults[pair.Key] = pair.Value;
        }
    }
}
