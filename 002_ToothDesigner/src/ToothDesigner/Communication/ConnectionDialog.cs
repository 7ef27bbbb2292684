/*
 * Shows a dialog where the user enters a host, connects the workspace's connection to it, and sees
 * the machine's model, software version and serial number, or a disconnected state. Connect opens
 * a connection, reads the machine id, installs it on the workspace machine and loads the
 * configuration parameters, then refreshes the labels through UpdateDialog. Entered host names are
 * kept in the application settings and offered back as autocomplete suggestions the next time the
 * dialog opens.
 */
namespace ToothDesigner.Communication
{
    using System;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows.Forms;

    using ToothDesigner.Utilities;

    /// <summary>
    /// Connect and Disconnect are wired to the buttons in InitializeComponent, so the text box and
    /// labels must exist before the constructor touches them.
    /// </summary>
    internal class ConnectionDialog : Form
    {
        private readonly Workspace workspace;

        private System.ComponentModel.IContainer components;

        private Button connectButton;

        private Button disconnectButton;

        private Label version;

        private Label machineModel;

        private TextBox hostName;

        private Label status;

        private Label serialNumber;

        public ConnectionDialog(Workspace workspace)
        {
            this.workspace = workspace;
            this.InitializeComponent();
            // The suggestion list is built from the saved history once, when the dialog is
            // constructed, so hosts added later in this session appear only in a later dialog.
            var autoCompleteSource = new AutoCompleteStringCollection();
            this.hostName.AutoCompleteCustomSource = autoCompleteSource;
            if (Properties.Settings.Default.ConnectionHistory != null)
            {
                autoCompleteSource.AddRange(
                    (from string item in Properties.Settings.Default.ConnectionHistory select item).ToArray());
            }

            // Prefills the host the connection already holds, and UpdateDialog then shows whether
            // that connection is live.
            this.hostName.Text = this.workspace.Connection.Hostname;
            this.UpdateDialog();
        }

