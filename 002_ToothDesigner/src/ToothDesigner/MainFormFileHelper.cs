/*
 * Moves workspace data between files and the application. It handles teeth backups through
 * TeethBackupFile, vario sets as XML, CNC programs as plain text, and projects as JSON. Most
 * operations come in pairs: an overload taking a dialog may pre-fill a file name or run checks,
 * shows the dialog, and on OK passes the chosen path to an overload taking a path. The path
 * overloads can also be called directly. Handled read, write and generation failures are shown as
 * message boxes rather than thrown. Loaded tooth data is copied into the existing parameter
 * objects of the Workspace rather than replacing them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Newtonsoft.Json;
using ToothDesigner.Communication;
using ToothDesigner.Properties;
using ToothDesigner.Serialization;
using ToothDesigner.ToothShapes;

namespace ToothDesigner
{
    internal class MainFormFileHelper
    {
        /// <summary>
        /// Owner passed to the file dialogs and to most of the message boxes.
        /// </summary>
        private readonly IWin32Window _form;
        private readonly Workspace _workspace;

        public MainFormFileHelper(Workspace workspace, IWin32Window form)
        {
            _workspace = workspace;
            _form = form;
        }

        /// <summary>
        /// Loads teeth from a backup after the user confirms a summary. A null shape or toothIndex
        /// means no filter on it, so shape null with toothIndex 3 loads tooth 3 of every level in
        /// the file.
        /// </summary>
        public void BackupLoad(FileDialog fileDialog, ShapeType? shape, int? toothIndex)
        {
            var ret = fileDialog.ShowDialog(_form);
            if (ret != DialogResult.OK)
            {
                return;
            }

            List<IGrouping<ShapeType, PersistentTooth>> groupings;

            try
            {
                groupings = BackupRead(fileDialog.FileName, shape, toothIndex);
            }
            catch (Exception exception) when (
                exception is IOException ||
                exception is JsonException)
            {
                MessageBox.Show(
                    _form,
                    string.Format(Resources.FileOpenError, exception.Message),
                    Resources.FileError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            // Reached when the file holds no teeth or none pass the filters; the workspace is left
            // unchanged.
            if (!groupings.Any())
            {
                MessageBox.Show(
                    _form,
                    Resources.FileNoMatchingData,
                    Resources.BackupLoad,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }

            // Builds the confirmation text with one line per level. For example, level 2 with
            // teeth 0 and 5 adds the report text for 2 followed by "0, 5".
            var text = new StringBuilder();
            text.AppendLine(Resources.BackupLoadQuestion);
            foreach (var grouping in groupings)
            {
                text.AppendFormat(Resources.BackupReport, (int)grouping.Key);
                text.AppendLine(string.Join(", ", grouping.Select(l => l.Index)));
            }

            ret = MessageBox.Show(
                _form,
                text.ToString(),
                Resources.BackupLoad,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (ret != DialogResult.Yes)
            {
                return;
            }

            // Only after Yes are the existing parameter objects overwritten in place, at the
            // tooth's level and index. Teeth at other slots are untouched.
            foreach (var tooth in groupings.SelectMany(grouping => grouping))
            {
                tooth.CopyTo(_workspace.TeethParameters[tooth.Level][tooth.Index]);
            }
        }

        /// <summary>
        /// Reads the backup <paramref name="fileName"/> and returns its teeth that pass the
        /// filters, grouped by level; a file that breaks the schema throws JsonException.
        /// </summary>
        internal static List<IGrouping<ShapeType, PersistentTooth>> BackupRead(string fileName, ShapeType? shape, int? toothIndex)
        {
            // Exceptions from LoadFile propagate to the caller; BackupLoad turns IOException and
            // JsonException into a message.
            var backupFile = new TeethBackupFile();
            backupFile.LoadFile(fileName);

            // Levels outside 1 to 8 are dropped even without a shape filter. Groups come back in
            // ascending level order, and teeth keep their file order within each group.
            return backupFile.Teeth
                .Where(v => 
                    (!shape.HasValue || v.Level == shape.Value) &&
                    (!toothIndex.HasValue || v.Index == toothIndex.Value) &&
                    (int)v.Level >= 1 && 
                    (int)v.Level <= 8)
                .GroupBy(v => v.Level)
                .OrderBy(v => v.Key)
                .ToList();
        }

        public void BackupLoadVario(FileDialog fileDialog)
        {
            if (fileDialog.ShowDialog(_form) != DialogResult.OK)
            {
                return;
            }

            BackupLoadVario(fileDialog.FileName);
        }

        /// <summary>
        /// Loads the vario set file <paramref name="filename"/> without a dialog.
        /// </summary>
        public void BackupLoadVario(string filename)
        {
            VarioParametersFile data;
            try
            {
                // XmlSerializer reports malformed XML as InvalidOperationException, which the
                // filter below turns into a message instead of a crash.
                var ser = new XmlSerializer(typeof(VarioParametersFile));

                using (var stream = new FileStream(filename, FileMode.Open))
                {
                    data = (VarioParametersFile)ser.Deserialize(stream);
                }
            }
            catch (Exception exception) when (
                exception is IOException ||
                exception is InvalidOperationException)
            {
                MessageBox.Show(
                    _form,
                    string.Format(Resources.FileOpenError, exception.Message),
                    Resources.FileError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            // Replaces the vario set with a new one over the same parameter collection, discarding
            // the old set's tooth list. Data is copied into it only after the file was read in
            // full.
            _workspace.Vario = new VarioTooth(_workspace.TeethParameters) {GroupRepetitions = data.Groups};
            // An empty or missing name keeps whatever name a new VarioTooth starts with.
            if (!string.IsNullOrEmpty(data.Name))
            {
                _workspace.Vario.Name = data.Name;
            }

            // Configuration and ToothParameters are parallel by position. Configuration entry i
            // names the shape and tooth slot that receives ToothParameters[i], and that tooth is
            // appended to the vario in the same order.
            var index = 0;
            foreach (var shapeAndNumber in data.Configuration)
            {
                data.ToothParameters[index].CopyTo(_workspace.TeethParameters[shapeAndNumber.Shape][shapeAndNumber.Number]);
                _workspace.Vario.AddTooth((ShapeType)shapeAndNumber.Shape, shapeAndNumber.Number);
                index++;
            }

            // Selects the first tooth of the loaded set; an empty set leaves the current selection
            // as it was.
            if (_workspace.Vario.Teeth.Count > 0)
            {
                _workspace.ActiveShape = _workspace.Vario.Teeth[0].Shape;
                _workspace.ActiveTooth = _workspace.Vario.Teeth[0].Index;
            }

            // Update runs once, after all copies and the selection change.
            _workspace.Update();
        }

        public void BackupSaveAll(FileDialog fileDialog)
        {
            // Clears the previous name so the dialog does not offer the last chosen file.
            fileDialog.FileName = string.Empty;
            if (fileDialog.ShowDialog(_form) != DialogResult.OK)
            {
                return;
            }

            BackupSaveAll(fileDialog.FileName);
        }

        /// <summary>
        /// Saves all teeth as a backup to <paramref name="fileName"/> without a dialog.
        /// </summary>
        public void BackupSaveAll(string fileName)
        {
            // Each backup records the machine type and the persistent data level from the machine
            // id alongside the teeth.
            var backupFile = new TeethBackupFile
            {
                Machine = _workspace.Machine.Id.Type,
                DataLevel = _workspace.Machine.Id.Persistent
            };

            // Adds every tooth of every shape, indexed from 0 within its shape, so BackupLoad can
            // put each one back into the same slot.
            foreach (var shape in _workspace.TeethParameters.Shapes)
            {
                for (var tooth = 0; tooth < _workspace.TeethParameters[shape].Count; tooth++)
                {
                    backupFile.AddTooth(shape, tooth, _workspace.TeethParameters[shape][tooth]);
                }
            }

            try
            {
                backupFile.SaveFile(fileName);
            }
            catch (Exception exception) when (
                exception is IOException ||
                exception is JsonException)
            {
                MessageBox.Show(
                    _form,
                    string.Format(Resources.FileSaveError, exception.Message),
                    Resources.FileError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void BackupSaveShape(FileDialog fileDialog)
        {
            // Default name from the active shape's number, for example shape 3 with extension
            // "json" gives "L3.json".
            fileDialog.FileName = $"L{(int)_workspace.ActiveShape}.{fileDialog.DefaultExt}";
            if (fileDialog.ShowDialog(_form) != DialogResult.OK)
            {
                return;
            }

            BackupSaveShape(fileDialog.FileName);
        }

        /// <summary>
        /// Saves the active shape's teeth as a backup to <paramref name="fileName"/> without a dialog.
        /// </summary>
        public void BackupSaveShape(string fileName)
        {
            var backupFile = new TeethBackupFile
            {
                Machine = _workspace.Machine.Id.Type,
                DataLevel = _workspace.Machine.Id.Persistent
            };

            // Writes only the active shape's teeth, with their indices.
            for (var tooth = 0; tooth < _workspace.TeethParameters[_workspace.ActiveShape].Count; tooth++)
            {
                backupFile.AddTooth(_workspace.ActiveShape, tooth, _workspace.TeethParameters[_workspace.ActiveShape][tooth]);
            }

            try
            {
                backupFile.SaveFile(fileName);
            }
            catch (Exception exception) when (
                exception is IOException ||
                exception is JsonException)
            {
                MessageBox.Show(
                    _form,
                    string.Format(Resources.FileSaveError, exception.Message),
                    Resources.FileError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void BackupSaveTooth(FileDialog fileDialog)
        {
            // Default name from shape number and tooth index, for example shape 3 and tooth 5 give
            // "L3-T5." plus the extension.
            fileDialog.FileName = $"L{(int)_workspace.ActiveShape}-T{_workspace.ActiveTooth}.{fileDialog.DefaultExt}";
            if (fileDialog.ShowDialog(_form) != DialogResult.OK)
            {
                return;
            }

            BackupSaveTooth(fileDialog.FileName);
        }

        /// <summary>
        /// Saves the active tooth as a backup to <paramref name="fileName"/> without a dialog.
        /// </summary>
        public void BackupSaveTooth(string fileName)
        {
            var backupFile = new TeethBackupFile
            {
                Machine = _workspace.Machine.Id.Type,
                DataLevel = _workspace.Machine.Id.Persistent
            };

            // One entry: ActiveParameters stored under the active shape and tooth index.
            backupFile.AddTooth(_workspace.ActiveShape, _workspace.ActiveTooth, _workspace.ActiveParameters);

            try
            {
                backupFile.SaveFile(fileName);
            }
            catch (Exception exception) when (
                exception is IOException ||
                exception is JsonException)
            {
                MessageBox.Show(
                    _form,
                    string.Format(Resources.FileSaveError, exception.Message),
                    Resources.FileError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void BackupSaveVario(FileDialog fileDialog)
        {
            // An empty set is refused before the dialog opens, so no file is written.
            if (_workspace.Vario.Teeth.Count == 0)
            {
                MessageBox.Show(
                    Resources.CancelEmptyVario,
                    Resources.Warning,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return;
            }

            // Default name is "Vario " followed by the set's name and the extension.
            fileDialog.FileName = "Vario " + _workspace.Vario.Name + "." + fileDialog.DefaultExt;
            if (fileDialog.ShowDialog(_form) != DialogResult.OK)
            {
                return;
            }

            BackupSaveVario(fileDialog.FileName);
        }

        /// <summary>
        /// Saves the vario set to <paramref name="filename"/> without a dialog.
        /// </summary>
        public void BackupSaveVario(string filename)
        {
            var ser = new XmlSerializer(typeof(VarioParametersFile));
            try
            {
                using (var writer = new StreamWriter(filename, false, Encoding.UTF8))
                {
                    // Writes the same VarioParametersFile type that BackupLoadVario reads back,
                    // which pairs configuration entries with tooth parameters by position.
                    ser.Serialize(writer, new VarioParametersFile(_workspace.TeethParameters, _workspace.Vario));
                    writer.Close();
                }
            }
            catch (Exception exception) when (
                exception is IOException)
            {
                MessageBox.Show(
                    _form,
                    string.Format(Resources.FileSaveError, exception.Message),
                    Resources.FileError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void CncSaveFile(FileDialog fileDialog)
        {
            // The shape is interpolated as an enum, so its name is used rather than the number the
            // backup file names use.
            fileDialog.FileName = $"Tooth_{_workspace.ActiveShape}_{_workspace.ActiveTooth}.{fileDialog.DefaultExt}";

            var ret = fileDialog.ShowDialog(_form);
            if (ret != DialogResult.OK)
            {
                return;
            }

            var filename = fileDialog.FileName;

            // Builds a new shape object from the active parameters. Its points must be calculated
            // before the sanity check and CNC generation can use them.
            var tooth = ShapeBase.Factory(_workspace.ActiveShape, _workspace.ActiveParameters);
            tooth.CalculateToothPoints();

            // A failed sanity check only warns: No cancels, and Yes writes the program anyway.
            if (!tooth.CheckSanity() && MessageBox.Show(
                    _form,
                    Resources.SanityCheckFailed,
                    Resources.Warning,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }

            CncSaveFile(tooth, filename);
        }

        /// <summary>
        /// Writes the CNC program of <paramref name="tooth"/>, whose points are calculated, to
        /// <paramref name="filename"/> without a dialog or a sanity check.
        /// </summary>
        public void CncSaveFile(ShapeBase tooth, string filename)
        {
            string text;
            try
            {
                // A NotSupportedException from any of these three calls shows a warning and
                // returns before any file is touched.
                var gen = _workspace.Machine.CreateCncGenerator();
                tooth.GenerateCncProgram(gen);
                text = gen.GetCncCode();
            }
            catch (NotSupportedException)
            {
                MessageBox.Show(
                    Resources.CncCodeGenNotSupported,
                    Resources.Warning,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // The file is written only after the full program text exists, so a generation failure
            // leaves an existing file as it was.
            try
            {
                File.WriteAllText(filename, text);
            }
            catch (IOException exception)
            {
                MessageBox.Show(
                    _form,
                    string.Format(Resources.FileSaveError, exception.Message),
                    Resources.FileError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void CncSaveVario(FileDialog fileDialog)
        {
            if (_workspace.Vario.Teeth.Count == 0)
            {
                MessageBox.Show(Resources.CancelEmptyVario, Resources.Warning, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // Case order matters. The guarded SanityCheckFailed case runs first and returns when
            // the user answers No. On Yes, control reaches the unguarded SanityCheckFailed case,
            // which proceeds like Ok. InvalidRadius cancels without opening a dialog, and any
            // other value throws ArgumentOutOfRangeException.
            switch (_workspace.Vario.Validate())
            {
                case VarioToothValidity.InvalidRadius:
                    MessageBox.Show(Resources.DifferentP28Radiuses, Resources.CannotGenerateCncCode);
                    return;
                case VarioToothValidity.SanityCheckFailed when MessageBox.Show(
                    _form,
                    Resources.SanityCheckFailed,
                    Resources.Warning,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No:
                    return;
                default:
                    throw new ArgumentOutOfRangeException();
                case VarioToothValidity.SanityCheckFailed:
                case VarioToothValidity.Ok:
                    // Default name joins the machine model name and the vario name; for example
                    // "M" and "A" give "M_A." plus the extension.
                    fileDialog.FileName = _workspace.Machine.Id.ModelName + "_" + _workspace.Vario.Name + "." + fileDialog.DefaultExt;
                    break;
            }

            var ret = fileDialog.ShowDialog(_form);
            if (ret != DialogResult.OK)
            {
                return;
            }

            string text;
            try
            {
                var gen = _workspace.Machine.CreateCncGenerator();
                // Here the vario returns the program text itself, unlike a single tooth, whose
                // text comes from the generator.
                text = _workspace.Vario.GenerateCncProgram(gen);
            }
            catch (NotSupportedException)
            {
                MessageBox.Show(
                    Resources.CncCodeGenNotSupported,
                    Resources.Warning,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            try
            {
                File.WriteAllText(fileDialog.FileName, text);
            }
            catch (IOException exception)
            {
                MessageBox.Show(
                    _form,
                    string.Format(Resources.FileSaveError, exception.Message),
                    Resources.FileError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void LoadProject(OpenFileDialog dialog)
        {
            if (dialog.ShowDialog(_form) != DialogResult.OK)
            {
                return;
            }

            // The path overload reports its own errors, so nothing is handled here.
            LoadProject(dialog.FileName);
        }

        /// <summary>
        /// Loads a project file without a dialog, as for a file named on the command line.
        /// </summary>
        public void LoadProject(string filename)
        {
            try
            {
                // Read errors and JSON errors from the deserialization below land in the two catch
                // blocks at the end.
                var json = File.ReadAllText(filename);
                var dir = Path.GetDirectoryName(filename);

                var wsFile = JsonConvert.DeserializeObject<WorkspaceFile>(json);
                // The project file's directory is passed along with the workspace. The returned
                // list names the files that failed to load.
                var failedFiles = wsFile.LoadToWorkspace(_workspace, dir);
                // With no failures the load ends silently. Failures only produce a warning listing
                // each file under the FailedImages text, and nothing is rolled back here.
                if (failedFiles.Count == 0)
                {
                    return;
                }

                var text = new StringBuilder();
                text.AppendLine(Resources.FailedImages);
                foreach (var file in failedFiles)
                {
                    text.AppendLine(file);
                }


                MessageBox.Show(
                    _form,
                    text.ToString(),
                    Resources.FileError,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (IOException exception)
            {
                MessageBox.Show(
                    _form,
                    string.Format(Resources.FileOpenError, exception.Message),
                    Resources.FileError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (JsonException exception)
            {
                MessageBox.Show(
                    _form,
                    string.Format(Resources.FileOpenError, exception.Message),
                    Resources.FileError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void SaveProject(SaveFileDialog dialog)
        {
            if (dialog.ShowDialog(_form) != DialogResult.OK)
            {
                return;
            }

            SaveProject(dialog.FileName);
        }

        public void SaveProject(string filename)
        {
            // The file model is built from the workspace together with the target path.
            var file = new WorkspaceFile(_workspace, filename);

            // Serialization runs outside the try, so only an IOException from the write is turned
            // into a message.
            var json = JsonConvert.SerializeObject(file, Formatting.Indented);

            try
            {
                File.WriteAllText(filename, json);
            }
            catch (IOException exception)
            {
                MessageBox.Show(
                    _form,
                    string.Format(Resources.FileSaveError, exception.Message),
                    Resources.FileError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
