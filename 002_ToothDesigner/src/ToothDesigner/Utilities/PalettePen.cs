/*
 * Holds pen colour and width and creates GDI+ pens from them. Integer colours are made opaque the
 * same way as in PaletteBrush, and the single-argument constructors use width 1.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ToothDesigner.Utilities
{
    public class PalettePen
    {
        public PalettePen()
        {
        }

        public PalettePen(Color color) : this(color, 1)
        {
        }

        public PalettePen(int color) : this(color, 1)
        {
        }

        public PalettePen(Color color, float width)
        {
            Color = color;
            Width = width;
        }

        public PalettePen(int color, float width)
        {
            Color = Color.FromArgb((int)(color + 0xFF000000L));
            Width = width;
        }

        public Color Color { get; set; }
        public float Width { get; set; }

        /// <summary>
        /// Each call returns a new Pen that the caller must dispose.
        /// </summary>
        public Pen CreatePen()
        {
            return new Pen(Color, Width);
        }

        public Pen CreatePen(int alpha)
        {
            // Replaces only the alpha. Color.FromArgb throws unless alpha is between 0 and 255.
            return new Pen(Color.FromArgb(alpha, Color), Width);
        }

        public PalettePen(PalettePen source)
        {
            Color = source.Color;
            Width = source.Width;
        }
    }
}