        /// <summary>
        /// Both buttons stay disabled while the awaits run, so a second click can't start a
        /// parallel attempt; they are re-enabled after success or a ConnectionException alike.
        /// </summary>
        private async void Connect(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.hostName.Text))
            {
                MessageBox.Show("No hostname provided.", Properties.Resources.CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                this.workspace.Connection.Hostname = this.hostName.Text;
                this.status.Text = Properties.Resources.Connecting;
                this.version.Text = string.Empty;
                this.machineModel.Text = string.Empty;
                this.connectButton.Enabled = false;
                this.disconnectButton.Enabled = false;
                try
                {
                    // The opened connection is disposed once the id and parameters are read;
                    // SetNewMachine must run before LoadParameters because it installs the id for
                    // the same Config object.
                    using (var conn = this.workspace.Connection.Open())
                    {
                        var id = await this.workspace.Connection.Connect(conn);
                        this.workspace.Machine.SetNewMachine(id, this.workspace.Machine.Config);
                        await this.workspace.Machine.Config.LoadParameters(conn);
                    }
                }
                catch (ConnectionException ex)
                {
                    MessageBox.Show(this, ex.FullMessage, Properties.Resources.CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                this.UpdateDialog();
                this.connectButton.Enabled = true;
                this.disconnectButton.Enabled = true;
                // The host is recorded even when the attempt failed, and settings are saved only
                // when the name is new, so repeated connects to one host write nothing.
                if (Properties.Settings.Default.ConnectionHistory == null)
                {
                    Properties.Settings.Default.ConnectionHistory = new StringCollection();
                }

                if (!Properties.Settings.Default.ConnectionHistory.Contains(this.hostName.Text))
                {
                    Properties.Settings.Default.ConnectionHistory.Add(this.hostName.Text);
                    Properties.Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// The disconnect button carries DialogResult.Cancel and is the form's CancelButton, so
        /// clicking it or pressing Escape also closes a modally shown dialog after the connection
        /// is closed.
        /// </summary>
        private void Disconnect(object sender, EventArgs e)
        {
            this.workspace.Connection.Close();
            this.UpdateDialog();
        }

        /// <summary>
        /// When Connected is true the machine id must already be set, since its type, version and
        /// serial number are read without a null check.
        /// </summary>
        private void UpdateDialog()
        {
            if (this.workspace.Connection.Connected)
            {
                this.status.Text = Properties.Resources.Connected;
                this.machineModel.Text = this.workspace.Machine.Id.Type.GetDescription();
                this.version.Text = this.workspace.Machine.Id.SoftwareVersionString;
                this.serialNumber.Text = this.workspace.Machine.Id.SerialNumber.ToString();
            }
            else
            {
                this.status.Text = Properties.Resources.Disconnected;
                this.machineModel.Text = string.Empty;
                this.version.Text = string.Empty;
                this.serialNumber.Text = string.Empty;
            }
        }
        /// <summary>
        /// Lays out a five-row grid of caption and value: host, status, model, version, serial
        /// number; Enter triggers Connect through AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionDialog));
            this.serialNumber = new System.Windows.Forms.Label();
            this.version = new System.Windows.Forms.Label();
            this.machineModel = new System.Windows.Forms.Label();
            this.hostName = new System.Windows.Forms.TextBox();
            this.status = new System.Windows.Forms.Label();
            this.connectButton = new System.Windows.Forms.Button();
            this.disconnectButton = new System.Windows.Forms.Button();
            System.Windows.Forms.Label hostNameLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label statusLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label swLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label machineLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.TableLayoutPanel layout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Label serialNumberLabel = new System.Windows.Forms.Label();
            layout.SuspendLayout();
            this.SuspendLayout();
            // 
            // hostNameLabel
            // 
            resources.ApplyResources(hostNameLabel, "hostNameLabel");
            hostNameLabel.Name = "hostNameLabel";
            // 
            // statusLabel
            // 
            resources.ApplyResources(statusLabel, "statusLabel");
            statusLabel.Name = "statusLabel";
            // 
            // swLabel
            // 
            resources.ApplyResources(swLabel, "swLabel");
            swLabel.Name = "swLabel";
            // 
            // machineLabel
            // 
            resources.ApplyResources(machineLabel, "machineLabel");
            machineLabel.Name = "machineLabel";
            // 
            // layout
            // 
            resources.ApplyResources(layout, "dialogLayout");
            layout.Controls.Add(serialNumberLabel, 0, 4);
            layout.Controls.Add(this.serialNumber, 1, 4);
            layout.Controls.Add(hostNameLabel, 0, 0);
            layout.Controls.Add(this.version, 1, 3);
            layout.Controls.Add(swLabel, 0, 3);
            layout.Controls.Add(this.machineModel, 1, 2);
            layout.Controls.Add(machineLabel, 0, 2);
            layout.Controls.Add(this.hostName, 1, 0);
            layout.Controls.Add(statusLabel, 0, 1);
            layout.Controls.Add(this.status, 1, 1);
            layout.Name = "dialogLayout";
            // 
            // serialNumberLabel
            // 
            resources.ApplyResources(serialNumberLabel, "serialNumberLabel");
            serialNumberLabel.Name = "serialNumberLabel";
            // 
            // serialNumber
            // 
            resources.ApplyResources(this.serialNumber, "serialNumber");
            this.serialNumber.Name = "serialNumber";
            // 
            // version
            // 
            resources.ApplyResources(this.version, "version");
            this.version.Name = "version";
            // 
            // machineModel
            // 
            resources.ApplyResources(this.machineModel, "machineModel");
            this.machineModel.Name = "machineModel";
            // 
            // hostName
            // 
            this.hostName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.hostName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources(this.hostName, "hostName");
            this.hostName.Name = "hostName";
            // 
            // status
            // 
            resources.ApplyResources(this.status, "status");
            this.status.Name = "status";
            // 
            // connectButton
            // 
            resources.ApplyResources(this.connectButton, "connectButton");
            this.connectButton.Name = "connectButton";
            this.connectButton.UseVisualStyleBackColor = true;
            this.connectButton.Click += new System.EventHandler(Connect);
            // 
            // disconnectButton
            // 
            resources.ApplyResources(this.disconnectButton, "disconnectButton");
            this.disconnectButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.disconnectButton.Name = "disconnectButton";
            this.disconnectButton.UseVisualStyleBackColor = true;
            this.disconnectButton.Click += new System.EventHandler(Disconnect);
            // 
            // ConnectionDialog
            // 
            this.AcceptButton = this.connectButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.disconnectButton;
            this.Controls.Add(layout);
            this.Controls.Add(this.disconnectButton);
            this.Controls.Add(this.connectButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            layout.ResumeLayout(false);
            layout.PerformLayout();
            this.ResumeLayout(false);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
