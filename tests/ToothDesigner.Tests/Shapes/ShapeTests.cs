/*
 * Tests tooth shapes built from default parameters. Each shape is made by ShapeBase.Factory and
 * needs CalculateToothPoints before it is checked, drawn or interpolated. The tests cover sanity,
 * drawn size, the fine steps of the tool path, and magnifying a shape. They also check that
 * Magnify changes the parameter object itself, that the workspace raises SanityChecked as the
 * shape and tooth change, that Shape0 draws nothing, and that bad values give their specific
 * generator message.
 */
using System;
using System.Drawing;
using System.Linq;
using CncView.Geometry;
using CncView.XyzDrawing;
using ToothDesigner.ToothShapes;
using Xunit;

namespace ToothDesigner.Tests.Shapes
{
    public class ShapeTests
    {
        /// <summary>
        /// The first tooth's parameters for a shape, taken from a fresh parameter set built with
        /// null.
        /// </summary>
        private static ToothParameters Defaults(ShapeType shape) => new TeethParametersSet(null)[shape][0];

        /// <summary>
        /// Limits are taken through a 100 by 100 transformation, so only the spans are compared,
        /// not absolute positions.
        /// </summary>
        private static Area Extent(XyzPart part) => part.GetLimits(false, new Transformations(new Size(100, 100)));

        [Theory]
        [InlineData(ShapeType.Shape1)]
        [InlineData(ShapeType.Shape2)]
        [InlineData(ShapeType.Shape3)]
        [InlineData(ShapeType.Shape4)]
        [InlineData(ShapeType.Shape5)]
        [InlineData(ShapeType.Shape6)]
        [InlineData(ShapeType.Shape7)]
        [InlineData(ShapeType.Shape8)]
        public void DefaultToothIsSoundAndSpansThreePitchesAtItsDepth(ShapeType type)
        {
            var parameters = Defaults(type);
            var shape = ShapeBase.Factory(type, parameters);
            shape.CalculateToothPoints();

            // The generator messages become the failure text, so a failing shape shows why.
            Assert.True(shape.CheckSanity(), string.Join(",", shape.PtsGenMessages));
            var tooth = Extent(shape.DrawToothShapeFull(false));
            // The previous, current and next tooth are drawn one pitch apart.
            Assert.InRange(tooth.XMax - tooth.XMin, 3 * parameters.Roztec, 3.5 * parameters.Roztec);
            // The drawn height must match the depth parameter within 1%.
            Assert.InRange(tooth.YMax - tooth.YMin, parameters.Hloubka * 0.99, parameters.Hloubka * 1.01);
            Assert.NotEmpty(shape.DrawToolTrajectoryFull(false).Elements);
            Assert.NotEmpty(shape.DrawHelpTrajectory().Elements);

            var interpolator = new Interpolator(0.01);
            shape.InterpolateToolTrajectoryFull(interpolator);
            Assert.NotEmpty(interpolator.Points);
            // L5 moves between its flanks with rapid moves, which are not stepped.
            if (type != ShapeType.Shape5)
                Assert.All(interpolator.Points.Zip(interpolator.Points.Skip(1), (a, b) => Point2D.Distance(a, b)), d => Assert.True(d <= 0.01 + 1e-9, d.ToString()));

            // Twice the size keeps the tooth sound and doubles its depth.
            shape.Magnify(2);
            // Points are recalculated after Magnify, because the drawing reads the calculated
            // points rather than the parameters.
            shape.CalculateToothPoints();
            Assert.True(shape.CheckSanity(), string.Join(",", shape.PtsGenMessages));
            var magnified = Extent(shape.DrawToothShapeFull(false));
            Assert.Equal(2 * (tooth.YMax - tooth.YMin), magnified.YMax - magnified.YMin, 2);
        }

        [Theory]
        [InlineData(ShapeType.Shape1, ToothParameter.Radius3)]
        [InlineData(ShapeType.Shape2, ToothParameter.Radius3)]
        [InlineData(ShapeType.Shape4, ToothParameter.DelkaDna)]
        public void MagnifyScalesEveryLengthTheShapeOffers(ShapeType type, ToothParameter parameter)
        {
            var parameters = Defaults(type);
            parameters[parameter] = 3;
            // The shape scales the same parameter object it was given, so the assert reads the
            // value 3 × 2 = 6 from the caller's copy.
            ShapeBase.Factory(type, parameters).Magnify(2);

            Assert.Equal(6, parameters[parameter], 6);
        }

        [Fact]
        public void WorkspaceUpdatesEveryShapeAndToothAsSound()
        {
            using (var workspace = new Workspace(new Size(400, 300)))
            {
                int updates = 0, errors = 0;
                workspace.SanityChecked += (sender, e) =>
                {
                    updates++;
                    errors += e.HasError ? 1 : 0;
                };
                foreach (var type in workspace.TeethParameters.Shapes)
                {
                    workspace.ActiveShape = type;
                    for (var tooth = 0; tooth < 10; tooth++)
                        workspace.ActiveTooth = tooth;
                }

                // Ten teeth for every listed shape should give at least 80 checks, and every one
                // must report no error.
                Assert.True(updates >= 80, updates.ToString());
                Assert.Equal(0, errors);
            }
        }

        [Fact]
        public void PlaceholderL0HasNoOutline()
        {
            var shape = ShapeBase.Factory(ShapeType.Shape0, Defaults(ShapeType.Shape0));
            shape.CalculateToothPoints();

            Assert.True(shape.CheckSanity());
            // L0 passes its check yet draws no elements, even with true passed.
            Assert.Empty(shape.DrawToothShapeFull(true).Elements);
        }

        [Theory]
        [InlineData(ShapeType.Shape4, ToothParameter.PolomerBrusu, 2.0, nameof(ShapeBase.PtsGeneratorMessage.GrWheelR1_gt_R1ofL4))]
        [InlineData(ShapeType.Shape4, ToothParameter.PolomerBrusu2, 2.0, nameof(ShapeBase.PtsGeneratorMessage.GrWheelR2_gt_R1ofL4))]
        [InlineData(ShapeType.Shape6, ToothParameter.Radius2, 50.0, nameof(ShapeBase.PtsGeneratorMessage.ShapeR2ofL6TooBig))]
        [InlineData(ShapeType.Shape6, ToothParameter.UhelNapojeniR1R2, 120.0, nameof(ShapeBase.PtsGeneratorMessage.GrWheelR1R2AngleTooBig))]
        [InlineData(ShapeType.Shape1, ToothParameter.DelkaTylu, 9.0, nameof(ShapeBase.PtsGeneratorMessage.ShapeBackTooLongL1))]
        [InlineData(ShapeType.Shape8, ToothParameter.HloubkaZubu, 1.6, nameof(ShapeBase.PtsGeneratorMessage.ShapeR1CausesNegativeFaceLength))]
        public void WrongInputFailsTheCheckWithItsMessage(ShapeType type, ToothParameter parameter, double value,
            string message)
        {
            var parameters = Defaults(type);
            parameters[parameter] = value;
            var shape = ShapeBase.Factory(type, parameters);
            shape.CalculateToothPoints();

            // The message arrives as its enum name from InlineData and is parsed back to the enum
            // value here.
            Assert.Contains((ShapeBase.PtsGeneratorMessage)Enum.Parse(typeof(ShapeBase.PtsGeneratorMessage), message),
                shape.PtsGenMessages);
            Assert.False(shape.CheckSanity());
        }
    }
}
