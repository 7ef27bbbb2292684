/*
 * Builds the L7 tooth. After the face and a short back are placed, the gullet centre is found
 * where a line parallel to the back meets a horizontal line, each Radius2 away, so the gullet
 * touches both. A corner circle of PolomerBrusu + Pridavek is then fitted between the face and the
 * gullet. Outline and ToolPath read _corner and these points, so CalculateToothPoints must run
 * first.
 */
using System;
using CncView.Geometry;
using ToothDesigner.Utilities;

namespace ToothDesigner.ToothShapes
{
    /// <summary>
    /// Shape L7: face, a corner of the wheel radius plus allowance, one round gullet of Radius2
    /// tangent to the bottom and to a straight back at the back angle.
    /// </summary>
    internal class ShapeL7 : ShapeBase
    {
        private double _corner;

        public ShapeL7(IToothParameters parameters)
            : base(ShapeType.Shape7, parameters)
        {
        }

        public override void CalculateToothPoints()
        {
            var p = Parameters;
            var a = FaceAngle;
            var b = BackAngle;
            StartPoints();
            CalculateFacePoints();
            // Passes 0.1 × Roztec where L1 passes DelkaTylu; for example, Roztec 20 gives 2. Only
            // PtsS[9] and PtsS[10] are read below.
            CalculateBackPoints(b, 0.1 * p.Roztec);

            // The back line runs at angle b, shifted Radius2 from PtsS[10] at b + Grad90. The
            // bottom line lies at y = -Hloubka + Radius2, so Hloubka 10 and Radius2 3 give y = -7.
            var back = new Line(Point2D.Move(PtsS[10], b + Grad90, p.Radius2), b);
            var bottom = new Line(new Point2D(0, -p.Hloubka + p.Radius2), 0);
            var centre2 = Line.Intersection(back, bottom);
            PtsS[5] = Point2D.Move(centre2, b - Grad90, p.Radius2);
            // This is the lowest point of the gullet, Radius2 straight below centre2 at y =
            // -Hloubka.
            PtsS[4] = new Point2D(centre2.X, -p.Hloubka);
            // A back start inside the arc is moved to the arc's end, so the back never runs
            // backwards.
            if (PtsS[9].X < PtsS[5].X)
            {
                PtsS[9] = PtsS[5];
                Offset(9, b + Grad90, p.PolomerBrusu2);
            }

            // The corner circle touches the face and lies inside the gullet circle.
            _corner = p.PolomerBrusu + Pridavek;
            var face = new Line(Point2D.Move(PtsS[1], a - Grad90, _corner), a - Math.PI);
            // The centre must lie Radius2 - _corner from centre2 (for example 5 - 3.2 = 1.8), so
            // the corner circle sits inside the gullet circle.
            var centre1 = Geometry.Intersection(face, centre2, p.Radius2 - _corner);
            PtsS[2] = Point2D.Move(centre1, a + Grad90, _corner);
            var alf = Math.Atan2(centre2.Y - centre1.Y, centre2.X - centre1.X);
            // Moving -_corner along alf puts PtsS[3] on the side away from centre2. Its distance
            // from centre2 is (Radius2 - _corner) + _corner = Radius2, so both circles touch
            // there.
            PtsS[3] = Point2D.Move(centre1, alf, -_corner);

            Offset(2, a - Grad90, p.PolomerBrusu);
            Offset(3, alf, p.PolomerBrusu);
            Offset(4, Grad90, p.PolomerBrusu2);
            Offset(5, b + Grad90, p.PolomerBrusu2);

            Check(!(PtsS[2].Y <= 0), PtsGeneratorMessage.GrWheelR1R2_CauseNegativeFaceLength);
            Check(p.PolomerBrusu2 > p.Radius2, PtsGeneratorMessage.GrWheelR2_gt_R2ofL7);
            FinishPoints();
        }

        /// <summary>
        /// Scales only Roztec, Hloubka and Radius2. _corner comes from PolomerBrusu + Pridavek and
        /// is not scaled.
        /// </summary>
        public override void Magnify(double k)
        {
            Parameters.Roztec *= k;
            Parameters.Hloubka *= k;
            Parameters.Radius2 *= k;
        }

        protected override void Outline(Action<PathMove, int, double> move)
        {
            move(PathMove.Start, 1, 0);
            move(PathMove.G1, 2, 0);
            move(PathMove.G3, 3, _corner);
            // The gullet is drawn as two arcs split at its lowest point 4. When PtsS[9] was set to
            // PtsS[5], the following 5 to 9 line has zero length.
            move(PathMove.G3, 4, Parameters.Radius2);
            move(PathMove.G3, 5, Parameters.Radius2);
            move(PathMove.G1, 9, 0);
            move(PathMove.G1, 10, 0);
        }

        protected override void ToolPath(Action<PathMove, int, double> move)
        {
            move(PathMove.Start, 0, 0);
            FeedAct = FeedNormal;
            move(PathMove.G1, 1, 0);
            move(PathMove.G1, 2, 0);
            move(PathMove.G3, 3, _corner - Parameters.PolomerBrusu);
            FeedAct = FeedZrych;
            // Point 3 got the PolomerBrusu offset and 4 the PolomerBrusu2 one, so each gullet part
            // shrinks by its own radius: Radius2 5 with PolomerBrusu 3 gives 2.
            move(PathMove.G3, 4, Parameters.Radius2 - Parameters.PolomerBrusu);
            move(PathMove.G3, 5, Parameters.Radius2 - Parameters.PolomerBrusu2);
            move(PathMove.G1, 9, 0);
            FeedAct = FeedForToothBack();
            move(PathMove.G1, 10, 0);
            FeedAct = FeedZrych;
            move(PathMove.G1, 11, 0);
        }
    }
}
