using System;
using System.Drawing;

namespace CncView.XyzDrawing
{
    /// <summary>
    /// A cached drawing surface: Paint with force false should redraw only when Dirty, and
    /// UpdateSize changes the bitmap size the layer draws into.
    /// </summary>
    public interface ILayer : IDisposable
    {
        /// <summary>
        /// Gets if the layer needs to be repainted
        /// </summary>
        bool Dirty { get; }

        /// <summary>
        /// Gets the bitmap of the layer
        /// </summary>
        Image LayerBitmap { get; }

        /// <summary>
        /// Marks the layer for repainting
        /// </summary>
        void Invalidate();

        /// <summary>
        /// Occurres after the layer is invalidated
        /// </summary>
        event EventHandler<EventArgs> Invalidated;

        /// <summary>
        /// Paints the layer
        /// </summary>
        /// <param name="painter">Painter to draw with</param>
        /// <param name="force">Paint even if the layer is not dirty</param>
        void Paint(IPainter painter, bool force);

        /// <summary>
        /// Updates the size of the layer
        /// </summary>
        /// <param name="size">New size</param>
        void UpdateSize(Size size);
    }
}
