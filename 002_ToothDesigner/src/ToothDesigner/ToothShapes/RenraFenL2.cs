/*
 * Writes the MivatixL2 tooth into a CNC program as feed lines and arcs through PointsC. The tooth
 * spans from PointsN[1] to a point one Roztec further along angle 0.
 */
using CncView.Geometry;

namespace ToothDesigner.ToothShapes
{
    public class RenraFenL2 : RenraFen
    {
        public RenraFenL2() : base(Shape.MivatixL2, "Tooth L2")
        {
        }


        public override void CncGenerateToolTrajectory(CncView.CncLines program)
        {
            program.ZxLineG0(ToolTrajectoryStart);
            FeedAct = Parameters.BplFeed;
            program.ZxLineG1(PointsC[1], FeedAct);
            program.ZxLineG1(PointsC[2], FeedAct);
            // Both G3 arcs take Radius2 as their profile radius, reduced first by PolomerBrusu and
            // then by PolomerBrusu2.
            CncZxCircG3(program, PointsC[3], Parameters.Radius2 - Parameters.PolomerBrusu);
            FeedAct = Parameters.BplFeedR*Parameters.BplFeed;
            CncZxCircG3(program, PointsC[5], Parameters.Radius2 - Parameters.PolomerBrusu2);
            program.ZxLineG1(PointsC[6], FeedAct);
            // The arc turns the opposite way to the G3 arcs before it, and its radius adds
            // PolomerBrusu2 to Radius3C, giving 1.5 with Radius3C at 0 and the default
            // PolomerBrusu2.
            CncZxCircG2(program, PointsC[7], Parameters.Radius3C + Parameters.PolomerBrusu2);
            FeedAct = Parameters.BplFeed;
            program.ZxLineG1(PointsC[8], FeedAct);
            FeedAct = Parameters.BplFeedR*Parameters.BplFeed;
            program.ZxLineG1(PointsC[9], FeedAct);
        }


        public override Point2D EndPoint()
        {
            // With the L2 default Roztec of 10, the end lies 10 from PointsN[1] along angle 0.
            return Point2D.Move(ref PointsN[1], 0, Parameters.Roztec);
        }

        /// <summary>
        /// Scales only pitch, depth, face length, Radius1, Radius3 and back length.
        /// </summary>
        public override void Magnify(double k)
        {
            Parameters.Roztec *= k;
            Parameters.Hloubka *= k;
            Parameters.DelkaCela *= k;
            Parameters.Radius1 *= k;
            Parameters.Radius3 *= k;
            Parameters.DelkaTylu *= k;
        }


        public override Point2D StartPoint()
        {
            return PointsN[1];
        }
    }
}
