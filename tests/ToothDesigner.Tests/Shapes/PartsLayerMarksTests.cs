/*
 * Tests PartsLayer through its marks and parts interfaces: mark numbering carries on after a
 * loaded list, and hidden parts give no bounding area.
 */
using System.Drawing;
using CncView.Geometry;
using CncView.XyzDrawing;
using Xunit;

namespace ToothDesigner.Tests.Shapes
{
    public class PartsLayerMarksTests
    {
        [Fact]
        public void MarkAfterALoadedListTakesTheNextNumber()
        {
            IMarksManager marks = new PartsLayer(new Transformations(new Size(100, 100)), 0);
            marks.LoadList(new[]
            {
                new DrawingMark(Point3D.Zero, "T_1", DrawingMarkSource.Tool),
                new DrawingMark(Point3D.Zero, "T_2", DrawingMarkSource.Tool)
            }, false);

            // After T_1 and T_2 are loaded, a new tool mark gets T_3, so numbering follows the
            // loaded names instead of starting over.
            marks.Add(Point3D.Zero, DrawingMarkSource.Tool);

            Assert.Equal("T_3", marks.List[2].Name);
        }

        [Fact]
        public void OnlyHiddenPartsHaveNoBoundingArea()
        {
            IPartsManager parts = new PartsLayer(new Transformations(new Size(100, 100)), 0);
            parts.Add(new XyzPart(null, "p") { Visible = false });

            // With its only part hidden, the layer has nothing to measure, so the area is invalid.
            Assert.False(parts.BoundingRect().IsValid);
        }
    }
}
