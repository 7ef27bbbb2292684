/*
 * Describes a fill as a colour plus an optional hatch pattern and builds a GDI+ brush from it on
 * demand. Integer colours are RGB values forced fully opaque.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ToothDesigner.Utilities
{
    public class PaletteBrush
    {
        public Color PatternColor { get; set; } = Color.Gray;

        public PaletteBrush()
        {
        }

        public PaletteBrush(Color color)
        {
            Color = color;
        }

        public PaletteBrush(int color)
        {
            // Adding 0xFF000000 sets the alpha byte, so 0x00FF00 becomes 0xFF00FF00, opaque green.
            Color = Color.FromArgb((int)(color + 0xFF000000L));
        }

        public PaletteBrush(PaletteBrush source)
        {
            PatternColor = source.PatternColor;
            Color = source.Color;
            Pattern = source.Pattern;
        }

        public PaletteBrush(int color, int pattern, HatchStyle hatchStyle)
        {
            Color = Color.FromArgb((int)(color + 0xFF000000L));
            PatternColor = Color.FromArgb((int)(pattern + 0xFF000000L));
            Pattern = hatchStyle;
        }

        public Color Color { get; set; }
        public HatchStyle? Pattern { get; set; }

        public Brush CreateBrush()
        {
            // A hatch brush when Pattern is set, otherwise a solid brush. Each call creates a new
            // Brush that the caller must dispose.
            return Pattern.HasValue ? (Brush)new HatchBrush(Pattern.Value, Color, PatternColor) : new SolidBrush(Color);
        }
    }
}
