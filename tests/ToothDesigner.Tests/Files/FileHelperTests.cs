/*
 * Saves workspace data to files in new temporary folders through MainFormFileHelper and reads them
 * back with the helper's own load code. Backups come in three scopes: all teeth, the active shape,
 * and the active tooth. BackupRead returns them as groups keyed by shape. A vario set is saved
 * from one Workspace and loaded into a fresh one, and a CNC program is written for a tooth that
 * fails its sanity check.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using ToothDesigner.Tests.Cnc;
using ToothDesigner.ToothShapes;
using Xunit;

namespace ToothDesigner.Tests.Files
{
    /// <summary>
    /// Backups, vario sets and CNC programs through the file helper's own load and save code.
    /// </summary>
    public class FileHelperTests
    {
        private static string TempFile(string name)
        {
            // A random folder for each call keeps files with the same name, such as L3.json, from
            // colliding between tests or runs.
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        [Fact]
        public void BackupsOfAllTeethTheShapeAndTheToothReadBackWithTheirTeeth()
        {
            var all = TempFile("all.json");
            // The shape and tooth backups go into the same folder as the all-teeth backup.
            var shape = Path.Combine(Path.GetDirectoryName(all), "L3.json");
            var tooth = Path.Combine(Path.GetDirectoryName(all), "L3-T5.json");
            using (var workspace = new Workspace(new Size(400, 300)))
            {
                var helper = new MainFormFileHelper(workspace, null);
                // ActiveShape and ActiveTooth decide what BackupSaveShape and BackupSaveTooth
                // write.
                workspace.ActiveShape = ShapeType.Shape3;
                workspace.ActiveTooth = 5;
                helper.BackupSaveAll(all);
                helper.BackupSaveShape(shape);
                helper.BackupSaveTooth(tooth);

                var teeth = workspace.TeethParameters;
                // Summed over all groups, the all-teeth backup must hold as many teeth as every
                // shape in the workspace together.
                Assert.Equal(teeth.Shapes.Sum(s => teeth[s].Count),
                    MainFormFileHelper.BackupRead(all, null, null).Sum(g => g.Count()));
                var level = Assert.Single(MainFormFileHelper.BackupRead(shape, null, null));
                Assert.Equal(ShapeType.Shape3, level.Key);
                Assert.Equal(teeth[ShapeType.Shape3].Count, level.Count());
                // A tooth backup must hold one group with one tooth, whose Index is the active
                // tooth, 5.
                var saved = Assert.Single(Assert.Single(MainFormFileHelper.BackupRead(tooth, null, null)));
                Assert.Equal(5, saved.Index);
            }
        }

        [Fact]
        public void BackupWithoutTeethIsRefusedByTheSchema()
        {
            var file = TempFile("noteeth.json");
            // This is valid JSON with a version and a machine but no teeth, and the schema error
            // must name the #/teeth path.
            File.WriteAllText(file, "{ \"_version\": 8, \"_machine\": \"Nbs200\" }");

            var error = Assert.Throws<JsonException>(() => MainFormFileHelper.BackupRead(file, null, null));
            Assert.Contains("#/teeth", error.Message);
        }

        [Fact]
        public void VarioSetLoadsIntoAFreshStart()
        {
            var file = TempFile("Vario Set1.xml");
            using (var workspace = new Workspace(new Size(400, 300)))
            {
                // The order of adding, with two Shape3 teeth before a Shape2 tooth, must survive
                // the save and the load.
                workspace.Vario.AddTooth(ShapeType.Shape3, 5);
                workspace.Vario.AddTooth(ShapeType.Shape3, 4);
                workspace.Vario.AddTooth(ShapeType.Shape2, 5);
                workspace.Vario.Name = "Set1";
                workspace.Vario.GroupRepetitions = 2;
                // A changed value must come back in the fresh workspace, so the file carries tooth
                // parameters and not only which teeth are in the set.
                workspace.TeethParameters[ShapeType.Shape3][4].Roztec = 9;
                new MainFormFileHelper(workspace, null).BackupSaveVario(file);
            }

            using (var workspace = new Workspace(new Size(400, 300)))
            {
                // Loading into a fresh Workspace also makes the first tooth of the set, Shape3
                // tooth 5, the active one.
                new MainFormFileHelper(workspace, null).BackupLoadVario(file);

                Assert.Equal(new[] { "Shape3 5", "Shape3 4", "Shape2 5" },
                    workspace.Vario.Teeth.Select(t => $"{t.Shape} {t.Index}"));
                Assert.Equal("Set1", workspace.Vario.Name);
                Assert.Equal(2, workspace.Vario.GroupRepetitions);
                Assert.Equal(9, workspace.TeethParameters[ShapeType.Shape3][4].Roztec);
                Assert.Equal(ShapeType.Shape3, workspace.ActiveShape);
                Assert.Equal(5, workspace.ActiveTooth);
            }
        }

        [Fact]
        public void ToothThatFailsTheSanityCheckIsStillWrittenAsAWholeProgram()
        {
            var file = TempFile("Tooth_Shape1_3.txt");
            using (var workspace = new Workspace(new Size(400, 300)))
            {
                workspace.ActiveShape = ShapeType.Shape1;
                workspace.ActiveTooth = 3;
                // With DelkaTylu 9.0 this tooth fails CheckSanity, as the next assert confirms.
                workspace.ActiveParameters.DelkaTylu = 9.0;
                var tooth = ShapeBase.Factory(workspace.ActiveShape, workspace.ActiveParameters);
                tooth.CalculateToothPoints();
                Assert.False(tooth.CheckSanity());

                // What CncSaveFile writes once the user answers Yes to the sanity question.
                new MainFormFileHelper(workspace, null).CncSaveFile(tooth, file);
            }

            var text = File.ReadAllText(file);
            // The whole program layout for this tooth is checked by the Cnc tests' helper, and the
            // label shows that shape 1 and tooth 3 are written as L1 T3.
            CncProgram.AssertStructure(text, 103, "L1 T3");
            Assert.Contains("(Grind L1 T3)", text);
        }
    }
}
