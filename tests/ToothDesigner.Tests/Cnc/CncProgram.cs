using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ToothDesigner.Machines;
using ToothDesigner.ToothShapes;
using Xunit;

namespace ToothDesigner.Tests.Cnc
{
    /// <summary>
    /// Builds programs through the program's own classes and checks the structure every program
    /// shares.
    /// </summary>
    internal static class CncProgram
    {
        /// <summary>
        /// The generator the program picks for the model.
        /// </summary>
        public static CncLines Generator(MachineType type)
        {
            var id = new MachineId(type, MachineId.SupportedModelVersion);
            var machine = new Machine();
            machine.SetNewMachine(id, Machine.DefaultFromId(id));
            return machine.CreateCncGenerator();
        }

        public static string ForTooth(MachineType type, ShapeType shape, System.Action<ToothParameters> change = null)
        {
            var generator = Generator(type);
            var parameters = new TeethParametersSet((IParameterMetaProvider)generator.Machine)[shape][0];
            change?.Invoke(parameters);
            var tooth = ShapeBase.Factory(shape, parameters);
            tooth.CalculateToothPoints();
            tooth.GenerateCncProgram(generator);
            return generator.GetCncCode();
        }

        public static string[] Lines(string text) => text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');

        /// <summary>
        /// Numbered lines keyed by number; a number given twice fails.
        /// </summary>
        public static Dictionary<int, string> Numbered(string text) =>
            Lines(text).Select(l => Regex.Match(l, @"^N(\d+) (.*)$")).Where(m => m.Success)
                .ToDictionary(m => int.Parse(m.Groups[1].Value), m => m.Groups[2].Value);

        /// <summary>
        /// Header first, end mark last, every other line numbered, and every GOTO lands on a line.
        /// </summary>
        public static void AssertStructure(string text, int programNumber, string name)
        {
            var lines = Lines(text);
            Assert.Equal($"%{programNumber} ({name})", lines[0]);
            Assert.Equal("~", lines[lines.Length - 1]);
            var numbered = Numbered(text);
            Assert.Equal(lines.Length - 2, numbered.Count);
            foreach (var line in numbered.Values)
            {
                foreach (Match m in Regex.Matches(line, @"GOTO (\d+)"))
                {
                    Assert.True(numbered.ContainsKey(int.Parse(m.Groups[1].Value)), line);
                }
            }
        }

        /// <summary>
        /// Line numbers of one section, from the line holding start to the line holding end.
        /// </summary>
        public static List<int> Section(string text, string start, string end)
        {
            var lines = Lines(text);
            var from = System.Array.FindIndex(lines, l => l.Contains(start));
            var to = System.Array.FindIndex(lines, from, l => l.Contains(end));
            return lines.Skip(from).Take(to - from + 1)
                .Select(l => int.Parse(Regex.Match(l, @"^N(\d+)").Groups[1].Value)).ToList();
        }
    }
}
