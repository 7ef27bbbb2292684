/*
 * Names the fonts, brushes and pens that IPainter's draw calls accept, so drawing code picks a
 * style by name rather than passing a Pen or Brush object.
 */
using System.Drawing.Imaging;

using CncView.Geometry;

namespace CncView.XyzDrawing
{
    public enum NamedFont
    {
        SansSerif10,
        GridText,
        PositionText,
    }

    public enum NamedBrush
    {
        /// <summary>
        /// None is first, so it has the value 0 and is also what default(NamedBrush) gives.
        /// </summary>
        None,
        Black,
        White,
        /// <summary>
        /// Position has the same value as Yellow, so both names pick one brush, and Red still
        /// follows at Yellow plus one.
        /// </summary>
        Yellow, Position = Yellow,
        Red,
        LightGray,
        Background,
        BackgroundHighlighted,
        GridText,
        MachineArea,
        MachineSetup,
        MachineSetupHighlighted,
        Material,
        MaterialHighlighted,
        PositionText,
        Stone,
        Tool,
        ToothBase,
        ToothSide,
        ToothSideHighlighted,
        WheelCenter,
    }

    public enum NamedPen
    {
        None,
        Part,
        /// <summary>
        /// Black shares Part's value, so a switch cannot list both names as separate case labels.
        /// </summary>
        Black = Part,

        SelectedPart,

        Grid,
        Axis,
        Cs, 

        Mark,

        G0,

        BackgroundHighlighted,
        BackgroundHighlighted1,
        CsNull,
        Debug,
        Debug1,
        DimLines,
        Dimmed,
        Green,
        GridText,
        Lines,
        MachineMargin,
        MachineSetup,
        MachineSetupHighlighted,
        Normal,
        /// <summary>
        /// The grid; its lines are drawn with the grid darkness as alpha.
        /// </summary>
        OriginalView,
        Red,
        StoneOutline,
        Tool,
        ToothBase,
        ToothSide,
        ToothSideHighlighted,
        WheelCenter,
        XyzPartLines,
    }
}
