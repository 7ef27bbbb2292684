using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ToothDesigner.Communication;
using ToothDesigner.Controls;
using ToothDesigner.Machines;
using ToothDesigner.Properties;
using ToothDesigner.Serialization;
using Mdns;

namespace ToothDesigner
{
	/// <summary>
	/// Form allows selecting and configuring a machine for offline use and does the
	/// communication for identifying a machine online.
	/// </summary>
	internal partial class MachineSelectDialog : Form
	{
		/// <summary>
		/// Stored favorite machine configurations.
		/// </summary>
		private readonly Favorites _favorites;

		/// <summary>
		/// Workspace that receives the selected machine.
		/// </summary>
		private readonly Workspace _workspace;

		/// <summary>
		/// Set to current machine ID and should match <see cref="_machine"/> and the ID in <see cref="_workspace"/>.
		/// Is set to new ID when user picks new machine type.
		/// </summary>
		private MachineId _id;

		/// <summary>
		/// Set to current machine's copy of parameters and should match <see cref="_id"/>.
		/// Is set to new parameters when user picks new machine type.
		/// </summary>
		private IMachine _machine;

		/// <summary>
		/// Actually opened machine browser window, null while the window is closed.
		/// </summary>
		private MachineBrowser _machineBrowser;

		/// <summary>
		/// ID of the machine identified online, null while no machine has been identified.
		/// </summary>
		private MachineId _onlineId;

		/// <summary>
		/// True while the controls are being filled from the machine, so their change events are ignored.
		/// </summary>
		private bool _updating;

		public MachineSelectDialog(Workspace workspace)
		{
			_workspace = workspace;
			InitializeComponent();
			// The negative padding pulls the error icon back over the right edge of the text box
			// so it sits inside the field. The padding is the icon width plus the border width,
			// that is Bounds width minus ClientRectangle width. For a 16 px icon, 100 px bounds
			// and 96 px client area it is -(16 + 4) = -20.
			favoriteError.SetIconPadding(addFavoriteNameBox.TextBox, -(favoriteError.Icon.Width + addFavoriteNameBox.TextBox.Bounds.Width - addFavoriteNameBox.TextBox.ClientRectangle.Width));
			_favorites = Favorites.Load();
			BuildFavoritesMenu();
			var autoCompleteSource = new AutoCompleteStringCollection();
			hostName.AutoCompleteCustomSource = autoCompleteSource;
			if (Settings.Default.ConnectionHistory != null)
			{
				autoCompleteSource.AddRange(Settings.Default.ConnectionHistory.Cast<string>().ToArray());
			}

			// Setup machine properties based on current settings.
			if (_workspace.Connection.Connected)
			{
				// This is just for offline values if user deselects correct machine:
				hostName.Text = _workspace.Connection.Hostname;
				// This also fills the model, version and serial labels from the connected machine.
				OnlineId = _workspace.Machine.Id;
				_id = _workspace.Machine.Id;

				// Just set online mode:
				onlineModeRadio.Checked = true;
				// Setting the mode radios raises SwitchToOnline or SwitchToOffline, which enable
				// the matching group box.
				offlineModeRadio.Checked = false;
			}
			else
			{
				_id = _workspace.Machine.Id;

				// Just set offline mode:
				onlineModeRadio.Checked = false;
				offlineModeRadio.Checked = true;
			}

			// The dialog edits its own default-based copy of the configuration. The workspace
			// machine changes only when OK succeeds.
			_machine = Machine.DefaultFromId(_workspace.Machine.Id);
			// The model is taken from the workspace ID and the values from its current
			// configuration.
			_machine.CopyFrom(_workspace.Machine.Config);
			UpdateOfflineBox();
		}

		/// <summary>
		/// True when "Offline mode" radio button is checked and false when "Online" is checked.
		/// </summary>
		private bool OfflineMode => offlineModeRadio.Checked;

