/*
 * A button with an attached menu opens that menu just below itself on a left press in its
 * right-hand split strip, or anywhere when AlwaysShowMenu is set. Other presses get normal button
 * handling. Painting adds a down arrow and a dotted divider.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ToothDesigner.Controls {
	public class DropDownButton : Button {
		public DropDownButton() {
			SplitWidth = 20;
			AlwaysShowMenu = false;
		}

		[DefaultValue((string) null)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public ContextMenuStrip Menu { get; set; }

		[DefaultValue(20)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int SplitWidth { get; set; }

		[DefaultValue(false)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AlwaysShowMenu { get; set; }

		protected override void OnMouseDown(MouseEventArgs e) {
			// The strip is the rightmost SplitWidth pixels at full height: Width 100 and
			// SplitWidth 20 give x 80 to 99.
			var splitButtonRectangle = new Rectangle(this.Width - SplitWidth, 0, SplitWidth, this.Height);
			if (Menu != null && e.Button == MouseButtons.Left) {
				if (splitButtonRectangle.Contains(e.Location) || AlwaysShowMenu) {
					Menu.Show(this, 0, this.Height);
					// Returning skips base handling, so no MouseDown event is raised for this
					// press.
					return;
				}
			}
			base.OnMouseDown(e);
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			if (Menu == null || SplitWidth <= 0) return;

			// The arrow is placed 14 pixels from the right edge whatever SplitWidth is, as a
			// 7-pixel-wide triangle pointing down from the vertical middle.
			int xSpan = (this.ClientRectangle.Width - 14);
			int ySpan = (this.ClientRectangle.Height / 2) - 1;
			Brush brush = this.Enabled ? SystemBrushes.ControlText : SystemBrushes.ButtonShadow;
			Point[] arrow = {
								new Point(xSpan, ySpan),
								new Point(xSpan + 7, ySpan),
								new Point(xSpan + 3, ySpan + 4)};

			e.Graphics.FillPolygon(brush, arrow);

			int x1 = this.ClientRectangle.Width - SplitWidth;
			int y1 = ySpan - 4;
			int y2 = ySpan + 8;
			using (var pen = new Pen(Brushes.DarkGray) {
				DashStyle = DashStyle.Dot
			}) {
				e.Graphics.DrawLine(pen, x1, y1, x1, y2);
			}
		}
	}
}
