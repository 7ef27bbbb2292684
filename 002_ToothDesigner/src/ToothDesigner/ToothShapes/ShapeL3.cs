/*
 * Builds the L3 tooth points in PtsS and replays them as an outline and as a tool path. The fillet
 * and concave arc read Radius1 and Radius2 from the parameters at each call. The convex radius is
 * computed once per CalculateToothPoints into _r3 and RadiusC3, so Outline and ToolPath need that
 * call first.
 */
using System;
using CncView.Geometry;

namespace ToothDesigner.ToothShapes
{
    /// <summary>
    /// Shape L3: face, fillet Radius1, bottom, concave Radius2, a convex arc of at most Radius3
    /// and the back; built like L1 with the fillet taken from Radius1.
    /// </summary>
    internal class ShapeL3 : ShapeBase
    {
        private double _r3;

        public ShapeL3(IToothParameters parameters)
            : base(ShapeType.Shape3, parameters)
        {
        }

        public override void CalculateToothPoints()
        {
            var p = Parameters;
            StartPoints();
            CalculateFacePoints();
            CalculateFilletPoints(p.Radius1, p.Hloubka);
            PtsS[4] = Point2D.Move(PtsS[3], 0, p.DelkaDna);
            Offset(4, Grad90, p.PolomerBrusu2);
            var centre2 = Point2D.Move(PtsS[4], Grad90, p.Radius2);
            CalculateBackPoints(BackAngle, p.DelkaTylu);
            // Runs after centre2 and the back are placed, because it takes centre2 and Radius2.
            p.RadiusC3 = _r3 = CalculateConvexBack(centre2, p.Radius2, p.Radius3);

            Check(p.PolomerBrusu > p.Radius1, PtsGeneratorMessage.GrWheelR1_gt_R1ofL3);
            Check(p.PolomerBrusu2 > p.Radius2, PtsGeneratorMessage.GrWheelR2_gt_R2ofL3);
            // Compares PolomerBrusu2 with the computed _r3, not with Radius3, so it must follow
            // CalculateConvexBack.
            Check(p.PolomerBrusu2 > _r3, PtsGeneratorMessage.GrWheelR2_gt_R3ofL3);
            Check(!(BackStartsAfterBottom && _r3 > 0), PtsGeneratorMessage.ShapeBackTooLongL3);
            FinishPoints();
        }

        /// <summary>
        /// Radius1 and Radius2 take effect at once in Outline and ToolPath, which read them
        /// directly. _r3 keeps its old value until CalculateToothPoints runs again. For example, k
        /// 0.5 turns Radius2 8 into 4.
        /// </summary>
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
            move(PathMove.G3, 3, Parameters.Radius1);
            move(PathMove.G1, 4, 0);
            move(PathMove.G3, 5, Parameters.Radius2);
            move(PathMove.G1, 6, 0);
            // A G2 arc runs from 6 straight to 9; points 7 and 8 are not part of this outline.
            move(PathMove.G2, 9, _r3);
            move(PathMove.G1, 10, 0);
        }

        protected override void ToolPath(Action<PathMove, int, double> move)
        {
            move(PathMove.Start, 0, 0);
            FeedAct = FeedNormal;
            move(PathMove.G1, 1, 0);
            move(PathMove.G1, 2, 0);
            // The concave offset shrinks by the wheel radius: Radius1 4 with PolomerBrusu 3 gives
            // an arc of 1.
            move(PathMove.G3, 3, Parameters.Radius1 - Parameters.PolomerBrusu);
            FeedAct = FeedZrych;
            move(PathMove.G1, 4, 0);
            move(PathMove.G3, 5, Parameters.Radius2 - Parameters.PolomerBrusu2);
            move(PathMove.G1, 6, 0);
            move(PathMove.G2, 9, _r3 + Parameters.PolomerBrusu2);
            FeedAct = FeedForToothBack();
            move(PathMove.G1, 10, 0);
            FeedAct = FeedZrych;
            move(PathMove.G1, 11, 0);
        }
    }
}
