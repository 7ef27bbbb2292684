using CncView.Geometry;
using CncView.XyzDrawing.Elements;

namespace CncView.XyzDrawing
{
    /// <summary>
    /// Grid settings; Resolution is read-only and may differ from Step, which is the requested
    /// spacing in millimetres.
    /// </summary>
    public interface IGridManager : IDataManager
    {
        /// <summary>
        /// Gets or sets if the CS 0 should be painted or not
        /// </summary>
        bool CsNullVisible { get; set; }

        /// <summary>
        /// Gets or sets the grid darkness
        /// </summary>
        int GridDarkness { get; set; }

        /// <summary>
        /// Gets the actual grid resolution [mm]
        /// </summary>
		double Resolution { get; }

        /// <summary>
        /// Gets or sets step size of grid [mm]
        /// </summary>
        double Step { get; set; }

        /// <summary>
        /// Gets or sets if the grid should be visible or not
        /// </summary>
        bool Visible { get; set; }
    }
}