		/// <summary>
		/// Sets online machine ID information shown in dialog.
		/// </summary>
		private MachineId OnlineId
		{
			set
			{
				_onlineId = value;
				if (value == null)
				{
					// "---" marks a machine that has not been identified.
					machineModel.Text = "---";
					version.Text = "---";
					serialNumber.Text = "---";
				}
				else
				{
					machineModel.Text = value.ModelName;
					version.Text = value.SoftwareVersionString;
					serialNumber.Text = value.SerialNumber.ToString();
				}
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			// The browser window is closed together with the dialog.
			_machineBrowser?.Close();
			base.OnClosed(e);
		}

		/// <summary>
		/// Adds current configuration of the machine as a new favorite.
		/// </summary>
		private void AddFavorite(object sender, EventArgs e)
		{
			// An empty name adds nothing. FavoriteValidate also keeps the button disabled in that
			// case.
			if (string.IsNullOrEmpty(addFavoriteNameBox.Text))
			{
				return;
			}

			// The favourite stores the model type and the current values of _machine. The host
			// name is added only in online mode.
			var fav = new Favorite(addFavoriteNameBox.Text, _id.Type, _machine);
			// For online mode also add the hostname:
			if (onlineModeRadio.Checked)
			{
				fav.HostName = hostName.Text;
			}

			addFavoriteNameBox.Text = string.Empty;
			_favorites.Add(fav);
			BuildFavoritesMenu();
		}

		/// <summary>
		/// Adds a new item to the MRU list (and current autocomplete list).
		/// </summary>
		private void AddMruHost(string host)
		{
			if (Settings.Default.ConnectionHistory == null)
			{
				Settings.Default.ConnectionHistory = new System.Collections.Specialized.StringCollection();
			}

			// A host already in the history is not added again. The same check keeps the
			// autocomplete list free of duplicates.
			if (!Settings.Default.ConnectionHistory.Contains(host))
			{
				hostName.AutoCompleteCustomSource.Add(host);
				Settings.Default.ConnectionHistory.Add(host);
			}
		}

		/// <summary>
		/// Builds the favorites menu dynamically.
		/// </summary>
		private void BuildFavoritesMenu()
		{
			// Remove all tagged items now assuming that they are all favorites and we just rebuild them:
			foreach (var item in favoritesDropDown.DropDownItems.Cast<ToolStripItem>().Where(item => item.Tag != null).ToList())
			{
				favoritesDropDown.DropDownItems.Remove(item);
			}

			foreach (var fav in _favorites)
			{
				var item = new ToolStripMenuItem(fav.Name)
				{
					Tag = fav
				};
				if (!string.IsNullOrEmpty(fav.HostName))
				{
					var onlineMenu = new ToolStripMenuItem(Resources.FavoriteOnline);
					onlineMenu.Click += FavoriteOnline;
					onlineMenu.Tag = fav;
					item.DropDownItems.Add(onlineMenu);
				}

				var offlineMenu = new ToolStripMenuItem(Resources.FavoriteOffline);
				offlineMenu.Click += FavoriteOffline;
				offlineMenu.Tag = fav;
				var deleteMenu = new ToolStripMenuItem(Resources.FavoriteDelete);
				deleteMenu.Click += FavoriteDelete;
				deleteMenu.Tag = fav;
				item.DropDownItems.AddRange(new ToolStripItem[]
				{
					offlineMenu,
					deleteMenu
				});
				// Clicking the favourite itself connects online when it has a host name, and
				// applies the values offline otherwise.
				if (!string.IsNullOrEmpty(fav.HostName))
				{
					item.Click += FavoriteOnline;
				}
				else
				{
					item.Click += FavoriteOffline;
				}

				favoritesDropDown.DropDownItems.Add(item);
			}

			// The placeholder item shows only while the list is empty.
			noFavoritesItem.Visible = !_favorites.Any();
		}

		/// <summary>
		/// Clears the visible state of the error provider for the new favorite name box.
		/// </summary>
		private void FavoriteClearValidation(object sender, EventArgs e)
		{
			favoriteError.SetError(addFavoriteNameBox.TextBox, string.Empty);
		}

		/// <summary>
		/// Deletes a given favorite.
		/// </summary>
		private void FavoriteDelete(object sender, EventArgs e)
		{
			if (sender is ToolStripMenuItem item && item.Tag is Favorite favorite)
			{
				_favorites.Remove(favorite);
				BuildFavoritesMenu();
			}
		}

		/// <summary>
		/// Sets the options from favorite for offline use.
		/// </summary>
		private void FavoriteOffline(object sender, EventArgs e)
		{
			if (sender is ToolStripMenuItem item && item.Tag is Favorite favorite)
			{
				onlineModeRadio.Checked = false;
				offlineModeRadio.Checked = true;
				// Changing the text raises OnHostNameChanged, which also clears the online ID.
				hostName.Text = favorite.HostName;
				OnlineId = null;
				// A favourite stores only the model type, so the ID is rebuilt with the supported
				// data level. The machine starts from defaults before the favourite's values are
				// copied in.
				_id = new MachineId(favorite.Type, MachineId.SupportedModelVersion);
				_machine = Machine.DefaultFromId(_id);
				_machine.CopyFrom(favorite);
				UpdateOfflineBox();
			}
		}

		/// <summary>
		/// Sets the online options from favorite.
		/// </summary>
		private void FavoriteOnline(object sender, EventArgs e)
		{
			if (sender is ToolStripMenuItem item && item.Tag is Favorite favorite)
			{
				offlineModeRadio.Checked = false;
				onlineModeRadio.Checked = true;
				hostName.Text = favorite.HostName;
				OnlineId = null;
				// The offline values are prepared from the favourite, but the online ID stays
				// empty until the machine is identified or OK connects.
				_id = new MachineId(favorite.Type, MachineId.SupportedModelVersion);
				_machine = Machine.DefaultFromId(_id);
				_machine.CopyFrom(favorite);
				UpdateOfflineBox();
			}
		}

		/// <summary>
		/// Shows a visual indicator of enabling the add favorite button via error provider.
		/// </summary>
		private void FavoriteValidate(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(addFavoriteNameBox.Text))
			{
				// Don't allow, no text.
				addFavoriteButton.Enabled = false;
				favoriteError.SetError(addFavoriteNameBox.TextBox, string.Empty);
			}
			else
			{
				addFavoriteButton.Enabled = true;
				if (OfflineMode)
				{
					// No hint needed offline.
					favoriteError.SetError(addFavoriteNameBox.TextBox, string.Empty);
				}
				else
				{
					// In online mode we have machine ID only if the connection has been performed, so
					// we show info:
					favoriteError.SetError(addFavoriteNameBox.TextBox, _onlineId == null ? Resources.MachineNotIdentified : string.Empty);
				}
			}
		}

