using System;
using CncView.Geometry;

namespace ToothDesigner.ToothShapes
{
    /// <summary>
    /// Shape L4: face, fillet Radius1, bottom, concave Radius2 (Radius1 when not set) and a
    /// straight back tangent to it from the next tip; the back angle follows from the geometry.
    /// </summary>
    internal class ShapeL4 : ShapeBase
    {
        private double _r2;

        public ShapeL4(IToothParameters parameters)
            : base(ShapeType.Shape4, parameters)
        {
        }

        public override void CalculateToothPoints()
        {
            var p = Parameters;
            StartPoints();
            // The depth is kept at least Radius1, so the fillet fits inside the tooth.
            var depth = Math.Max(p.Hloubka, p.Radius1);
            p.RadiusC2 = _r2 = p.Radius2 <= 0 ? p.Radius1 : p.Radius2;

            CalculateFacePoints();
            CalculateFilletPoints(p.Radius1, depth);
            PtsS[4] = Point2D.Move(PtsS[3], 0, p.DelkaDna);
            Offset(4, Grad90, p.PolomerBrusu2);
            var centre2 = Point2D.Move(PtsS[4], Grad90, _r2);

            // The back is the tangent from the next tip to the Radius2 circle; its angle replaces
            // the back angle parameter, which this shape does not offer.
            var tip = new Point2D(p.Roztec, 0);
            var distance = Point2D.Distance(centre2, tip);
            var alpha = Math.Asin(-centre2.Y / distance) + Math.Asin(_r2 / distance);
            p.UhelTylu = alpha * 180 / Math.PI;
            CalculateBackPoints(alpha, 0.1 * p.Roztec);
            PtsS[5] = Point2D.Move(centre2, alpha - Grad90, _r2);
            Offset(5, alpha + Grad90, p.PolomerBrusu2);

            Check(p.PolomerBrusu > p.Radius1, PtsGeneratorMessage.GrWheelR1_gt_R1ofL4);
            Check(p.PolomerBrusu2 > _r2, PtsGeneratorMessage.GrWheelR2_gt_R1ofL4);
            FinishPoints();
        }

        public override void Magnify(double k)
        {
            Parameters.Roztec *= k;
            Parameters.Hloubka *= k;
            Parameters.DelkaCela *= k;
            Parameters.Radius1 *= k;
            Parameters.DelkaDna *= k;
            Parameters.DelkaTylu *= k;
        }

        protected override void Outline(Action<PathMove, int, double> move)
        {
            move(PathMove.Start, 1, 0);
            move(PathMove.G1, 2, 0);
            move(PathMove.G3, 3, Parameters.Radius1);
            move(PathMove.G1, 4, 0);
            move(PathMove.G3, 5, _r2);
            move(PathMove.G1, 9, 0);
            move(PathMove.G1, 10, 0);
        }

        protected override void ToolPath(Action<PathMove, int, double> move)
        {
            move(PathMove.Start, 0, 0);
            FeedAct = FeedNormal;
            move(PathMove.G1, 1, 0);
            move(PathMove.G1, 2, 0);
            move(PathMove.G3, 3, Parameters.Radius1 - Parameters.PolomerBrusu);
            FeedAct = FeedZrych;
            move(PathMove.G1, 4, 0);
            move(PathMove.G3, 5, _r2 - Parameters.PolomerBrusu2);
            move(PathMove.G1, 9, 0);
            FeedAct = FeedForToothBack();
            move(PathMove.G1, 10, 0);
            FeedAct = FeedZrych;
            move(PathMove.G1, 11, 0);
        }
    }
}
