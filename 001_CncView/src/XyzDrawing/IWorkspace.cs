/*
 * Groups what a view draws from: layers, parts, transformations and palette.
 */
using System.Collections.Generic;

namespace CncView.XyzDrawing
{
    public interface IWorkspace
    {
        IEnumerable<ILayer> Layers { get; }
        IPartsManager Parts { get; }
        Transformations Transformations { get; }
        IPalette Palette { get; }
    }
}
