using System;
using CncView.Geometry;
using ToothDesigner.Utilities;

namespace ToothDesigner.ToothShapes
{
    /// <summary>
    /// Shape L2: face, one round bottom of Radius1 (at least the radius that reaches the depth
    /// from the face end), a convex arc of at most Radius3 and the back.
    /// </summary>
    internal class ShapeL2 : ShapeBase
    {
        private double _r2;
        private double _r3;

        public ShapeL2(IToothParameters parameters)
            : base(ShapeType.Shape2, parameters)
        {
        }

        public override void CalculateToothPoints()
        {
            var p = Parameters;
            StartPoints();
            var delkaTylu = p.DelkaTylu <= 0 ? 2 : p.DelkaTylu;
            // A face as long as the depth is cut to a fifth of the depth.
            var delkaCela = p.DelkaCela >= p.Hloubka ? 0.2 * p.Hloubka : p.DelkaCela;

            CalculateFacePoints();
            PtsS[2] = Point2D.Move(PtsS[1], FaceAngle + Math.PI, delkaCela);
            CalculateBackPoints(BackAngle, delkaTylu);

            // The smallest bottom radius that touches the face line at the depth; a smaller or zero
            // Radius1 is replaced by it and the face keeps a straight part before the bottom.
            var minRadius = (p.Hloubka + PtsS[2].Y) / (1 + Math.Cos(FaceAngle));
            var straightFace = p.Radius1 < minRadius || p.Radius1 <= 0;
            p.RadiusC1 = _r2 = straightFace ? minRadius : p.Radius1;
            var r3 = p.Radius3 <= 0 ? p.Roztec * 2.5 : p.Radius3;

            // The bottom circle passes through point 2 and touches the depth.
            var z = -p.Hloubka + _r2 - PtsS[2].Y;
            var centre = new Point2D(Math.Sqrt(_r2 * _r2 - z * z) + PtsS[2].X, -p.Hloubka + _r2);
            PtsS[3] = Point2D.Move(centre, -Grad90, _r2);
            PtsS[4] = PtsS[3];
            p.RadiusC3 = _r3 = CalculateConvexBack(centre, _r2, r3);

            if (straightFace)
                Offset(2, FaceAngle - Grad90, p.PolomerBrusu);
            else
                PtsT[2] = Geometry.Intersection(new Line(PtsT[1], FaceAngle - Math.PI), centre, _r2 - p.PolomerBrusu);
            Offset(3, Grad90, p.PolomerBrusu);
            Offset(4, Grad90, p.PolomerBrusu2);

            Check(double.IsNaN(centre.X), PtsGeneratorMessage.ShapeUnsufficientR1R2orFaceLength);
            Check(p.PolomerBrusu > _r2, PtsGeneratorMessage.GrWheelR1_gt_R1ofL2);
            Check(p.PolomerBrusu2 > _r2, PtsGeneratorMessage.GrWheelR2_gt_R1ofL2);
            Check(!(BackStartsAfterBottom && _r3 > 0), PtsGeneratorMessage.ShapeBackTooLongL2);
            FinishPoints();
        }

        public override void Magnify(double k)
        {
            Parameters.Roztec *= k;
            Parameters.Hloubka *= k;
            Parameters.DelkaCela *= k;
            Parameters.Radius1 *= k;
            Parameters.Radius3 *= k;
            Parameters.DelkaTylu *= k;
        }

        protected override void Outline(Action<PathMove, int, double> move)
        {
            move(PathMove.Start, 1, 0);
            move(PathMove.G1, 2, 0);
            move(PathMove.G3, 3, _r2);
            move(PathMove.G3, 5, _r2);
            move(PathMove.G1, 6, 0);
            move(PathMove.G2, 9, _r3);
            move(PathMove.G1, 10, 0);
        }

        protected override void ToolPath(Action<PathMove, int, double> move)
        {
            move(PathMove.Start, 0, 0);
            FeedAct = FeedNormal;
            move(PathMove.G1, 1, 0);
            move(PathMove.G1, 2, 0);
            move(PathMove.G3, 3, _r2 - Parameters.PolomerBrusu);
            FeedAct = FeedZrych;
            move(PathMove.G1, 4, 0);
            move(PathMove.G3, 5, _r2 - Parameters.PolomerBrusu2);
            move(PathMove.G1, 6, 0);
            move(PathMove.G2, 9, _r3 + Parameters.PolomerBrusu2);
            FeedAct = FeedForToothBack();
            move(PathMove.G1, 10, 0);
            FeedAct = FeedZrych;
            move(PathMove.G1, 11, 0);
        }
    }
}
