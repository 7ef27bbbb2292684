using System;
using CncView.Geometry;

namespace ToothDesigner.ToothShapes
{
    /// <summary>
    /// Shape L6: face, fillet Radius1, bottom, concave Radius2 tangent to the bottom and to a
    /// straight back at the back angle.
    /// </summary>
    internal class ShapeL6 : ShapeBase
    {
        private double _r2;

        public ShapeL6(IToothParameters parameters)
            : base(ShapeType.Shape6, parameters)
        {
        }

        public override void CalculateToothPoints()
        {
            var p = Parameters;
            var b = BackAngle;
            StartPoints();
            var depth = Math.Max(p.Hloubka, p.Radius1);

            CalculateFacePoints();
            CalculateFilletPoints(p.Radius1, depth);
            CalculateBackPoints(b, 0.1 * p.Roztec);

            // The largest bottom-to-back radius: the run between point 3 and the foot of the
            // back at the depth, divided by tan(b/2), less 0.1. Larger radii are cut to it.
            var maxRadius = (PtsS[10].X - depth / Math.Tan(b) - PtsS[3].X) / Math.Tan(0.5 * b) - 0.1;
            _r2 = p.Radius2 <= 0 || p.Radius2 > maxRadius ? maxRadius : p.Radius2;
            p.RadiusC2 = _r2;

            var back = new Line(Point2D.Move(PtsS[10], b + Grad90, _r2), b);
            var bottom = new Line(new Point2D(0, -depth + _r2), 0);
            var centre2 = Line.Intersection(back, bottom);
            PtsS[4] = Point2D.Move(centre2, -Grad90, _r2);
            PtsS[5] = Point2D.Move(centre2, b - Grad90, _r2);
            Offset(4, Grad90, p.PolomerBrusu2);
            Offset(5, b + Grad90, p.PolomerBrusu2);

            Check(p.PolomerBrusu > p.Radius1, PtsGeneratorMessage.GrWheelR1_gt_R1ofL6);
            Check(p.PolomerBrusu2 > p.Radius1, PtsGeneratorMessage.GrWheelR2_gt_R1ofL6);
            Check(p.Radius2 > maxRadius, PtsGeneratorMessage.ShapeR2ofL6TooBig);
            // The wheel's R1 part must not reach past the fillet, which turns through 90 degrees
            // plus the face angle.
            Check(p.UhelNapojeniR1R2 > 90 + p.UhelCela, PtsGeneratorMessage.GrWheelR1R2AngleTooBig);
            FinishPoints();
        }

        public override void Magnify(double k)
        {
            Parameters.Roztec *= k;
            Parameters.Hloubka *= k;
            Parameters.Radius1 *= k;
            Parameters.Radius2 *= k;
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
