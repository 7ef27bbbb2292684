/*
 * Paints GrindWheelLayer and GrindWheelAreaLayer into their layer bitmaps and checks single pixels
 * by their alpha. A 200×200 view shows the square from -50 to 50, so one unit is two pixels. A
 * path is 4001 points, 0.01 apart, from x = -20 to 20 at a fixed y. The area layer takes its wheel
 * from a GrindWheelLayer through Sync, and the wheel layer is drawn at DistanceFromStart along its
 * path.
 */
using System.Drawing;
using System.Linq;
using CncView.Geometry;
using CncView.XyzDrawing;
using Xunit;

namespace ToothDesigner.Tests.Layers
{
    public class GrindWheelLayerTests
    {
        private static Transformations View()
        {
            var t = new Transformations(new Size(200, 200));
            t.CenterAndSetViewArea(new Area(-50, 50, -50, 50));
            t.UpdateCoordinateSystem();
            return t;
        }

        private static bool Drawn(ILayer layer, Transformations t, double x, double y)
        {
            // Repaints the whole layer first. The machine point is then mapped to a pixel, and any
            // non-zero alpha counts as drawn.
            using (var painter = new Painter(layer.LayerBitmap, t, false))
            {
                layer.Paint(painter, true);
            }
            Point p = t.PhysToDraw(new Point3D(x, y));
            return ((Bitmap)layer.LayerBitmap).GetPixel(p.X, p.Y).A > 0;
        }

        /// <summary>
        /// 4000 steps of 0.01 cover 40 units, so the last point is at x = 20.
        /// </summary>
        private static Point2D[] Path(double y) => Enumerable.Range(0, 4001).Select(i => new Point2D(-20 + i * 0.01, y)).ToArray();

        [Fact]
        public void AreaFollowsItsPoints()
        {
            var t = View();
            var wheel = new GrindWheelLayer(t, 0) { R1 = 1.5, R2 = 1.5, W = 6, OutAngle = 20 };
            var area = new GrindWheelAreaLayer(t, 0);
            area.UpdateSize(new Size(200, 200));
            area.Sync(wheel);

            // Setting new points marks the layer Dirty.
            area.SetPoints(Path(-30));
            Assert.True(area.Dirty);
            Assert.True(Drawn(area, t, 0, -30));
            // (19,-27) lies just beyond the path's side and end, yet it is covered, so the area
            // reaches past the path line itself.
            Assert.True(Drawn(area, t, 19, -27));
            Assert.False(Drawn(area, t, 0, 20));
            Assert.False(Drawn(area, t, 27, -30));

            // Out to x = 20 and back to 0: the turn is kept although the path ends on its chord.
            area.SetPoints(Path(20).Concat(Path(20).Reverse().Take(2000)));
            Assert.True(Drawn(area, t, 22, 23));
            Assert.False(Drawn(area, t, 0, -30));
        }

        [Fact]
        public void WheelIsDrawnAtItsDistanceAlongThePath()
        {
            var t = View();
            var wheel = new GrindWheelLayer(t, 0) { R1 = 1.5, R2 = 1.5, W = 6, OutAngle = 20 };
            wheel.UpdateSize(new Size(200, 200));
            wheel.SetPoints(Path(0));

            // Distance 10 from the first point at x = -20 puts the wheel at x = -10.
            wheel.DistanceFromStart = 10;
            Assert.Equal(-10, wheel.Position.X, 1);
            Assert.True(Drawn(wheel, t, -10, 0));
            Assert.False(Drawn(wheel, t, 10, 0));

            // Past the end the wheel stays on the last point.
            wheel.DistanceFromStart = 100;
            Assert.Equal(20, wheel.Position.X, 1);
            Assert.True(Drawn(wheel, t, 20, 3));

            // ResetPosition sets the distance back to 0, which is the first point at x = -20.
            wheel.ResetPosition();
            Assert.Equal(0, wheel.DistanceFromStart);
            Assert.Equal(-20, wheel.Position.X, 1);
        }
    }
}
