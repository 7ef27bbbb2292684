using System.ComponentModel;
using System.Windows.Forms;

namespace CncView.Controls
{
    /// <summary>
    /// A NumericUpDown on a tool strip.
    /// </summary>
    public class ToolStripNumberControl : ToolStripControlHost
    {
        public ToolStripNumberControl()
            : base(new NumericUpDown())
        {
            // Distances in millimetres; the default maximum of 100 would be too small.
            NumericUpDownControl.Maximum = 10000;
        }

        public NumericUpDown NumericUpDownControl => (NumericUpDown)Control;

        [DefaultValue(0)]
        public int DecimalPlaces
        {
            get => NumericUpDownControl.DecimalPlaces;
            set => NumericUpDownControl.DecimalPlaces = value;
        }
    }
}
