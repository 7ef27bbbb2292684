using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using ToothDesigner.Machines;
using ToothDesigner.Print;
using ToothDesigner.Properties;
using ToothDesigner.ToothShapes;
using Xunit;

namespace ToothDesigner.Tests.Print
{
    public class ReportPrintTests
    {
        private static TeethParametersSet Teeth() => new TeethParametersSet(new Nbs(MachineType.Nbs200, 0));

        /// <summary>
        /// Prints the document into page images; each page's margin bounds and cancel flag are
        /// recorded as the document hands them on.
        /// </summary>
        private static Bitmap[] Preview(PrintDocument document, List<PrintPageEventArgs> pages)
        {
            var controller = new PreviewPrintController();
            document.PrintController = controller;
            document.PrintPage += (s, e) => pages.Add(e);
            document.Print();
            return System.Array.ConvertAll(controller.GetPreviewPageInfo(), p => (Bitmap)p.Image);
        }

        /// <summary>The smallest rectangle holding every pixel that is not white.</summary>
        private static Rectangle Ink(Bitmap page, System.Func<Color, bool> ink)
        {
            int left = page.Width, top = page.Height, right = -1, bottom = -1;
            for (var y = 0; y < page.Height; y++)
                for (var x = 0; x < page.Width; x++)
                    if (ink(page.GetPixel(x, y)))
                    {
                        left = System.Math.Min(left, x);
                        right = System.Math.Max(right, x);
                        top = System.Math.Min(top, y);
                        bottom = System.Math.Max(bottom, y);
                    }
            return Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        [Fact]
        public void ToothReportIsOnePageDrawnInsideTheStoredMargins()
        {
            var stored = Settings.Default.ReportPageSettings;
            // Margins are stored in tenths of a millimetre: 40, 20, 30 and 10 mm.
            Settings.Default.ReportPageSettings = new Margins(400, 200, 300, 100);
            try
            {
                var pages = new List<PrintPageEventArgs>();
                using (var document = new ReportPrintDocument(Teeth()[ShapeType.Shape1][0]) { Description = "Test" })
                {
                    var images = Preview(document, pages);

                    var page = Assert.Single(images);
                    var margins = pages[0].MarginBounds;
                    Assert.Equal(new Rectangle(157, 118, 827 - 157 - 79, 1169 - 118 - 39), margins);
                    var all = Ink(page, c => c.R < 200 || c.G < 200 || c.B < 200);
                    // The frame around the drawing closes on the left, right and bottom margins.
                    Assert.Equal(margins.Left, all.Left);
                    Assert.InRange(all.Top, margins.Top, margins.Top + 20);
                    Assert.InRange(all.Right, margins.Right - 1, margins.Right + 1);
                    Assert.InRange(all.Bottom, margins.Bottom - 1, margins.Bottom + 1);
                    // The tool trajectory is the red part of the tooth drawing, in the lower half.
                    var drawing = Ink(page, c => c.R > 200 && c.G < 100 && c.B < 100);
                    Assert.True(margins.Contains(drawing), drawing.ToString());
                    Assert.True(drawing.Top > margins.Top + margins.Height / 2, drawing.ToString());
                }
            }
            finally
            {
                Settings.Default.ReportPageSettings = stored;
            }
        }

        [Fact]
        public void VarioReportListsEachDistinctToothOnceOverTwoPages()
        {
            var teeth = Teeth();
            var vario = new VarioTooth(teeth);
            vario.AddTooth(ShapeType.Shape1, 0);
            vario.AddTooth(ShapeType.Shape3, 1);
            vario.AddTooth(ShapeType.Shape5, 0);
            vario.AddTooth(ShapeType.Shape1, 0);
            var pages = new List<PrintPageEventArgs>();
            using (var document = new VarioReportPrintDocument(vario, teeth) { Description = "Vario" })
            {
                var images = Preview(document, pages);

                Assert.Equal(2, images.Length);
                Assert.True(pages[0].HasMorePages);
                Assert.False(pages[1].HasMorePages);
                Assert.All(pages, p => Assert.False(p.Cancel));
                // The second page starts with the section that did not fit at the margin's top.
                Assert.InRange(Ink(images[1], c => c.R < 128).Top, pages[1].MarginBounds.Top, pages[1].MarginBounds.Top + 5);
            }
        }

        [Fact]
        public void VarioSectionTallerThanAnEmptyPageCancelsTheJob()
        {
            var teeth = Teeth();
            var vario = new VarioTooth(teeth);
            vario.AddTooth(ShapeType.Shape3, 0);
            var pages = new List<PrintPageEventArgs>();
            using (var font = new Font(FontFamily.GenericSansSerif, 40))
            using (var document = new VarioReportPrintDocument(vario, teeth) { BaseFont = font })
            {
                Preview(document, pages);

                // The first page holds the front matter and defers the section; the empty second
                // page cannot hold it either.
                Assert.Equal(2, pages.Count);
                Assert.True(pages[0].HasMorePages);
                Assert.True(pages[1].Cancel);
            }
        }
    }
}
