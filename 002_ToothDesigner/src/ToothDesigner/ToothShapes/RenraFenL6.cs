/*
 * Writes the MivatixL6 tooth into a CNC program through PointsC with the same moves as L4: an
 * optional line to PointsC[4] when DelkaDna is positive, and a second arc using Radius2C. Magnify
 * rescales only Roztec, Hloubka, Radius1 and Radius2.
 */
using CncView.Geometry;

namespace ToothDesigner.ToothShapes
{
    public class RenraFenL6 : RenraFen
    {
        public RenraFenL6()
            : base(Shape.MivatixL6, "Tooth L6")
        {
        }


        public override void CncGenerateToolTrajectory(CncView.CncLines program)
        {
            program.ZxLineG0(ToolTrajectoryStart);
            FeedAct = Parameters.BplFeed;
            program.ZxLineG1(PointsC[1], FeedAct);
            program.ZxLineG1(PointsC[2], FeedAct);
            // With the L6 defaults, Radius1 1.6 and PolomerBrusu 1.5, this arc is programmed with
            // radius 0.1.
            CncZxCircG3(program, PointsC[3], Parameters.Radius1 - Parameters.PolomerBrusu);
            FeedAct = Parameters.BplFeedR*Parameters.BplFeed;
            // SetupL6 sets DelkaDna to 0, so by default this line is left out and the arc to
            // PointsC[5] follows straight from PointsC[3].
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
            Parameters.Radius1 *= k;
            Parameters.Radius2 *= k;
        }


        public override Point2D StartPoint()
        {
            return PointsN[1];
        }
    }
}
