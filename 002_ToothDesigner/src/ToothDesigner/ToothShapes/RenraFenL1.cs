/*
 * Writes the MivatixL1 tooth into a CNC program by walking the precomputed PointsC in order with
 * lines and arcs. The tooth runs from PointsN[1] to a point one Roztec further on, and Magnify
 * rescales the lengths and radii in Parameters that later generation reads.
 */
using CncView.Geometry;

namespace ToothDesigner.ToothShapes
{
    public class RenraFenL1 : RenraFen
    {
        public RenraFenL1()
            : base(Shape.MivatixL1, "Tooth L1")
        {
        }


        public override void CncGenerateToolTrajectory(CncView.CncLines program)
        {
            program.ZxLineG0(ToolTrajectoryStart);
            FeedAct = Parameters.BplFeed;
            program.ZxLineG1(PointsC[1], FeedAct);
            program.ZxLineG1(PointsC[2], FeedAct);
            // The arc radius is the profile radius minus PolomerBrusu; with the L1 defaults,
            // Radius1 1.6 and PolomerBrusu 1.5, the arc is programmed with 0.1.
            CncZxCircG3(program, PointsC[3], Parameters.Radius1 - Parameters.PolomerBrusu);
            // From here the feed is BplFeedR times BplFeed, so the defaults 2 and 250 give 500
            // against 250 for the first segments.
            FeedAct = Parameters.BplFeedR*Parameters.BplFeed;
            program.ZxLineG1(PointsC[4], FeedAct);
            CncZxCircG3(program, PointsC[5], Parameters.Radius2 - Parameters.PolomerBrusu2);
            program.ZxLineG1(PointsC[6], FeedAct);
            CncZxCircG2(program, PointsC[7], Parameters.Radius3C + Parameters.PolomerBrusu2);
            FeedAct = Parameters.BplFeed;
            program.ZxLineG1(PointsC[8], FeedAct);
            FeedAct = Parameters.BplFeedR*Parameters.BplFeed;
            program.ZxLineG1(PointsC[9], FeedAct);
        }


        public override Point2D EndPoint()
        {
            return Point2D.Move(ref PointsN[1], 0, Parameters.Roztec);
        }


        /// <summary>
        /// The angles and the machine settings are left unscaled.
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


        public override Point2D StartPoint()
        {
            return PointsN[1];
        }
    }
}
