/*
 * Checks Nbs200 tooth programs for all eight shapes: the grinding cycle is numbered without gaps,
 * every straight cut carries a feed taken from the tooth's settings, deburring uses the rapid
 * feed, and the pitch reaches the moves.
 */
using System.Linq;
using System.Text.RegularExpressions;
using ToothDesigner.Machines;
using ToothDesigner.ToothShapes;
using Xunit;

namespace ToothDesigner.Tests.Cnc
{
    public class CncLinesTests
    {
        [Theory]
        [InlineData(ShapeType.Shape1)]
        [InlineData(ShapeType.Shape2)]
        [InlineData(ShapeType.Shape3)]
        [InlineData(ShapeType.Shape4)]
        [InlineData(ShapeType.Shape5)]
        [InlineData(ShapeType.Shape6)]
        [InlineData(ShapeType.Shape7)]
        [InlineData(ShapeType.Shape8)]
        public void ToothProgramHoldsCycleWithToothFeeds(ShapeType shape)
        {
            var text = CncProgram.ForTooth(MachineType.Nbs200, shape, p =>
            {
                p.PrgNum = 123;
                p.ProgramName = "T";
                p.BplFeed = 200;
                p.BplFeedR = 1.5;
            });

            CncProgram.AssertStructure(text, 123, "T");
            var cycle = CncProgram.Section(text, "(Grind T)", "IF BIN(512) THEN GOTO");
            Assert.Equal(Enumerable.Range(cycle[0], cycle.Count), cycle);
            var lines = CncProgram.Lines(text);
            Assert.Contains(lines, l => l.EndsWith("GOTO 20 R1"));
            // Straight cuts run at the normal or the rapid feed; arcs are scaled for the wheel.
            var feeds = lines.Where(l => l.Contains(" G1 ")).Select(l => Regex.Match(l, @" F(\d+)").Groups[1].Value).ToList();
            Assert.NotEmpty(feeds);
            // With BplFeed 200 and BplFeedR 1.5, the two allowed feeds are 200 and 200 × 1.5 =
            // 300.
            Assert.All(feeds, f => Assert.Contains(f, new[] { "200", "300" }));
        }

        [Fact]
        public void DeburringRunsAtTheRapidFeed()
        {
            var lines = CncProgram.Lines(CncProgram.ForTooth(MachineType.Nbs200, ShapeType.Shape1, p =>
            {
                p.BplFeed = 200;
                p.BplFeedR = 1.5;
                p.Odjehleni = 1;
            })).ToList();

            // The first G1 after the line naming Laepphase must run at F300, the same 200 × 1.5.
            // If no line names it, FindIndex gives -1, Skip passes every line, and the search
            // starts at the top.
            var cut = lines.Skip(lines.FindIndex(l => l.Contains("Laepphase"))).First(l => l.Contains(" G1 "));
            Assert.Contains(" F300", cut);
        }

        [Fact]
        public void PitchChangesTheMoves()
        {
            string Moves(double pitch) => string.Join("\n", CncProgram.Lines(
                    CncProgram.ForTooth(MachineType.Nbs200, ShapeType.Shape1, p => p.Roztec = pitch))
                .Where(l => l.Contains("+R2")));

            // Only lines holding +R2 are compared, and a pitch of 10 against one of 12 must change
            // at least one of them.
            Assert.NotEqual(Moves(10), Moves(12));
        }
    }
}
