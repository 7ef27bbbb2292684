/*
 * Immutable reference to one tooth: its shape type and an index.
 */
using System;
using ToothDesigner.ToothShapes;
using ToothDesigner.Utilities;

namespace ToothDesigner;

internal class PictureToothLink
{
    public PictureToothLink(ShapeType shape, int index)
    {
        Shape = shape;
        Index = index;
    }

    public int Index { get; }

    public ShapeType Shape { get; }
}
