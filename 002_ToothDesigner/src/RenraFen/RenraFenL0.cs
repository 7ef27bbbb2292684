/*
 * Declares the L0 tooth variant, which only inherits RenraFen's defaults and behavior.
 */
using Geometry2D;
using ToothDesigner;
using XyzDrawingNs;

namespace RenraFen
{
    public class RenraFenL0 : RenraFen
    {
        //*********************************
        public RenraFenL0() : base()
        {
        }
    }
}
