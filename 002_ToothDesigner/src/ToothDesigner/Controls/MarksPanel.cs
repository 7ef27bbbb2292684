/*
 * Binds a list of marks from the workspace's marks manager to a checked list view and a property
 * editor. Changes made by the user go through the manager, and the list updates only when the
 * manager raises Added, Changed or Removed. List view rows are matched to the manager's list by
 * index. A counter suppresses write-back while the editor controls are being filled in by code.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using CncView.Geometry;
using CncView.Utilities;
using CncView.XyzDrawing;
using ToothDesigner.Utilities;

namespace ToothDesigner.Controls
{
    internal partial class MarksPanel : UserControl
    {
        private IMarksManager _manager;
        /// <summary>
        /// Counts nested programmatic updates of the editor controls. While it is above zero,
        /// OnPropertyChanged ignores the change events these updates raise, so the values being
        /// loaded are not written back to the mark.
        /// </summary>
        private int _updating;
        private Workspace _workspace;

        public MarksPanel()
        {
            InitializeComponent();
            // The three coordinate spinners share the same range, step and precision from
            // Constants.
            List<NumericUpDown> updowns = new List<NumericUpDown>();
            updowns.Add(positionX);
            updowns.Add(positionY);
            updowns.Add(positionZ);
            foreach (var u in updowns)
            {
                u.Minimum = Constants.CoordLowLimit;
                u.Maximum = Constants.CoordHighLimit;
                u.Increment = Constants.CoordIncrement;
                u.DecimalPlaces = Constants.CoordDecimalPlaces;
            }
        }

        /// <summary>
        /// Must be called before the user can use the panel, because every handler reads _manager.
        /// </summary>
        public void Link(Workspace workspace)
        {
            _workspace = workspace;
            _manager = workspace.Marks;
            _manager.Changed += OnChanged;
            _manager.Added += OnAdded;
            _manager.Removed += OnRemoved;
        }

        #region event handlers

        private void AddNew(object sender, EventArgs e)
        {
            // Only asks the manager to add a mark at the origin; the row itself appears when the
            // manager raises Added and OnAdded runs.
            _manager.Add(Point3D.Zero, DrawingMarkSource.UserCreated);
        }

        private void OnActiveChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Setting Checked, Text and Value below fires OnPropertyChanged, which would otherwise
            // save the half-loaded values to the mark.
            _updating++;
            if (marksBox.SelectedItems.Count <= 0)
            {
                removeSelectedButton.Enabled = false;
                propertiesBox.Enabled = false;
            }
            else
            {
                removeSelectedButton.Enabled = true;
                propertiesBox.Enabled = true;
                var item = _manager.List[e.ItemIndex];
                nameTextBox.Text = item.Name;
                visible.Checked = item.IsVisible;
                nameVisible.Checked = item.IsNameVisible;
                positionVisible.Checked = item.IsPositionVisible;
                isZValid.Checked = item.IsZValid;
                // Z can only be edited when the mark says its Z is valid.
                positionZ.Enabled = item.IsZValid;
                positionX.Value = (decimal)item.Position.X;
                positionY.Value = (decimal)item.Position.Y;
                positionZ.Value = (decimal)item.Position.Z;
            }
            _updating--;
        }

        private void OnAdded(object sender, DataItemChangedEventArgs e)
        {
            var mark = _manager.List[e.Index];
            var item = new ListViewItem(mark.Name);
            item.SubItems.Add(mark.PosText);
            item.SubItems.Add(mark.Source.ToLocalizedString());
            // Setting Selected before the item is added makes the new mark the active one and
            // fills the editor through OnActiveChanged.
            item.Checked = mark.IsVisible;

            item.Selected = true;
            marksBox.Items.Add(item);

            // The row is appended at the end, so the manager's index for the new mark must be its
            // last position.
            foreach (ColumnHeader header in marksBox.Columns) { header.Width = -2; } // Resize each column to its maximum width
        }

        private void OnBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (marksBox.SelectedItems.Count <= 0) { return; }
            // KeyData includes the modifier keys, so a plain Delete matches here, but Shift+Delete
            // does not.
            Keys key = e.KeyData;
            switch (key)
            {
                case Keys.Delete:
                    if (e.Modifiers != Keys.None) { break; }
                    _manager.Remove(marksBox.SelectedItems[0].Index);
                    e.Handled = true;
                    break;
                default:
                    break;
            }
        }

        private void OnChanged(object sender, DataItemChangedEventArgs e)
        {
            var mark = _manager.List[e.Index];
            // The same index is used for the manager's list and the list view rows, so both must
            // stay in the same order.
            var item = marksBox.Items[e.Index];
            item.Text = mark.Name;
            item.SubItems[1].Text = mark.PosText;
            item.SubItems[2].Text = mark.Source.ToLocalizedString();
            // Setting Checked raises ItemCheck. OnItemCheck sees the value already matches and
            // does not notify again.
            item.Checked = mark.IsVisible;

            if (item.Selected)
            {
                _updating++;
                nameTextBox.Text = mark.Name;
                visible.Checked = mark.IsVisible;
                nameVisible.Checked = mark.IsNameVisible;
                positionVisible.Checked = mark.IsPositionVisible;
                isZValid.Checked = mark.IsZValid;
                positionZ.Enabled = mark.IsZValid;
                positionX.Value = (decimal)mark.Position.X;
                positionY.Value = (decimal)mark.Position.Y;
                positionZ.Value = (decimal)mark.Position.Z;
                _updating--;
            }
        }

        private void OnItemCheck(object sender, ItemCheckEventArgs e)
        {
            bool state = e.NewValue == CheckState.Checked;
            // The comparison stops a loop: OnChanged sets Checked, which raises ItemCheck, which
            // would notify the manager, which would raise Changed again.
            if (_manager.List[e.Index].IsVisible != state)
            {
                _manager.List[e.Index].IsVisible = state;
                _manager.NotifyDataChanged(e.Index);
            }
        }

        private void OnPropertyChanged(object sender, EventArgs e)
        {
            if (_updating > 0) return;
            if (marksBox.SelectedItems.Count <= 0) { return; }
            // Every field is copied from the editor, not only the one that changed, so one
            // notification updates the whole mark.
            var mark = _manager.List[marksBox.SelectedItems[0].Index];
            mark.Name = nameTextBox.Text;
            mark.IsVisible = visible.Checked;
            mark.IsNameVisible = nameVisible.Checked;
            mark.IsPositionVisible = positionVisible.Checked;
            mark.IsZValid = isZValid.Checked;
            mark.Position = new Point3D(positionX.Value, positionY.Value, positionZ.Value);

            _manager.NotifyDataChanged(marksBox.SelectedItems[0].Index);
        }

        private void OnRemoved(object sender, DataItemChangedEventArgs e)
        {
            // A negative index means the manager removed every mark at once.
            if (e.Index >= 0)
            {
                marksBox.Items.RemoveAt(e.Index);
            }
            else // All items have been removed
            {
                marksBox.Items.Clear();
                removeSelectedButton.Enabled = false;
                propertiesBox.Enabled = false;
            }

        }

        private void RemoveAll(object sender, EventArgs e)
        {
            _manager.Clear();
        }

        private void RemoveSelected(object sender, EventArgs e)
        {
            if (marksBox.SelectedItems.Count <= 0) { return; }
            _manager.Remove(marksBox.SelectedItems[0].Index);
        }

        #endregion
    }
}
