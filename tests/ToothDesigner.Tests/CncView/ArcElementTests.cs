/*
 * Checks how ArcElement draws. In the flat view, an arc of the Xy or Zx plane becomes one DrawArc
 * call over its full circle's bounding box. In the 3D view, an arc of the Xz or Yz plane becomes a
 * run of line segments. An unknown plane throws when painting. RecordingPainter takes the place of
 * the drawing surface and keeps what those calls receive.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using CncView.Geometry;
using CncView.XyzDrawing;
using CncView.XyzDrawing.Elements;
using Xunit;

namespace ToothDesigner.Tests.CncView
{
    public class ArcElementTests
    {
        [Theory]
        [InlineData(ArcElement.ArcPlane.Xy)]
        [InlineData(ArcElement.ArcPlane.Zx)]
        public void QuarterArcHasItsCentreAndSweep(ArcElement.ArcPlane plane)
        {
            var t = new Transformations(new Size(200, 200));
            t.CenterAndSetViewArea(new Area(-20, 20, -20, 20));
            // UpdateCoordinateSystem runs after the view area is set, so the PhysToDraw
            // conversions below use that area.
            t.UpdateCoordinateSystem();
            var painter = new RecordingPainter(t);
            // A counter-clockwise quarter circle of radius 10 from (10, 0) to (0, 10), centred on
            // the origin.
            var arc = new ArcElement(new XyzPart(null, "p"), new Point3D(10, 0), new Point3D(0, 10), 10, plane, ArcElement.ArcDir.Ccw, 0);

            arc.Paint(painter);

            var (rect, start, sweep) = Assert.Single(painter.Arcs);
            // The rectangle bounds the full circle: its top-left corner is physical (-10, 10) and
            // its width is the diameter 20 scaled by MScale.
            Assert.Equal(t.PhysToDrawX(-10), rect.X);
            Assert.Equal(t.PhysToDrawY(10), rect.Y);
            Assert.Equal((int)(t.MScale * 20), rect.Width);
            Assert.Equal(0, start, 3);
            // The sweep is -90, not 90. GDI+ measures arc angles clockwise with Y pointing down,
            // so a counter-clockwise quarter drawn with Y up sweeps back from 0.
            Assert.Equal(-90, sweep, 3);
        }

        [Theory]
        [InlineData(ArcElement.ArcPlane.Xz)]
        [InlineData(ArcElement.ArcPlane.Yz)]
        public void ArcOfAnotherPlaneStaysInItsPlaneIn3D(ArcElement.ArcPlane plane)
        {
            var t = new Transformations(new Size(200, 200)) { DrawPlane = ViewMode.View3D };
            t.CenterAndSetViewArea(new Area(-20, 20, -20, 20));
            t.UpdateCoordinateSystem();
            var painter = new RecordingPainter(t);
            // OnArc gives the point at angle a on the radius-10 circle about the origin in the
            // chosen plane, leaving the third axis at 0.
            Point3D OnArc(double a) => plane == ArcElement.ArcPlane.Xz ? new Point3D(10 * Math.Cos(a), 0, 10 * Math.Sin(a)) : new Point3D(0, 10 * Math.Cos(a), 10 * Math.Sin(a));
            var arc = new ArcElement(new XyzPart(null, "p"), OnArc(0), OnArc(Math.PI / 2), 10, plane, ArcElement.ArcDir.Ccw, 0);

            arc.Paint(painter);

            // Every drawn point lies on the quarter circle about the origin in the arc's own plane.
            var circle = Enumerable.Range(0, 901).Select(i => t.PhysToDraw(OnArc(i * Math.PI / 1800))).ToList();
            Assert.True(painter.Lines.Count > 10);
            // Each recorded segment end must lie within 2 pixels of a sample. Requiring more than
            // ten segments rules out a single chord.
            Assert.All(painter.Lines, p => Assert.Contains(circle, c => Math.Abs(c.X - p.X) <= 2 && Math.Abs(c.Y - p.Y) <= 2));
        }

        [Fact]
        public void UnknownArcPlaneThrows()
        {
            var t = new Transformations(new Size(200, 200)) { DrawPlane = ViewMode.View3D };
            t.UpdateCoordinateSystem();
            var arc = new ArcElement(new XyzPart(null, "p"), new Point3D(10, 0), new Point3D(0, 10), 10, (ArcElement.ArcPlane)99, ArcElement.ArcDir.Cw, 0);

            // The bad plane passes the constructor and fails only when Paint draws it.
            Assert.Throws<ArgumentOutOfRangeException>(() => arc.Paint(new RecordingPainter(t)));
        }

        private class RecordingPainter : PainterBase, IPainter
        {
            public readonly List<(Rectangle, float, float)> Arcs = new List<(Rectangle, float, float)>();
            public readonly List<Point> Lines = new List<Point>();

            public RecordingPainter(Transformations t) : base(t) { }

            /// <summary>
            /// Only DrawArc and the two-point DrawLine record anything; every other call is
            /// dropped.
            /// </summary>
            public void DrawArc(Rectangle rect, float startAngle, float sweepAngle) => Arcs.Add((rect, startAngle, sweepAngle));
            public void DrawEllipse(float x, float y, float width, float height) { }
            public void DrawEllipse(Rectangle rect) { }
            public void DrawImage(Image image, Point[] destPoints, Rectangle srcRect, GraphicsUnit srcUnit, ImageAttributes imageAttr) { }
            /// <summary>
            /// Only the end point is kept, so the start of the first segment is never checked.
            /// </summary>
            public void DrawLine(Point pt1, Point pt2) => Lines.Add(pt2);
            public void DrawLine(Pen pen, Point pt1, Point pt2) { }
            public void DrawLine(Point pt1, Point pt2, int alpha) { }
            public void DrawLine(int x1, int y1, int x2, int y2) { }
            public void DrawLine(Pen pen, int x1, int y1, int x2, int y2) { }
            public void DrawPath(NamedPen penName, NamedBrush brushName, GraphicsPath path) { }
            public void DrawPolygon(Point[] points) { }
            public void DrawString(string s, NamedFont fontName, NamedBrush brushName, float x, float y) { }
            public void FillEllipse(int brushIndex, float x, float y, float width, float height) { }
            public void FillEllipse(NamedBrush brushName, float x, float y, float width, float height) { }
            public void FillPie(NamedBrush brushName, Rectangle rect, float startAngle, float sweepAngle) { }
            public void FillPolygon(NamedBrush brushName, Point[] points) { }
        }
    }
}
