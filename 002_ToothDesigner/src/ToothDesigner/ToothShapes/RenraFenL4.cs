/*
 * Writes the MivatixL4 tooth into a CNC program from PointsC as lines and two arcs; the line to
 * PointsC[4] is present only for a positive DelkaDna. Magnify rescales Roztec, Hloubka, DelkaCela,
 * Radius1, DelkaDna and DelkaTylu, and leaves the angles, Radius2C and the feeds as they are.
 */
using CncView.Geometry;

namespace ToothDesigner.ToothShapes
{
    public class RenraFenL4 : RenraFen
    {
        public RenraFenL4()
            : base(Shape.MivatixL4, "Tooth L4")
        {
        }


        public override void CncGenerateToolTrajectory(CncView.CncLines program)
        {
            program.ZxLineG0(ToolTrajectoryStart);
            FeedAct = Parameters.BplFeed;
            program.ZxLineG1(PointsC[1], FeedAct);
            program.ZxLineG1(PointsC[2], FeedAct);
            CncZxCircG3(program, PointsC[3], Parameters.Radius1 - Parameters.PolomerBrusu);
            FeedAct = Parameters.BplFeedR*Parameters.BplFeed;
            // A DelkaDna of zero or less drops this line, so the next arc follows straight from
            // PointsC[3]; SetupL4 sets DelkaDna to 0, so by default the line is skipped.
            if (Parameters.DelkaDna > 0)
            {
                program.ZxLineG1(PointsC[4], FeedAct);
            }
            CncZxCircG3(program, PointsC[5], Parameters.Radius2C - Parameters.PolomerBrusu2);
            program.ZxLineG1(PointsC[6], FeedAct);
            FeedAct = Parameters.BplFeed;
            program.ZxLineG1(PointsC[7], FeedAct);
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
            Parameters.DelkaCela *= k;
            Parameters.Radius1 *= k;
            Parameters.DelkaDna *= k;
            Parameters.DelkaTylu *= k;
        }


        public override Point2D StartPoint()
        {
            return PointsN[1];
        }
    }
}
