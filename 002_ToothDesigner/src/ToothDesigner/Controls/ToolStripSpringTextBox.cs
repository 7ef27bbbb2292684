using System;
using System.Drawing;
using System.Windows.Forms;

namespace ToothDesigner.Controls {
	class ToolStripSpringTextBox : ToolStripTextBox {
		public override Size GetPreferredSize(Size constrainingSize) {
			// Use default size if the item is on the overflow menu 
			// or on a vertical ToolStrip. 
			if (this.IsOnOverflow || this.Owner.Orientation == Orientation.Vertical)
				return this.DefaultSize;

			// Declare a variable to store the total available width as 
			// it is calculated, starting with the display width of the  
			// owning ToolStrip. 
			Int32 width = this.Owner.DisplayRectangle.Width;
			// Counts spring boxes so that several of them share the leftover width instead of each
			// claiming all of it.
			Int32 springBoxCount = 0;

			// Subtract the width of the overflow button if it is displayed.  
			if (this.Owner.OverflowButton.Visible)
				width = width - this.Owner.OverflowButton.Width - this.Owner.OverflowButton.Margin.Horizontal;

			// Subtract the width and margin of every item not on the overflow menu, 
			// counting the ToolStripSpringTextBox items on the owning ToolStrip. 
			foreach (ToolStripItem item in this.Owner.Items) {
				if (!item.IsOnOverflow) {
					// A spring box's own width is left out, since that is the value being worked
					// out; only its margin is taken off.
					if (item is ToolStripSpringTextBox) {
						springBoxCount++;
						width -= item.Margin.Horizontal;
					} else {
						width = width - item.Width - item.Margin.Horizontal;
					}
				}
			}

			// If there are more than one ToolStripSpringTextBox items, force this  
			// item to be smaller so that the items will be evenly sized based on the available space. 
			if (springBoxCount > 1) {
				// Integer division; e.g. 301 spare pixels over 2 boxes gives each 150.
				width /= springBoxCount;
			}

			// If the available space is less than the default width,  
			// use the default width—will force an overflow. 
			if (width < this.DefaultSize.Width) {
				// The default width is a floor, so the total can exceed the strip and push items
				// onto the overflow menu.
				width = this.DefaultSize.Width;
			}

			// Retrieve the preferred size from the base class, but change the 
			// width to the calculated width. 
			Size size = base.GetPreferredSize(constrainingSize);
			size.Width = width;
			return size;
		}
	}
}
