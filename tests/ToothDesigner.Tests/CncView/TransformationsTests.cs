using System.Drawing;
using CncView.XyzDrawing;
using Xunit;

namespace ToothDesigner.Tests.CncView
{
    public class TransformationsTests
    {
        [Fact]
        public void FittedAreaMapsBackAndForth()
        {
            var t = new Transformations(new Size(400, 200));
            t.CenterAndSetViewArea(new Area(0, 100, 0, 100));
            t.UpdateCoordinateSystem();
            Assert.Equal(-60, t.ViewArea.XMin, 6);
            Assert.Equal(160, t.ViewArea.XMax, 6);
            int x = t.PhysToDrawX(50);
            Assert.Equal(50, t.DrawToPhysX(x), 1);
        }
    }
}
