/*
 * Builds the MivatixL5 tooth path from one of seven move sequences over the same PointsC, picked
 * by Parameters.Metoda. GenerateToolTrajectory draws up to PocetPrujezdu passes, each shifted by
 * an offset that grows by the two increments, then derives GrotStart and GrotEnd from
 * ToolTrajectoryEnd. CncGenerateToolTrajectory writes only a single pass of the chosen sequence
 * into the CNC program.
 */
using System;
using CncView;
using CncView.Geometry;

namespace ToothDesigner.ToothShapes
{
    public class RenraFenL5 : RenraFen
    {
        /// <summary>
        /// Declaration order fixes each member's number, and those numbers are the Metoda values: 0
        /// selects JenTyl, and so on up to 6 for JenCelo.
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


        private const double Odskok = 0.3;


        public RenraFenL5()
            : base(Shape.MivatixL5, "Tooth L5")
        {
        }


        public override void CncGenerateToolTrajectory(CncLines program)
        {
            // Metoda is a double, so the cast truncates: 1.7 selects JenTylZpetne, and any value
            // outside 0 to 6 matches no case and writes nothing to the program.
            switch ((Method)Parameters.Metoda)
            {
                case Method.JenTyl:
                    Gen_CncToolTrajectory_JenTyl(program);
                    break;
                case Method.JenTylZpetne:
                    Gen_CncToolTrajectory_JenTylZpetne(program);
                    break;
                case Method.CeloTyl:
                    Gen_CncToolTrajectory_CeloTyl(program);
                    break;
                case Method.CeloTylZpetne:
                    Gen_CncToolTrajectory_CeloTylZpetne(program);
                    break;
                case Method.TylCelo:
                    Gen_CncToolTrajectory_TylCelo(program);
                    break;
                case Method.TylZpetneCelo:
                    Gen_CncToolTrajectory_TylZpetneCelo(program);
                    break;
                case Method.JenCelo:
                    Gen_CncToolTrajectory_JenCelo(program);
                    break;
            }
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
            Parameters.DelkaTylu *= k;
        }


        public override Point2D StartPoint()
        {
            return PointsN[1];
        }


        protected override void GenerateToolTrajectory()
        {
            double x = 0;
            double z = 0;

            ToolTrajectory.Elements.Clear();
            // PocetPrujezdu is a double, so a fractional count rounds up: 2.5 runs passes 0, 1 and
            // 2. Zero or less runs no pass, yet the Grot points and the two AddFunc calls below
            // still run.
            for (int cykl = 0; cykl < Parameters.PocetPrujezdu; cykl++)
            {
                Point2D offset = new Point2D(x, z);
                switch ((Method)Parameters.Metoda)
                {
                    case Method.JenTyl:
                        GenToolTrajectory_JenTyl(offset);
                        break;
                    case Method.JenTylZpetne:
                        GenToolTrajectory_JenTylZpetne(offset);
                        break;
                    case Method.CeloTyl:
                        GenToolTrajectory_CeloTyl(offset);
                        break;
                    case Method.CeloTylZpetne:
                        GenToolTrajectory_CeloTylZpetne(offset);
                        break;
                    case Method.TylCelo:
                        GenToolTrajectory_TylCelo(offset);
                        break;
                    case Method.TylZpetneCelo:
                        GenToolTrajectory_TylZpetneCelo(offset);
                        break;
                    case Method.JenCelo:
                        GenToolTrajectory_JenCelo(offset);
                        break;
                }
                // With VisibleCycles off, only the first pass is generated, at offset zero.
                if (!VisibleCycles)
                {
                    break;
                }
                // The offset's first coordinate shrinks by InkrementZ and its second by
                // InkrementX; with the defaults 0.01 and 0.02, the second pass uses (-0.01,
                // -0.02).
                x -= Parameters.InkrementZ;
                z -= Parameters.InkrementX;
            }
            GrotStart = Point2D.Move(ref ToolTrajectoryEnd, 0, -Parameters.Roztec);
            // UhelTylu is converted from degrees to radians, and GrotEnd sits at distance
            // -(Odjehleni + Vyjezd) from GrotStart, for example -2 with Odjehleni 0 and Vyjezd 2.
            GrotEnd = Point2D.Move(ref GrotStart, Math.PI*Parameters.UhelTylu/180, -Parameters.Odjehleni - Parameters.Vyjezd);
            ToolTrajectory.AddFunc(ToolTrajectoryStart, (int)ElementEn.MRRapid);
            ToolTrajectory.AddFunc(ToolTrajectoryEnd, (int)ElementEn.MRLine);
        }


