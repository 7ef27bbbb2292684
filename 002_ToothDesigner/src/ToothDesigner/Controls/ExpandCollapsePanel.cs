using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ToothDesigner.Controls {
	/// <summary>
	/// Panel with a clickable caption (its Text) that shows or hides the content below it by
	/// switching between ExpandedHeight and CollapsedHeight.
	/// </summary>
	class ExpandCollapsePanel : Panel {
		private readonly Label _caption = new Label {
			Dock = DockStyle.Top,
			Height = 20,
			TextAlign = ContentAlignment.MiddleLeft,
			Cursor = Cursors.Hand
		};
		private bool _isExpanded = true;

		public ExpandCollapsePanel() {
			_caption.Click += (sender, e) => IsExpanded = !IsExpanded;
			Controls.Add(_caption);
		}

		public event EventHandler<ExpandCollapseEventArgs> ExpandCollapse;

		[Browsable(true)]
		public override string Text {
			get => base.Text;
			set {
				base.Text = value;
				UpdateCaption();
			}
		}

		/// <summary>
		/// Changing it resizes the panel and raises ExpandCollapse.
		/// </summary>
		public bool IsExpanded {
			get => _isExpanded;
			set {
				if (_isExpanded != value) {
					_isExpanded = value;
					Height = value ? ExpandedHeight : CollapsedHeight;
					UpdateCaption();
					ExpandCollapse?.Invoke(this, new ExpandCollapseEventArgs(value));
				}
			}
		}

		public int ExpandedHeight { get; set; }

		/// <summary>
		/// Height of the caption alone.
		/// </summary>
		public int CollapsedHeight => _caption.Height;

		public Font LabelFont {
			get => _caption.Font;
			set => _caption.Font = value;
		}

		public Color LabelForeColor {
			get => _caption.ForeColor;
			set => _caption.ForeColor = value;
		}

		private void UpdateCaption() => _caption.Text = (_isExpanded ? "[-] " : "[+] ") + Text;
	}

	class ExpandCollapseEventArgs : EventArgs {
		public ExpandCollapseEventArgs(bool isExpanded) {
			IsExpanded = isExpanded;
		}

		public bool IsExpanded { get; }
	}
}
