using System;
using CncView.Geometry;

namespace ToothDesigner.ToothShapes
{
    /// <summary>
    /// Shape L5: a straight face and a straight back, ground separately; Metoda (0 to 6) chooses
    /// which of them are ground, in which order and direction.
    /// </summary>
    internal class ShapeL5 : ShapeBase
    {
        /// <summary>
        /// The order matches Metoda values 0 to 6.
        /// </summary>
        private enum Method
        {
            JenTyl,
            JenTylZpetne,
            CeloTyl,
            CeloTylZpetne,
            TylCelo,
            TylZpetneCelo,
            JenCelo
        }

        /// <summary>
        /// Step of the wheel away from a ground flank before the rapid return.
        /// </summary>
        private const double Odskok = 0.3;

        // Wheel-centre points of the older version's numbering: 0 approach, 1 face end, 2 and 3
        // their retract points, 4 back start retract, 5 back start, 6 back exit, 7 back exit
        // retract, with the back points one pitch back.
        private const int C0 = 0, C1 = 2, C2 = 3, C3 = 4, C4 = 5, C5 = 7, C6 = 8, C7 = 6;

        private double _r2;
        private double _r3;

        public ShapeL5(IToothParameters parameters)
            : base(ShapeType.Shape5, parameters)
        {
        }

        public override void CalculateToothPoints()
        {
            var p = Parameters;
            StartPoints();
            var delkaTylu = p.DelkaTylu <= 0 ? 2 : p.DelkaTylu;
            var delkaCela = p.DelkaCela >= p.Hloubka ? 0.2 * p.Hloubka : p.DelkaCela;

            CalculateFacePoints();
            PtsS[2] = Point2D.Move(PtsS[1], FaceAngle + Math.PI, delkaCela);
            Offset(2, FaceAngle - Grad90, p.PolomerBrusu);
            CalculateBackPoints(BackAngle, delkaTylu);

            // The outline's bottom only shows the gullet: one arc through the face end that
            // touches the depth, and a convex arc to the back.
            var minRadius = (p.Hloubka + PtsS[2].Y) / (1 + Math.Cos(FaceAngle));
            _r2 = (p.Radius1 < minRadius || p.Radius1 <= 0) ? minRadius : p.Radius1;
            var z = -p.Hloubka + _r2 - PtsS[2].Y;
            var centre = new Point2D(Math.Sqrt(_r2 * _r2 - z * z) + PtsS[2].X, -p.Hloubka + _r2);
            PtsS[3] = Point2D.Move(centre, -Grad90, _r2);
            PtsS[4] = PtsS[3];
            _r3 = CalculateConvexBack(centre, _r2, p.Radius3 <= 0 ? 2.5 * p.Roztec : p.Radius3);

            PtsT[C5] = Point2D.Move(PtsT[9], 0, -p.Roztec);
            PtsT[C6] = Point2D.Move(PtsT[11], 0, -p.Roztec);
            PtsT[C2] = Point2D.Move(PtsT[C1], 0, Odskok);
            PtsT[C3] = Point2D.Move(PtsT[C0], 0, Odskok);
            PtsT[C4] = Point2D.Move(PtsT[C5], Grad90, Odskok);
            PtsT[C7] = Point2D.Move(PtsT[C6], Grad90, Odskok);

            Check(!BackStartsAfterBottom, PtsGeneratorMessage.ShapeBackTooLongL5);
            FinishPoints();

            // The path of the chosen method gives the start and end.
            int first = -1, last = 0;
            ToolPath((move, i, r) =>
            {
                if (first < 0)
                    first = i;
                last = i;
            });
            ToolTrajectoryStart = PtsT[Math.Max(first, 0)];
            ToolTrajectoryEnd = PtsT[last];
        }

        public override void Magnify(double k)
        {
            Parameters.Roztec *= k;
            Parameters.Hloubka *= k;
            Parameters.DelkaCela *= k;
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

        /// <summary>
        /// A Metoda outside 0 to 6 gives no moves at all.
        /// </summary>
        protected override void ToolPath(Action<PathMove, int, double> move)
        {
            var face = FeedNormal;
            var back = FeedForToothBack();

            void Path(params int[] points)
            {
                // Entries are PtsT indices of rapid moves; a complemented index (~i) is a feed
                // move, at the face feed on the face and the back feed on the back.
                move(PathMove.Start, points[0], 0);
                for (var i = 1; i < points.Length; i++)
                {
                    if (points[i] < 0)
                    {
                        FeedAct = ~points[i] == C1 ? face : back;
                        move(PathMove.G1, ~points[i], 0);
                    }
                    else
                    {
                        move(PathMove.G0, points[i], 0);
                    }
                }
            }

            switch ((Method)Parameters.Metoda)
            {
            case Method.JenTyl:
                Path(C4, C5, ~C6, C7);
                break;
            case Method.JenTylZpetne:
                Path(C7, C6, ~C5, C4, C7);
                break;
            case Method.CeloTyl:
                Path(C0, ~C1, C2, C3, C7, C4, C5, ~C6);
                break;
            case Method.CeloTylZpetne:
                Path(C0, ~C1, C2, C3, C6, ~C5, C4, C7);
                break;
            case Method.TylCelo:
                Path(C7, C4, C5, ~C6, C0, ~C1, C2, C3);
                break;
            case Method.TylZpetneCelo:
                Path(C6, ~C5, C4, C7, C0, ~C1, C2, C3);
                break;
            case Method.JenCelo:
                Path(C0, ~C1, C2, C3);
                break;
            }
        }
    }
}
