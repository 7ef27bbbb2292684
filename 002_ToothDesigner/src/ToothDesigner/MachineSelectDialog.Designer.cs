using System;

namespace ToothDesigner
{
	/// <summary>
	/// Form allows selecting and configuring a machine for offline use and does the
	/// communication for identifying a machine online.
	/// </summary>
	internal partial class MachineSelectDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.TableLayoutPanel dialogLayout;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MachineSelectDialog));
			System.Windows.Forms.Button identifyMachineButton;
			System.Windows.Forms.Label serialNumberLabel;
			System.Windows.Forms.Label hostNameLabel;
			System.Windows.Forms.Label swLabel;
			System.Windows.Forms.Label machineLabel;
			System.Windows.Forms.Label modelLabel;
			System.Windows.Forms.FlowLayoutPanel machineModelBox;
			System.Windows.Forms.FlowLayoutPanel machineOptionsBox;
			System.Windows.Forms.FlowLayoutPanel bmsTypeBox;
			System.Windows.Forms.Panel buttonsBox;
			System.Windows.Forms.Button okButton;
			System.Windows.Forms.Button cancelButton;
			System.Windows.Forms.ToolStrip mainToolStrip;
			System.Windows.Forms.Label optionsLabel;
			System.Windows.Forms.Label bmsLabel;
			System.Windows.Forms.Label limXnLabel;
			System.Windows.Forms.Label limXpLabel;
			System.Windows.Forms.Label limitZnLabel;
			System.Windows.Forms.Label limitZpLabel;
			System.Windows.Forms.Label vMaxLabel;
			System.Windows.Forms.Label vMinLabel;
			this.version = new System.Windows.Forms.Label();
			this.machineModel = new System.Windows.Forms.Label();
			this.hostName = new System.Windows.Forms.TextBox();
			this.serialNumber = new System.Windows.Forms.Label();
			this.browseButton = new System.Windows.Forms.Button();
			this.nbs81Radio = new System.Windows.Forms.RadioButton();
			this.nbs101Radio = new System.Windows.Forms.RadioButton();
			this.nbs300Radio = new System.Windows.Forms.RadioButton();
			this.nbs82Radio = new System.Windows.Forms.RadioButton();
			this.nbs200Radio = new System.Windows.Forms.RadioButton();
			this.nbs800Radio = new System.Windows.Forms.RadioButton();
			this.dresserCheckBox = new System.Windows.Forms.CheckBox();
			this.tpeiRadio = new System.Windows.Forms.RadioButton();
			this.tppiRadio = new System.Windows.Forms.RadioButton();
			this.tpesRadio = new System.Windows.Forms.RadioButton();
			this.cppiRadio = new System.Windows.Forms.RadioButton();
			this.cpeiRadio = new System.Windows.Forms.RadioButton();
			this.ceeiRadio = new System.Windows.Forms.RadioButton();
			this.favoritesDropDown = new System.Windows.Forms.ToolStripDropDownButton();
			this.noFavoritesItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addFavoriteNameBox = new ToothDesigner.Controls.ToolStripSpringTextBox();
			this.addFavoriteButton = new System.Windows.Forms.ToolStripButton();
			this.onlineModeBox = new System.Windows.Forms.GroupBox();
			this.offlineModeBox = new System.Windows.Forms.GroupBox();
			this.advancedOptionsBox = new ToothDesigner.Controls.ExpandCollapsePanel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.limitXn = new System.Windows.Forms.NumericUpDown();
			this.limitZn = new System.Windows.Forms.NumericUpDown();
			this.limitXp = new System.Windows.Forms.NumericUpDown();
			this.limitZp = new System.Windows.Forms.NumericUpDown();
			this.vMax = new System.Windows.Forms.NumericUpDown();
			this.vMin = new System.Windows.Forms.NumericUpDown();
			this.panel2 = new System.Windows.Forms.Panel();
			this.onlineModeRadio = new System.Windows.Forms.RadioButton();
			this.offlineModeRadio = new System.Windows.Forms.RadioButton();
			this.favoriteError = new System.Windows.Forms.ErrorProvider(this.components);
			dialogLayout = new System.Windows.Forms.TableLayoutPanel();
			identifyMachineButton = new System.Windows.Forms.Button();
			serialNumberLabel = new System.Windows.Forms.Label();
			hostNameLabel = new System.Windows.Forms.Label();
			swLabel = new System.Windows.Forms.Label();
			machineLabel = new System.Windows.Forms.Label();
			machineModelBox = new System.Windows.Forms.FlowLayoutPanel();
			machineOptionsBox = new System.Windows.Forms.FlowLayoutPanel();
			bmsTypeBox = new System.Windows.Forms.FlowLayoutPanel();
			buttonsBox = new System.Windows.Forms.Panel();
			okButton = new System.Windows.Forms.Button();
			cancelButton = new System.Windows.Forms.Button();
			mainToolStrip = new System.Windows.Forms.ToolStrip();
			modelLabel = new System.Windows.Forms.Label();
			optionsLabel = new System.Windows.Forms.Label();
			bmsLabel = new System.Windows.Forms.Label();
			limXnLabel = new System.Windows.Forms.Label();
			limXpLabel = new System.Windows.Forms.Label();
			limitZnLabel = new System.Windows.Forms.Label();
			limitZpLabel = new System.Windows.Forms.Label();
			vMaxLabel = new System.Windows.Forms.Label();
			vMinLabel = new System.Windows.Forms.Label();
			dialogLayout.SuspendLayout();
			machineModelBox.SuspendLayout();
			machineOptionsBox.SuspendLayout();
			bmsTypeBox.SuspendLayout();
			buttonsBox.SuspendLayout();
			mainToolStrip.SuspendLayout();
			this.onlineModeBox.SuspendLayout();
			this.offlineModeBox.SuspendLayout();
			this.advancedOptionsBox.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.limitXn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.limitZn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.limitXp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.limitZp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vMin)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.favoriteError)).BeginInit();
			this.SuspendLayout();
			// 
			// dialogLayout
			// 
			resources.ApplyResources(dialogLayout, "dialogLayout");
			dialogLayout.Controls.Add(identifyMachineButton, 3, 0);
			dialogLayout.Controls.Add(serialNumberLabel, 0, 3);
			dialogLayout.Controls.Add(hostNameLabel, 0, 0);
			dialogLayout.Controls.Add(this.version, 1, 2);
			dialogLayout.Controls.Add(swLabel, 0, 2);
			dialogLayout.Controls.Add(this.machineModel, 1, 1);
			dialogLayout.Controls.Add(machineLabel, 0, 1);
			dialogLayout.Controls.Add(this.hostName, 1, 0);
			dialogLayout.Controls.Add(this.serialNumber, 1, 3);
			dialogLayout.Controls.Add(this.browseButton, 2, 0);
			dialogLayout.Name = "dialogLayout";
			// 
			// identifyMachineButton
			// 
			resources.ApplyResources(identifyMachineButton, "identifyMachineButton");
			identifyMachineButton.Name = "identifyMachineButton";
			identifyMachineButton.UseVisualStyleBackColor = true;
			identifyMachineButton.Click += new System.EventHandler(this.IdentifyMachine);
			// 
			// serialNumberLabel
			// 
			resources.ApplyResources(serialNumberLabel, "serialNumberLabel");
			serialNumberLabel.Name = "serialNumberLabel";
			// 
			// hostNameLabel
			// 
			resources.ApplyResources(hostNameLabel, "hostNameLabel");
			hostNameLabel.Name = "hostNameLabel";
			// 
			// version
			// 
			resources.ApplyResources(this.version, "version");
			this.version.Name = "version";
			// 
			// swLabel
			// 
			resources.ApplyResources(swLabel, "swLabel");
			swLabel.Name = "swLabel";
			// 
			// machineModel
			// 
			resources.ApplyResources(this.machineModel, "machineModel");
			this.machineModel.Name = "machineModel";
			// 
			// machineLabel
			// 
			resources.ApplyResources(machineLabel, "machineLabel");
			machineLabel.Name = "machineLabel";
			// 
			// hostName
			// 
			this.hostName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.hostName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			resources.ApplyResources(this.hostName, "hostName");
			this.hostName.Name = "hostName";
			this.hostName.TextChanged += new System.EventHandler(this.OnHostNameChanged);
			// 
			// serialNumber
			// 
			resources.ApplyResources(this.serialNumber, "serialNumber");
			this.serialNumber.Name = "serialNumber";
			// 
			// browseButton
			// 
			this.browseButton.BackgroundImage = global::ToothDesigner.Properties.Resources.Browse;
			resources.ApplyResources(this.browseButton, "browseButton");
			this.browseButton.Name = "browseButton";
			this.browseButton.UseVisualStyleBackColor = true;
			this.browseButton.Click += new System.EventHandler(this.OnBrowseMachinesClick);
			// 
			// machineModelBox
			// 
			machineModelBox.Controls.Add(this.nbs81Radio);
			machineModelBox.Controls.Add(this.nbs101Radio);
			machineModelBox.Controls.Add(this.nbs300Radio);
			machineModelBox.Controls.Add(this.nbs82Radio);
			machineModelBox.Controls.Add(this.nbs200Radio);
			machineModelBox.Controls.Add(this.nbs800Radio);
			resources.ApplyResources(machineModelBox, "machineModelBox");
			machineModelBox.Name = "machineModelBox";
			// 
			// nbs81Radio
			// 
			resources.ApplyResources(this.nbs81Radio, "nbs81Radio");
			this.nbs81Radio.Name = "nbs81Radio";
			this.nbs81Radio.TabStop = true;
			this.nbs81Radio.UseVisualStyleBackColor = true;
			this.nbs81Radio.CheckedChanged += new System.EventHandler(this.SetNbs81);
			// 
			// nbs101Radio
			// 
			resources.ApplyResources(this.nbs101Radio, "nbs101Radio");
			this.nbs101Radio.Name = "nbs101Radio";
			this.nbs101Radio.TabStop = true;
			this.nbs101Radio.UseVisualStyleBackColor = true;
			this.nbs101Radio.CheckedChanged += new System.EventHandler(this.SetNbs101);
			// 
			// nbs300Radio
			// 
			resources.ApplyResources(this.nbs300Radio, "nbs300Radio");
			this.nbs300Radio.Name = "nbs300Radio";
			this.nbs300Radio.TabStop = true;
			this.nbs300Radio.UseVisualStyleBackColor = true;
			this.nbs300Radio.CheckedChanged += new System.EventHandler(this.SetNbs300);
			// 
			// nbs82Radio
			// 
			resources.ApplyResources(this.nbs82Radio, "nbs82Radio");
			this.nbs82Radio.Name = "nbs82Radio";
			this.nbs82Radio.TabStop = true;
			this.nbs82Radio.UseVisualStyleBackColor = true;
			this.nbs82Radio.CheckedChanged += new System.EventHandler(this.SetNbs82);
			// 
			// nbs200Radio
			// 
			resources.ApplyResources(this.nbs200Radio, "nbs200Radio");
			this.nbs200Radio.Name = "nbs200Radio";
			this.nbs200Radio.TabStop = true;
			this.nbs200Radio.UseVisualStyleBackColor = true;
			this.nbs200Radio.CheckedChanged += new System.EventHandler(this.SetNbs200);
			// 
			// nbs800Radio
			// 
			resources.ApplyResources(this.nbs800Radio, "nbs800Radio");
			this.nbs800Radio.Name = "nbs800Radio";
			this.nbs800Radio.TabStop = true;
			this.nbs800Radio.UseVisualStyleBackColor = true;
			this.nbs800Radio.CheckedChanged += new System.EventHandler(this.SetNbs800);
			// 
			// machineOptionsBox
			// 
			machineOptionsBox.Controls.Add(this.dresserCheckBox);
			resources.ApplyResources(machineOptionsBox, "machineOptionsBox");
			machineOptionsBox.Name = "machineOptionsBox";
			// 
			// dresserCheckBox
			// 
			resources.ApplyResources(this.dresserCheckBox, "dresserCheckBox");
			this.dresserCheckBox.Name = "dresserCheckBox";
			this.dresserCheckBox.UseVisualStyleBackColor = true;
			this.dresserCheckBox.CheckedChanged += new System.EventHandler(this.UpdateOfflineMachine);
			// 
			// bmsTypeBox
			// 
			bmsTypeBox.Controls.Add(this.tpeiRadio);
			bmsTypeBox.Controls.Add(this.tppiRadio);
			bmsTypeBox.Controls.Add(this.tpesRadio);
			bmsTypeBox.Controls.Add(this.cppiRadio);
			bmsTypeBox.Controls.Add(this.cpeiRadio);
			bmsTypeBox.Controls.Add(this.ceeiRadio);
			resources.ApplyResources(bmsTypeBox, "bmsTypeBox");
			bmsTypeBox.Name = "bmsTypeBox";
			// 
			// tpeiRadio
			// 
			resources.ApplyResources(this.tpeiRadio, "tpeiRadio");
			this.tpeiRadio.Name = "tpeiRadio";
			this.tpeiRadio.TabStop = true;
			this.tpeiRadio.UseVisualStyleBackColor = true;
			this.tpeiRadio.CheckedChanged += new System.EventHandler(this.UpdateOfflineMachine);
			// 
			// tppiRadio
			// 
			resources.ApplyResources(this.tppiRadio, "tppiRadio");
			this.tppiRadio.Name = "tppiRadio";
			this.tppiRadio.TabStop = true;
			this.tppiRadio.UseVisualStyleBackColor = true;
			this.tppiRadio.CheckedChanged += new System.EventHandler(this.UpdateOfflineMachine);
			// 
			// tpesRadio
			// 
			resources.ApplyResources(this.tpesRadio, "tpesRadio");
			this.tpesRadio.Name = "tpesRadio";
			this.tpesRadio.TabStop = true;
			this.tpesRadio.UseVisualStyleBackColor = true;
			this.tpesRadio.CheckedChanged += new System.EventHandler(this.UpdateOfflineMachine);
			// 
			// cppiRadio
			// 
			resources.ApplyResources(this.cppiRadio, "cppiRadio");
			this.cppiRadio.Name = "cppiRadio";
			this.cppiRadio.TabStop = true;
			this.cppiRadio.UseVisualStyleBackColor = true;
			this.cppiRadio.CheckedChanged += new System.EventHandler(this.UpdateOfflineMachine);
			// 
			// cpeiRadio
			// 
			resources.ApplyResources(this.cpeiRadio, "cpeiRadio");
			this.cpeiRadio.Name = "cpeiRadio";
			this.cpeiRadio.TabStop = true;
			this.cpeiRadio.UseVisualStyleBackColor = true;
			this.cpeiRadio.CheckedChanged += new System.EventHandler(this.UpdateOfflineMachine);
			// 
			// ceeiRadio
			// 
			resources.ApplyResources(this.ceeiRadio, "ceeiRadio");
			this.ceeiRadio.Name = "ceeiRadio";
			this.ceeiRadio.TabStop = true;
			this.ceeiRadio.UseVisualStyleBackColor = true;
			this.ceeiRadio.CheckedChanged += new System.EventHandler(this.UpdateOfflineMachine);
			// 
			// buttonsBox
			// 
			buttonsBox.Controls.Add(okButton);
			buttonsBox.Controls.Add(cancelButton);
			resources.ApplyResources(buttonsBox, "buttonsBox");
			buttonsBox.Name = "buttonsBox";
			// 
			// okButton
			// 
			resources.ApplyResources(okButton, "okButton");
			okButton.Name = "okButton";
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += new System.EventHandler(this.OnCloseOk);
			// 
			// cancelButton
			// 
			resources.ApplyResources(cancelButton, "cancelButton");
			cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cancelButton.Name = "cancelButton";
			cancelButton.UseVisualStyleBackColor = true;
			// 
			// mainToolStrip
			// 
			mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.favoritesDropDown,
            this.addFavoriteNameBox,
            this.addFavoriteButton});
			mainToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			resources.ApplyResources(mainToolStrip, "mainToolStrip");
			mainToolStrip.Name = "mainToolStrip";
			mainToolStrip.Stretch = true;
			// 
			// favoritesDropDown
			// 
			this.favoritesDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noFavoritesItem});
			resources.ApplyResources(this.favoritesDropDown, "favoritesDropDown");
			this.favoritesDropDown.Name = "favoritesDropDown";
			// 
			// noFavoritesItem
			// 
			resources.ApplyResources(this.noFavoritesItem, "noFavoritesItem");
			this.noFavoritesItem.Name = "noFavoritesItem";
			// 
			// addFavoriteNameBox
			// 
			this.addFavoriteNameBox.BackColor = System.Drawing.SystemColors.Info;
			this.addFavoriteNameBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.addFavoriteNameBox.Name = "addFavoriteNameBox";
			resources.ApplyResources(this.addFavoriteNameBox, "addFavoriteNameBox");
			this.addFavoriteNameBox.Enter += new System.EventHandler(this.FavoriteValidate);
			this.addFavoriteNameBox.Leave += new System.EventHandler(this.FavoriteClearValidation);
			this.addFavoriteNameBox.MouseEnter += new System.EventHandler(this.FavoriteValidate);
			this.addFavoriteNameBox.MouseLeave += new System.EventHandler(this.FavoriteClearValidation);
			this.addFavoriteNameBox.TextChanged += new System.EventHandler(this.FavoriteValidate);
			// 
			// addFavoriteButton
			// 
			this.addFavoriteButton.AutoToolTip = false;
			resources.ApplyResources(this.addFavoriteButton, "addFavoriteButton");
			this.addFavoriteButton.Image = global::ToothDesigner.Properties.Resources.Add;
			this.addFavoriteButton.Name = "addFavoriteButton";
			this.addFavoriteButton.Click += new System.EventHandler(this.AddFavorite);
			this.addFavoriteButton.MouseEnter += new System.EventHandler(this.FavoriteValidate);
			this.addFavoriteButton.MouseLeave += new System.EventHandler(this.FavoriteClearValidation);
			// 
			// modelLabel
			// 
			resources.ApplyResources(modelLabel, "modelLabel");
			modelLabel.Name = "modelLabel";
			// 
			// optionsLabel
			// 
			resources.ApplyResources(optionsLabel, "optionsLabel");
			optionsLabel.Name = "optionsLabel";
			// 
			// bmsLabel
			// 
			resources.ApplyResources(bmsLabel, "bmsLabel");
			bmsLabel.Name = "bmsLabel";
			// 
			// limXnLabel
			// 
			resources.ApplyResources(limXnLabel, "limXnLabel");
			limXnLabel.Name = "limXnLabel";
			// 
			// limXpLabel
			// 
			resources.ApplyResources(limXpLabel, "limXpLabel");
			limXpLabel.Name = "limXpLabel";
			// 
			// limitZnLabel
			// 
			resources.ApplyResources(limitZnLabel, "limitZnLabel");
			limitZnLabel.Name = "limitZnLabel";
			// 
			// limitZpLabel
			// 
			resources.ApplyResources(limitZpLabel, "limitZpLabel");
			limitZpLabel.Name = "limitZpLabel";
			// 
			// vMaxLabel
			// 
			resources.ApplyResources(vMaxLabel, "vMaxLabel");
			vMaxLabel.Name = "vMaxLabel";
			// 
			// vMinLabel
			// 
			resources.ApplyResources(vMinLabel, "vMinLabel");
			vMinLabel.Name = "vMinLabel";
			// 
			// onlineModeBox
			// 
			this.onlineModeBox.Controls.Add(dialogLayout);
			resources.ApplyResources(this.onlineModeBox, "onlineModeBox");
			this.onlineModeBox.Name = "onlineModeBox";
			this.onlineModeBox.TabStop = false;
			// 
			// offlineModeBox
			// 
			resources.ApplyResources(this.offlineModeBox, "offlineModeBox");
			this.offlineModeBox.Controls.Add(this.advancedOptionsBox);
			this.offlineModeBox.Controls.Add(this.panel2);
			this.offlineModeBox.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.offlineModeBox.Name = "offlineModeBox";
			this.offlineModeBox.TabStop = false;
			// 
			// advancedOptionsBox
			// 
			this.advancedOptionsBox.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.advancedOptionsBox, "advancedOptionsBox");
			this.advancedOptionsBox.ExpandedHeight = 88;
			this.advancedOptionsBox.IsExpanded = true;
			this.advancedOptionsBox.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.advancedOptionsBox.LabelForeColor = System.Drawing.SystemColors.ControlText;
			this.advancedOptionsBox.Name = "advancedOptionsBox";
			this.advancedOptionsBox.ExpandCollapse += new System.EventHandler<ToothDesigner.Controls.ExpandCollapseEventArgs>(this.ResizeForm);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(limXnLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.limitXn, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.limitZn, 3, 0);
			this.tableLayoutPanel1.Controls.Add(limXpLabel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(limitZnLabel, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.limitXp, 1, 1);
			this.tableLayoutPanel1.Controls.Add(limitZpLabel, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.limitZp, 3, 1);
			this.tableLayoutPanel1.Controls.Add(vMaxLabel, 4, 0);
			this.tableLayoutPanel1.Controls.Add(vMinLabel, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.vMax, 5, 0);
			this.tableLayoutPanel1.Controls.Add(this.vMin, 5, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// limitXn
			// 
			this.limitXn.DecimalPlaces = 3;
			resources.ApplyResources(this.limitXn, "limitXn");
			this.limitXn.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.limitXn.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.limitXn.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
			this.limitXn.Name = "limitXn";
			this.limitXn.ValueChanged += new System.EventHandler(this.UpdateOfflineMachine);
			// 
			// limitZn
			// 
			this.limitZn.DecimalPlaces = 3;
			resources.ApplyResources(this.limitZn, "limitZn");
			this.limitZn.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.limitZn.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.limitZn.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
			this.limitZn.Name = "limitZn";
			this.limitZn.ValueChanged += new System.EventHandler(this.UpdateOfflineMachine);
			// 
			// limitXp
			// 
			this.limitXp.DecimalPlaces = 3;
			resources.ApplyResources(this.limitXp, "limitXp");
			this.limitXp.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.limitXp.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.limitXp.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
			this.limitXp.Name = "limitXp";
			this.limitXp.ValueChanged += new System.EventHandler(this.UpdateOfflineMachine);
			// 
			// limitZp
			// 
			this.limitZp.DecimalPlaces = 3;
			resources.ApplyResources(this.limitZp, "limitZp");
			this.limitZp.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.limitZp.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.limitZp.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
			this.limitZp.Name = "limitZp";
			this.limitZp.ValueChanged += new System.EventHandler(this.UpdateOfflineMachine);
			// 
			// vMax
			// 
			this.vMax.DecimalPlaces = 3;
			resources.ApplyResources(this.vMax, "vMax");
			this.vMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.vMax.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.vMax.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
			this.vMax.Name = "vMax";
			this.vMax.ValueChanged += new System.EventHandler(this.UpdateOfflineMachine);
			// 
			// vMin
			// 
			this.vMin.DecimalPlaces = 3;
			resources.ApplyResources(this.vMin, "vMin");
			this.vMin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.vMin.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.vMin.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
			this.vMin.Name = "vMin";
			this.vMin.ValueChanged += new System.EventHandler(this.UpdateOfflineMachine);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(machineModelBox);
			this.panel2.Controls.Add(modelLabel);
			this.panel2.Controls.Add(machineOptionsBox);
			this.panel2.Controls.Add(optionsLabel);
			this.panel2.Controls.Add(bmsTypeBox);
			this.panel2.Controls.Add(bmsLabel);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// onlineModeRadio
			// 
			resources.ApplyResources(this.onlineModeRadio, "onlineModeRadio");
			this.onlineModeRadio.Checked = true;
			this.onlineModeRadio.Name = "onlineModeRadio";
			this.onlineModeRadio.TabStop = true;
			this.onlineModeRadio.UseVisualStyleBackColor = true;
			this.onlineModeRadio.CheckedChanged += new System.EventHandler(this.SwitchToOnline);
			// 
			// offlineModeRadio
			// 
			resources.ApplyResources(this.offlineModeRadio, "offlineModeRadio");
			this.offlineModeRadio.Name = "offlineModeRadio";
			this.offlineModeRadio.UseVisualStyleBackColor = true;
			this.offlineModeRadio.CheckedChanged += new System.EventHandler(this.SwitchToOffline);
			// 
			// favoriteError
			// 
			this.favoriteError.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.favoriteError.ContainerControl = this;
			resources.ApplyResources(this.favoriteError, "favoriteError");
			// 
			// MachineSelectDialog
			// 
			this.AcceptButton = okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = cancelButton;
			this.Controls.Add(buttonsBox);
			this.Controls.Add(this.offlineModeBox);
			this.Controls.Add(this.offlineModeRadio);
			this.Controls.Add(this.onlineModeBox);
			this.Controls.Add(this.onlineModeRadio);
			this.Controls.Add(mainToolStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MachineSelectDialog";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.OnFormLoad);
			dialogLayout.ResumeLayout(false);
			dialogLayout.PerformLayout();
			machineModelBox.ResumeLayout(false);
			machineModelBox.PerformLayout();
			machineOptionsBox.ResumeLayout(false);
			machineOptionsBox.PerformLayout();
			bmsTypeBox.ResumeLayout(false);
			bmsTypeBox.PerformLayout();
			buttonsBox.ResumeLayout(false);
			mainToolStrip.ResumeLayout(false);
			mainToolStrip.PerformLayout();
			this.onlineModeBox.ResumeLayout(false);
			this.offlineModeBox.ResumeLayout(false);
			this.advancedOptionsBox.ResumeLayout(false);
			this.advancedOptionsBox.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.limitXn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.limitZn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.limitXp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.limitZp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vMin)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.favoriteError)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.GroupBox onlineModeBox;
		private System.Windows.Forms.GroupBox offlineModeBox;
		private System.Windows.Forms.RadioButton onlineModeRadio;
		private System.Windows.Forms.RadioButton offlineModeRadio;
		private System.Windows.Forms.Label version;
		private System.Windows.Forms.Label machineModel;
		private System.Windows.Forms.TextBox hostName;
		private System.Windows.Forms.Label serialNumber;
		private System.Windows.Forms.CheckBox dresserCheckBox;
		private System.Windows.Forms.RadioButton ceeiRadio;
		private System.Windows.Forms.RadioButton cpeiRadio;
		private System.Windows.Forms.RadioButton cppiRadio;
		private System.Windows.Forms.RadioButton tpesRadio;
		private System.Windows.Forms.RadioButton tpeiRadio;
		private System.Windows.Forms.RadioButton tppiRadio;
		private System.Windows.Forms.RadioButton nbs101Radio;
		private System.Windows.Forms.RadioButton nbs81Radio;
		private System.Windows.Forms.RadioButton nbs300Radio;
		private System.Windows.Forms.RadioButton nbs200Radio;
		private ToothDesigner.Controls.ExpandCollapsePanel advancedOptionsBox;
		private System.Windows.Forms.NumericUpDown limitZn;
		private System.Windows.Forms.NumericUpDown limitXp;
		private System.Windows.Forms.NumericUpDown limitXn;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton nbs82Radio;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.NumericUpDown limitZp;
		private System.Windows.Forms.NumericUpDown vMax;
		private System.Windows.Forms.NumericUpDown vMin;
		private System.Windows.Forms.ToolStripDropDownButton favoritesDropDown;
		private ToothDesigner.Controls.ToolStripSpringTextBox addFavoriteNameBox;
		private System.Windows.Forms.ToolStripButton addFavoriteButton;
		private System.Windows.Forms.ToolStripMenuItem noFavoritesItem;
		private System.Windows.Forms.ErrorProvider favoriteError;
		private System.Windows.Forms.Button browseButton;
		private System.Windows.Forms.RadioButton nbs800Radio;
	}
}
