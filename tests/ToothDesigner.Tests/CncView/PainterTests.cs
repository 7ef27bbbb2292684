/*
 * Checks how Painter picks brushes and pens from its Palette: a brush the palette names is used, a
 * missing brush falls back, and a missing pen still draws a line with the requested alpha.
 */
using System.Collections.Generic;
using System.Drawing;
using CncView.XyzDrawing;
using Xunit;

namespace ToothDesigner.Tests.CncView
{
    public class PainterTests
    {
        [Fact]
        public void PaletteColoursWinAndMissingNamesFallBack()
        {
            var bitmap = new Bitmap(20, 20);
            // The palette maps only Material, to blue. It has no pens, and CreateAlphaPen returns
            // null.
            var palette = new Palette();
            using (var painter = new Painter(bitmap, new Transformations(bitmap.Size), false) { Palette = palette })
            {
                painter.FillPolygon(NamedBrush.Material, new[] { new Point(0, 0), new Point(10, 0), new Point(10, 10), new Point(0, 10) });
                // MachineArea is absent from the palette, so the fill at (15, 15) comes out white.
                painter.FillPolygon(NamedBrush.MachineArea, new[] { new Point(10, 10), new Point(20, 10), new Point(20, 20), new Point(10, 20) });
                painter.SetPen(NamedPen.OriginalView);
                // The line along y = 15 lies outside both filled squares, so on the new bitmap's
                // transparent background, its pixel's alpha comes only from the 100 given here.
                painter.DrawLine(new Point(0, 15), new Point(9, 15), 100);
            }

            Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(5, 5).ToArgb());
            Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(15, 15).ToArgb());
            Assert.InRange(bitmap.GetPixel(5, 15).A, 90, 110);
        }

        private class Palette : IPalette
        {
            public IReadOnlyDictionary<NamedBrush, Brush> BrushObjects { get; } = new Dictionary<NamedBrush, Brush> { { NamedBrush.Material, Brushes.Blue } };
            public IReadOnlyList<Brush> IndexedBrushObjects { get; } = new List<Brush>();
            public IReadOnlyDictionary<NamedPen, Pen> PenObjects { get; } = new Dictionary<NamedPen, Pen>();
            public Pen CreateAlphaPen(NamedPen pen, int alpha) => null;
        }
    }
}
