/*
 * Declares the MivatixL0 shape, named "Tooth L0", whose trajectory, point, drawing and scaling
 * overrides all have empty bodies, so calling them on this shape adds nothing to a program or a
 * part.
 */
using CncView;
using CncView.Geometry;
using CncView.XyzDrawing;

namespace ToothDesigner.ToothShapes
{
    public class RenraFenL0 : RenraFen
    {
        public RenraFenL0()
            : base(Shape.MivatixL0, "Tooth L0")
        {
        }


        public override void CncGenerateToolTrajectory(CncLines program)
        {
        }


        public override void GenToothShapeXyz(XyzPart part, Point2D off)
        {
        }


        public override void Magnify(double k)
        {
        }


        protected override void GenerateToolTrajectory()
        {
        }


        protected override void GenerateToothPoints()
        {
        }
    }
}
