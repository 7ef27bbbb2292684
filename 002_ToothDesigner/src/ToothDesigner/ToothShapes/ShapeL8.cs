using System;
using CncView.Geometry;
using ToothDesigner.Utilities;

namespace ToothDesigner.ToothShapes
{
    /// <summary>
    /// Shape L8: face, a corner of the wheel radius plus allowance when a face length is set,
    /// fillet Radius1, bottom, concave Radius2, tangent line, convex Radius3 and the back. Radius2
    /// and Radius3 are derived from the gullet when not set, and shrunk together until they fit.
    /// </summary>
    internal class ShapeL8 : ShapeBase
    {
        /// <summary>
        /// Index of the point between the corner arc and the fillet.
        /// </summary>
        private const int Corner = 7;

        private double _delkaCela;
        private double _r1;
        private double _r2;
        private double _r3;

        public ShapeL8(IToothParameters parameters)
            : base(ShapeType.Shape8, parameters)
        {
        }

        public override void CalculateToothPoints()
        {
            var p = Parameters;
            var a = FaceAngle;
            var b = BackAngle;
            StartPoints();
            var tool = p.PolomerBrusu + Pridavek;
            var delkaTylu = p.DelkaTylu <= 0 ? 2 : p.DelkaTylu;
            // The wheel cannot grind a fillet tighter than itself plus the allowance.
            _r1 = Math.Max(p.Radius1, tool);
            _delkaCela = p.DelkaCela;

            CalculateFacePoints();
            if (_delkaCela != 0)
            {
                PtsS[2] = Point2D.Move(PtsS[1], a, -_delkaCela);
                var ss = Point2D.Move(PtsS[2], a - Grad90, tool);
                // A face that would take the wheel below the depth is shortened to fit, less 0.1.
                if (-ss.Y + tool > p.Hloubka)
                {
                    _delkaCela = (p.Hloubka - tool * (1 + Math.Cos(a))) / Math.Sin(a) - 0.1;
                    Check(_delkaCela < 0, PtsGeneratorMessage.ShapeR1CausesNegativeFaceLength);
                    PtsS[2] = Point2D.Move(PtsS[1], a, -_delkaCela);
                    ss = Point2D.Move(PtsS[2], a - Grad90, tool);
                }

                // The fillet centre lies Radius1 above the depth and Radius1 less the corner
                // radius from the corner centre ss.
                var pr = Geometry.Intersection(new Line(new Point2D(0, _r1 - p.Hloubka), 0), ss, _r1 - tool);
                var towardsCorner = Math.Atan2(ss.Y - pr.Y, ss.X - pr.X);
                PtsS[Corner] = Point2D.Move(pr, towardsCorner, _r1);
                PtsT[Corner] = Point2D.Move(pr, towardsCorner, _r1 - p.PolomerBrusu);
                PtsS[3] = new Point2D(pr.X, -p.Hloubka);
                Offset(2, a - Grad90, p.PolomerBrusu);
                Offset(3, Grad90, p.PolomerBrusu);
            }
            else
            {
                CalculateFilletPoints(_r1, p.Hloubka);
            }

            PtsS[4] = Point2D.Move(PtsS[3], 0, Math.Max(p.DelkaDna, 0));
            Offset(4, Grad90, p.PolomerBrusu2);
            CalculateBackPoints(b, delkaTylu);

            // Unset radii follow the run from the bottom to the back start, e.g. a run of 12.6
            // gives 3 and 15.
            var run = PtsS[9].X - PtsS[4].X;
            _r2 = p.Radius2 <= 0 ? 30.0 / 126 * run : p.Radius2;
            _r3 = p.Radius3 <= 0 ? 150.0 / 126 * run : p.Radius3;

            // Both radii shrink until a straight line fits between the two arcs; each step divides
            // by 1.01 times the overlap ratio, and the divisor accumulates.
            Point2D centre2, centre3;
            double distance;
            var n = 1.0;
            var steps = 0;
            do
            {
                _r2 /= n;
                _r3 /= n;
                centre2 = Point2D.Move(PtsS[4], Grad90, _r2);
                centre3 = Point2D.Move(PtsS[9], b - Grad90, _r3);
                distance = Point2D.Distance(centre2, centre3);
                n *= 1.01 * (_r2 + _r3) / distance;
            } while (!(_r2 + _r3 < distance) && ++steps < 1000);

            p.RadiusC1 = _r1;
            p.RadiusC2 = _r2;
            p.RadiusC3 = _r3;
            var delta = Math.Asin((centre3.Y - centre2.Y) / distance) + Math.Asin((_r2 + _r3) / distance);
            PtsS[5] = Point2D.Move(centre2, delta - Grad90, _r2);
            PtsS[6] = Point2D.Move(centre3, delta + Grad90, _r3);
            Offset(5, delta + Grad90, p.PolomerBrusu2);
            Offset(6, delta + Grad90, p.PolomerBrusu2);

            Check(p.PolomerBrusu > p.Radius1, PtsGeneratorMessage.GrWheelR1_gt_R1ofL8);
            Check(p.PolomerBrusu2 > _r1, PtsGeneratorMessage.GrWheelR2_gt_R1ofL8);
            Check(!(run > 0 && steps < 1000), PtsGeneratorMessage.ShapeBackTooLongL8);
            FinishPoints();
        }

        public override void Magnify(double k)
        {
            Parameters.Roztec *= k;
            Parameters.Hloubka *= k;
            Parameters.DelkaCela *= k;
            Parameters.Radius1 *= k;
            Parameters.DelkaDna *= k;
            Parameters.Radius2 *= k;
            Parameters.Radius3 *= k;
            Parameters.DelkaTylu *= k;
        }

        protected override void Outline(Action<PathMove, int, double> move)
        {
            move(PathMove.Start, 1, 0);
            move(PathMove.G1, 2, 0);
            if (_delkaCela != 0)
                move(PathMove.G3, Corner, Parameters.PolomerBrusu + Pridavek);
            move(PathMove.G3, 3, _r1);
            move(PathMove.G1, 4, 0);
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
            // The arcs and the bottom run at the rapid-profile feed.
            FeedAct = FeedZrych;
            if (_delkaCela != 0)
                move(PathMove.G3, Corner, Pridavek);
            move(PathMove.G3, 3, _r1 - Parameters.PolomerBrusu);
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
