/*
 * Exposes the settings of a tooth shape and its grinding program as properties. Most are
 * read-write doubles. CircularBlade, PrvniPostrk, SnizeniSudychEn and ZapnoutChl are booleans,
 * PrgNum is an int and ProgramName is a string.
 */
namespace ToothDesigner.ToothShapes {
   public interface IToothParameters {
      double BplFeed { get; set; }
      double BplFeedR { get; set; }
      bool CircularBlade { get; set; }
      double DelkaCela { get; set; }
      double DelkaDna { get; set; }
      double DelkaTylu { get; set; }
      double FeedProfile { get; set; }
      double Hloubka { get; set; }
      /// <summary>
      /// This property is get-only, and so are MetodaZkoseni, ReznaSpara, SirkaZkoseni and
      /// TloustkaTela, so callers cannot set these five through this interface.
      /// </summary>
      double HloubkaZkoseni { get; }
      double InkrementX { get; set; }
      double InkrementZ { get; set; }
      double Metoda { get; set; }
      double MetodaZkoseni { get; }
      double MsBrusu { get; set; }
      double Najezd { get; set; }
      double Odjehleni { get; set; }
      double PocetPrujezdu { get; set; }
      double PocetZubu { get; set; }
      double PolomerBrusu { get; set; }
      double PolomerBrusu2 { get; set; }
      /// <summary>
      /// Program number and name are the only properties here that are not double or bool.
      /// </summary>
      int PrgNum { get; set; }
      string ProgramName { get; set; }
      double PrumerKotouce { get; set; }
      bool PrvniPostrk { get; set; }
      double Radius1 { get; set; }
      double Radius2 { get; set; }
      double Radius3 { get; set; }
      double Radius4 { get; set; }
      double Radius5 { get; set; }
      double ZimniSirka { get; set; }
      double ZimniHloubka { get; set; }
      double ZimniCyklu { get; set; }
      double R3cOff { get; set; }
      double ReznaSpara { get; }
      double Roztec { get; set; }
      double SirkaZkoseni { get; }
      double SnizeniSudych { get; set; }
      /// <summary>
      /// Boolean companion of SnizeniSudych; ToothParameter lists the two as separate members.
      /// </summary>
      bool SnizeniSudychEn { get; set; }
      double TloustkaTela { get; }
      double UhelCela { get; set; }
      double UhelTylu { get; set; }
      double Vyjezd { get; set; }
      bool ZapnoutChl { get; set; }
      double UhelNapojeniR1R2 { get; set; }
      double TloustkaBrusu { get; set; }
      double UhelNabehu { get; set; }
      double UhelVybehu { get; set; }
      double RadiusC1 { get; set; }
      double RadiusC2 { get; set; }
      double RadiusC3 { get; set; }
      double RadiusC4 { get; set; }
      double RadiusC5 { get; set; }
      double GrWhCR1 { get; set; }
      double GrWhCR2 { get; set; }
   }
}
