/*
 * Shows the workspace's pictures as rows in a checkable list and lets the user edit the selected
 * picture's description, position, rotation, visibility, transparency, zoom and gamma. Rows are
 * kept in step with the picture manager purely by index: row N in picturesBox stands for
 * _manager.List[N], and every handler depends on that match. User edits are written to the picture
 * and reported with NotifyDataChanged, while the manager's Added, Changed and Removed events
 * update the rows and editors. Link must be called before any user action, because every handler
 * reads _manager. The _updating counter stops the editors' own change events from writing back
 * while the panel fills them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CncView.Geometry;
using CncView.XyzDrawing;
using ToothDesigner.Properties;
using ToothDesigner.Utilities;

namespace ToothDesigner.Controls
{
	using ToothDesigner.Utilities;

	partial class PicturesPanel : UserControl
	{
		/// <summary>
		/// The picture list behind the panel; it stays null until Link runs, and its List indexes
		/// match the ListView row indexes.
		/// </summary>
		IPictureManager _manager;
		/// <summary>
		/// Greater than zero while ShowImage fills the editors, so OnPropertyChanged ignores the
		/// change events those assignments raise.
		/// </summary>
		int _updating;
		/// <summary>
		/// Gives the active shape and tooth for LinkToTooth and the active parameters for the
		/// preview dialog.
		/// </summary>
		Workspace _workspace;

		IContainer components;
		ListView picturesBox;
		ColumnHeader picturePositionHeader;
		GroupBox pictureModifyBox;
		TextBox descriptionTextBox;
		NumericUpDown positionX;
		NumericUpDown rotation;
		NumericUpDown positionY;
		CheckBox visible;
		NumericUpDown transparency;
		NumericUpDown zoom;
		NumericUpDown gamma;
		ToolStripButton removeSelectedButton;
		SaveFileDialog saveWorkspaceFile;
		OpenFileDialog openWorkspaceDialog;
		OpenFileDialog openImageFileDialog;
		ToolStripButton openImagePreviewButton;
		LinkLabel resetRotationCenterButton;
		LinkLabel toothLinkButton;

		public PicturesPanel ()
		{
			// Must run first, since it creates the NumericUpDown boxes configured below.
			InitializeComponent ();

			// The coordinate limits are set after InitializeComponent, so they replace any range
			// it applied to the two position boxes.
			var positionBoxes = new [] { positionX, positionY };
			foreach (var box in positionBoxes)
			{
				box.Minimum = Constants.CoordLowLimit;
				box.Maximum = Constants.CoordHighLimit;
				box.Increment = Constants.CoordIncrement;
				box.DecimalPlaces = Constants.CoordDecimalPlaces;
			}
		}

		/// <summary>
		/// Handlers are added on each call and are never removed here, so one workspace should be
		/// linked once.
		/// </summary>
		public void Link (Workspace workspace)
		{
			_workspace = workspace;
			_manager = workspace.Pictures;
			_manager.Changed += OnChanged;
			_manager.Added += OnAdded;
			_manager.Removed += OnRemoved;
		}

		/// <summary>
		/// No row is created here; rows are appended only in OnAdded, in response to the manager's
		/// Added event.
		/// </summary>
		void AddFromFile (object sender, EventArgs e)
		{
			if (openImageFileDialog.ShowDialog (this) != DialogResult.OK)
				return;

			var file = openImageFileDialog.FileName;
			// The description is the file name without its folder, the picture starts at the
			// origin, and the full path is kept on the tag; the tag must be a PictureTag, or the
			// as-cast gives null and the assignment throws.
			var image = _manager.Add (file, openImageFileDialog.SafeFileName, Point3D.Zero);
			(image.Tag as PictureTag).SourceFile = file;
		}

		/// <summary>
		/// Toggles the link: a linked picture is unlinked, and an unlinked one is bound to the
		/// workspace's current shape and tooth; for example, a first click links and a second click
		/// clears.
		/// </summary>
		void LinkToTooth (object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (picturesBox.SelectedItems.Count == 0)
				return;

			var index = picturesBox.SelectedItems[0].Index;
			var image = _manager.List[index];
			var tag = image.Tag as PictureTag;
			tag.ToothLink = tag.ToothLink != null ? null : new PictureToothLink (_workspace.ActiveShape, _workspace.ActiveTooth);

			// Reporting the change lets OnChanged and other listeners refresh this picture.
			_manager.NotifyDataChanged (index);
		}

		/// <summary>
		/// Shared by every editor, this handler copies all editor values to the selected picture,
		/// not only the one that changed.
		/// </summary>
		void OnPropertyChanged (object sender, EventArgs e)
		{
			// Skips the write-back while ShowImage is filling the editors.
			if (_updating > 0)
				return;

			if (picturesBox.SelectedItems.Count == 0)
				return;

			var image = _manager.List[picturesBox.SelectedItems[0].Index];

			image.Description = descriptionTextBox.Text;
			image.IsVisible = visible.Checked;
			image.Gamma = (float)gamma.Value;
			image.Rotation = (float)rotation.Value;
			image.Transparency = (int)transparency.Value;
			image.Zoom = (double)zoom.Value;
			// Only X and Y can be edited here, so the current Z is carried over unchanged.
			image.Position = new Point3D (positionX.Value, positionY.Value, image.Position.Z);

			_manager.NotifyDataChanged (picturesBox.SelectedItems[0].Index);
		}

		/// <summary>
		/// The row is appended at the end, so rows stay aligned with the list only when e.Index is
		/// the last index.
		/// </summary>
		void OnAdded (object sender, DataItemChangedEventArgs e)
		{
			var image = _manager.List[e.Index];

			var item = new ListViewItem (image.Description);
			item.SubItems.Add (image.Position.ToString ());
			item.Checked = image.IsVisible;
			// With MultiSelect off, selecting the new row replaces the old selection, so the
			// editors now act on the newly added picture.
			item.Selected = true;

			picturesBox.Items.Add (item);

			// A width of -2 asks the ListView to size each column to fit both its header and its
			// contents.
			foreach (ColumnHeader column in picturesBox.Columns)
				column.Width = -2;
		}

		/// <summary>
		/// Selection change: the editors are enabled and filled from the selected image, or disabled
		/// when nothing is selected.
		/// </summary>
		void OnActiveChange (object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// The selection is read from the ListView rather than from e, which is what lets
			// OnRemoved call this with null.
			var selected = picturesBox.SelectedItems.Count > 0;
			removeSelectedButton.Enabled = selected;
			pictureModifyBox.Enabled = selected;
			openImagePreviewButton.Enabled = selected;
			if (selected)
				ShowImage (_manager.List[picturesBox.SelectedItems[0].Index]);
		}

		/// <summary>
		/// The manager's Changed event: the row is refreshed, and the editors too when the row is the
		/// selected one.
		/// </summary>
		void OnChanged (object sender, DataItemChangedEventArgs e)
		{
			// Rows are updated in place and never recreated, so the row keeps its position and its
			// selection.
			var image = _manager.List[e.Index];
			var item = picturesBox.Items[e.Index];
			item.Text = image.Description;
			item.SubItems[1].Text = image.Position.ToString ();
			// Setting Checked raises ItemCheck, but OnItemCheck returns at once because the
			// picture already has this visibility, so no second notification follows.
			item.Checked = image.IsVisible;

			// ShowImage raises _updating, so refreshing the editors does not trigger another write
			// and notify cycle.
			if (item.Selected)
				ShowImage (image);
		}

		/// <summary>
		/// Fills the editors from the image; _updating keeps their change events from writing back.
		/// </summary>
		void ShowImage (DrawingPicture image)
		{
			// Each assignment below raises the editor's change event, which OnPropertyChanged
			// drops while the counter is above zero. A Value setter throws when the picture's
			// value lies outside that editor's Minimum and Maximum, for example a rotation of 400
			// against the limit of 360.
			_updating++;
			descriptionTextBox.Text = image.Description;
			visible.Checked = image.IsVisible;
			gamma.Value = (decimal)image.Gamma;
			rotation.Value = (decimal)image.Rotation;
			transparency.Value = image.Transparency;
			zoom.Value = (decimal)image.Zoom;
			positionX.Value = (decimal)image.Position.X;
			positionY.Value = (decimal)image.Position.Y;
			_updating--;
		}

		/// <summary>
		/// Delete with no modifier keys removes the selected picture through the manager, the same
		/// path as RemoveSelected.
		/// </summary>
		void OnBoxKeyDown (object sender, KeyEventArgs e)
		{
			if (picturesBox.SelectedItems.Count == 0)
				return;

			Keys key = e.KeyData;

			if (key == Keys.Delete && e.Modifiers == Keys.None)
			{
				_manager.Remove (picturesBox.SelectedItems[0].Index);
				// Marking the key handled stops the ListView from processing Delete any further.
				e.Handled = true;
			}
		}

		/// <summary>
		/// Raised both by user clicks and by code that sets Checked on a row; the equality test
		/// makes the code-driven case a no-op and breaks the loop with OnChanged.
		/// </summary>
		void OnItemCheck (object sender, ItemCheckEventArgs e)
		{
			var isVisible = e.NewValue == CheckState.Checked;

			if (_manager.List[e.Index].IsVisible == isVisible)
				return;

			_manager.List[e.Index].IsVisible = isVisible;
			_manager.NotifyDataChanged (e.Index);
		}

		/// <summary>
		/// A non-negative index means one picture was removed, and its row is dropped at that
		/// index.
		/// </summary>
		void OnRemoved (object sender, DataItemChangedEventArgs e)
		{
			if (e.Index >= 0)
			{
				picturesBox.Items.RemoveAt (e.Index);
				// Mono raises no selection change when the selected row goes, so the editors are
				// set from the remaining selection here.
				OnActiveChange (picturesBox, null);
				return;
			}

			// A negative index is treated as every picture gone, so all rows are cleared and the
			// editors and selection buttons are disabled directly.
			picturesBox.Items.Clear ();
			removeSelectedButton.Enabled = false;
			pictureModifyBox.Enabled = false;
			openImagePreviewButton.Enabled = false;
		}

		/// <summary>
		/// The preview is modal and is disposed when it closes; it gets the picture, its manager
		/// and the active parameters' Roztec.
		/// </summary>
		void OpenImagePreview (object sender, EventArgs e)
		{
			if (picturesBox.SelectedItems.Count == 0)
				return;

			using (var preview = new DrawingPicturePreview (_manager.List[picturesBox.SelectedItems[0].Index], _manager, _workspace.ActiveParameters.Roztec))
				preview.ShowDialog (this);
		}

		/// <summary>
		/// Rows are not touched here; the list empties through the manager's Removed event.
		/// </summary>
		void RemoveAll (object sender, EventArgs e)
		{
			_manager.Clear ();
		}

		void RemoveSelected (object sender, EventArgs e)
		{
			if (picturesBox.SelectedItems.Count == 0)
				return;

			_manager.Remove (picturesBox.SelectedItems[0].Index);
		}

		/// <summary>
		/// The rotation center has no editor of its own, so it is reset on the picture and the
		/// change is then announced.
		/// </summary>
		void ResetRotationCenter (object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (picturesBox.SelectedItems.Count == 0)
				return;

			_manager.List[picturesBox.SelectedItems[0].Index].ResetRotationCenter ();
			_manager.NotifyDataChanged (picturesBox.SelectedItems[0].Index);
		}

		/// <summary>
		/// Disposes the designer's component container when present, then the base control and its
		/// child controls.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
				components.Dispose ();

			base.Dispose (disposing);
		}

		/// <summary>
		/// Builds the layout. Each SuspendLayout and BeginInit is paired with a ResumeLayout and
		/// EndInit at the end, so the numeric boxes apply their ranges and values together. Event
		/// handlers are attached here, before Link can run.
		/// </summary>
		void InitializeComponent ()
		{
			Panel container;
			ColumnHeader pictureDescriptionHeader;
			var resources = new ComponentResourceManager (typeof (PicturesPanel));
			this.picturesBox = new ListView ();
			this.picturePositionHeader = new ColumnHeader ();
			this.pictureModifyBox = new GroupBox ();
			this.descriptionTextBox = new TextBox ();
			this.positionX = new NumericUpDown ();
			this.positionY = new NumericUpDown ();
			this.rotation = new NumericUpDown ();
			this.visible = new CheckBox ();
			this.transparency = new NumericUpDown ();
			this.zoom = new NumericUpDown ();
			this.gamma = new NumericUpDown ();
			this.resetRotationCenterButton = new LinkLabel ();
			this.toothLinkButton = new LinkLabel ();
			this.removeSelectedButton = new ToolStripButton ();
			this.openImagePreviewButton = new ToolStripButton ();
			this.saveWorkspaceFile = new SaveFileDialog ();
			this.openWorkspaceDialog = new OpenFileDialog ();
			this.openImageFileDialog = new OpenFileDialog ();
			container = new Panel ();
			pictureDescriptionHeader = new ColumnHeader ();
			var propertiesPanel = new TableLayoutPanel ();
			var descriptionLabel = new Label ();
			var positionXLabel = new Label ();
			var positionYLabel = new Label ();
			var rotationLabel = new Label ();
			var visibleLabel = new Label ();
			var opacityLabel = new Label ();
			var zoomLabel = new Label ();
			var gammaLabel = new Label ();
			var picturesToolStrip = new ToolStrip ();
			var picturesToolStipLabel = new ToolStripLabel ();
			var addFromFileButton = new ToolStripButton ();
			var toolStripSeparator9 = new ToolStripSeparator ();
			var removeAllButton = new ToolStripButton ();
			container.SuspendLayout ();
			this.pictureModifyBox.SuspendLayout ();
			propertiesPanel.SuspendLayout ();
			((ISupportInitialize)this.positionX).BeginInit ();
			((ISupportInitialize)this.positionY).BeginInit ();
			((ISupportInitialize)this.rotation).BeginInit ();
			((ISupportInitialize)this.transparency).BeginInit ();
			((ISupportInitialize)this.zoom).BeginInit ();
			((ISupportInitialize)this.gamma).BeginInit ();
			picturesToolStrip.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// container
			// 
			container.Controls.Add (this.picturesBox);
			container.Controls.Add (this.pictureModifyBox);
			resources.ApplyResources (container, "container");
			container.Name = "container";
			// 
			// picturesBox
			// 
			this.picturesBox.CheckBoxes = true;
			// Column 0 holds the description and column 1 the position, which is why OnChanged
			// writes SubItems[1].
			this.picturesBox.Columns.AddRange (new ColumnHeader[] { pictureDescriptionHeader, this.picturePositionHeader });
			resources.ApplyResources (this.picturesBox, "picturesBox");
			this.picturesBox.FullRowSelect = true;
			this.picturesBox.GridLines = true;
			this.picturesBox.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			// Keeps the selected row highlighted while focus is in the editors beside it.
			this.picturesBox.HideSelection = false;
			// Single selection lets every handler act on SelectedItems[0] alone.
			this.picturesBox.MultiSelect = false;
			this.picturesBox.Name = "picturesBox";
			this.picturesBox.UseCompatibleStateImageBehavior = false;
			this.picturesBox.View = View.Details;
			this.picturesBox.ItemCheck += OnItemCheck;
			this.picturesBox.ItemSelectionChanged += OnActiveChange;
			this.picturesBox.KeyDown += OnBoxKeyDown;
			// 
			// pictureDescriptionHeader
			// 
			resources.ApplyResources (pictureDescriptionHeader, "pictureDescriptionHeader");
			// 
			// picturePositionHeader
			// 
			resources.ApplyResources (this.picturePositionHeader, "picturePositionHeader");
			// 
			// pictureModifyBox
			// 
			resources.ApplyResources (this.pictureModifyBox, "pictureModifyBox");
			this.pictureModifyBox.Controls.Add (propertiesPanel);
			this.pictureModifyBox.Name = "pictureModifyBox";
			this.pictureModifyBox.TabStop = false;
			// 
			// propertiesPanel
			// 
			resources.ApplyResources (propertiesPanel, "propertiesPanel");
			// Column 0 holds the labels and column 1 the editors; rows 3 and 6 hold the reset and
			// tooth-link labels.
			propertiesPanel.Controls.Add (descriptionLabel, 0, 0);
			propertiesPanel.Controls.Add (positionXLabel, 0, 1);
			propertiesPanel.Controls.Add (this.descriptionTextBox, 1, 0);
			propertiesPanel.Controls.Add (this.positionX, 1, 1);
			propertiesPanel.Controls.Add (positionYLabel, 0, 2);
			propertiesPanel.Controls.Add (this.positionY, 1, 2);
			propertiesPanel.Controls.Add (rotationLabel, 0, 4);
			propertiesPanel.Controls.Add (this.rotation, 1, 4);
			propertiesPanel.Controls.Add (visibleLabel, 0, 5);
			propertiesPanel.Controls.Add (this.visible, 1, 5);
			propertiesPanel.Controls.Add (opacityLabel, 0, 7);
			propertiesPanel.Controls.Add (this.transparency, 1, 7);
			propertiesPanel.Controls.Add (zoomLabel, 0, 8);
			propertiesPanel.Controls.Add (this.zoom, 1, 8);
			propertiesPanel.Controls.Add (gammaLabel, 0, 9);
			propertiesPanel.Controls.Add (this.gamma, 1, 9);
			propertiesPanel.Controls.Add (this.resetRotationCenterButton, 1, 3);
			propertiesPanel.Controls.Add (this.toothLinkButton, 1, 6);
			propertiesPanel.Name = "propertiesPanel";
			// 
			// descriptionLabel
			// 
			resources.ApplyResources (descriptionLabel, "descriptionLabel");
			descriptionLabel.Name = "descriptionLabel";
			// 
			// positionXLabel
			// 
			resources.ApplyResources (positionXLabel, "positionXLabel");
			positionXLabel.Name = "positionXLabel";
			// 
			// descriptionTextBox
			// 
			resources.ApplyResources (this.descriptionTextBox, "descriptionTextBox");
			this.descriptionTextBox.Name = "descriptionTextBox";
			this.descriptionTextBox.TextChanged += OnPropertyChanged;
			// 
			// positionX
			// 
			resources.ApplyResources (this.positionX, "positionX");
			this.positionX.Name = "positionX";
			this.positionX.ValueChanged += OnPropertyChanged;
			// 
			// positionYLabel
			// 
			resources.ApplyResources (positionYLabel, "positionYLabel");
			positionYLabel.Name = "positionYLabel";
			// 
			// positionY
			// 
			resources.ApplyResources (this.positionY, "positionY");
			this.positionY.Name = "positionY";
			this.positionY.ValueChanged += OnPropertyChanged;
			// 
			// rotationLabel
			// 
			resources.ApplyResources (rotationLabel, "rotationLabel");
			rotationLabel.Name = "rotationLabel";
			// 
			// rotation
			// 
			this.rotation.DecimalPlaces = 3;
			resources.ApplyResources (this.rotation, "rotation");
			this.rotation.Increment = 0.1m;
			this.rotation.Maximum = 360m;
			this.rotation.Minimum = -360m;
			this.rotation.Name = "rotation";
			this.rotation.ValueChanged += OnPropertyChanged;
			// 
			// visibleLabel
			// 
			resources.ApplyResources (visibleLabel, "visibleLabel");
			visibleLabel.Name = "visibleLabel";
			// 
			// visible
			// 
			resources.ApplyResources (this.visible, "visible");
			this.visible.Name = "visible";
			this.visible.UseVisualStyleBackColor = true;
			this.visible.CheckedChanged += OnPropertyChanged;
			// 
			// opacityLabel
			// 
			resources.ApplyResources (opacityLabel, "opacityLabel");
			opacityLabel.Name = "opacityLabel";
			// 
			// transparency
			// 
			resources.ApplyResources (this.transparency, "transparency");
			this.transparency.Name = "transparency";
			this.transparency.ValueChanged += OnPropertyChanged;
			// 
			// zoomLabel
			// 
			resources.ApplyResources (zoomLabel, "zoomLabel");
			zoomLabel.Name = "zoomLabel";
			// 
			// zoom
			// 
			this.zoom.DecimalPlaces = 5;
			resources.ApplyResources (this.zoom, "zoom");
			this.zoom.Increment = 0.01m;
			this.zoom.Name = "zoom";
			this.zoom.ValueChanged += OnPropertyChanged;
			// 
			// gammaLabel
			// 
			resources.ApplyResources (gammaLabel, "gammaLabel");
			gammaLabel.Name = "gammaLabel";
			// 
			// gamma
			// 
			this.gamma.DecimalPlaces = 1;
			resources.ApplyResources (this.gamma, "gamma");
			this.gamma.Increment = 0.1m;
			this.gamma.Maximum = 5m;
			this.gamma.Minimum = 0.1m;
			this.gamma.Name = "gamma";
			this.gamma.Value = 1m;
			this.gamma.ValueChanged += OnPropertyChanged;
			// 
			// resetRotationCenterButton
			// 
			resources.ApplyResources (this.resetRotationCenterButton, "resetRotationCenterButton");
			this.resetRotationCenterButton.Name = "resetRotationCenterButton";
			this.resetRotationCenterButton.TabStop = true;
			this.resetRotationCenterButton.LinkClicked += ResetRotationCenter;
			// 
			// toothLinkButton
			// 
			resources.ApplyResources (this.toothLinkButton, "toothLinkButton");
			this.toothLinkButton.Name = "toothLinkButton";
			this.toothLinkButton.TabStop = true;
			this.toothLinkButton.LinkClicked += LinkToTooth;
			// 
			// picturesToolStrip
			// 
			picturesToolStrip.GripStyle = ToolStripGripStyle.Hidden;
			picturesToolStrip.Items.AddRange (new ToolStripItem[] {
				picturesToolStipLabel,
				addFromFileButton,
				toolStripSeparator9,
				this.removeSelectedButton,
				removeAllButton,
				this.openImagePreviewButton });
			resources.ApplyResources (picturesToolStrip, "picturesToolStrip");
			picturesToolStrip.Name = "picturesToolStrip";
			picturesToolStrip.TabStop = true;
			// 
			// picturesToolStipLabel
			// 
			picturesToolStipLabel.Name = "picturesToolStipLabel";
			resources.ApplyResources (picturesToolStipLabel, "picturesToolStipLabel");
			// 
			// addFromFileButton
			// 
			addFromFileButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			addFromFileButton.Image = Resources.OpenFile;
			resources.ApplyResources (addFromFileButton, "addFromFileButton");
			addFromFileButton.Name = "addFromFileButton";
			addFromFileButton.Click += AddFromFile;
			// 
			// toolStripSeparator9
			// 
			toolStripSeparator9.Name = "toolStripSeparator9";
			resources.ApplyResources (toolStripSeparator9, "toolStripSeparator9");
			// 
			// removeSelectedButton
			// 
			this.removeSelectedButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources (this.removeSelectedButton, "removeSelectedButton");
			this.removeSelectedButton.Image = Resources.Delete;
			this.removeSelectedButton.Name = "removeSelectedButton";
			this.removeSelectedButton.Click += RemoveSelected;
			// 
			// removeAllButton
			// 
			removeAllButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			removeAllButton.Image = Resources.RemoveAll;
			resources.ApplyResources (removeAllButton, "removeAllButton");
			removeAllButton.Name = "removeAllButton";
			removeAllButton.Click += RemoveAll;
			// 
			// openImagePreviewButton
			// 
			this.openImagePreviewButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.openImagePreviewButton.Image = Resources.Preview;
			resources.ApplyResources (this.openImagePreviewButton, "openImagePreviewButton");
			this.openImagePreviewButton.Name = "openImagePreviewButton";
			this.openImagePreviewButton.Click += OpenImagePreview;
			// 
			// saveWorkspaceFile
			// 
			this.saveWorkspaceFile.FileName = "workspace.powork";
			resources.ApplyResources (this.saveWorkspaceFile, "saveWorkspaceFile");
			// 
			// openWorkspaceDialog
			// 
			this.openWorkspaceDialog.FileName = "workspace.powork";
			resources.ApplyResources (this.openWorkspaceDialog, "openWorkspaceDialog");
			// 
			// openImageFileDialog
			// 
			resources.ApplyResources (this.openImageFileDialog, "openImageFileDialog");
			// 
			// PicturesPanel
			// 
			resources.ApplyResources (this, "$this");
			// Font scaling resizes the panel in proportion to the system font.
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add (container);
			this.Controls.Add (picturesToolStrip);
			this.Name = "PicturesPanel";
			// Layout is resumed without an immediate pass and then run once explicitly for each
			// container, after all children are in place.
			container.ResumeLayout (false);
			container.PerformLayout ();
			this.pictureModifyBox.ResumeLayout (false);
			this.pictureModifyBox.PerformLayout ();
			propertiesPanel.ResumeLayout (false);
			propertiesPanel.PerformLayout ();
			((ISupportInitialize)this.positionX).EndInit ();
			((ISupportInitialize)this.positionY).EndInit ();
			((ISupportInitialize)this.rotation).EndInit ();
			((ISupportInitialize)this.transparency).EndInit ();
			((ISupportInitialize)this.zoom).EndInit ();
			((ISupportInitialize)this.gamma).EndInit ();
			picturesToolStrip.ResumeLayout (false);
			picturesToolStrip.PerformLayout ();
			this.ResumeLayout (false);
			this.PerformLayout ();
		}
	}
}
