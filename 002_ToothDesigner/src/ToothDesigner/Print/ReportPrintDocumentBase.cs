using System;
using System.Drawing;
using System.Drawing.Printing;
using ToothDesigner.Properties;

namespace ToothDesigner.Print
{
    internal class ReportPrintDocumentBase : PrintDocument
    {
        public Font BaseFont { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Mono keeps OriginAtMargins but leaves the page origin at the paper corner, so the
        /// documents move it to the margin corner themselves there. Mono's printer keeps one
        /// Graphics, transform included, for all pages, so each page starts from no transform.
        /// </summary>
        protected static void MoveOriginToMargins(PrintPageEventArgs e)
        {
            if (Type.GetType("Mono.Runtime") != null)
            {
                e.Graphics.ResetTransform();
                e.Graphics.TranslateTransform(e.MarginBounds.Left, e.MarginBounds.Top);
            }
        }

        /// <summary>
        /// Stores the font and margins in user settings. Saving to disk happens elsewhere.
        /// </summary>
        public void SaveSettings()
        {
            Settings.Default.ReportFont = BaseFont;
            // Margins are converted from display units (hundredths of an inch) to tenths of a
            // millimetre. For example, 100 becomes about 254.
            Settings.Default.ReportPageSettings = PrinterUnitConvert.Convert(DefaultPageSettings.Margins, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter);
        }
    }
}
