/*
 * Carries a pointer's pixel Position together with its PositionMcs point, both set once in the
 * constructor and read-only afterwards.
 */
using System;
using CncView.Geometry;

namespace CncView.XyzDrawing
{
    public class PointerPositionEventArgs : EventArgs
    {
        public PointerPositionEventArgs(System.Drawing.Point position, Point3D positionMcs)
        {
            Position = position;
            PositionMcs = positionMcs;
        }

        public System.Drawing.Point Position { get; }

        public Point3D PositionMcs { get; }
    }
}
