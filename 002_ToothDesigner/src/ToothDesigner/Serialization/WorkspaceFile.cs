/*
 * JSON model of a whole workspace: tooth parameters, the vario program, marks, pictures and
 * grinding-wheel geometry. The constructor taking a Workspace copies its state out. For each
 * picture it stores the absolute path and a path relative to the destination file. LoadToWorkspace
 * pushes the state back, resolves picture files, then fills unset wheel values into teeth, and
 * returns the names of pictures it could not find. The list properties are get-only but
 * initialized, so Json.NET fills the existing lists when deserializing.
 */
using CncView.XyzDrawing;
using Newtonsoft.Json;
using NJsonSchema;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ToothDesigner.Machines;
using ToothDesigner.ToothShapes;
using ToothDesigner.Utilities;

namespace ToothDesigner.Serialization
{
    using ToothDesigner.Utilities;

    [JsonObject]
    class WorkspaceFile
    {
        private static readonly JsonSchema Schema;

        #region Constructors

        public WorkspaceFile()
        {
        }

        public WorkspaceFile(Workspace workspace, string filePath)
        {
            // copy tooth data from workspace
            Machine = workspace.Machine.Id.Type;
            DataLevel = workspace.Machine.Id.Persistent;
            foreach (var level in workspace.TeethParameters.Shapes)
            {
                // i is the tooth's position inside its level. LoadToWorkspace later uses it with
                // the level to address the same slot.
                for (int i = 0; i < workspace.TeethParameters[level].Count; i++)
                {
                    var tooth = workspace.TeethParameters[level][i];
                    Teeth.Add(new PersistentTooth(level, i, tooth));
                }
            }

            VarioName = workspace.Vario.Name;
            VarioNumber = workspace.Vario.ProgramNumber;
            VarioGroups = workspace.Vario.GroupRepetitions;
            VarioGroupPush = workspace.Vario.GroupPush;
            var varioTeeth = workspace.Vario.Teeth
                .Select(x => new VarioIndex(x.Shape, x.Index));
            Vario.AddRange(varioTeeth);

            Marks.AddRange(workspace.Marks.List);

            foreach (var item in workspace.Pictures.List)
            {
                var pictureTag = (PictureTag)item.Tag;
                // Buffer sized to MAX_PATH (260 characters) for the Win32 PathRelativePathTo call.
                // Because FileAttributes.Normal marks filePath as a file, the relative path is
                // computed from the file's folder. Stored as FileHint, it lets pictures be found
                // after the workspace and its pictures move together.
                var pathHint = new StringBuilder(260);
                NativeMethods.PathRelativePathTo(pathHint,
                    filePath,
                    FileAttributes.Normal,
                    pictureTag.SourceFile,
                    FileAttributes.Normal);

                var pic = new WorkspacePicture(item)
                {
                    File = pictureTag.SourceFile,
                    FileHint = pathHint.ToString()
                };
                Pictures.Add(pic);
            }

            GrindWheel.InAngle = workspace.WheelLayer.InAngle;
            GrindWheel.OutAngle = workspace.WheelLayer.OutAngle;
            GrindWheel.StoneAngle = workspace.WheelLayer.StoneAngle;
            GrindWheel.W = workspace.WheelLayer.W;
            // Also syncs the workspace's wheel area layer to its wheel layer, so building a file
            // changes the workspace too.
            workspace.WheelAreaLayer.Sync(workspace.WheelLayer);
        }

        #endregion Constructors

        #region Public properties

        public GrindWheelOptions GrindWheel { get; set; } = new GrindWheelOptions();
        public uint DataLevel { get; set; }
        public List<DrawingMark> Marks { get; } = new List<DrawingMark>();
        public MachineType Machine { get; set; }
        public List<WorkspacePicture> Pictures { get; } = new List<WorkspacePicture>();
        public List<PersistentTooth> Teeth { get; } = new List<PersistentTooth>();
        public List<VarioIndex> Vario { get; } = new List<VarioIndex>();
        /// <summary>
        /// Defaults that apply when the JSON omits these properties.
        /// </summary>
        public int VarioGroups { get; set; } = 1;
        public bool VarioGroupPush { get; set; }
        public string VarioName { get; set; }
        public int VarioNumber { get; set; } = VarioTooth.DefaultNumber;

