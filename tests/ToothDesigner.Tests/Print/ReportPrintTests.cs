using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using ToothDesigner.Machines;
using ToothDesigner.Print;
using ToothDesigner.ToothShapes;
using Xunit;

namespace ToothDesigner.Tests.Print
{
    public class ReportPrintTests
    {
        private static PreviewPageInfo[] Preview(PrintDocument document)
        {
            var controller = new PreviewPrintController();
            document.PrintController = controller;
            document.Print();
            var pages = controller.GetPreviewPageInfo();
            if (Environment.GetEnvironmentVariable("DUMP_PAGES") != null)
                for (var i = 0; i < pages.Length; i++)
                    pages[i].Image.Save($"/tmp/page_{document.GetType().Name}_{i}.png", System.Drawing.Imaging.ImageFormat.Png);
            return pages;
        }

        [Fact]
        public void ToothReportIsOnePage()
        {
            var teeth = new TeethParametersSet(new Nbs(MachineType.Nbs200, 0));
            using (var document = new ReportPrintDocument(teeth[ShapeType.Shape1][0]) { Description = "Test" })
            {
                var pages = Preview(document);
                Assert.Single(pages);
            }
        }

        [Fact]
        public void VarioReportPaginates()
        {
            var teeth = new TeethParametersSet(new Nbs(MachineType.Nbs200, 0));
            var vario = new VarioTooth(teeth);
            vario.AddTooth(ShapeType.Shape1, 0);
            vario.AddTooth(ShapeType.Shape3, 1);
            vario.AddTooth(ShapeType.Shape5, 0);
            vario.AddTooth(ShapeType.Shape1, 0);
            using (var document = new VarioReportPrintDocument(vario, teeth) { Description = "Vario" })
            {
                var pages = Preview(document);
                Assert.Equal(2, pages.Length);
            }
        }
    }
}