        /// <summary>
        /// Feeds only to PointsC[1] and from PointsC[5] to PointsC[6], with rapids through 2, 3, 7
        /// and 4 in between.
        /// </summary>
        private void Gen_CncToolTrajectory_CeloTyl(CncLines program)
        {
            program.ZxLineG0(ToolTrajectoryStart);
            FeedAct = Parameters.BplFeed;
            program.ZxLineG1(PointsC[1], FeedAct);
            program.ZxLineG0(PointsC[2]);
            program.ZxLineG0(PointsC[3]);
            program.ZxLineG0(PointsC[7]);
            program.ZxLineG0(PointsC[4]);
            program.ZxLineG0(PointsC[5]);
            program.ZxLineG1(PointsC[6], FeedAct);
        }


        /// <summary>
        /// Like CeloTyl, but the second feed runs the other way, from PointsC[6] to PointsC[5],
        /// before the rapids to 4 and 7.
        /// </summary>
        private void Gen_CncToolTrajectory_CeloTylZpetne(CncLines program)
        {
            program.ZxLineG0(ToolTrajectoryStart);
            FeedAct = Parameters.BplFeed;
            program.ZxLineG1(PointsC[1], FeedAct);
            program.ZxLineG0(PointsC[2]);
            program.ZxLineG0(PointsC[3]);
            program.ZxLineG0(PointsC[6]);
            program.ZxLineG1(PointsC[5], FeedAct);
            program.ZxLineG0(PointsC[4]);
            program.ZxLineG0(PointsC[7]);
        }


        /// <summary>
        /// Has a single feed move, to PointsC[1], and then leaves by rapids to PointsC[2] and
        /// PointsC[3].
        /// </summary>
        private void Gen_CncToolTrajectory_JenCelo(CncLines program)
        {
            program.ZxLineG0(ToolTrajectoryStart);
            FeedAct = Parameters.BplFeed;
            program.ZxLineG1(PointsC[1], FeedAct);
            program.ZxLineG0(PointsC[2]);
            program.ZxLineG0(PointsC[3]);
        }


        /// <summary>
        /// Has a single feed move, from PointsC[5] to PointsC[6], with rapids before and after it.
        /// </summary>
        private void Gen_CncToolTrajectory_JenTyl(CncLines program)
        {
            program.ZxLineG0(ToolTrajectoryStart);
            FeedAct = Parameters.BplFeed;
            program.ZxLineG0(PointsC[5]);
            program.ZxLineG1(PointsC[6], FeedAct);
            program.ZxLineG0(PointsC[7]);
        }


        /// <summary>
        /// Reverses JenTyl: it feeds from PointsC[6] to PointsC[5] and then leaves by rapids
        /// through 4 and 7.
        /// </summary>
        private void Gen_CncToolTrajectory_JenTylZpetne(CncLines program)
        {
            program.ZxLineG0(ToolTrajectoryStart);
            FeedAct = Parameters.BplFeed;
            program.ZxLineG0(PointsC[6]);
            program.ZxLineG1(PointsC[5], FeedAct);
            program.ZxLineG0(PointsC[4]);
            program.ZxLineG0(PointsC[7]);
        }


        /// <summary>
        /// FeedAct is set only after the first rapids, which take no feed; both feed moves, 5 to 6
        /// and 0 to 1, then use BplFeed.
        /// </summary>
        private void Gen_CncToolTrajectory_TylCelo(CncLines program)
        {
            program.ZxLineG0(ToolTrajectoryStart);
            program.ZxLineG0(PointsC[4]);
            program.ZxLineG0(PointsC[5]);
            FeedAct = Parameters.BplFeed;
            program.ZxLineG1(PointsC[6], FeedAct);
            program.ZxLineG0(PointsC[0]);
            program.ZxLineG1(PointsC[1], FeedAct);
            program.ZxLineG0(PointsC[2]);
            program.ZxLineG0(PointsC[3]);
        }


        /// <summary>
        /// The first feed runs straight from the trajectory start to PointsC[5], with no rapid to
        /// PointsC[6] first; the feed from PointsC[0] to PointsC[1] then follows as in TylCelo.
        /// </summary>
        private void Gen_CncToolTrajectory_TylZpetneCelo(CncLines program)
        {
            program.ZxLineG0(ToolTrajectoryStart);
            FeedAct = Parameters.BplFeed;
            program.ZxLineG1(PointsC[5], FeedAct);
            program.ZxLineG0(PointsC[4]);
            program.ZxLineG0(PointsC[7]);
            program.ZxLineG0(PointsC[0]);
            program.ZxLineG1(PointsC[1], FeedAct);
            program.ZxLineG0(PointsC[2]);
            program.ZxLineG0(PointsC[3]);
        }
    }
}
