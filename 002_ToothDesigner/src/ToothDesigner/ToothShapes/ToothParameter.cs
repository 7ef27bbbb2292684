/*
 * Names the tooth parameters. ToothParameters is indexed by these names, and RegisterMap and
 * IsParameterAllowed are keyed on them. ModbusAcpuConnection places each one in a block through
 * GetAppIndex.
 */
using ToothDesigner.Machines;

namespace ToothDesigner.ToothShapes {
   /// <summary>
   /// Members take implicit values 0 to 42 in declaration order, so inserting one renumbers every
   /// member after it.
   /// </summary>
   public enum ToothParameter {
      Roztec,
      HloubkaZubu,
      UhelCela,
      DelkaCela,
      Radius1,
      DelkaDna,
      Radius2,
      Radius3,
      DelkaTylu,
      UhelTylu,
      Metoda,
      PrumerKotouce,
      SnizeniSudych,
      SnizeniSudychEn,
      Odjehleni,
      PresahTvaru,
      PocetZubu,
      PocetPrujezdu,
      InkrementX,
      InkrementZ,
      BplFeed,
      BplFeedR,
      FeedProfile,
      ZapnoutChl,
      PolomerBrusu,
      MsBrusu,
      PrvniPostrk,
      PolomerBrusu2,
      TloustkaTela,
      ReznaSpara,
      MetodaZkoseni,
      SirkaZkoseni,
      HloubkaZkoseni,
      CisloProgramu,
      Radius4,
      Radius5,
      ZimniSirka,
      ZimniHloubka,
      ZimniCyklu,
      UhelNapojeniR1R2,
      TloustkaBrusu,
      UhelNabehu,
      UhelVybehu
   }
}
