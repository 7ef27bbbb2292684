using System.Drawing.Imaging;

using CncView.Geometry;

namespace CncView.XyzDrawing
{
    public enum NamedFont
    {
        SansSerif10,
    }

    public enum NamedBrush
    {
        None,
        Black,
        White,
        /// <summary>
        /// Position is an alias, so it equals Yellow and both map to the same brush.
        /// </summary>
        Yellow, Position = Yellow,
        Red,
        LightGray,
    }

    public enum NamedPen
    {
        None,
        Part,
        /// <summary>
        /// Black shares the value of Part, so a switch cannot have separate cases for both.
        /// </summary>
        Black = Part,

        SelectedPart,

        Grid,
        Axis,
        Cs, 

        Mark,

        G0,
    }
}
