/*
 * Checks Transformations in four areas: fitting an area to the view, converting between physical
 * and drawing coordinates, zooming at a point and undoing it, and moving points between part, user
 * and machine coordinates.
 */
using System.Drawing;
using CncView.Geometry;
using CncView.XyzDrawing;
using Xunit;

namespace ToothDesigner.Tests.CncView
{
    public class TransformationsTests
    {
        private static Transformations Fitted()
        {
            var t = new Transformations(new Size(400, 200));
            t.CenterAndSetViewArea(new Area(0, 100, 0, 100));
            // X runs from -60 to 160, which is 220 units across 400 pixels. At the 2:1 view that
            // leaves 110 units for the 100-unit height, all centred on 50.
            t.UpdateCoordinateSystem();
            return t;
        }

        [Fact]
        public void FittedAreaMapsBackAndForth()
        {
            var t = Fitted();
            Assert.Equal(-60, t.ViewArea.XMin, 6);
            Assert.Equal(160, t.ViewArea.XMax, 6);
            var p = t.PhysToDraw(new Point3D(50, 20));
            Assert.Equal(50, t.DrawToPhysX(p.X), 0);
            // Pixels are whole numbers, so the round trip holds only to zero decimals.
            Assert.Equal(20, t.DrawToPhysY(p.Y), 0);
        }

        [Fact]
        public void ZoomAtPointKeepsThePointUnderIt()
        {
            var t = Fitted();
            var anchor = new Point(100, 50);
            double x = t.DrawToPhysX(anchor.X), y = t.DrawToPhysY(anchor.Y);
            double width = t.ViewArea.XMax - t.ViewArea.XMin;

            t.ZoomView(anchor, 0.5);
            t.UpdateCoordinateSystem();

            Assert.Equal(width / 2, t.ViewArea.XMax - t.ViewArea.XMin, 6);
            Assert.Equal(x, t.DrawToPhysX(anchor.X), 6);
            Assert.Equal(y, t.DrawToPhysY(anchor.Y), 6);
        }

        [Fact]
        public void UndoZoomReturnsToThePreviousArea()
        {
            var t = Fitted();
            var before = t.ViewArea;
            t.ZoomView(new Point(10, 10), new Point(110, 60));
            Assert.NotEqual(before, t.ViewArea);

            t.AreaPop();
            Assert.Equal(before, t.ViewArea);
            // A second AreaPop, with nothing left to undo, leaves the area as it is.
            t.AreaPop();
            Assert.Equal(before, t.ViewArea);
        }

        [Fact]
        public void PartAndUserCoordinatesRoundTrip()
        {
            var part = new XyzPart(null, "p") { Offset = new Point3D(5.0, -3, 1), RotCenter = new Point3D(2, 2), RotAngle = System.Math.PI / 2 };
            // The point (3, 2) turns a quarter turn about (2, 2) to (2, 3), and the offset (5, -3)
            // then moves it to (7, 0).
            var ucs = part.WcsToUcs(new Point3D(3.0, 2, 0));
            Assert.Equal(7, ucs.X, 9);
            Assert.Equal(0, ucs.Y, 9);
            Assert.Equal(new Point3D(3.0, 2, 0), Round(part.UcsToWcs(ucs)));

            var t = new Transformations(new Size(10, 10)) { Ucs = new CoordinateSystem(10, 20, 0, System.Math.PI) };
            var mcs = t.UcsToMcs(new Point3D(1.0, 2, 3));
            // Turning (1, 2) by π gives (-1, -2), and the origin (10, 20) moves that to (9, 18); Z
            // stays 3.
            Assert.Equal(new Point3D(9.0, 18, 3), Round(mcs));
            Assert.Equal(new Point3D(1.0, 2, 3), Round(t.McsToUcs(mcs)));
        }

        /// <summary>
        /// The cosines and sines of π and π/2 leave tiny errors, so points are rounded to 9
        /// decimals before they are compared exactly.
        /// </summary>
        private static Point3D Round(Point3D p) => new Point3D(System.Math.Round(p.X, 9), System.Math.Round(p.Y, 9), System.Math.Round(p.Z, 9));
    }
}