        #endregion Public properties

        #region Public methods

        public List<string> LoadToWorkspace(Workspace workspace, string sourceDir)
        {
            // copy tooth data to workspace
            foreach (var item in Teeth)
            {
                // Each saved Level and Index must address an existing tooth in the target
                // workspace.
                var dest = workspace.TeethParameters[item.Level][item.Index];
                item.CopyTo(dest);
            }

            workspace.Vario.Name = VarioName;
            workspace.Vario.ProgramNumber = VarioNumber;
            workspace.Vario.GroupRepetitions = VarioGroups;
            workspace.Vario.GroupPush = VarioGroupPush;

            // Clears any existing vario teeth after the name and settings are assigned, then
            // re-adds the saved teeth in file order.
            workspace.Vario.ClearAll();
            foreach (var tooth in Vario)
            {
                workspace.Vario.AddTooth(tooth.Shape, tooth.Index);
            }

            workspace.Marks.LoadList(Marks, false);

            // Existing pictures are cleared. Pictures that cannot be resolved are skipped and
            // reported by file name only.
            workspace.Pictures.Clear();
            var missingFiles = new List<string>();
            foreach (var item in Pictures)
            {
                string path = ResolvePicture(item, sourceDir);
                if (string.IsNullOrEmpty(path))
                {
                    missingFiles.Add(Path.GetFileName(item.File));
                }
                else
                {
                    var picture = workspace.Pictures.Add(path, item.Description, item.Position);
                    var tag = (PictureTag)picture.Tag;
                    tag.SourceFile = path;
                    // Applies the saved display settings and tag data over whatever defaults Add
                    // gave the new picture.
                    item.Apply(picture);
                }
            }

            workspace.WheelLayer.InAngle = GrindWheel.InAngle;
            workspace.WheelLayer.OutAngle = GrindWheel.OutAngle;
            workspace.WheelLayer.StoneAngle = GrindWheel.StoneAngle;
            workspace.WheelLayer.W = GrindWheel.W;
            //replace defaults in all teeth
            foreach (var level in workspace.TeethParameters.Shapes)
            {
                for (int index = 0; index < workspace.TeethParameters[level].Count; index++)
                {
                    var tooth = workspace.TeethParameters[level][index];
                    // A tooth whose out angle is below 1.0, or whose wheel thickness is 0, counts
                    // as unset and takes all three wheel values. For example, UhelVybehu 0.5 with
                    // thickness 3 still has its thickness replaced by GrindWheel.W.
                    if (tooth.UhelVybehu < 1.0 || tooth.TloustkaBrusu == 0.0)
                    {
                        tooth.UhelNabehu = GrindWheel.InAngle;
                        tooth.UhelVybehu = GrindWheel.OutAngle;
                        tooth.TloustkaBrusu = GrindWheel.W;
                    }
                }
            }
            return missingFiles;
        }

        private string ResolvePicture(WorkspacePicture source, string sourceDir)
        {
            // The stored absolute path wins when it still exists. The relative hint, combined with
            // sourceDir, is used only as a fallback, and null means neither exists. An absolute
            // FileHint makes Path.Combine return it unchanged.
            var candidate = Path.GetFullPath(Path.Combine(sourceDir, source.FileHint));
            if (File.Exists(source.File))
                return source.File;
            if (File.Exists(candidate))
                return candidate;
            return null;
        }

        #endregion Public methods

        #region Nested classes

        [JsonObject]
        public class GrindWheelOptions
        {
            public double InAngle { get; set; }
            public double OutAngle { get; set; }
            public double StoneAngle { get; set; }
            public double W { get; set; }
        }

        [JsonObject]
        public class VarioIndex
        {
            /// <summary>
            /// The properties are get-only, so Json.NET passes the values through this constructor
            /// by matching parameter names to property names.
            /// </summary>
            [JsonConstructor]
            public VarioIndex(ShapeType shape, int index)
            {
                Shape = shape;
                Index = index;
            }

            [JsonProperty]
            public int Index { get; }

            [JsonProperty]
            public ShapeType Shape { get; }
        }

        #endregion Nested classes
    }
}
