/*
 * Produces the MivatixL3 tooth program and extent from the base class's precomputed points. Its
 * path has only straight moves and a single feed rate, and Magnify scales just the four lengths
 * Roztec, Hloubka, DelkaCela and DelkaTylu.
 */
using CncView.Geometry;

namespace ToothDesigner.ToothShapes
{
    public class RenraFenL3 : RenraFen
    {
        private const double Odskok = 0.3;


        public RenraFenL3()
            : base(Shape.MivatixL3, "Tooth L3")
        {
        }


        public override void CncGenerateToolTrajectory(CncView.CncLines program)
        {
            program.ZxLineG0(ToolTrajectoryStart);
            FeedAct = Parameters.BplFeed;
            program.ZxLineG1(PointsC[1], FeedAct);
            program.ZxLineG1(PointsC[2], FeedAct);
            // The last two moves are rapids, so BplFeed applies only to the moves to PointsC[1]
            // and PointsC[2].
            program.ZxLineG0(PointsC[3]);
            program.ZxLineG0(PointsC[4]);
        }


        public override Point2D EndPoint()
        {
            return Point2D.Move(ref PointsN[1], 0, Parameters.Roztec);
        }

        public override void Magnify(double k)
        {
            Parameters.Roztec = Parameters.Roztec*k;
            Parameters.Hloubka = Parameters.Hloubka*k;
            Parameters.DelkaCela = Parameters.DelkaCela*k;
            Parameters.DelkaTylu = Parameters.DelkaTylu*k;
        }


        public override Point2D StartPoint()
        {
            return PointsN[1];
        }
    }
}
