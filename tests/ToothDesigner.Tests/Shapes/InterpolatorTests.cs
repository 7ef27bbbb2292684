/*
 * Checks how Interpolator turns moves into points, starting from the position given to
 * SetPosition, with each Add continuing from the previous end. AddLine is cut into steps no longer
 * than the step size. AddLineF adds only its end point. Arcs are stepped along their circle on the
 * side chosen by the direction.
 */
using System;
using System.Linq;
using CncView.Geometry;
using CncView.XyzDrawing.Elements;
using ToothDesigner.ToothShapes;
using Xunit;

namespace ToothDesigner.Tests.Shapes
{
    public class InterpolatorTests
    {
        [Fact]
        public void FeedLineIsSteppedAndRapidLineJumps()
        {
            var interpolator = new Interpolator(0.1);
            interpolator.SetPosition(new Point2D(0, 0));
            interpolator.AddLine(new Point2D(1, 0));
            interpolator.AddLineF(new Point2D(1, 5));

            // The 1-unit line at step 0.1 gives ten points, 0.1 through 1.0, without the start;
            // the jump adds just (1, 5), making 11.
            Assert.Equal(11, interpolator.Points.Count);
            Assert.All(Enumerable.Range(0, 10), i => Assert.Equal(0.1 * (i + 1), interpolator.Points[i].X, 9));
            Assert.Equal(new Point2D(1, 5), interpolator.Points[10]);
        }

        [Theory]
        [InlineData(ArcElement.ArcDir.Ccw, 0, 0)]
        [InlineData(ArcElement.ArcDir.Cw, 1, 1)]
        public void ArcStepsStayOnTheCircleLeftOrRightOfTheChord(ArcElement.ArcDir dir, double cx, double cy)
        {
            var interpolator = new Interpolator(0.05);
            interpolator.SetPosition(new Point2D(1, 0));
            // For a quarter arc from (1, 0) to (0, 1) with radius 1, both centres lie on circles
            // through both ends: Ccw uses (0, 0) and Cw uses (1, 1). The arc length is π/2 ≈
            // 1.5708, and 1.5708 / 0.05 = 31.4 rounds up to 32 points, ending exactly on (0, 1).
            interpolator.AddArc(new Point2D(0, 1), 1, dir);

            var points = interpolator.Points;
            Assert.Equal((int)Math.Ceiling(Math.PI / 2 / 0.05), points.Count);
            Assert.All(points, p => Assert.Equal(1, Point2D.Distance(p, new Point2D(cx, cy)), 9));
            Assert.All(points.Zip(points.Skip(1), (a, b) => Point2D.Distance(a, b)), d => Assert.True(d <= 0.05));
            Assert.Equal(new Point2D(0, 1), points.Last());
        }
    }
}
