/*
 * Tests VarioTooth. Added teeth must be laid out as parts after Redraw, and Validate must judge
 * the teeth from the TeethParametersSet it was given, which is built here with no machine.
 */
using System.Drawing;
using CncView.XyzDrawing;
using ToothDesigner.ToothShapes;
using Xunit;

namespace ToothDesigner.Tests.Layers
{
    public class VarioToothTests
    {
        /// <summary>
        /// GetLimits with false gives the part's extent on any Transformations, and only XMin is
        /// compared.
        /// </summary>
        private static Area Extent(XyzPart part) => part.GetLimits(false, new Transformations(new Size(100, 100)));

        [Fact]
        public void TwoTeethAreDrawnInARowBetweenDimmedNeighbours()
        {
            var vario = new VarioTooth(new TeethParametersSet(null));
            vario.AddTooth(ShapeType.Shape1, 0);
            vario.AddTooth(ShapeType.Shape3, 0);

            vario.Redraw();

            // Two teeth give four parts: the two teeth between a dimmed part before them and a
            // dimmed part after them.
            Assert.Equal(4, vario.Parts.Count);
            Assert.True(vario.Parts[0].Dimmed && vario.Parts[3].Dimmed);
            Assert.False(vario.Parts[1].Dimmed || vario.Parts[2].Dimmed);
            Assert.All(vario.Parts, p => Assert.NotEmpty(p.Elements));
            // Every part must start to the right of the one before it, so the parts lie in a row
            // from left to right.
            for (int i = 1; i < vario.Parts.Count; i++)
            {
                Assert.True(Extent(vario.Parts[i]).XMin > Extent(vario.Parts[i - 1]).XMin);
            }

            vario.ClearAll();
            vario.Redraw();
            Assert.Empty(vario.Parts);
        }

        [Fact]
        public void ValidateGivesOkInvalidRadiusOrSanityCheckFailed()
        {
            var teeth = new TeethParametersSet(null);
            var vario = new VarioTooth(teeth);
            vario.AddTooth(ShapeType.Shape1, 0);
            vario.AddTooth(ShapeType.Shape1, 1);
            Assert.Equal(VarioToothValidity.Ok, vario.Validate());

            // Validate reads the shared set each time it is called, so editing tooth 1 there
            // changes the result with no new AddTooth.
            teeth[ShapeType.Shape1][1].DelkaTylu = 9.0;
            Assert.Equal(VarioToothValidity.SanityCheckFailed, vario.Validate());

            // A different wheel outranks the failed check.
            teeth[ShapeType.Shape1][1].PolomerBrusu += 0.5;
            Assert.Equal(VarioToothValidity.InvalidRadius, vario.Validate());
        }
    }
}
