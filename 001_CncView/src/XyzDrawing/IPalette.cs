/*
 * Declares a palette that exposes read-only brushes and pens, looked up by name or index, and can
 * create pens with a given alpha.
 */
using System.Collections.Generic;
using System.Drawing;

namespace CncView.XyzDrawing
{
    public interface IPalette
    {
        IReadOnlyDictionary<NamedBrush, Brush> BrushObjects { get; }
        IReadOnlyList<Brush> IndexedBrushObjects { get; }
        IReadOnlyDictionary<NamedPen, Pen> PenObjects { get; }

        Pen CreateAlphaPen(NamedPen pen, int alpha);
    }
}
