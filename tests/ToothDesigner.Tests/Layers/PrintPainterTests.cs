/*
 * Checks that PrintPainter, drawing into a Graphics, puts a line where Transformations.PhysToDraw
 * maps it. A red line from (1,2) to (9,2) must colour the pixel for (5,2) and leave the pixel for
 * (5,5) transparent.
 */
using System.Drawing;
using CncView.Geometry;
using CncView.XyzDrawing;
using ToothDesigner.Print;
using Xunit;

namespace ToothDesigner.Tests.Layers
{
    public class PrintPainterTests
    {
        [Fact]
        public void LineLandsWhereTransformationsMapsIt()
        {
            // 100 pixels over 10 units gives ten pixels per unit, so the checked points (5,2) and
            // (5,5) are thirty pixels apart.
            var t = new Transformations(new Size(100, 100));
            t.CenterAndSetViewArea(new Area(0, 10, 0, 10));
            t.UpdateCoordinateSystem();
            using (var bitmap = new Bitmap(100, 100))
            using (var g = Graphics.FromImage(bitmap))
            {
                using (var painter = new PrintPainter(g, t))
                {
                    painter.SetPen(NamedPen.Red);
                    painter.DrawLine(t.PhysToDraw(new Point3D(1, 2)), t.PhysToDraw(new Point3D(9, 2)));
                    painter.RestorePen();
                }

                Point on = t.PhysToDraw(new Point3D(5, 2));
                Point off = t.PhysToDraw(new Point3D(5, 5));
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(on.X, on.Y).ToArgb());
                Assert.Equal(0, bitmap.GetPixel(off.X, off.Y).A);
            }
        }
    }
}
