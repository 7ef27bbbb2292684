/*
 * Checks tooth programs for the Nbs300 and Nbs800 models: grinding moves go through numbered
 * subroutines, an arc too short for its chord still gets a centre, and each chamfering method
 * writes its own side counter and branch.
 */
using System.Linq;
using CncView.Geometry;
using ToothDesigner.Machines;
using ToothDesigner.ToothShapes;
using Xunit;

namespace ToothDesigner.Tests.Cnc
{
    public class CncLinesNbs300Tests
    {
        [Theory]
        [InlineData((int)MachineType.Nbs300)]
        [InlineData((int)MachineType.Nbs800)]
        public void ToothProgramRunsMovesThroughSubroutines(int model)
        {
            var text = CncProgram.ForTooth((MachineType)model, ShapeType.Shape2, p =>
            {
                p.PrgNum = 7;
                p.ProgramName = "L2";
            });

            CncProgram.AssertStructure(text, 7, "L2");
            var numbered = CncProgram.Numbered(text);
            // The subroutines start at N4700, N4800 and N4900 on both models.
            Assert.Contains(4700, numbered.Keys);
            Assert.Contains(4800, numbered.Keys);
            Assert.Contains(4900, numbered.Keys);
            var cycle = CncProgram.Section(text, "(Grind L2)", "IF BIN(512) THEN GOTO");
            // The cycle's line numbers must run without gaps, each one more than the last.
            Assert.Equal(Enumerable.Range(cycle[0], cycle.Count), cycle);
            // Every target point goes through the kinematic correction before the move.
            Assert.All(cycle.Where(n => numbered[n].StartsWith("G1 ")), n => Assert.Equal("CALL 4700", numbered[n - 1]));
            // On both models line N50 holds this G53 tool-one rapid Y move.
            Assert.Equal("G53 T1 G0 Y(CP26-R52/2)", numbered[50]);
        }

        [Fact]
        public void ArcTooShortForItsChordIsSentWithTheRadiusOfItsCentre()
        {
            var generator = CncProgram.Generator(MachineType.Nbs300);
            // The G1 to the origin sets where the arc starts.
            generator.LineG1(ShapeBase.AxList.Ax_ZX, ShapeBase.MoveMode.InTooth, new Point2D(0, 0), 100, "");
            // The chord from (0, 0) to (4, 0) is 4 long, so a radius of 1.9 is less than the half
            // chord of 2, and no circle of that radius meets both ends.
            generator.ArcG3(ShapeBase.MoveMode.InTooth, new Point2D(4, 0), 1.9, 100, "");

            // The centre is the chord's midpoint, two from each end.
            Assert.Contains("R30=2.00 R31=0.00 R32=2.00 ", generator.GetCncCode());
        }

        [Theory]
        [InlineData(0, null, null)]
        [InlineData(1, "IF (R4>=2) THEN R4=0", "IF !(R4==1) THEN GOTO")]
        [InlineData(2, "IF (R4>=2) THEN R4=0", "(Chamfering both sides)")]
        [InlineData(3, "IF (R4>=3) THEN R4=0", "IF !(R4==1) THEN GOTO")]
        [InlineData(4, "IF (R4>=3) THEN R4=0", "IF !(R4==2) THEN GOTO")]
        public void ChamferMethodPicksItsSides(int method, string counter, string branch)
        {
            var text = CncProgram.ForTooth(MachineType.Nbs300, ShapeType.Shape1, p =>
            {
                p.PrgNum = 5;
                p.ProgramName = "C";
                p.MetodaZkoseni = method;
            });

            CncProgram.AssertStructure(text, 5, "C");
            // Method 0 turns chamfering off and writes no chamfer block at all.
            if (method == 0)
            {
                Assert.DoesNotContain("Chamfering", text);
                return;
            }

            Assert.Contains($"(Chamfering method={method})", text);
            // Methods 1 and 2 wrap the R4 counter at 2, and methods 3 and 4 wrap it at 3. The
            // branch text shows the pass each method picks: methods 1 and 3 test R4==1, method 4
            // tests R4==2, and method 2 writes a both-sides chamfer.
            Assert.Contains(counter, text);
            Assert.Contains(branch, text);
            // The repeat loop steps back by the increments only when more than one pass is set.
            Assert.Contains("IF !(R50>1) THEN GOTO", text);
        }
    }
}
