/*
 * Writes the MivatixL7 tooth into a CNC program through PointsC with three consecutive G3 arcs
 * between the opening and closing lines. Magnify rescales only Roztec, Hloubka and Radius2.
 */
using CncView.Geometry;

namespace ToothDesigner.ToothShapes
{
    public class RenraFenL7 : RenraFen
    {
        public RenraFenL7()
            : base(Shape.MivatixL7, "Tooth L7")
        {
        }


        public override void CncGenerateToolTrajectory(CncView.CncLines program)
        {
            program.ZxLineG0(ToolTrajectoryStart);
            FeedAct = Parameters.BplFeed;
            program.ZxLineG1(PointsC[1], FeedAct);
            program.ZxLineG1(PointsC[2], FeedAct);
            CncZxCircG3(program, PointsC[3], 0);
            FeedAct = Parameters.BplFeedR*Parameters.BplFeed;
            // The next two arcs both derive from Radius2, reduced in turn by PolomerBrusu and by
            // PolomerBrusu2; with the L7 defaults, Radius2 7 and both at 1.5, each arc gets 5.5.
            CncZxCircG3(program, PointsC[4], Parameters.Radius2 - Parameters.PolomerBrusu);
            CncZxCircG3(program, PointsC[5], Parameters.Radius2 - Parameters.PolomerBrusu2);
            program.ZxLineG1(PointsC[6], FeedAct);
            FeedAct = Parameters.BplFeed;
            program.ZxLineG1(PointsC[7], FeedAct);
            // The feed alternates: BplFeed to PointsC[7], then BplFeedR times BplFeed, 500 by
            // default, for the last line.
            FeedAct = Parameters.BplFeedR*Parameters.BplFeed;
            program.ZxLineG1(PointsC[8], FeedAct);
        }


        public override Point2D EndPoint()
        {
            return Point2D.Move(ref PointsN[1], 0, Parameters.Roztec);
        }

        public override void Magnify(double k)
        {
            Parameters.Roztec *= k;
            Parameters.Hloubka *= k;
            Parameters.Radius2 *= k;
        }


        public override Point2D StartPoint()
        {
            return PointsN[1];
        }
    }
}
