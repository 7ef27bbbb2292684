/*
 * Checks that a Vario set built from two stored teeth, Shape1 slot 0 and Shape3 slot 1, is written
 * as one program holding both teeth and a single end.
 */
using System.Linq;
using ToothDesigner.Machines;
using ToothDesigner.ToothShapes;
using Xunit;

namespace ToothDesigner.Tests.Cnc
{
    public class VarioCncTests
    {
        [Fact]
        public void SetOfTwoTeethGivesOneProgramWithBoth()
        {
            var teeth = new TeethParametersSet(new Nbs(MachineType.Nbs200, 0));
            teeth[ShapeType.Shape1][0].ProgramName = "A";
            teeth[ShapeType.Shape3][1].ProgramName = "B";
            var vario = new VarioTooth(teeth) { ProgramNumber = 901, Name = "Set", GroupRepetitions = 4 };
            vario.AddTooth(ShapeType.Shape1, 0);
            vario.AddTooth(ShapeType.Shape3, 1);

            var text = vario.GenerateCncProgram(CncProgram.Generator(MachineType.Nbs200));

            CncProgram.AssertStructure(text, 901, "Set");
            var lines = CncProgram.Lines(text);
            // The group repetition count of 4 shows up in the program as R1=3, one below it.
            Assert.Contains(lines, l => l.EndsWith(" R1=3"));
            // Each tooth is fed with the pitch of the tooth before it, then ground, in set order.
            var order = lines.Where(l => l.Contains("(New ") || l.Contains("(Grind ")).Take(4)
                .Select(l => l.Substring(l.IndexOf('(')));
            Assert.Equal(new[] { "(New B)", "(Grind A)", "(New A)", "(Grind B)" }, order);
            // A single M30 means the set ends once, not once per tooth.
            Assert.Single(lines, l => l.EndsWith(" M30"));
        }
    }
}
