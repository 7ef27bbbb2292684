/*
 * Lists the zoom choices: actual size, full page, page width, two pages, custom.
 */
using System.Windows.Forms;
using CncView;

namespace ToothDesigner.Controls {
   internal enum ZoomMode {
      ActualSize,
      FullPage,
      PageWidth,
      TwoPages,
      Custom
   }
}
