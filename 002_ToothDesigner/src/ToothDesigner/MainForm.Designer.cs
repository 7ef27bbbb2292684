namespace ToothDesigner
{
	/// <summary>
	/// The main window: menus, toolbar, tooth editor, vario set, marks, pictures and the view.
	/// </summary>
	internal partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The workspace goes after the controls that draw it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
			if (disposing)
			{
				_updater?.Dispose();
				_workspace?.Dispose();
			}
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			System.Windows.Forms.ToolStripMenuItem fileMenu;
			System.Windows.Forms.ToolStripMenuItem openProjectMenuItem;
			System.Windows.Forms.ToolStripMenuItem saveProjectMenuItem;
			System.Windows.Forms.ToolStripMenuItem backupMenu;
			System.Windows.Forms.ToolStripMenuItem backupSaveAllMenuItem;
			System.Windows.Forms.ToolStripMenuItem backupSaveShapeMenuItem;
			System.Windows.Forms.ToolStripMenuItem backupSaveToothMenuItem;
			System.Windows.Forms.ToolStripMenuItem backupLoadAllMenuItem;
			System.Windows.Forms.ToolStripMenuItem backupLoadShapeMenuItem;
			System.Windows.Forms.ToolStripMenuItem backupLoadToothMenuItem;
			System.Windows.Forms.ToolStripMenuItem varioFileMenu;
			System.Windows.Forms.ToolStripMenuItem varioSaveMenuItem;
			System.Windows.Forms.ToolStripMenuItem varioLoadMenuItem;
			System.Windows.Forms.ToolStripMenuItem cncMenu;
			System.Windows.Forms.ToolStripMenuItem cncSaveToothMenuItem;
			System.Windows.Forms.ToolStripMenuItem cncSaveVarioMenuItem;
			System.Windows.Forms.ToolStripMenuItem previewToothMenuItem;
			System.Windows.Forms.ToolStripMenuItem printToothMenuItem;
			System.Windows.Forms.ToolStripMenuItem previewVarioMenuItem;
			System.Windows.Forms.ToolStripMenuItem printVarioMenuItem;
			System.Windows.Forms.ToolStripMenuItem pageSetupMenuItem;
			System.Windows.Forms.ToolStripMenuItem reportFontMenuItem;
			System.Windows.Forms.ToolStripMenuItem exitMenuItem;
			System.Windows.Forms.ToolStripMenuItem toothMenu;
			System.Windows.Forms.ToolStripMenuItem programNumberMenuItem;
			System.Windows.Forms.ToolStripMenuItem restoreDefaultsMenuItem;
			System.Windows.Forms.ToolStripMenuItem copyMenuItem;
			System.Windows.Forms.ToolStripMenuItem pasteMenuItem;
			System.Windows.Forms.ToolStripMenuItem viewMenu;
			System.Windows.Forms.ToolStripMenuItem fitToPartsMenuItem;
			System.Windows.Forms.ToolStripMenuItem fitToMachineMenuItem;
			System.Windows.Forms.ToolStripMenuItem undoZoomMenuItem;
			System.Windows.Forms.ToolStripMenuItem gridStepMenuItem;
			System.Windows.Forms.ToolStripMenuItem stoneAngleMenuItem;
			System.Windows.Forms.ToolStripMenuItem animateMenuItem;
			System.Windows.Forms.ToolStripMenuItem paletteMenu;
			System.Windows.Forms.ToolStripMenuItem paletteDefaultMenuItem;
			System.Windows.Forms.ToolStripMenuItem paletteCustom1MenuItem;
			System.Windows.Forms.ToolStripMenuItem paletteCustom2MenuItem;
			System.Windows.Forms.ToolStripMenuItem varioMenu;
			System.Windows.Forms.ToolStripMenuItem varioAddMenuItem;
			System.Windows.Forms.ToolStripMenuItem varioRemoveMenuItem;
			System.Windows.Forms.ToolStripMenuItem varioUpMenuItem;
			System.Windows.Forms.ToolStripMenuItem varioDownMenuItem;
			System.Windows.Forms.ToolStripMenuItem varioClearMenuItem;
			System.Windows.Forms.ToolStripMenuItem machineMenu;
			System.Windows.Forms.ToolStripMenuItem selectMachineMenuItem;
			System.Windows.Forms.ToolStripMenuItem readAllMenuItem;
			System.Windows.Forms.ToolStripMenuItem readShapeMenuItem;
			System.Windows.Forms.ToolStripMenuItem readToothMenuItem;
			System.Windows.Forms.ToolStripMenuItem writeAllMenuItem;
			System.Windows.Forms.ToolStripMenuItem writeShapeMenuItem;
			System.Windows.Forms.ToolStripMenuItem writeToothMenuItem;
			System.Windows.Forms.ToolStripMenuItem writeGenerateMenuItem;
			System.Windows.Forms.ToolStripMenuItem sendToothCncMenuItem;
			System.Windows.Forms.ToolStripMenuItem sendVarioCncMenuItem;
			System.Windows.Forms.ToolStripMenuItem helpMenu;
			System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
			System.Windows.Forms.ToolStripMenuItem updateMenuItem;
			System.Windows.Forms.ToolStripLabel shapeLabel;
			System.Windows.Forms.ToolStripLabel toothLabel;
			System.Windows.Forms.ToolStripLabel programNameLabel;
			System.Windows.Forms.TabPage editorTab;
			System.Windows.Forms.TabPage varioTab;
			System.Windows.Forms.TabPage marksTab;
			System.Windows.Forms.TabPage picturesTab;
			System.Windows.Forms.TableLayoutPanel varioLayout;
			System.Windows.Forms.Label varioNameLabel;
			System.Windows.Forms.Label varioNumberLabel;
			System.Windows.Forms.Label varioRepsLabel;
			System.Windows.Forms.Label varioDescriptionLabel;
			System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
			System.Windows.Forms.DataGridViewTextBoxColumn unitColumn;
			fileMenu = new System.Windows.Forms.ToolStripMenuItem();
			openProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			saveProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			backupMenu = new System.Windows.Forms.ToolStripMenuItem();
			backupSaveAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			backupSaveShapeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			backupSaveToothMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			backupLoadAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			backupLoadShapeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			backupLoadToothMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			varioFileMenu = new System.Windows.Forms.ToolStripMenuItem();
			varioSaveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			varioLoadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			cncMenu = new System.Windows.Forms.ToolStripMenuItem();
			cncSaveToothMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			cncSaveVarioMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			previewToothMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			printToothMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			previewVarioMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			printVarioMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			pageSetupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			reportFontMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toothMenu = new System.Windows.Forms.ToolStripMenuItem();
			programNumberMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			restoreDefaultsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			viewMenu = new System.Windows.Forms.ToolStripMenuItem();
			fitToPartsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			fitToMachineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			undoZoomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			gridStepMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			stoneAngleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			animateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			paletteMenu = new System.Windows.Forms.ToolStripMenuItem();
			paletteDefaultMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			paletteCustom1MenuItem = new System.Windows.Forms.ToolStripMenuItem();
			paletteCustom2MenuItem = new System.Windows.Forms.ToolStripMenuItem();
			varioMenu = new System.Windows.Forms.ToolStripMenuItem();
			varioAddMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			varioRemoveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			varioUpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			varioDownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			varioClearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			machineMenu = new System.Windows.Forms.ToolStripMenuItem();
			selectMachineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			readAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			readShapeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			readToothMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			writeAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			writeShapeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			writeToothMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			writeGenerateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			sendToothCncMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			sendVarioCncMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			helpMenu = new System.Windows.Forms.ToolStripMenuItem();
			aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			updateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			shapeLabel = new System.Windows.Forms.ToolStripLabel();
			toothLabel = new System.Windows.Forms.ToolStripLabel();
			programNameLabel = new System.Windows.Forms.ToolStripLabel();
			editorTab = new System.Windows.Forms.TabPage();
			varioTab = new System.Windows.Forms.TabPage();
			marksTab = new System.Windows.Forms.TabPage();
			picturesTab = new System.Windows.Forms.TabPage();
			varioLayout = new System.Windows.Forms.TableLayoutPanel();
			varioNameLabel = new System.Windows.Forms.Label();
			varioNumberLabel = new System.Windows.Forms.Label();
			varioRepsLabel = new System.Windows.Forms.Label();
			varioDescriptionLabel = new System.Windows.Forms.Label();
			nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			unitColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.valueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.pointerLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.machineLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.connectionLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.shapeBox = new System.Windows.Forms.ToolStripComboBox();
			this.toothBox = new System.Windows.Forms.ToolStripComboBox();
			this.programNameBox = new ToothDesigner.Controls.ToolStripSpringTextBox();
			this.toothVisibleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolVisibleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.positionsVisibleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.vectorsVisibleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cyclesVisibleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gridVisibleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gridStepBox = new System.Windows.Forms.ToolStripComboBox();
			this.marksVisibleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.picturesVisibleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.wheelVisibleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.wheelAreaVisibleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.stoneAngleBox = new System.Windows.Forms.ToolStripTextBox();
			this.positionDisplayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.tabs = new System.Windows.Forms.TabControl();
			this.parameterGrid = new System.Windows.Forms.DataGridView();
			this.sanityLabel = new System.Windows.Forms.Label();
			this.varioList = new System.Windows.Forms.ListBox();
			this.varioNameBox = new System.Windows.Forms.TextBox();
			this.varioNumberBox = new System.Windows.Forms.NumericUpDown();
			this.varioRepsBox = new System.Windows.Forms.NumericUpDown();
			this.varioPushBox = new System.Windows.Forms.CheckBox();
			this.varioDescriptionBox = new System.Windows.Forms.TextBox();
			this.varioStateLabel = new System.Windows.Forms.Label();
			this.marksPanel = new ToothDesigner.Controls.MarksPanel();
			this.picturesPanel = new ToothDesigner.Controls.PicturesPanel();
			this.view = new CncView.XyzDrawing.XyzDrawing();
			this.openProjectDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveProjectDialog = new System.Windows.Forms.SaveFileDialog();
			this.openBackupDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveBackupDialog = new System.Windows.Forms.SaveFileDialog();
			this.openVarioDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveVarioDialog = new System.Windows.Forms.SaveFileDialog();
			this.saveCncDialog = new System.Windows.Forms.SaveFileDialog();
			this.openImageDialog = new System.Windows.Forms.OpenFileDialog();
			this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.parameterGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.varioNumberBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.varioRepsBox)).BeginInit();
			this.menuStrip.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.tabs.SuspendLayout();
			varioLayout.SuspendLayout();
			this.SuspendLayout();
			//
			// menuStrip
			//
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				fileMenu, toothMenu, viewMenu, varioMenu, machineMenu, helpMenu});
			this.menuStrip.Name = "menuStrip";
			//
			// fileMenu
			//
			fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				openProjectMenuItem, saveProjectMenuItem, new System.Windows.Forms.ToolStripSeparator(),
				backupMenu, varioFileMenu, cncMenu, new System.Windows.Forms.ToolStripSeparator(),
				previewToothMenuItem, printToothMenuItem, previewVarioMenuItem, printVarioMenuItem,
				pageSetupMenuItem, reportFontMenuItem, new System.Windows.Forms.ToolStripSeparator(),
				exitMenuItem});
			fileMenu.Name = "fileMenu";
			resources.ApplyResources(fileMenu, "fileMenu");
			openProjectMenuItem.Name = "openProjectMenuItem";
			resources.ApplyResources(openProjectMenuItem, "openProjectMenuItem");
			openProjectMenuItem.Click += this.OpenProject;
			saveProjectMenuItem.Name = "saveProjectMenuItem";
			resources.ApplyResources(saveProjectMenuItem, "saveProjectMenuItem");
			saveProjectMenuItem.Click += this.SaveProject;
			backupMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				backupSaveAllMenuItem, backupSaveShapeMenuItem, backupSaveToothMenuItem,
				new System.Windows.Forms.ToolStripSeparator(),
				backupLoadAllMenuItem, backupLoadShapeMenuItem, backupLoadToothMenuItem});
			backupMenu.Name = "backupMenu";
			resources.ApplyResources(backupMenu, "backupMenu");
			backupSaveAllMenuItem.Name = "backupSaveAllMenuItem";
			resources.ApplyResources(backupSaveAllMenuItem, "backupSaveAllMenuItem");
			backupSaveAllMenuItem.Click += this.BackupSaveAll;
			backupSaveShapeMenuItem.Name = "backupSaveShapeMenuItem";
			resources.ApplyResources(backupSaveShapeMenuItem, "backupSaveShapeMenuItem");
			backupSaveShapeMenuItem.Click += this.BackupSaveShape;
			backupSaveToothMenuItem.Name = "backupSaveToothMenuItem";
			resources.ApplyResources(backupSaveToothMenuItem, "backupSaveToothMenuItem");
			backupSaveToothMenuItem.Click += this.BackupSaveTooth;
			backupLoadAllMenuItem.Name = "backupLoadAllMenuItem";
			resources.ApplyResources(backupLoadAllMenuItem, "backupLoadAllMenuItem");
			backupLoadAllMenuItem.Click += this.BackupLoadAll;
			backupLoadShapeMenuItem.Name = "backupLoadShapeMenuItem";
			resources.ApplyResources(backupLoadShapeMenuItem, "backupLoadShapeMenuItem");
			backupLoadShapeMenuItem.Click += this.BackupLoadShape;
			backupLoadToothMenuItem.Name = "backupLoadToothMenuItem";
			resources.ApplyResources(backupLoadToothMenuItem, "backupLoadToothMenuItem");
			backupLoadToothMenuItem.Click += this.BackupLoadTooth;
			varioFileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				varioSaveMenuItem, varioLoadMenuItem});
			varioFileMenu.Name = "varioFileMenu";
			resources.ApplyResources(varioFileMenu, "varioFileMenu");
			varioSaveMenuItem.Name = "varioSaveMenuItem";
			resources.ApplyResources(varioSaveMenuItem, "varioSaveMenuItem");
			varioSaveMenuItem.Click += this.VarioSave;
			varioLoadMenuItem.Name = "varioLoadMenuItem";
			resources.ApplyResources(varioLoadMenuItem, "varioLoadMenuItem");
			varioLoadMenuItem.Click += this.VarioLoad;
			cncMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				cncSaveToothMenuItem, cncSaveVarioMenuItem});
			cncMenu.Name = "cncMenu";
			resources.ApplyResources(cncMenu, "cncMenu");
			cncSaveToothMenuItem.Name = "cncSaveToothMenuItem";
			resources.ApplyResources(cncSaveToothMenuItem, "cncSaveToothMenuItem");
			cncSaveToothMenuItem.Click += this.CncSaveTooth;
			cncSaveVarioMenuItem.Name = "cncSaveVarioMenuItem";
			resources.ApplyResources(cncSaveVarioMenuItem, "cncSaveVarioMenuItem");
			cncSaveVarioMenuItem.Click += this.CncSaveVario;
			previewToothMenuItem.Name = "previewToothMenuItem";
			resources.ApplyResources(previewToothMenuItem, "previewToothMenuItem");
			previewToothMenuItem.Click += this.PreviewToothReport;
			printToothMenuItem.Name = "printToothMenuItem";
			resources.ApplyResources(printToothMenuItem, "printToothMenuItem");
			printToothMenuItem.Click += this.PrintToothReport;
			previewVarioMenuItem.Name = "previewVarioMenuItem";
			resources.ApplyResources(previewVarioMenuItem, "previewVarioMenuItem");
			previewVarioMenuItem.Click += this.PreviewVarioReport;
			printVarioMenuItem.Name = "printVarioMenuItem";
			resources.ApplyResources(printVarioMenuItem, "printVarioMenuItem");
			printVarioMenuItem.Click += this.PrintVarioReport;
			pageSetupMenuItem.Name = "pageSetupMenuItem";
			resources.ApplyResources(pageSetupMenuItem, "pageSetupMenuItem");
			pageSetupMenuItem.Click += this.PageSetup;
			reportFontMenuItem.Name = "reportFontMenuItem";
			resources.ApplyResources(reportFontMenuItem, "reportFontMenuItem");
			reportFontMenuItem.Click += this.ReportFont;
			exitMenuItem.Name = "exitMenuItem";
			resources.ApplyResources(exitMenuItem, "exitMenuItem");
			exitMenuItem.Click += (sender, e) => this.Close();
			//
			// toothMenu
			//
			toothMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				programNumberMenuItem, restoreDefaultsMenuItem, new System.Windows.Forms.ToolStripSeparator(),
				copyMenuItem, pasteMenuItem});
			toothMenu.Name = "toothMenu";
			resources.ApplyResources(toothMenu, "toothMenu");
			programNumberMenuItem.Name = "programNumberMenuItem";
			resources.ApplyResources(programNumberMenuItem, "programNumberMenuItem");
			programNumberMenuItem.Click += this.EditProgramNumber;
			restoreDefaultsMenuItem.Name = "restoreDefaultsMenuItem";
			resources.ApplyResources(restoreDefaultsMenuItem, "restoreDefaultsMenuItem");
			restoreDefaultsMenuItem.Click += this.RestoreDefaults;
			copyMenuItem.Name = "copyMenuItem";
			resources.ApplyResources(copyMenuItem, "copyMenuItem");
			copyMenuItem.Click += this.CopyParameters;
			pasteMenuItem.Name = "pasteMenuItem";
			resources.ApplyResources(pasteMenuItem, "pasteMenuItem");
			pasteMenuItem.Click += this.PasteParameters;
			//
			// viewMenu
			//
			viewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				fitToPartsMenuItem, fitToMachineMenuItem, undoZoomMenuItem, new System.Windows.Forms.ToolStripSeparator(),
				this.toothVisibleMenuItem, this.toolVisibleMenuItem, this.positionsVisibleMenuItem,
				this.vectorsVisibleMenuItem, this.cyclesVisibleMenuItem, new System.Windows.Forms.ToolStripSeparator(),
				this.gridVisibleMenuItem, gridStepMenuItem, this.marksVisibleMenuItem, this.picturesVisibleMenuItem,
				new System.Windows.Forms.ToolStripSeparator(),
				this.wheelVisibleMenuItem, this.wheelAreaVisibleMenuItem, stoneAngleMenuItem, animateMenuItem,
				new System.Windows.Forms.ToolStripSeparator(), paletteMenu});
			viewMenu.Name = "viewMenu";
			resources.ApplyResources(viewMenu, "viewMenu");
			fitToPartsMenuItem.Name = "fitToPartsMenuItem";
			resources.ApplyResources(fitToPartsMenuItem, "fitToPartsMenuItem");
			fitToPartsMenuItem.Click += this.view.FitToParts;
			fitToMachineMenuItem.Name = "fitToMachineMenuItem";
			resources.ApplyResources(fitToMachineMenuItem, "fitToMachineMenuItem");
			fitToMachineMenuItem.Click += this.view.FitToMachine;
			undoZoomMenuItem.Name = "undoZoomMenuItem";
			resources.ApplyResources(undoZoomMenuItem, "undoZoomMenuItem");
			undoZoomMenuItem.Click += this.view.UndoZoom;
			this.toothVisibleMenuItem.CheckOnClick = true;
			this.toothVisibleMenuItem.Name = "toothVisibleMenuItem";
			resources.ApplyResources(this.toothVisibleMenuItem, "toothVisibleMenuItem");
			this.toothVisibleMenuItem.Click += this.ChangeVisibility;
			this.toolVisibleMenuItem.CheckOnClick = true;
			this.toolVisibleMenuItem.Name = "toolVisibleMenuItem";
			resources.ApplyResources(this.toolVisibleMenuItem, "toolVisibleMenuItem");
			this.toolVisibleMenuItem.Click += this.ChangeVisibility;
			this.positionsVisibleMenuItem.CheckOnClick = true;
			this.positionsVisibleMenuItem.Name = "positionsVisibleMenuItem";
			resources.ApplyResources(this.positionsVisibleMenuItem, "positionsVisibleMenuItem");
			this.positionsVisibleMenuItem.Click += this.ChangeVisibility;
			this.vectorsVisibleMenuItem.CheckOnClick = true;
			this.vectorsVisibleMenuItem.Name = "vectorsVisibleMenuItem";
			resources.ApplyResources(this.vectorsVisibleMenuItem, "vectorsVisibleMenuItem");
			this.vectorsVisibleMenuItem.Click += this.ChangeVisibility;
			this.cyclesVisibleMenuItem.CheckOnClick = true;
			this.cyclesVisibleMenuItem.Name = "cyclesVisibleMenuItem";
			resources.ApplyResources(this.cyclesVisibleMenuItem, "cyclesVisibleMenuItem");
			this.cyclesVisibleMenuItem.Click += this.ChangeVisibility;
			this.gridVisibleMenuItem.CheckOnClick = true;
			this.gridVisibleMenuItem.Name = "gridVisibleMenuItem";
			resources.ApplyResources(this.gridVisibleMenuItem, "gridVisibleMenuItem");
			this.gridVisibleMenuItem.Click += this.ChangeLayerVisibility;
			gridStepMenuItem.DropDownItems.Add(this.gridStepBox);
			gridStepMenuItem.Name = "gridStepMenuItem";
			resources.ApplyResources(gridStepMenuItem, "gridStepMenuItem");
			this.gridStepBox.Items.AddRange(new object[] { "0", "0.1", "0.5", "1", "2", "5", "10" });
			this.gridStepBox.Name = "gridStepBox";
			this.gridStepBox.TextChanged += this.ChangeGridStep;
			this.marksVisibleMenuItem.CheckOnClick = true;
			this.marksVisibleMenuItem.Name = "marksVisibleMenuItem";
			resources.ApplyResources(this.marksVisibleMenuItem, "marksVisibleMenuItem");
			this.marksVisibleMenuItem.Click += this.ChangeLayerVisibility;
			this.picturesVisibleMenuItem.CheckOnClick = true;
			this.picturesVisibleMenuItem.Name = "picturesVisibleMenuItem";
			resources.ApplyResources(this.picturesVisibleMenuItem, "picturesVisibleMenuItem");
			this.picturesVisibleMenuItem.Click += this.ChangeLayerVisibility;
			this.wheelVisibleMenuItem.CheckOnClick = true;
			this.wheelVisibleMenuItem.Name = "wheelVisibleMenuItem";
			resources.ApplyResources(this.wheelVisibleMenuItem, "wheelVisibleMenuItem");
			this.wheelVisibleMenuItem.Click += this.ChangeLayerVisibility;
			this.wheelAreaVisibleMenuItem.CheckOnClick = true;
			this.wheelAreaVisibleMenuItem.Name = "wheelAreaVisibleMenuItem";
			resources.ApplyResources(this.wheelAreaVisibleMenuItem, "wheelAreaVisibleMenuItem");
			this.wheelAreaVisibleMenuItem.Click += this.ChangeLayerVisibility;
			stoneAngleMenuItem.DropDownItems.Add(this.stoneAngleBox);
			stoneAngleMenuItem.Name = "stoneAngleMenuItem";
			resources.ApplyResources(stoneAngleMenuItem, "stoneAngleMenuItem");
			this.stoneAngleBox.Name = "stoneAngleBox";
			this.stoneAngleBox.TextChanged += this.ChangeStoneAngle;
			animateMenuItem.Name = "animateMenuItem";
			resources.ApplyResources(animateMenuItem, "animateMenuItem");
			animateMenuItem.Click += this.AnimateWheel;
			paletteMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				paletteDefaultMenuItem, paletteCustom1MenuItem, paletteCustom2MenuItem});
			paletteMenu.Name = "paletteMenu";
			resources.ApplyResources(paletteMenu, "paletteMenu");
			paletteDefaultMenuItem.Name = "paletteDefaultMenuItem";
			resources.ApplyResources(paletteDefaultMenuItem, "paletteDefaultMenuItem");
			paletteDefaultMenuItem.Click += this.ChangePalette;
			paletteCustom1MenuItem.Name = "paletteCustom1MenuItem";
			resources.ApplyResources(paletteCustom1MenuItem, "paletteCustom1MenuItem");
			paletteCustom1MenuItem.Click += this.ChangePalette;
			paletteCustom2MenuItem.Name = "paletteCustom2MenuItem";
			resources.ApplyResources(paletteCustom2MenuItem, "paletteCustom2MenuItem");
			paletteCustom2MenuItem.Click += this.ChangePalette;
			//
			// varioMenu
			//
			varioMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				varioAddMenuItem, varioRemoveMenuItem, varioUpMenuItem, varioDownMenuItem, varioClearMenuItem});
			varioMenu.Name = "varioMenu";
			resources.ApplyResources(varioMenu, "varioMenu");
			varioAddMenuItem.Name = "varioAddMenuItem";
			resources.ApplyResources(varioAddMenuItem, "varioAddMenuItem");
			varioAddMenuItem.Click += this.VarioAdd;
			varioRemoveMenuItem.Name = "varioRemoveMenuItem";
			resources.ApplyResources(varioRemoveMenuItem, "varioRemoveMenuItem");
			varioRemoveMenuItem.Click += this.VarioRemove;
			varioUpMenuItem.Name = "varioUpMenuItem";
			resources.ApplyResources(varioUpMenuItem, "varioUpMenuItem");
			varioUpMenuItem.Click += this.VarioMoveUp;
			varioDownMenuItem.Name = "varioDownMenuItem";
			resources.ApplyResources(varioDownMenuItem, "varioDownMenuItem");
			varioDownMenuItem.Click += this.VarioMoveDown;
			varioClearMenuItem.Name = "varioClearMenuItem";
			resources.ApplyResources(varioClearMenuItem, "varioClearMenuItem");
			varioClearMenuItem.Click += this.VarioClear;
			//
			// machineMenu
			//
			machineMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				selectMachineMenuItem, new System.Windows.Forms.ToolStripSeparator(),
				readAllMenuItem, readShapeMenuItem, readToothMenuItem, new System.Windows.Forms.ToolStripSeparator(),
				writeAllMenuItem, writeShapeMenuItem, writeToothMenuItem, writeGenerateMenuItem,
				new System.Windows.Forms.ToolStripSeparator(), sendToothCncMenuItem, sendVarioCncMenuItem,
				new System.Windows.Forms.ToolStripSeparator(), this.positionDisplayMenuItem});
			machineMenu.Name = "machineMenu";
			resources.ApplyResources(machineMenu, "machineMenu");
			selectMachineMenuItem.Name = "selectMachineMenuItem";
			resources.ApplyResources(selectMachineMenuItem, "selectMachineMenuItem");
			selectMachineMenuItem.Click += this.SelectMachine;
			readAllMenuItem.Name = "readAllMenuItem";
			resources.ApplyResources(readAllMenuItem, "readAllMenuItem");
			readAllMenuItem.Click += this.ReadAll;
			readShapeMenuItem.Name = "readShapeMenuItem";
			resources.ApplyResources(readShapeMenuItem, "readShapeMenuItem");
			readShapeMenuItem.Click += this.ReadShape;
			readToothMenuItem.Name = "readToothMenuItem";
			resources.ApplyResources(readToothMenuItem, "readToothMenuItem");
			readToothMenuItem.Click += this.ReadTooth;
			writeAllMenuItem.Name = "writeAllMenuItem";
			resources.ApplyResources(writeAllMenuItem, "writeAllMenuItem");
			writeAllMenuItem.Click += this.WriteAll;
			writeShapeMenuItem.Name = "writeShapeMenuItem";
			resources.ApplyResources(writeShapeMenuItem, "writeShapeMenuItem");
			writeShapeMenuItem.Click += this.WriteShape;
			writeToothMenuItem.Name = "writeToothMenuItem";
			resources.ApplyResources(writeToothMenuItem, "writeToothMenuItem");
			writeToothMenuItem.Click += this.WriteTooth;
			writeGenerateMenuItem.Name = "writeGenerateMenuItem";
			resources.ApplyResources(writeGenerateMenuItem, "writeGenerateMenuItem");
			writeGenerateMenuItem.Click += this.WriteAndGenerate;
			sendToothCncMenuItem.Name = "sendToothCncMenuItem";
			resources.ApplyResources(sendToothCncMenuItem, "sendToothCncMenuItem");
			sendToothCncMenuItem.Click += this.SendToothCnc;
			sendVarioCncMenuItem.Name = "sendVarioCncMenuItem";
			resources.ApplyResources(sendVarioCncMenuItem, "sendVarioCncMenuItem");
			sendVarioCncMenuItem.Click += this.SendVarioCnc;
			this.positionDisplayMenuItem.Name = "positionDisplayMenuItem";
			resources.ApplyResources(this.positionDisplayMenuItem, "positionDisplayMenuItem");
			this.positionDisplayMenuItem.Click += this.TogglePositionDisplay;
			//
			// helpMenu
			//
			helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				aboutMenuItem, updateMenuItem});
			helpMenu.Name = "helpMenu";
			resources.ApplyResources(helpMenu, "helpMenu");
			aboutMenuItem.Name = "aboutMenuItem";
			resources.ApplyResources(aboutMenuItem, "aboutMenuItem");
			aboutMenuItem.Click += this.ShowVersion;
			updateMenuItem.Name = "updateMenuItem";
			resources.ApplyResources(updateMenuItem, "updateMenuItem");
			updateMenuItem.Click += this.CheckForUpdates;
			//
			// toolStrip
			//
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				shapeLabel, this.shapeBox, toothLabel, this.toothBox, programNameLabel, this.programNameBox});
			this.toolStrip.Name = "toolStrip";
			shapeLabel.Name = "shapeLabel";
			resources.ApplyResources(shapeLabel, "shapeLabel");
			this.shapeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.shapeBox.Name = "shapeBox";
			resources.ApplyResources(this.shapeBox, "shapeBox");
			this.shapeBox.SelectedIndexChanged += this.SelectShape;
			toothLabel.Name = "toothLabel";
			resources.ApplyResources(toothLabel, "toothLabel");
			this.toothBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toothBox.Name = "toothBox";
			resources.ApplyResources(this.toothBox, "toothBox");
			this.toothBox.SelectedIndexChanged += this.SelectTooth;
			programNameLabel.Name = "programNameLabel";
			resources.ApplyResources(programNameLabel, "programNameLabel");
			this.programNameBox.Name = "programNameBox";
			this.programNameBox.TextChanged += this.ChangeProgramName;
			//
			// statusStrip
			//
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.pointerLabel, this.machineLabel, this.connectionLabel});
			this.statusStrip.Name = "statusStrip";
			this.pointerLabel.Name = "pointerLabel";
			this.pointerLabel.Spring = true;
			this.pointerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.machineLabel.Name = "machineLabel";
			this.machineLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.connectionLabel.Name = "connectionLabel";
			this.connectionLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			//
			// splitContainer
			//
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Panel1.Controls.Add(this.tabs);
			this.splitContainer.Panel2.Controls.Add(this.view);
			resources.ApplyResources(this.splitContainer, "splitContainer");
			//
			// tabs
			//
			this.tabs.Controls.Add(editorTab);
			this.tabs.Controls.Add(varioTab);
			this.tabs.Controls.Add(marksTab);
			this.tabs.Controls.Add(picturesTab);
			this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabs.Name = "tabs";
			editorTab.Controls.Add(this.parameterGrid);
			editorTab.Controls.Add(this.sanityLabel);
			editorTab.Name = "editorTab";
			resources.ApplyResources(editorTab, "editorTab");
			varioTab.Controls.Add(this.varioList);
			varioTab.Controls.Add(varioLayout);
			varioTab.Name = "varioTab";
			resources.ApplyResources(varioTab, "varioTab");
			marksTab.Controls.Add(this.marksPanel);
			marksTab.Name = "marksTab";
			resources.ApplyResources(marksTab, "marksTab");
			picturesTab.Controls.Add(this.picturesPanel);
			picturesTab.Name = "picturesTab";
			resources.ApplyResources(picturesTab, "picturesTab");
			//
			// parameterGrid
			//
			this.parameterGrid.AllowUserToAddRows = false;
			this.parameterGrid.AllowUserToDeleteRows = false;
			this.parameterGrid.AllowUserToResizeRows = false;
			this.parameterGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.parameterGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.parameterGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				nameColumn, this.valueColumn, unitColumn});
			this.parameterGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.parameterGrid.Name = "parameterGrid";
			this.parameterGrid.RowHeadersVisible = false;
			this.parameterGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.parameterGrid.CellValueChanged += this.OnParameterEdited;
			nameColumn.FillWeight = 60F;
			nameColumn.Name = "nameColumn";
			nameColumn.ReadOnly = true;
			resources.ApplyResources(nameColumn, "nameColumn");
			this.valueColumn.FillWeight = 20F;
			this.valueColumn.Name = "valueColumn";
			this.valueColumn.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			resources.ApplyResources(this.valueColumn, "valueColumn");
			unitColumn.FillWeight = 20F;
			unitColumn.Name = "unitColumn";
			unitColumn.ReadOnly = true;
			resources.ApplyResources(unitColumn, "unitColumn");
			//
			// sanityLabel
			//
			this.sanityLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.sanityLabel.Name = "sanityLabel";
			this.sanityLabel.Padding = new System.Windows.Forms.Padding(3);
			this.sanityLabel.Height = 24;
			this.sanityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// varioList
			//
			this.varioList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.varioList.IntegralHeight = false;
			this.varioList.Name = "varioList";
			//
			// varioLayout
			//
			varioLayout.AutoSize = true;
			varioLayout.ColumnCount = 2;
			varioLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			varioLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			varioLayout.Controls.Add(varioNameLabel, 0, 0);
			varioLayout.Controls.Add(this.varioNameBox, 1, 0);
			varioLayout.Controls.Add(varioNumberLabel, 0, 1);
			varioLayout.Controls.Add(this.varioNumberBox, 1, 1);
			varioLayout.Controls.Add(varioRepsLabel, 0, 2);
			varioLayout.Controls.Add(this.varioRepsBox, 1, 2);
			varioLayout.Controls.Add(this.varioPushBox, 1, 3);
			varioLayout.Controls.Add(varioDescriptionLabel, 0, 4);
			varioLayout.Controls.Add(this.varioDescriptionBox, 1, 4);
			varioLayout.Controls.Add(this.varioStateLabel, 0, 5);
			varioLayout.SetColumnSpan(this.varioStateLabel, 2);
			varioLayout.Dock = System.Windows.Forms.DockStyle.Bottom;
			varioLayout.Name = "varioLayout";
			varioLayout.RowCount = 6;
			varioNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			varioNameLabel.AutoSize = true;
			varioNameLabel.Name = "varioNameLabel";
			resources.ApplyResources(varioNameLabel, "varioNameLabel");
			this.varioNameBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.varioNameBox.Name = "varioNameBox";
			this.varioNameBox.TextChanged += this.ChangeVario;
			varioNumberLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			varioNumberLabel.AutoSize = true;
			varioNumberLabel.Name = "varioNumberLabel";
			resources.ApplyResources(varioNumberLabel, "varioNumberLabel");
			this.varioNumberBox.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
			this.varioNumberBox.Name = "varioNumberBox";
			this.varioNumberBox.ValueChanged += this.ChangeVario;
			varioRepsLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			varioRepsLabel.AutoSize = true;
			varioRepsLabel.Name = "varioRepsLabel";
			resources.ApplyResources(varioRepsLabel, "varioRepsLabel");
			this.varioRepsBox.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
			this.varioRepsBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.varioRepsBox.Name = "varioRepsBox";
			this.varioRepsBox.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.varioRepsBox.ValueChanged += this.ChangeVario;
			this.varioPushBox.AutoSize = true;
			this.varioPushBox.Name = "varioPushBox";
			resources.ApplyResources(this.varioPushBox, "varioPushBox");
			this.varioPushBox.CheckedChanged += this.ChangeVario;
			varioDescriptionLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			varioDescriptionLabel.AutoSize = true;
			varioDescriptionLabel.Name = "varioDescriptionLabel";
			resources.ApplyResources(varioDescriptionLabel, "varioDescriptionLabel");
			this.varioDescriptionBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.varioDescriptionBox.Name = "varioDescriptionBox";
			this.varioStateLabel.AutoSize = true;
			this.varioStateLabel.Name = "varioStateLabel";
			this.varioStateLabel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
			//
			// marksPanel, picturesPanel
			//
			this.marksPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.marksPanel.Name = "marksPanel";
			this.picturesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picturesPanel.Name = "picturesPanel";
			//
			// view
			//
			this.view.BackColor = System.Drawing.Color.White;
			this.view.Dock = System.Windows.Forms.DockStyle.Fill;
			this.view.Name = "view";
			this.view.AddNewMarker += this.OnAddNewMarker;
			this.view.AddNewPicture += this.OnAddNewPicture;
			this.view.PointerMoved += this.OnPointerMoved;
			//
			// dialogs
			//
			resources.ApplyResources(this.openProjectDialog, "openProjectDialog");
			resources.ApplyResources(this.saveProjectDialog, "saveProjectDialog");
			resources.ApplyResources(this.openBackupDialog, "openBackupDialog");
			resources.ApplyResources(this.saveBackupDialog, "saveBackupDialog");
			resources.ApplyResources(this.openVarioDialog, "openVarioDialog");
			resources.ApplyResources(this.saveVarioDialog, "saveVarioDialog");
			resources.ApplyResources(this.saveCncDialog, "saveCncDialog");
			resources.ApplyResources(this.openImageDialog, "openImageDialog");
			this.pageSetupDialog.EnableMetric = true;
			this.printDialog.UseEXDialog = true;
			this.printPreviewDialog.ClientSize = new System.Drawing.Size(800, 850);
			this.printPreviewDialog.Name = "printPreviewDialog";
			//
			// MainForm
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.menuStrip);
			this.Controls.Add(this.statusStrip);
			this.MainMenuStrip = this.menuStrip;
			this.Name = "MainForm";
			varioLayout.ResumeLayout(false);
			varioLayout.PerformLayout();
			this.tabs.ResumeLayout(false);
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.varioRepsBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.varioNumberBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterGrid)).EndInit();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel pointerLabel;
		private System.Windows.Forms.ToolStripStatusLabel machineLabel;
		private System.Windows.Forms.ToolStripStatusLabel connectionLabel;
		internal System.Windows.Forms.ToolStripComboBox shapeBox;
		internal System.Windows.Forms.ToolStripComboBox toothBox;
		private ToothDesigner.Controls.ToolStripSpringTextBox programNameBox;
		private System.Windows.Forms.ToolStripMenuItem toothVisibleMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem toolVisibleMenuItem;
		private System.Windows.Forms.ToolStripMenuItem positionsVisibleMenuItem;
		private System.Windows.Forms.ToolStripMenuItem vectorsVisibleMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cyclesVisibleMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gridVisibleMenuItem;
		private System.Windows.Forms.ToolStripComboBox gridStepBox;
		private System.Windows.Forms.ToolStripMenuItem marksVisibleMenuItem;
		private System.Windows.Forms.ToolStripMenuItem picturesVisibleMenuItem;
		private System.Windows.Forms.ToolStripMenuItem wheelVisibleMenuItem;
		private System.Windows.Forms.ToolStripMenuItem wheelAreaVisibleMenuItem;
		private System.Windows.Forms.ToolStripTextBox stoneAngleBox;
		private System.Windows.Forms.ToolStripMenuItem positionDisplayMenuItem;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.TabControl tabs;
		internal System.Windows.Forms.DataGridView parameterGrid;
		private System.Windows.Forms.DataGridViewTextBoxColumn valueColumn;
		internal System.Windows.Forms.Label sanityLabel;
		internal System.Windows.Forms.ListBox varioList;
		private System.Windows.Forms.TextBox varioNameBox;
		private System.Windows.Forms.NumericUpDown varioNumberBox;
		private System.Windows.Forms.NumericUpDown varioRepsBox;
		private System.Windows.Forms.CheckBox varioPushBox;
		private System.Windows.Forms.TextBox varioDescriptionBox;
		internal System.Windows.Forms.Label varioStateLabel;
		private ToothDesigner.Controls.MarksPanel marksPanel;
		private ToothDesigner.Controls.PicturesPanel picturesPanel;
		private CncView.XyzDrawing.XyzDrawing view;
		private System.Windows.Forms.OpenFileDialog openProjectDialog;
		private System.Windows.Forms.SaveFileDialog saveProjectDialog;
		private System.Windows.Forms.OpenFileDialog openBackupDialog;
		private System.Windows.Forms.SaveFileDialog saveBackupDialog;
		private System.Windows.Forms.OpenFileDialog openVarioDialog;
		private System.Windows.Forms.SaveFileDialog saveVarioDialog;
		private System.Windows.Forms.SaveFileDialog saveCncDialog;
		private System.Windows.Forms.OpenFileDialog openImageDialog;
		private System.Windows.Forms.PageSetupDialog pageSetupDialog;
		private System.Windows.Forms.PrintDialog printDialog;
		internal System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
		private System.Windows.Forms.FontDialog fontDialog;
	}
}
