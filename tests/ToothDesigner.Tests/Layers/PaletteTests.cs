/*
 * Checks that a palette scheme chosen by name reaches a Painter once Refresh is called. The
 * palette is first switched to SetPaletteCustom2 and refreshed, then switched through reflection
 * to the scheme under test and refreshed again. A line drawn with NamedPen.ToothBase across a
 * 20×20 bitmap must have the given colour at its middle pixel, compared without the alpha byte.
 */
using System.Drawing;
using CncView.XyzDrawing;
using Xunit;

namespace ToothDesigner.Tests.Layers
{
    public class PaletteTests
    {
        [Theory]
        [InlineData(nameof(Palette.SetPaletteDefault), 0xFF0000)]
        [InlineData(nameof(Palette.SetPaletteCustom1), 6409788)]
        [InlineData(nameof(Palette.SetPaletteCustom2), 32768)]
        public void SchemeReachesThePainterAfterRefresh(string scheme, int rgb)
        {
            var palette = new Palette();
            // Starting from Custom2 means the Custom2 case checks a repeated switch to the same
            // scheme, and the others check a switch away from it.
            palette.SetPaletteCustom2();
            palette.Refresh();
            typeof(Palette).GetMethod(scheme).Invoke(palette, null);
            palette.Refresh();

            using (var bitmap = new Bitmap(20, 20))
            {
                using (var painter = new Painter(bitmap, new Transformations(bitmap.Size), false) { Palette = palette })
                {
                    painter.SetPen(NamedPen.ToothBase);
                    painter.DrawLine(0, 10, 19, 10);
                    painter.RestorePen();
                }
                Assert.Equal(rgb, bitmap.GetPixel(10, 10).ToArgb() & 0xFFFFFF);
            }
        }
    }
}
