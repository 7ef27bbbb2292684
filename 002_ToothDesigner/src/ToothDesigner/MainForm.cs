/*
 * Main editor window that joins one Workspace to the drawing view, the marks and pictures panels
 * and two helpers, one for files and one for machine communication. Control runs in a loop: a
 * handler writes a control's value into the workspace and usually calls Update, and the workspace
 * raises SanityChecked at the end of each update, which calls RefreshEditors to refill every
 * selector, grid row and vario field. While that refill runs, the _refreshing flag (or the
 * workspace's own Updating state) makes the change handlers return early, so refilled values are
 * not written back. Every message goes through the Ask delegate. Workspace settings are loaded
 * during construction and saved together with the window settings when the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CncView.XyzDrawing;
using Newtonsoft.Json;
using ToothDesigner.Print;
using ToothDesigner.Properties;
using ToothDesigner.Serialization;
using ToothDesigner.ToothShapes;
using ToothDesigner.Updater;
using ToothDesigner.Utilities;

[assembly: InternalsVisibleTo("ToothDesigner.Tests")]

namespace ToothDesigner
{
	/// <summary>
	/// The main window: creates the workspace for its view, joins the panels and helpers to it and
	/// keeps the editors in step with every workspace update.
	/// </summary>
	internal partial class MainForm : Form
	{
		/// <summary>
		/// Static, so all instances share one lookup of localized texts by key in this form's
		/// resources.
		/// </summary>
		private static readonly ComponentResourceManager Strings = new ComponentResourceManager(typeof(MainForm));

		private readonly MainFormCommHelper _commHelper;
		private readonly MainFormFileHelper _fileHelper;
		private readonly WindowSettings _windowSettings;
		private readonly Workspace _workspace;

		/// <summary>
		/// True while the editors are filled from the workspace, so their change events are ignored.
		/// </summary>
		private bool _refreshing;

		/// <summary>
		/// Replaced on every update check; StartUpdateCheck disposes the previous one first.
		/// </summary>
		private JsonUpdater _updater;

		public MainForm()
		{
			InitializeComponent();
			// Set after InitializeComponent, so it wins over any distance the designer code
			// assigned.
			splitContainer.SplitterDistance = 440;
			// The default shows a modal box owned by this form; Text is read when the lambda runs,
			// so the caption follows later title changes.
			Ask = (text, buttons, icon) => MessageBox.Show(this, text, Text, buttons, icon);

			// Created here, on the UI thread, so the position reader posts to this thread.
			_workspace = new Workspace(view.ClientSize);
			view.LinkWorkspace(_workspace);
			marksPanel.Link(_workspace);
			picturesPanel.Link(_workspace);
			_fileHelper = new MainFormFileHelper(_workspace, this);
			_commHelper = new MainFormCommHelper(_workspace, this);
			// Loaded after the view, panels and helpers are linked and before the menu checks
			// below are read from the workspace, so those checks show the saved state.
			_workspace.LoadSettings();
			// Only created here; the saved window placement is applied in OnLoad and stored in
			// OnFormClosing.
			_windowSettings = new WindowSettings(this);

			// Subscribed before the first Update below, so that update already fills the editors
			// through OnSanityChecked.
			_workspace.SanityChecked += OnSanityChecked;
			_workspace.Connection.StatusChanged += OnConnectionStatusChanged;
			_workspace.Machine.Changed += OnMachineChanged;

			shapeBox.Items.AddRange(_workspace.TeethParameters.Shapes.Select(s => (object)new ShapeName(s)).ToArray());
			// Items are the numbers 1 to Count while ActiveTooth is zero-based, so list index and
			// tooth index match: with 5 teeth, the item 3 has index 2.
			toothBox.Items.AddRange(Enumerable.Range(1, _workspace.ActiveParameters.Parent.Count).Select(i => (object)i).ToArray());
			foreach (var meta in ToothParameterMeta.MetaData)
			{
				// Rows.Add returns the new row's index; the value cell stays empty until the first
				// refresh.
				var row = parameterGrid.Rows[parameterGrid.Rows.Add(meta.FullName, null, meta.ToolTip)];
				// The tag is what RefreshEditors and OnParameterEdited use to map a row back to
				// its parameter.
				row.Tag = meta;
			}

			// Setting Checked and Text raises the controls' change events; the flag keeps those
			// handlers from writing the same values back.
			_refreshing = true;
			toothVisibleMenuItem.Checked = _workspace.Visibility.Tooth;
			toolVisibleMenuItem.Checked = _workspace.Visibility.Tool;
			positionsVisibleMenuItem.Checked = _workspace.Visibility.Positions;
			vectorsVisibleMenuItem.Checked = _workspace.Visibility.Vectors;
			cyclesVisibleMenuItem.Checked = _workspace.Visibility.Cycles;
			gridVisibleMenuItem.Checked = _workspace.Grid.Visible;
			gridStepBox.Text = _workspace.Grid.Step.ToString(CultureInfo.CurrentCulture);
			marksVisibleMenuItem.Checked = _workspace.Marks.IsVisible;
			picturesVisibleMenuItem.Checked = _workspace.Pictures.IsVisible;
			wheelVisibleMenuItem.Checked = _workspace.WheelLayer.Visible;
			wheelAreaVisibleMenuItem.Checked = _workspace.WheelAreaLayer.Visible;
			stoneAngleBox.Text = _workspace.WheelLayer.StoneAngle.ToString(CultureInfo.CurrentCulture);
			_refreshing = false;

			// Set once here because OnMachineChanged only runs on later machine changes.
			machineLabel.Text = _workspace.Machine.Id.ModelName;
			// Called directly because the event reports only changes, not the state at start.
			OnConnectionStatusChanged(this, EventArgs.Empty);
			// This first update raises SanityChecked, which fills the selectors, parameter grid
			// and vario list.
			_workspace.Update();
		}

		/// <summary>
		/// Opens the project file named on the command line through the helper's loading code.
		/// </summary>
		public MainForm(string path)
			: this()
		{
			// Runs after the full constructor, so the helper finds the workspace and panels
			// already linked.
			_fileHelper.LoadProject(path);
			_workspace.Update();
		}

		/// <summary>
		/// Shows a message with the window's caption; replaceable so the handlers can run unattended.
		/// </summary>
		internal Func<string, MessageBoxButtons, MessageBoxIcon, DialogResult> Ask { get; set; }

		internal Workspace Workspace => _workspace;

		protected override void OnLoad(EventArgs e)
		{
			// Restored before base.OnLoad raises the Load event to subscribers.
			_windowSettings.Load();
			base.OnLoad(e);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Saved before the base call raises FormClosing, so both settings are written even if
			// a subscriber then cancels the close.
			_windowSettings.Save();
			_workspace.SaveSettings();
			base.OnFormClosing(e);
		}

		#region Workspace events

		/// <summary>
		/// Raised at the end of every workspace update, so the editors follow each redraw.
		/// </summary>
		private void OnSanityChecked(object sender, SanityCheckedEventArgs e)
		{
			// The label turns red or green with the result of the workspace's check.
			sanityLabel.Text = Strings.GetString(e.HasError ? "SanityFailed" : "SanityOk");
			sanityLabel.BackColor = e.HasError ? Color.LightCoral : Color.PaleGreen;
			RefreshEditors();
		}

		private void OnConnectionStatusChanged(object sender, EventArgs e)
		{
			connectionLabel.Text = _workspace.Connection.Connected
				? string.Format(Strings.GetString("Connected"), _workspace.Connection.Hostname)
				: Strings.GetString("Offline");
			// The reader halts its polling when the connection drops; a display left on starts again.
			if (_workspace.PositionReader.Enabled && _workspace.Connection.Connected)
			{
				_workspace.PositionReader.Start();
			}
			// Checked only while the display is on and the machine is connected; a drop clears the
			// check without turning the reader off.
			positionDisplayMenuItem.Checked = _workspace.PositionReader.Enabled && _workspace.Connection.Connected;
		}

		/// <summary>
		/// The workspace has already redrawn for the new machine; its parameter rules may differ.
		/// </summary>
		private void OnMachineChanged(object sender, EventArgs e)
		{
			machineLabel.Text = _workspace.Machine.Id.ModelName;
			RefreshEditors();
		}

		private void OnPointerMoved(object sender, PointerPositionEventArgs e)
		{
			pointerLabel.Text = e.PositionMcs.ToString();
		}

		private void OnAddNewMarker(object sender, PointerPositionEventArgs e)
		{
			// Marks added from the view are tagged as coming from the pointer.
			_workspace.Marks.Add(e.PositionMcs, DrawingMarkSource.Pointer);
		}

		private void OnAddNewPicture(object sender, PointerPositionEventArgs e)
		{
			// Cancelling the dialog leaves the pictures unchanged.
			if (openImageDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}

			var file = openImageDialog.FileName;
			// Add gets both the full path and the short file name; the full path is then also
			// stored on the image's tag.
			var image = _workspace.Pictures.Add(file, openImageDialog.SafeFileName, e.PositionMcs);
			(image.Tag as Utilities.PictureTag).SourceFile = file;
		}

		#endregion

		#region Editors

		/// <summary>
		/// Fills the selectors, the parameter editor and the vario editor from the workspace.
		/// </summary>
		private void RefreshEditors()
		{
			// Held for the whole refill, so every control change below is ignored by its handler
			// through Ignore.
			_refreshing = true;
			var parameters = _workspace.ActiveParameters;
			shapeBox.SelectedItem = new ShapeName(_workspace.ActiveShape);
			toothBox.SelectedIndex = _workspace.ActiveTooth;
			programNameBox.Text = parameters.ProgramName;
			foreach (DataGridViewRow row in parameterGrid.Rows)
			{
				var meta = (ToothParameterMeta)row.Tag;
				// Parameters the current rules disable become read-only, grey rows.
				var enabled = parameters.Enabled[meta.Parameter];
				// Shown with the row's number of decimals in the current culture: Decimals 2 and
				// value 1.5 give "1.50", or "1,50" in a culture with a decimal comma.
				row.Cells[valueColumn.Index].Value = parameters[meta.Parameter].ToString("F" + meta.Decimals, CultureInfo.CurrentCulture);
				row.ReadOnly = !enabled;
				row.DefaultCellStyle.ForeColor = enabled ? SystemColors.ControlText : SystemColors.GrayText;
			}
			// Forces a repaint so the new row colours show at once.
			parameterGrid.Invalidate();

			var vario = _workspace.Vario;
			// The old selection is kept across the rebuild and clamped below: index 4 with 3
			// entries left becomes 2, and an empty list gives -1, no selection.
			var selected = varioList.SelectedIndex;
			varioList.BeginUpdate();
			varioList.Items.Clear();
			foreach (var tooth in vario.Teeth)
			{
				// Each entry is numbered from tooth.N + 1 and named from the parameter set found
				// by the tooth's shape and index.
				varioList.Items.Add($"{tooth.N + 1}. {_workspace.TeethParameters[tooth.Shape][tooth.Index].DisplayName}");
			}
			varioList.SelectedIndex = Math.Min(selected, varioList.Items.Count - 1);
			varioList.EndUpdate();
			varioNameBox.Text = vario.Name;
			// A NumericUpDown rejects a value outside its range, so the value is clamped first:
			// with a range of 1 to 999, 1200 is shown as 999.
			varioNumberBox.Value = Math.Max(varioNumberBox.Minimum, Math.Min(varioNumberBox.Maximum, vario.ProgramNumber));
			varioRepsBox.Value = Math.Max(varioRepsBox.Minimum, Math.Min(varioRepsBox.Maximum, vario.GroupRepetitions));
			varioPushBox.Checked = vario.GroupPush;
			// The state text's resource key is "Vario" followed by the result of Validate.
			varioStateLabel.Text = Strings.GetString("Vario" + vario.Validate());
			_refreshing = false;
		}

		/// <summary>
		/// Also true while the workspace itself updates, so events raised during an update do not
		/// feed back into it.
		/// </summary>
		private bool Ignore => _refreshing || _workspace.Updating;

		internal void SelectShape(object sender, EventArgs e)
		{
			if (Ignore || shapeBox.SelectedItem == null)
			{
				return;
			}

			// The selector only sets the active shape here; this handler calls no Update.
			_workspace.ActiveShape = ((ShapeName)shapeBox.SelectedItem).ShapeType;
		}

		internal void SelectTooth(object sender, EventArgs e)
		{
			if (Ignore || toothBox.SelectedIndex < 0)
			{
				return;
			}

			_workspace.ActiveTooth = toothBox.SelectedIndex;
		}

		/// <summary>
		/// Writes an edited value to the active tooth; text that is no number is put back by the
		/// redraw.
		/// </summary>
		internal void OnParameterEdited(object sender, DataGridViewCellEventArgs e)
		{
			// Header clicks give row -1, and edits in other columns are not parameter values.
			if (Ignore || e.RowIndex < 0 || e.ColumnIndex != valueColumn.Index)
			{
				return;
			}

			var row = parameterGrid.Rows[e.RowIndex];
			// Parsed in the current culture; text that fails to parse leaves the value as it was,
			// and the deferred update below puts the old text back.
			if (double.TryParse(Convert.ToString(row.Cells[e.ColumnIndex].Value), NumberStyles.Float, CultureInfo.CurrentCulture, out var value))
			{
				_workspace.ActiveParameters[((ToothParameterMeta)row.Tag).Parameter] = value;
			}

			// Deferred, so the grid finishes its own edit before its cells are rewritten.
			BeginInvoke(new Action(_workspace.Update));
		}

		private void ChangeProgramName(object sender, EventArgs e)
		{
			if (!Ignore)
			{
				// Written on every keystroke without an Update, so typing causes no redraw.
				_workspace.ActiveParameters.ProgramName = programNameBox.Text;
			}
		}

		private void EditProgramNumber(object sender, EventArgs e)
		{
			var parameters = _workspace.ActiveParameters;
			var shape = (int)_workspace.ActiveShape;
			// The dialog gets the number within the shape's block of 100: shape 3 with PrgNum 305
			// gives 5. The number it returns is stored as it is.
			using (var dialog = new ProgramNumberDialog(shape, parameters.PrgNum - (100 * shape), parameters.DisplayName))
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					parameters.PrgNum = dialog.ProgramNumber;
					_workspace.Update();
				}
			}
		}

		private void RestoreDefaults(object sender, EventArgs e)
		{
			_workspace.ActiveParameters.RestoreDefaults();
			_workspace.Update();
		}

		private void CopyParameters(object sender, EventArgs e)
		{
			// The active tooth's parameters go to the clipboard as serialized text.
			Clipboard.SetText(new ClipboardParameters(_workspace.ActiveParameters).Serialize());
		}

		private void PasteParameters(object sender, EventArgs e)
		{
			PasteParameters(Clipboard.GetText());
		}

		/// <summary>
		/// Text that does not read as parameters is reported and the tooth keeps its values; parameters
		/// missing from the text and the program number keep the active tooth's values.
		/// </summary>
		internal void PasteParameters(string text)
		{
			// Deserializing starts from a copy of the active tooth, so keys missing from the text
			// keep the active values.
			var pasted = new ClipboardParameters(_workspace.ActiveParameters);
			try
			{
				pasted.Deserialize(text);
			}
			catch (Exception exception) when (exception is JsonException || exception is NullReferenceException)
			{
				Ask(string.Format(Strings.GetString("PasteError"), exception.Message), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The program number is taken from the active tooth, so pasting never changes it.
			pasted.PrgNum = _workspace.ActiveParameters.PrgNum;
			// CircularBlade is set on the active tooth directly, before CloneFrom copies the rest.
			_workspace.ActiveParameters.CircularBlade = pasted.CircularBlade;
			_workspace.ActiveParameters.CloneFrom(pasted);
			_workspace.Update();
		}

		#endregion

		#region Vario

		internal void VarioAdd(object sender, EventArgs e)
		{
			// The active shape and tooth are appended to the vario set.
			_workspace.Vario.AddTooth(_workspace.ActiveShape, _workspace.ActiveTooth);
			_workspace.Update();
		}

		internal void VarioRemove(object sender, EventArgs e)
		{
			_workspace.Vario.RemoveTooth(varioList.SelectedIndex);
			_workspace.Update();
		}

		internal void VarioMoveUp(object sender, EventArgs e)
		{
			var index = varioList.SelectedIndex;
			_workspace.Vario.MoveToothUp(index);
			_workspace.Update();
			// Update rebuilds the list and restores the old index, so the selection is moved
			// afterwards to follow the tooth: index 2 becomes 1, while index 0 stays at 0.
			varioList.SelectedIndex = index > 0 ? index - 1 : index;
		}

		internal void VarioMoveDown(object sender, EventArgs e)
		{
			var index = varioList.SelectedIndex;
			_workspace.Vario.MoveToothDown(index);
			_workspace.Update();
			// The last entry, and no selection (-1), keep their index; any other entry's selection
			// moves down by one.
			varioList.SelectedIndex = index >= 0 && index < varioList.Items.Count - 1 ? index + 1 : index;
		}

		private void VarioClear(object sender, EventArgs e)
		{
			_workspace.Vario.ClearAll();
			_workspace.Update();
		}

		private void ChangeVario(object sender, EventArgs e)
		{
			if (Ignore)
			{
				return;
			}

			_workspace.Vario.Name = varioNameBox.Text;
			_workspace.Vario.ProgramNumber = (int)varioNumberBox.Value;
			_workspace.Vario.GroupRepetitions = (int)varioRepsBox.Value;
			_workspace.Vario.GroupPush = varioPushBox.Checked;
			// Name edits are stored without a redraw; number, repetitions and push changes call
			// Update.
			if (sender != varioNameBox)
			{
				_workspace.Update();
			}
		}

		#endregion

		#region View

		internal void ChangeVisibility(object sender, EventArgs e)
		{
			var visibility = _workspace.Visibility;
			// All five flags are copied on each click, whichever item was toggled.
			visibility.Tooth = toothVisibleMenuItem.Checked;
			visibility.Tool = toolVisibleMenuItem.Checked;
			visibility.Positions = positionsVisibleMenuItem.Checked;
			visibility.Vectors = vectorsVisibleMenuItem.Checked;
			visibility.Cycles = cyclesVisibleMenuItem.Checked;
			_workspace.Update();
		}

		/// <summary>
		/// The wheel layers draw again only from new points, hence the update after them.
		/// </summary>
		private void ChangeLayerVisibility(object sender, EventArgs e)
		{
			_workspace.Grid.Visible = gridVisibleMenuItem.Checked;
			_workspace.Marks.IsVisible = marksVisibleMenuItem.Checked;
			_workspace.Pictures.IsVisible = picturesVisibleMenuItem.Checked;
			_workspace.WheelLayer.Visible = wheelVisibleMenuItem.Checked;
			_workspace.WheelAreaLayer.Visible = wheelAreaVisibleMenuItem.Checked;
			_workspace.Update();
		}

		private void ChangeGridStep(object sender, EventArgs e)
		{
			// Zero is accepted and negative steps are refused. No Update follows, so the new step
			// shows at the next update.
			if (!_refreshing && double.TryParse(gridStepBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out var step) && step >= 0)
			{
				_workspace.Grid.Step = step;
			}
		}

		private void ChangeStoneAngle(object sender, EventArgs e)
		{
			// Any number is accepted, and the wheel is redrawn at once.
			if (!_refreshing && double.TryParse(stoneAngleBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out var angle))
			{
				_workspace.WheelLayer.StoneAngle = angle;
				_workspace.Update();
			}
		}

		private void AnimateWheel(object sender, EventArgs e)
		{
			// The same command starts and stops the animation.
			if (_workspace.WheelLayer.Animating)
			{
				_workspace.WheelLayer.StopAnimation();
			}
			else
			{
				_workspace.WheelLayer.Animate();
			}
		}

		private void ChangePalette(object sender, EventArgs e)
		{
			var palette = _workspace.Palette;
			// The clicked item is matched by its control name; any other name selects the default
			// palette.
			switch (((ToolStripItem)sender).Name)
			{
				case "paletteCustom1MenuItem":
					palette.SetPaletteCustom1();
					break;
				case "paletteCustom2MenuItem":
					palette.SetPaletteCustom2();
					break;
				default:
					palette.SetPaletteDefault();
					break;
			}
			// The palette is refreshed and saved, then the workspace redraws and the view is
			// repainted.
			palette.Refresh();
			palette.Save();
			_workspace.Update();
			view.Invalidate();
		}

		#endregion

		#region File

		private void OpenProject(object sender, EventArgs e)
		{
			_fileHelper.LoadProject(openProjectDialog);
			_workspace.Update();
		}

		private void SaveProject(object sender, EventArgs e) => _fileHelper.SaveProject(saveProjectDialog);

		private void BackupSaveAll(object sender, EventArgs e) => _fileHelper.BackupSaveAll(saveBackupDialog);

		private void BackupSaveShape(object sender, EventArgs e) => _fileHelper.BackupSaveShape(saveBackupDialog);

		private void BackupSaveTooth(object sender, EventArgs e) => _fileHelper.BackupSaveTooth(saveBackupDialog);

		private void BackupLoadAll(object sender, EventArgs e)
		{
			// Null shape and tooth mean the whole backup is loaded.
			_fileHelper.BackupLoad(openBackupDialog, null, null);
			_workspace.Update();
		}

		private void BackupLoadShape(object sender, EventArgs e)
		{
			// With only the shape given, just the active shape's teeth are loaded.
			_fileHelper.BackupLoad(openBackupDialog, _workspace.ActiveShape, null);
			_workspace.Update();
		}

		private void BackupLoadTooth(object sender, EventArgs e)
		{
			_fileHelper.BackupLoad(openBackupDialog, _workspace.ActiveShape, _workspace.ActiveTooth);
			_workspace.Update();
		}

		private void VarioSave(object sender, EventArgs e) => _fileHelper.BackupSaveVario(saveVarioDialog);

		/// <summary>
		/// The helper updates the workspace itself after a vario set is loaded.
		/// </summary>
		private void VarioLoad(object sender, EventArgs e) => _fileHelper.BackupLoadVario(openVarioDialog);

		private void CncSaveTooth(object sender, EventArgs e) => _fileHelper.CncSaveFile(saveCncDialog);

		private void CncSaveVario(object sender, EventArgs e) => _fileHelper.CncSaveVario(saveCncDialog);

		private void PreviewToothReport(object sender, EventArgs e) => ShowPreview(new ReportPrintDocument(_workspace.ActiveParameters));

		private void PrintToothReport(object sender, EventArgs e) => PrintReport(new ReportPrintDocument(_workspace.ActiveParameters));

		internal void PreviewVarioReport(object sender, EventArgs e) => ShowPreview(CreateVarioReport());

		private void PrintVarioReport(object sender, EventArgs e) => PrintReport(CreateVarioReport());

		/// <summary>
		/// An empty vario set is refused before any report is made; the two report steps then do nothing.
		/// </summary>
		private VarioReportPrintDocument CreateVarioReport()
		{
			if (_workspace.Vario.Teeth.Count == 0)
			{
				Ask(Resources.CancelEmptyVario, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}
			// The description is taken from the text box when the report is made.
			return new VarioReportPrintDocument(_workspace.Vario, _workspace.TeethParameters) { Description = varioDescriptionBox.Text };
		}

		private void ShowPreview(PrintDocument document)
		{
			if (document == null)
			{
				return;
			}
			// The document is disposed once the preview closes.
			using (document)
			{
				printPreviewDialog.Document = document;
				printPreviewDialog.ShowDialog(this);
			}
		}

		private void PrintReport(PrintDocument document)
		{
			if (document == null)
			{
				return;
			}
			using (document)
			{
				printDialog.Document = document;
				if (printDialog.ShowDialog(this) == DialogResult.OK)
				{
					// Printing runs only after the print dialog is confirmed.
					document.Print();
				}
			}
		}

		/// <summary>
		/// The margins chosen here are kept in the settings for both reports.
		/// </summary>
		private void PageSetup(object sender, EventArgs e)
		{
			// A tooth report stands in for both report types when the page settings are chosen.
			using (var document = new ReportPrintDocument(_workspace.ActiveParameters))
			{
				pageSetupDialog.Document = document;
				if (pageSetupDialog.ShowDialog(this) == DialogResult.OK)
				{
					document.SaveSettings();
				}
			}
		}

		private void ReportFont(object sender, EventArgs e)
		{
			// Starts from the saved report font, or from this form's font when none is saved.
			fontDialog.Font = Settings.Default.ReportFont ?? Font;
			if (fontDialog.ShowDialog(this) == DialogResult.OK)
			{
				Settings.Default.ReportFont = fontDialog.Font;
			}
		}

		#endregion

		#region Machine

		private void SetBusy()
		{
			// Menus and toolbar stay disabled while a machine call is running, so no second
			// command can start.
			UseWaitCursor = true;
			menuStrip.Enabled = false;
			toolStrip.Enabled = false;
		}

		private void SetIdle()
		{
			UseWaitCursor = false;
			menuStrip.Enabled = true;
			toolStrip.Enabled = true;
		}

		private void SelectMachine(object sender, EventArgs e)
		{
			using (var dialog = new MachineSelectDialog(_workspace))
			{
				// The dialog's result is not used; a new machine reaches the form through
				// Machine.Changed.
				dialog.ShowDialog(this);
			}
		}

		// The helper's reads update the workspace themselves, which refreshes the editors.
		private async void ReadAll(object sender, EventArgs e) => await _commHelper.CommGetAllParams(SetBusy, SetIdle);

		/// <summary>
		/// Each command hands the helper SetBusy and SetIdle, so the helper decides when the form
		/// is locked and released.
		/// </summary>
		private async void ReadShape(object sender, EventArgs e) => await _commHelper.CommGetLevelParams(SetBusy, SetIdle);

		private async void ReadTooth(object sender, EventArgs e) => await _commHelper.CommGetToothParams(SetBusy, SetIdle);

		private async void WriteAll(object sender, EventArgs e) => await _commHelper.CommSetAllParams(SetBusy, SetIdle);

		private async void WriteShape(object sender, EventArgs e) => await _commHelper.CommSetLevelParams(SetBusy, SetIdle);

		private async void WriteTooth(object sender, EventArgs e) => await _commHelper.CommSetToothParams(SetBusy, SetIdle);

		private async void WriteAndGenerate(object sender, EventArgs e) => await _commHelper.CommSetAndGenerateTooth(SetBusy, SetIdle);

		private async void SendToothCnc(object sender, EventArgs e) => await _commHelper.SendCncToMachine(SetBusy, SetIdle);

		private async void SendVarioCnc(object sender, EventArgs e) => await _commHelper.SendVarioCncToMachine(SetBusy, SetIdle);

		private void TogglePositionDisplay(object sender, EventArgs e)
		{
			var reader = _workspace.PositionReader;
			// A running reader is stopped; a stopped one starts only if the machine allows it and
			// Start succeeds.
			if (reader.Enabled)
			{
				reader.Stop();
			}
			else if (!_workspace.Machine.Config.AllowPositionDisplay || !reader.Start())
			{
				Ask(Strings.GetString("PositionNotAvailable"), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			// Set from the reader itself, so the check matches the real state after a failed
			// start.
			positionDisplayMenuItem.Checked = reader.Enabled;
		}

		#endregion

		#region Help

		private void ShowVersion(object sender, EventArgs e)
		{
			// The version text is filled in from VersionInfo.SoftwareVersion.
			Ask(string.Format(Strings.GetString("VersionText"), VersionInfo.SoftwareVersion), MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void CheckForUpdates(object sender, EventArgs e) => StartUpdateCheck(VersionInfo.UpdateUrl);

		internal void StartUpdateCheck(string url)
		{
			// Any earlier updater is disposed and replaced before a new check begins.
			_updater?.Dispose();
			_updater = new JsonUpdater(url);
			// Subscribed before the check starts, so a result that arrives quickly is not missed.
			_updater.CheckCompleted += OnUpdateCheckCompleted;
			_updater.StartUpdateCheck();
		}

		/// <summary>
		/// A newer version is shown with the offer to open its page; a failed check only says so.
		/// </summary>
		internal void OnUpdateCheckCompleted(object sender, UpdateResult e)
		{
			// A failed check reports its error text, which is empty when no exception is attached.
			if (!e.Success)
			{
				Ask(string.Format(Strings.GetString("UpdateFailed"), e.Error?.Message), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else if (!e.NewVersionFound)
			{
				Ask(string.Format(Strings.GetString("UpdateNone"), VersionInfo.SoftwareVersion), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else if (Ask(string.Format(Strings.GetString("UpdateFound"), e.AppCast.LatestVersion), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				((JsonUpdater)sender).OpenUrl();
			}
		}

		#endregion
	}
}
