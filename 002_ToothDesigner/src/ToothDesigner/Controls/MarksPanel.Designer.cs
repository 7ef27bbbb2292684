namespace ToothDesigner.Controls
{
    partial class MarksPanel
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView marksBox;
        private System.Windows.Forms.GroupBox propertiesBox;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.CheckBox positionVisible;
        private System.Windows.Forms.NumericUpDown positionX;
        private System.Windows.Forms.CheckBox nameVisible;
        private System.Windows.Forms.NumericUpDown positionZ;
        private System.Windows.Forms.NumericUpDown positionY;
        private System.Windows.Forms.CheckBox visible;
        private System.Windows.Forms.ToolStripButton addNewButton;
        private System.Windows.Forms.ToolStripButton removeSelectedButton;
        private System.Windows.Forms.SaveFileDialog saveWorkspaceFile;
        private System.Windows.Forms.OpenFileDialog openWorkspaceDialog;
        private System.Windows.Forms.CheckBox isZValid;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.Panel container;
            System.Windows.Forms.ColumnHeader marksNameColumn;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarksPanel));
            this.marksBox = new System.Windows.Forms.ListView();
            this.propertiesBox = new System.Windows.Forms.GroupBox();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.positionX = new System.Windows.Forms.NumericUpDown();
            this.positionZ = new System.Windows.Forms.NumericUpDown();
            this.positionY = new System.Windows.Forms.NumericUpDown();
            this.visible = new System.Windows.Forms.CheckBox();
            this.nameVisible = new System.Windows.Forms.CheckBox();
            this.positionVisible = new System.Windows.Forms.CheckBox();
            this.isZValid = new System.Windows.Forms.CheckBox();
            this.addNewButton = new System.Windows.Forms.ToolStripButton();
            this.removeSelectedButton = new System.Windows.Forms.ToolStripButton();
            this.saveWorkspaceFile = new System.Windows.Forms.SaveFileDialog();
            this.openWorkspaceDialog = new System.Windows.Forms.OpenFileDialog();
            container = new System.Windows.Forms.Panel();
            marksNameColumn = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader marksPositionColumn = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader marksSourceColumn = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.TableLayoutPanel propertiesLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Label nameLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label positionXLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label positionZLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label positionYLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label visibleLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label nameVisibleLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label positionVisibleLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label isZValidLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.ToolStrip marksToolStrip = new System.Windows.Forms.ToolStrip();
            System.Windows.Forms.ToolStripLabel marksToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripButton removeAllButton = new System.Windows.Forms.ToolStripButton();
            container.SuspendLayout();
            this.propertiesBox.SuspendLayout();
            propertiesLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.positionX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionY)).BeginInit();
            marksToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // container
            // 
            container.Controls.Add(this.marksBox);
            container.Controls.Add(this.propertiesBox);
            resources.ApplyResources(container, "container");
            container.Name = "container";
            // 
            // marksBox
            // 
            this.marksBox.CheckBoxes = true;
            this.marksBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            marksNameColumn,
            marksPositionColumn,
            marksSourceColumn});
            resources.ApplyResources(this.marksBox, "marksBox");
            this.marksBox.FullRowSelect = true;
            this.marksBox.GridLines = true;
            this.marksBox.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.marksBox.HideSelection = false;
            this.marksBox.MultiSelect = false;
            this.marksBox.Name = "marksBox";
            this.marksBox.UseCompatibleStateImageBehavior = false;
            this.marksBox.View = System.Windows.Forms.View.Details;
            this.marksBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnItemCheck);
            this.marksBox.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.OnActiveChanged);
            this.marksBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnBoxKeyDown);
            // 
            // marksNameColumn
            // 
            resources.ApplyResources(marksNameColumn, "marksNameColumn");
            // 
            // marksPositionColumn
            // 
            resources.ApplyResources(marksPositionColumn, "marksPositionColumn");
            // 
            // marksSourceColumn
            // 
            resources.ApplyResources(marksSourceColumn, "marksSourceColumn");
            // 
            // propertiesBox
            // 
            resources.ApplyResources(this.propertiesBox, "propertiesBox");
            this.propertiesBox.Controls.Add(propertiesLayout);
            this.propertiesBox.Name = "propertiesBox";
            this.propertiesBox.TabStop = false;
            // 
            // propertiesLayout
            // 
            resources.ApplyResources(propertiesLayout, "propertiesLayout");
            propertiesLayout.Controls.Add(this.nameTextBox, 1, 0);
            propertiesLayout.Controls.Add(nameLabel, 0, 0);
            propertiesLayout.Controls.Add(positionXLabel, 0, 1);
            propertiesLayout.Controls.Add(this.positionX, 1, 1);
            propertiesLayout.Controls.Add(positionZLabel, 0, 3);
            propertiesLayout.Controls.Add(this.positionZ, 1, 3);
            propertiesLayout.Controls.Add(positionYLabel, 0, 2);
            propertiesLayout.Controls.Add(this.positionY, 1, 2);
            propertiesLayout.Controls.Add(visibleLabel, 0, 5);
            propertiesLayout.Controls.Add(nameVisibleLabel, 0, 6);
            propertiesLayout.Controls.Add(positionVisibleLabel, 0, 7);
            propertiesLayout.Controls.Add(isZValidLabel, 0, 8);
            propertiesLayout.Controls.Add(this.visible, 1, 5);
            propertiesLayout.Controls.Add(this.nameVisible, 1, 6);
            propertiesLayout.Controls.Add(this.positionVisible, 1, 7);
            propertiesLayout.Controls.Add(this.isZValid, 1, 8);
            propertiesLayout.Name = "propertiesLayout";
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.TextChanged += new System.EventHandler(this.OnPropertyChanged);
            // 
            // nameLabel
            // 
            resources.ApplyResources(nameLabel, "nameLabel");
            nameLabel.Name = "nameLabel";
            // 
            // positionXLabel
            // 
            resources.ApplyResources(positionXLabel, "positionXLabel");
            positionXLabel.Name = "positionXLabel";
            // 
            // positionX
            // 
            resources.ApplyResources(this.positionX, "positionX");
            this.positionX.Name = "positionX";
            this.positionX.ValueChanged += new System.EventHandler(this.OnPropertyChanged);
            // 
            // positionZLabel
            // 
            resources.ApplyResources(positionZLabel, "positionZLabel");
            positionZLabel.Name = "positionZLabel";
            // 
            // positionZ
            // 
            resources.ApplyResources(this.positionZ, "positionZ");
            this.positionZ.Name = "positionZ";
            this.positionZ.ValueChanged += new System.EventHandler(this.OnPropertyChanged);
            // 
            // positionYLabel
            // 
            resources.ApplyResources(positionYLabel, "positionYLabel");
            positionYLabel.Name = "positionYLabel";
            // 
            // positionY
            // 
            resources.ApplyResources(this.positionY, "positionY");
            this.positionY.Name = "positionY";
            this.positionY.ValueChanged += new System.EventHandler(this.OnPropertyChanged);
            // 
            // visibleLabel
            // 
            resources.ApplyResources(visibleLabel, "visibleLabel");
            visibleLabel.Name = "visibleLabel";
            // 
            // nameVisibleLabel
            // 
            resources.ApplyResources(nameVisibleLabel, "nameVisibleLabel");
            nameVisibleLabel.Name = "nameVisibleLabel";
            // 
            // positionVisibleLabel
            // 
            resources.ApplyResources(positionVisibleLabel, "positionVisibleLabel");
            positionVisibleLabel.Name = "positionVisibleLabel";
            // 
            // isZValidLabel
            // 
            resources.ApplyResources(isZValidLabel, "isZValidLabel");
            isZValidLabel.Name = "isZValidLabel";
            // 
            // visible
            // 
            resources.ApplyResources(this.visible, "visible");
            this.visible.Name = "visible";
            this.visible.UseVisualStyleBackColor = true;
            this.visible.CheckedChanged += new System.EventHandler(this.OnPropertyChanged);
            // 
            // nameVisible
            // 
            resources.ApplyResources(this.nameVisible, "nameVisible");
            this.nameVisible.Name = "nameVisible";
            this.nameVisible.UseVisualStyleBackColor = true;
            this.nameVisible.CheckedChanged += new System.EventHandler(this.OnPropertyChanged);
            // 
            // positionVisible
            // 
            resources.ApplyResources(this.positionVisible, "positionVisible");
            this.positionVisible.Name = "positionVisible";
            this.positionVisible.UseVisualStyleBackColor = true;
            this.positionVisible.CheckedChanged += new System.EventHandler(this.OnPropertyChanged);
            // 
            // isZValid
            // 
            resources.ApplyResources(this.isZValid, "isZValid");
            this.isZValid.Name = "isZValid";
            this.isZValid.UseVisualStyleBackColor = true;
            this.isZValid.CheckedChanged += new System.EventHandler(this.OnPropertyChanged);
            // 
            // marksToolStrip
            // 
            marksToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            marksToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            marksToolStripLabel,
            this.addNewButton,
            toolStripSeparator4,
            this.removeSelectedButton,
            removeAllButton});
            resources.ApplyResources(marksToolStrip, "marksToolStrip");
            marksToolStrip.Name = "marksToolStrip";
            // 
            // marksToolStripLabel
            // 
            marksToolStripLabel.Name = "marksToolStripLabel";
            resources.ApplyResources(marksToolStripLabel, "marksToolStripLabel");
            // 
            // addNewButton
            // 
            this.addNewButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addNewButton.Image = global::ToothDesigner.Properties.Resources.AddDirect;
            resources.ApplyResources(this.addNewButton, "addNewButton");
            this.addNewButton.Name = "addNewButton";
            this.addNewButton.Click += new System.EventHandler(this.AddNew);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(toolStripSeparator4, "toolStripSeparator4");
            // 
            // removeSelectedButton
            // 
            this.removeSelectedButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.removeSelectedButton, "removeSelectedButton");
            this.removeSelectedButton.Image = global::ToothDesigner.Properties.Resources.Delete;
            this.removeSelectedButton.Name = "removeSelectedButton";
            this.removeSelectedButton.Click += new System.EventHandler(this.RemoveSelected);
            // 
            // removeAllButton
            // 
            removeAllButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            removeAllButton.Image = global::ToothDesigner.Properties.Resources.RemoveAll;
            resources.ApplyResources(removeAllButton, "removeAllButton");
            removeAllButton.Name = "removeAllButton";
            removeAllButton.Click += new System.EventHandler(this.RemoveAll);
            // 
            // saveWorkspaceFile
            // 
            this.saveWorkspaceFile.FileName = "workspace.powork";
            resources.ApplyResources(this.saveWorkspaceFile, "saveWorkspaceFile");
            // 
            // openWorkspaceDialog
            // 
            this.openWorkspaceDialog.FileName = "workspace.powork";
            resources.ApplyResources(this.openWorkspaceDialog, "openWorkspaceDialog");
            // 
            // MarksPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(container);
            this.Controls.Add(marksToolStrip);
            this.Name = "MarksPanel";
            container.ResumeLayout(false);
            container.PerformLayout();
            this.propertiesBox.ResumeLayout(false);
            this.propertiesBox.PerformLayout();
            propertiesLayout.ResumeLayout(false);
            propertiesLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.positionX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionY)).EndInit();
            marksToolStrip.ResumeLayout(false);
            marksToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