		/// <summary>
		/// Reads the version information from the machine in given location.
		/// </summary>
		private async void IdentifyMachine(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(hostName.Text))
			{
				MessageBox.Show(Resources.NoHostnameProvided, Resources.CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The form stays disabled while awaiting, which blocks a second identify or OK click.
			// Only ConnectionException is caught here.
			Enabled = false;

			// Do info query without the need for UI elements on the workspace, so communicate directly:
			try
			{
				var mgr = new ConnectionManager(hostName.Text);
				using (var conn = mgr.Open())
				{
					var id = await mgr.Connect(conn);
					var machine = Machine.DefaultFromId(id);
					await machine.LoadParameters(conn);
					// These are assigned only after the parameters have loaded, so a failed
					// connect or load keeps the previous _id and _machine.
					OnlineId = id;
					_id = id;
					_machine = machine;
				}

				// A host joins the history only after it has been identified successfully.
				AddMruHost(hostName.Text);
				UpdateOfflineBox();
			}
			catch (ConnectionException ex)
			{
				OnlineId = null;
				MessageBox.Show(
					this,
					ex.FullMessage,
					Resources.CommunicationError,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}

			Enabled = true;
		}

		/// <summary>
		/// Opens the window showing mDNS tracking window.
		/// </summary>
		private void OnBrowseMachinesClick(object sender, EventArgs e)
		{
			if (_machineBrowser == null)
			{
				_machineBrowser = new MachineBrowser
				{
					// Force the window to not be in screen center as we do not support that.
					StartPosition = FormStartPosition.Manual
				};
				// Clearing the reference lets the next click open a new browser window instead of
				// focusing a closed one.
				_machineBrowser.Closed += (o, args) => _machineBrowser = null;
				_machineBrowser.MachineSelected += (o, args) =>
				{
					// Setting the address clears the online ID through OnHostNameChanged before
					// identification starts.
					hostName.Text = args.Machine.Address.ToString();
					IdentifyMachine(o, args);
				};
				_machineBrowser.Show(this);
				_machineBrowser.StickTo(this);
			}
			// If the window is already open, it is only brought to the front.
			_machineBrowser.Focus();
		}

		/// <summary>
		/// Does the work that would otherwise be in the dialog click event handler, but needs to await so get it out of the way for now.
		/// </summary>
		private async void OnCloseOk(object sender, EventArgs e)
		{
			if (OfflineMode)
			{
				// We do not have to worry about cleaning up the workspace as when opening it in offline
				// mode during the startup process we don't touch the workspace anywhere except for
				// through the passed references to device tree on the machine:
				_workspace.Connection.Close();
				// The OK button has no DialogResult of its own, so the dialog closes only when one
				// is set here.
				_workspace.Machine.SetNewMachine(_id, _machine);
				DialogResult = DialogResult.OK;
			}
			else
			{
				if (string.IsNullOrEmpty(hostName.Text))
				{
					MessageBox.Show(Resources.NoHostnameProvided, Resources.CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				Enabled = false;
				try
				{
					// The host name is set before Open so the workspace connection targets the
					// entered host.
					_workspace.Connection.Hostname = hostName.Text;
					using (var conn = _workspace.Connection.Open())
					{
						var id = await _workspace.Connection.Connect(conn);
						var machine = Machine.DefaultFromId(id);
						await machine.LoadParameters(conn);
						// In online mode the workspace takes the machine read from the device, not
						// the offline values shown in the dialog.
						_workspace.Machine.SetNewMachine(id, machine);
					}

					AddMruHost(hostName.Text);
					DialogResult = DialogResult.OK;
				}
				catch (ConnectionException ex)
				{
					OnlineId = null;
					MessageBox.Show(
						this,
						ex.FullMessage,
						Resources.CommunicationError,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					// None keeps the dialog open after a failed connection so the user can correct
					// the host.
					DialogResult = DialogResult.None;
				}

				Enabled = true;
			}
		}

		/// <summary>
		/// Collapse the advanced options when shown first time.
		/// </summary>
		private void OnFormLoad(object sender, EventArgs e)
		{
			// The designer lays out the form with the panel expanded. Collapsing it here shrinks
			// the form through ResizeForm.
			advancedOptionsBox.IsExpanded = false;
		}

		/// <summary>
		/// Any time the hostname has been changed we must set the online ID
		/// to null so that the machine counts as not identified until its
		/// values are read again.
		/// </summary>
		private void OnHostNameChanged(object sender, EventArgs e)
		{
			OnlineId = null;
		}

		/// <summary>
		/// Resizes the form based on extra options box expanding / collapsing.
		/// </summary>
		private void ResizeForm(object sender, ExpandCollapseEventArgs e)
		{
			if (e.IsExpanded)
			{
				// The form grows or shrinks by the difference between the panel's expanded and
				// collapsed heights.
				Height += advancedOptionsBox.ExpandedHeight - advancedOptionsBox.CollapsedHeight;
			}
			else
			{
				Height -= advancedOptionsBox.ExpandedHeight - advancedOptionsBox.CollapsedHeight;
			}
		}

		private void SetNbs101(object sender, EventArgs e)
		{
			if (_updating)
			{
				return;
			}

			// CheckedChanged also fires on the radio button being unchecked, so only the newly
			// checked one sets up a machine.
			if (nbs101Radio.Checked)
			{
				SetupOfflineMachine(MachineType.Nbs101, MachineId.SupportedModelVersion);
			}
		}

		private void SetNbs200(object sender, EventArgs e)
		{
			if (_updating)
			{
				return;
			}

			if (nbs200Radio.Checked)
			{
				SetupOfflineMachine(MachineType.Nbs200, MachineId.SupportedModelVersion);
			}
		}

		private void SetNbs300(object sender, EventArgs e)
		{
			if (_updating)
			{
				return;
			}

			if (nbs300Radio.Checked)
			{
				SetupOfflineMachine(MachineType.Nbs300, MachineId.SupportedModelVersion);
			}
		}

		private void SetNbs800(object sender, EventArgs e)
		{
			if (_updating)
			{
				return;
			}

			if (nbs800Radio.Checked)
			{
				SetupOfflineMachine(MachineType.Nbs800, MachineId.SupportedModelVersion);
			}
		}

		private void SetNbs81(object sender, EventArgs e)
		{
			if (_updating)
			{
				return;
			}

			if (nbs81Radio.Checked)
			{
				SetupOfflineMachine(MachineType.Nbs81, MachineId.SupportedModelVersion);
			}
		}

		private void SetNbs82(object sender, EventArgs e)
		{
			if (_updating)
			{
				return;
			}

			if (nbs82Radio.Checked)
			{
				SetupOfflineMachine(MachineType.Nbs82, MachineId.SupportedModelVersion);
			}
		}

		/// <summary>
		/// Sets the new needed machine ID and new needed machine parameters to the defaults.
		/// </summary>
		private void SetupOfflineMachine(MachineType type, uint dataLevel)
		{
			// Changing the model discards the edited options and loads that model's defaults.
			var id = new MachineId(type, dataLevel);
			var machine = Machine.DefaultFromId(id);
			_id = id;
			_machine = machine;
			UpdateOfflineBox();
		}

		/// <summary>
		/// Disables the online mode controls when switching to offline.
		/// </summary>
		private void SwitchToOffline(object sender, EventArgs e)
		{
			onlineModeBox.Enabled = false;
			offlineModeBox.Enabled = true;
		}

		/// <summary>
		/// Enables the controls of online box when we switch to online mode.
		/// </summary>
		private void SwitchToOnline(object sender, EventArgs e)
		{
			onlineModeBox.Enabled = true;
			offlineModeBox.Enabled = false;
		}

		/// <summary>
		/// Updates all the controls on the offline options box.
		/// </summary>
		private void UpdateOfflineBox()
		{
			// Setting the radio buttons and numeric values below raises their change handlers.
			// Without this flag, SetNbsXX would reset _machine to defaults, and
			// UpdateOfflineMachine would write half-filled control values back into _machine.
			_updating = true;

			switch (_id.Type)
			{
				case MachineType.Nbs81:
					nbs81Radio.Checked = true;
					break;
				case MachineType.Nbs101:
					nbs101Radio.Checked = true;
					break;
				case MachineType.Nbs82:
					nbs82Radio.Checked = true;
					break;
				case MachineType.Nbs200:
					nbs200Radio.Checked = true;
					break;
				case MachineType.Nbs300:
					nbs300Radio.Checked = true;
					break;
				case MachineType.Nbs800:
					nbs800Radio.Checked = true;
					break;
				default:
					// Only the six model types handled above have a radio button, so any other
					// type aborts filling the controls.
					throw new ArgumentOutOfRangeException();
			}

			// Set available options:
			dresserCheckBox.Enabled = _machine.AllowDresser;
			// Options the current model does not allow are disabled, but their checked state is
			// still taken from _machine below.
			tppiRadio.Enabled = _machine.IsBmsAllowed(BmsType.TPPI);
			cppiRadio.Enabled = _machine.IsBmsAllowed(BmsType.CPPI);
			cpeiRadio.Enabled = _machine.IsBmsAllowed(BmsType.CPEI);
			ceeiRadio.Enabled = _machine.IsBmsAllowed(BmsType.CEEI);
			tpeiRadio.Enabled = _machine.IsBmsAllowed(BmsType.TPEI);
			tpesRadio.Enabled = _machine.IsBmsAllowed(BmsType.TPES);

			// Set current selection:
			dresserCheckBox.Checked = _machine.Orovnavac;
			// NumericUpDown rejects values outside its Minimum and Maximum (±9999999 here) with
			// ArgumentOutOfRangeException, so machine values must stay within that range.
			limitXn.Value = (decimal)_machine.LimXN;
			limitXp.Value = (decimal)_machine.LimXP;
			limitZn.Value = (decimal)_machine.LimZN;
			limitZp.Value = (decimal)_machine.LimZP;
			vMax.Value = (decimal)_machine.VMaxMmM;
			vMin.Value = (decimal)_machine.VMinMmM;
			switch (_machine.BMS)
			{
				case BmsType.TPPI:
					tppiRadio.Checked = true;
					break;
				case BmsType.CPPI:
					cppiRadio.Checked = true;
					break;
				case BmsType.CPEI:
					cpeiRadio.Checked = true;
					break;
				case BmsType.CEEI:
					ceeiRadio.Checked = true;
					break;
				case BmsType.TPEI:
					tpeiRadio.Checked = true;
					break;
				case BmsType.TPES:
					tpesRadio.Checked = true;
					break;
			}

			_updating = false;
		}

		/// <summary>
		/// Updates the values of working machine offline configuration based on minor options.
		/// </summary>
		private void UpdateOfflineMachine(object sender, EventArgs e)
		{
			if (_updating)
			{
				return;
			}

			_machine.Orovnavac = dresserCheckBox.Checked;
			_machine.LimXN = (double)limitXn.Value;
			_machine.LimXP = (double)limitXp.Value;
			_machine.LimZN = (double)limitZn.Value;
			_machine.LimZP = (double)limitZp.Value;
			_machine.VMaxMmM = (double)vMax.Value;
			_machine.VMinMmM = (double)vMin.Value;
			// If no BMS radio button is checked, the previous BMS value is kept.
			if (tppiRadio.Checked)
			{
				_machine.BMS = BmsType.TPPI;
			}
			else if (cppiRadio.Checked)
			{
				_machine.BMS = BmsType.CPPI;
			}
			else if (cpeiRadio.Checked)
			{
				_machine.BMS = BmsType.CPEI;
			}
			else if (ceeiRadio.Checked)
			{
				_machine.BMS = BmsType.CEEI;
			}
			else if (tpeiRadio.Checked)
			{
				_machine.BMS = BmsType.TPEI;
			}
			else if (tpesRadio.Checked)
			{
				_machine.BMS = BmsType.TPES;
			}
		}
	}
}
