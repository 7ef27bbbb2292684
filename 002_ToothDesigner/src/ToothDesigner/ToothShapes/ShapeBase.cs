/*
 * Holds the geometry and output steps shared by all tooth shapes. Factory picks the concrete shape
 * by ShapeType, and its CalculateToothPoints fills PtsS and PtsT. GenWinterAndGrot then derives
 * the grot, face, back, approach and winter points from PtsT. The same moves can be drawn into an
 * XyzPart, replayed through an Interpolator, or written as CNC lines; GenerateCncProgram writes
 * the header, then GenerateCncTooth, then GenerateCncEnd. The Cnc move helpers share CncLastPoint
 * to drop moves shorter than CncMinimumDistance. Each feed move writes FeedAct, which SetFeeds and
 * GenerateCncTooth change along the way.
 */
using System;
using System.Collections.Generic;
using CncView.Geometry;
using CncView.XyzDrawing;
using CncView.XyzDrawing.Elements;

namespace ToothDesigner.ToothShapes
{
    /// <remarks>
    /// Corresponds to OpMovement in the Pascal code.
    /// </remarks>
    internal abstract partial class ShapeBase
    {
        /// <summary>
        /// Codes collected in PtsGenMessages when point generation meets a geometric conflict; a
        /// single entry is enough to make CheckSanity fail. Numbering starts at 1, so no code
        /// equals the enum default of 0.
        /// </summary>
        public enum PtsGeneratorMessage
        {
            GrWheelR1R2_CauseNegativeFaceLength = 1,
            GrWheelR1_gt_R2ofL1,
            GrWheelR1_gt_R1ofL2,
            GrWheelR2_gt_R1ofL2,
            GrWheelR1R2AngleTooBig,
            GrWheelR1_gt_R1ofL3,
            GrWheelR2_gt_R2ofL3,
            GrWheelR2_gt_R3ofL3,
            GrWheelR1_gt_R1ofL4,
            GrWheelR2_gt_R1ofL4,
            GrWheelR1_gt_R1ofL6,
            GrWheelR2_gt_R1ofL6,
            GrWheelR2_gt_R2ofL7,
            GrWheelR1_gt_R1ofL8,
            GrWheelR2_gt_R1ofL8,
            ShapeR1CausesNegativeFaceLength,
            ShapeUnsufficientR1R2orFaceLength,
            ShapeR2ofL6TooBig,
            ShapeBackTooLongL1,
            ShapeBackTooLongL2,
            ShapeBackTooLongL3,
            ShapeBackTooLongL5,
            ShapeBackTooLongL8,
        }

        /// <summary>
        /// Axes named in a CNC move; the move helpers in this class always pass Ax_ZX.
        /// </summary>
        public enum AxList
        {
            Ax_Z,
            Ax_X,
            Ax_ZX
        }

        /// <summary>
        /// Context of a CNC move; the move helpers in this class always pass InTooth.
        /// </summary>
        public enum MoveMode
        {
            InMachine,
            InTooth /* Rapid line during tooth motion */
        }

        /// <summary>
        /// Public constant, not used in the program.
        /// </summary>
        public const int BmsG0Y = 2;

        /// <summary>
        /// Length of PtsS and PtsT; CheckSanity scans every slot of both arrays, not only the ones
        /// a shape uses.
        /// </summary>
        private const int MaxPoints = 20;
        /// <summary>
        /// Length of WinterP; CalculateWinterToothPoints fills indices 0 to 4.
        /// </summary>
        private const int ZimniPoints = 5;
        protected const double Pridavek = 0.1; /* Prídavek na brúsním kotouci pro jemné dokončení (x průměr) [mm]   */
        /// <remarks>
        /// Corresponds to PoleBod and PoleBod variables in Pascal code that are used only during CNC 
        /// program generation
        /// </remarks>
        private Point2D ZimniStart;
        /// <summary>
        /// ZimniStart must be set before CalculateWinterToothPoints runs, because that method reads
        /// it to compute ZimniEnd; GenWinterAndGrot keeps this order.
        /// </summary>
        private Point2D ZimniEnd;
        /// <summary>
        /// Last position written by the Cnc move helpers. CncToStartMove sets it unconditionally;
        /// the other helpers measure the next move from it.
        /// </summary>
        private Point2D CncLastPoint;
        /// <summary>
        /// A move closer than this to CncLastPoint is not written, for example a 0.005 step after
        /// the previous point.
        /// </summary>
        private const double CncMinimumDistance = 0.01;
        /// <summary>
        /// Corner points of the winter notch, built around the origin by
        /// CalculateWinterToothPoints.
        /// </summary>
        protected readonly Point2D[] WinterP = new Point2D[ZimniPoints];
        /// <summary>
        /// Filled during point generation; CheckSanity treats any entry as failure.
        /// </summary>
        public List<PtsGeneratorMessage> PtsGenMessages { get; } = new List<PtsGeneratorMessage>();

        /// <summary>
        /// Point set whose entry 1, shifted by one pitch, gives EndPoint; CheckSanity bounds it
        /// like PtsT.
        /// </summary>
        protected readonly Point2D[] PtsS = new Point2D[MaxPoints];

        /// <summary>
        /// Point set from which GenWinterAndGrot takes the trajectory start (0), face (1, 2), back
        /// (9, 10) and trajectory end (11), so a shape must fill at least 12 entries before that
        /// call.
        /// </summary>
        protected readonly Point2D[] PtsT = new Point2D[MaxPoints];

        protected ShapeBase(ShapeType shapeType, IToothParameters parameters)
        {
            Parameters = parameters;
            ShapeType = shapeType;
        }

        /// <summary>
        /// Feed written with every G1 and arc move; SetFeeds resets it to FeedNormal, and
        /// GenerateCncTooth switches it to FeedZrych for deburring.
        /// </summary>
        public double FeedAct { get; protected set; }

        public double FeedNormal { get; protected set; }

        public double FeedZrych { get; protected set; }

        /// <summary>
        /// Both grot points lie one pitch back from PtsT[11]; InterpolateOdjehleni and the
        /// deburring CNC step move between them.
        /// </summary>
        public Point2D GrotEnd { get; protected set; }

        public Point2D GrotStart { get; protected set; }

        public Point2D NajizdeniStart { get; protected set; }

        public Point2D CeloStart { get; protected set; }

        public Point2D CeloEnd { get; protected set; }

        public Point2D TylStart { get; protected set; }

        public Point2D TylEnd { get; protected set; }

        /// <summary>
        /// Contains the start of the winter part of the tooth.
        /// </summary>
        public Point2D NajizdeniStartW { get; protected set; }

        public Point2D NajizdeniEndW { get; protected set; }

        public IToothParameters Parameters { get; }

        public ShapeType ShapeType { get; }

        /// <summary>
        /// Set to PtsT[11] by GenWinterAndGrot.
        /// </summary>
        protected Point2D ToolTrajectoryEnd { get; set; }

        /// <summary>
        /// Set to true by GenerateCncTooth after a winter tooth or a deburring pass, then passed to
        /// AkcePoNabrouseni; nothing here sets it back to false.
        /// </summary>
        public bool ToolTrajectoryEndsNearFace { get; set; }

        /// <summary>
        /// Set to PtsT[0] by GenWinterAndGrot; the interpolation starts here and the CNC approach
        /// targets it.
        /// </summary>
        public Point2D ToolTrajectoryStart { get; set; }

        /// <summary>
        /// Only its X value is used here; it is passed to the CNC header, end and subroutine
        /// writers.
        /// </summary>
        public Point2D ToothZMin { get; protected set; }

        /// <remarks>
        /// Corresponds to GenTooth in the Pascal code.
        /// </remarks>
        public static ShapeBase Factory(ShapeType shapeType, IToothParameters parameters)
        {
            // Any ShapeType outside Shape0 to Shape8 throws instead of returning null.
            switch (shapeType)
            {
            case ShapeType.Shape0:
                return new ShapeL0(parameters);
            case ShapeType.Shape1:
                return new ShapeL1(parameters);
            case ShapeType.Shape2:
                return new ShapeL2(parameters);
            case ShapeType.Shape3:
                return new ShapeL3(parameters);
            case ShapeType.Shape4:
                return new ShapeL4(parameters);
            case ShapeType.Shape5:
                return new ShapeL5(parameters);
            case ShapeType.Shape6:
                return new ShapeL6(parameters);
            case ShapeType.Shape7:
                return new ShapeL7(parameters);
            case ShapeType.Shape8:
                return new ShapeL8(parameters);
            default:
                throw new ArgumentOutOfRangeException(nameof(shapeType), shapeType, null);
            }
        }

        /// <summary>
        /// Must fill PtsS and PtsT; Redraw, Validate and GenWinterAndGrot read them afterwards.
        /// </summary>
        public abstract void CalculateToothPoints();

        public abstract void Magnify(double k);

        /// <remarks>
        /// Corresponds to CncZacatek from the Pascal code.
        /// </remarks>
        public void CncZacatek(CncLines program)
        {
            // Passes 1 only when PrvniPostrk is set and the blade is not circular; otherwise it
            // passes 0.
            var prvniPostrk = (Parameters.PrvniPostrk && !Parameters.CircularBlade) ? 1 : 0;
            program.Zacatek(Parameters, prvniPostrk, ToothZMin.X);
        }

        /// <remarks>
        /// Corresponds to ZimniZub from the Pascal code.
        ///
        /// ZimniP[ 5 ] => WinterP 
        /// najizdeni_zub_zimniP( true )
        /// ZimniStartAbs => ZimniStart
        /// Point2D ZimniOut => ZimniEnd
        /// </remarks>
        private void CalculateWinterToothPoints()
        {
            // Converts the complement of UhelCela to radians, for example UhelCela 20 gives 70
            // degrees, about 1.2217 rad.
            var uhelCela = Math.PI * (90 - Parameters.UhelCela) / 180.0;
            var uhelTylu = Math.PI * Parameters.UhelTylu / 180.0;
            // Origin shifted by -ZimniSirka at angle 0.
            WinterP[0] = Point2D.Move(new Point2D(), 0, -Parameters.ZimniSirka);
            // The length along the face line is ZimniHloubka divided by the sine of the angle, so
            // its vertical part equals ZimniHloubka, for example 2 / sin 70° ≈ 2.128.
            WinterP[3] = Point2D.Move(new Point2D(), uhelCela, -Parameters.ZimniHloubka / Math.Sin(uhelCela));

            // PolomerBrusu / tan(angle/2) is the distance from a corner to the points where a
            // circle of wheel radius touches both sides, for example 3 / tan 35° ≈ 4.285. Adding
            // it to -ZimniSirka moves WinterP[2] back from the bottom corner by that amount.
            WinterP[2] = Point2D.Move(WinterP[3], 0, -Parameters.ZimniSirka + Parameters.PolomerBrusu / Math.Tan(uhelCela / 2));

            // The wheel centre lies one radius above WinterP[2]; WinterP[1] is the point of that
            // circle at angle π/2 + face angle, where the rounding meets the face line.
            var centre = Point2D.Move(WinterP[2], Math.PI / 2, Parameters.PolomerBrusu);
            WinterP[1] = Point2D.Move(centre, Math.PI / 2 + uhelCela, Parameters.PolomerBrusu);

            // WinterP[4] is where the face-angle line through WinterP[0] crosses the back-angle
            // line through the origin.
            var line1 = new Line(WinterP[0], uhelCela);
            var line2 = new Line(new Point2D(), uhelTylu);
            WinterP[4] = Line.Intersection(line1, line2);

            // ZimniEnd is where the face-angle line from ZimniStart reaches the height
            // -(ZimniHloubka - PolomerBrusu), one wheel radius above the notch bottom.
            line1 = new Line(ZimniStart, uhelCela);
            line2 = new Line(new Point2D(0, -(Parameters.ZimniHloubka - Parameters.PolomerBrusu)), 0);
            ZimniEnd = Line.Intersection(line1, line2);
        }

        /// <summary>
        /// With Odjehleni &gt; 0 this adds a rapid move to GrotStart, a feed move to GrotEnd, and a
        /// rapid move back to GrotStart's height. AddLineF is the same call that
        /// InterpolateZxLineG0 uses for rapid moves.
        /// </summary>
        public void InterpolateOdjehleni(Interpolator interpolator)
        {
            /* Porezani buriny		*/
            if (Parameters.Odjehleni > 0)
            {
                interpolator.AddLineF(GrotStart);
                interpolator.AddLine(GrotEnd);
                interpolator.AddLineF(new Point2D(GrotEnd.X, GrotStart.Y));
            }
        }

        /// <summary>
        /// Each pass draws three copies of the tooth, at -Roztec, 0 and +Roztec, together with
        /// their winter points. Each further pass is shifted by -InkrementZ and -InkrementX; for
        /// example, pass 2 with Roztec 10 draws at Z -10-InkrementZ, -InkrementZ and 10-InkrementZ.
        /// Without visibleCycles, only the first pass is drawn. With PocetPrujezdu 0 the part stays
        /// empty.
        /// </summary>
        public XyzPart DrawToothShapeFull(bool visibleCycles)
        {

            var part = new XyzPart(new ToothElementManager(), "ToothShape");

            var cycZ = 0.0;
            var cycX = 0.0;
            part.Elements.Clear();

            for (var pass = 0; pass < Parameters.PocetPrujezdu; ++pass) /* vykresleni prvotniho a vsechny cykly */
            {
                for (var ii = -1; ii <= 1; ++ii)
                {
                    var absOffsetZ = ii * Parameters.Roztec;
                    var offsetSrc = new Point2D(absOffsetZ + cycZ, cycX);
                    DrawToothShape(part, offsetSrc);
                    DrawWinterToothPoints(part, offsetSrc);
                }
                if (!visibleCycles)
                    break;
                cycZ -= Parameters.InkrementZ;
                cycX -= Parameters.InkrementX;
            }

            return part;
        }

        /// <remarks>
        /// Corresponds to CncGen from the Pascal code.
        /// </remarks>
        public void GenerateCncProgram(CncLines target)
        {
            /* Vypocet geometrie zubu */
            var posun = new Point2D(0, 0);

            // The order matters: first line, header, cycle start, spindle and coolant, then the
            // conditional approach block, the tooth, and the end with its subroutines.
            target.PrvniRadek(Parameters.PrgNum, Parameters.ProgramName);
            CncZacatek(target);
            target.ZacatekCyklu();

            target.SpusteniVretena(Parameters);
            target.SpusteniChlazeni(Parameters);

            // PodejZub and the CisloRadku assignment are written inside the block opened with this
            // jump template; the block closes when the using ends.
            using (target.OtevriBlok("IF BIN(512) THEN GOTO {0}"))
            {
                target.PodejZub(this, Parameters, ToolTrajectoryStart, ToothZMin.X);
                target.CisloRadku = 50;
            }

            GenerateCncTooth(target, posun);
            GenerateCncEnd(target);
        }

        /// <summary>
        /// Writes the grinding of this tooth, from the pass cycle to the wheel leaving the tooth.
        /// </summary>
        public void GenerateCncTooth(CncLines target, Point2D posun)
        {
            // The value returned here is handed back to CyklusZubuPo after the trajectory.
            var savedRetractY = target.CyklusZubuPred(Parameters);

            target.FeedModificationEnabled = true;
            // Pass 1 feeds apply to the main trajectory; pass 2 feeds, which depend on
            // FeedProfile, apply to CyklusZubuPo, and pass 1 is then restored for the steps that
            // follow.
            SetFeeds(1);
            CncGenerateToolTrajectory(target, posun);

            SetFeeds(2);
            target.CyklusZubuPo(this, Parameters, savedRetractY, posun);
            SetFeeds(1);

            target.Zkoseni(this);

            // The winter tooth is ground only when width, depth and cycle count are all nonzero.
            if (Parameters.ZimniSirka != 0 && Parameters.ZimniHloubka != 0 && Parameters.ZimniCyklu != 0)
            {
                CncGenerateWinterTooth(target, posun);
                ToolTrajectoryEndsNearFace = true;
            }
            if (Parameters.Odjehleni != 0)
            {
                // Deburring runs at the rapid feed; FeedAct is set back to FeedNormal before the
                // closing actions.
                FeedAct = FeedZrych;
                target.IsoKodSrazeniGrotu(GrotStart, GrotEnd, FeedAct, posun);
                ToolTrajectoryEndsNearFace = true;
            }

            FeedAct = FeedNormal;

            target.AkcePoNabrouseni(Parameters, ToolTrajectoryEndsNearFace, ToothZMin.X);
        }

        /// <summary>
        /// Writes the end of the main program, the subroutines and the end-of-file mark.
        /// </summary>
        public void GenerateCncEnd(CncLines target)
        {
            target.PridejRadek("R10=R10+1 R200=R200+1 R201=R201+1");
            // Konec closes the main program; the subroutines and helper fragments follow it in the
            // file, with the end-of-file mark last.
            target.Konec(Parameters, ToothZMin.X);

            /* Podprogram */
            target.PodprogramPodaniZubu(this, Parameters, ToolTrajectoryStart, ToothZMin.X);
            target.PodprogramPromazani(Parameters, ToothZMin.X);
            target.PodprogramOrovnani(Parameters, ToothZMin.X);
            target.PodprogramMazaniAOrovnani(Parameters, ToothZMin.X);

            target.PomocnePodprogramy();
            target.PodprogramNastaveniParametruBrusu(Parameters);
            target.PodprogramNastaveniParametruZubu(Parameters);

            target.FragmentNajizdeniZubu(this, Parameters);

            target.ZnackaKonceSouboru();
        }

        /// <remarks>
        /// Corresponds to SanityCheck from the Pascal code, while simply returning
        /// true here checks whether everything is fine in comparison to original false.
        /// </remarks>
        public bool CheckSanity()
        {
            // Fails on any NaN coordinate, on |X| above 4 × Roztec or |Y| above 4 × Hloubka in
            // either array, or on any collected message. For example, with Roztec 10, X = 40
            // passes and X = 40.5 fails. Returns true when nothing failed.
            var failed = false;

            foreach (var pt in PtsS)
            {
                failed |= double.IsNaN(pt.X);
                failed |= double.IsNaN(pt.Y);
                failed |= Math.Abs(pt.X) > Parameters.Roztec * 4;
                failed |= Math.Abs(pt.Y) > Parameters.Hloubka * 4;
            }

            foreach (var pt in PtsT)
            {
                failed |= double.IsNaN(pt.X);
                failed |= double.IsNaN(pt.Y);
                failed |= Math.Abs(pt.X) > Parameters.Roztec * 4;
                failed |= Math.Abs(pt.Y) > Parameters.Hloubka * 4;
            }

            failed |= PtsGenMessages.Count > 0;

            return !failed;
        }

        /// <remarks>
        /// Corresponds to InterpolaceBrouseni from the Pascal code.
        /// </remarks>
        public void InterpolateToolTrajectoryFull(Interpolator interpolator)
        {
            // Places the interpolator at ToolTrajectoryStart first, so the shape's own trajectory
            // starts from that point.
            interpolator.SetPosition(ToolTrajectoryStart);
            InterpolateToolTrajectory(interpolator);
        }

        protected void DrawToStartMove(XyzPart part, Point2D pos, string str)
        {
            part.AddStart(pos, str);
        }

        protected void DrawZxLineG0(XyzPart part, Point2D pos, string str)
        {
            part.AddFastLine(pos, str);
        }

        protected void DrawZxLineG1(XyzPart part, Point2D pos, string str)
        {
            part.AddLine(pos, str);
        }

        /// <summary>
        /// A radius of zero or below is drawn as a straight line; the interpolate and CNC arc
        /// helpers use the same fallback.
        /// </summary>
        protected void DrawZxCircG2(XyzPart part, Point2D pos, double r, string str)
        {
            if (r > 0)
                part.AddArc(pos, r, ArcElement.ArcPlane.Zx, ArcElement.ArcDir.Cw, str);
            else
                part.AddLine(pos, str);
        }

        protected void DrawZxCircG3(XyzPart part, Point2D pos, double r, string str)
        {
            if (r > 0)
                part.AddArc(pos, r, ArcElement.ArcPlane.Zx, ArcElement.ArcDir.Ccw, str);
            else
                part.AddLine(pos, str);
        }

        protected void InterpolateToStartMove(Interpolator interpolator, Point2D pos)
        {
            interpolator.AddLine(pos);
        }

        protected void InterpolateZxLineG0(Interpolator interpolator, Point2D pos)
        {
            interpolator.AddLineF(pos);
        }

        protected void InterpolateZxLineG1(Interpolator interpolator, Point2D pos)
        {
            interpolator.AddLine(pos);
        }

        protected void InterpolateZxCircG2(Interpolator interpolator, Point2D pos, double r)
        {
            if (r > 0)
                interpolator.AddArc(pos, r, ArcElement.ArcDir.Cw);
            else
                interpolator.AddLine(pos);
        }

        protected void InterpolateZxCircG3(Interpolator interpolator, Point2D pos, double r)
        {
            if (r > 0)
                interpolator.AddArc(pos, r, ArcElement.ArcDir.Ccw);
            else
                interpolator.AddLine(pos);
        }

        /// <summary>
        /// Written without the distance check; it resets CncLastPoint, so the following moves are
        /// measured from this point.
        /// </summary>
        protected void CncToStartMove(CncLines program, Point2D pos)
        {
            program.LineG0(AxList.Ax_ZX, MoveMode.InTooth, pos, "");
            CncLastPoint = pos;
        }

        /// <remarks>
        /// Corresponds to CncSrc_G0 from the Pascal code.
        /// </remarks>
        protected void CncZxLineG0(CncLines program, Point2D pos)
        {
            /* continue only if the movement is above minimum distance */
            if (Point2D.Distance(pos, CncLastPoint) >= CncMinimumDistance)
            {
                program.LineG0(AxList.Ax_ZX, MoveMode.InTooth, pos, "");
                CncLastPoint = pos;
            }
        }

        /// <remarks>
        /// Corresponds to CncSrc_G1_NoCheck from the Pascal code.
        /// </remarks>
        protected void CncZxLineG1(CncLines program, Point2D pos)
        {
            /* continue only if the movement is above minimum distance */
            if (Point2D.Distance(pos, CncLastPoint) >= CncMinimumDistance)
            {
                program.LineG1(AxList.Ax_ZX, MoveMode.InTooth, pos, FeedAct, "");
                CncLastPoint = pos;
            }
        }

        /// <remarks>
        /// Corresponds to CncSrc_G2 from the Pascal code.
        /// </remarks>
        protected void CncZxCircG2(CncLines program, Point2D pos, double r)
        {
            /* continue only if the movement is above minimum distance */
            if (Point2D.Distance(pos, CncLastPoint) < CncMinimumDistance)
                return;

            // A radius of zero or below becomes a straight G1 move at FeedAct.
            if (r <= 0)
            {
                program.LineG1(AxList.Ax_ZX, MoveMode.InTooth, pos, FeedAct, "");
                CncLastPoint = pos;
                return;
            }

            // Scales the feed by r / (r - PolomerBrusu) for a clockwise arc; for example, FeedAct
            // 100, r 10 and wheel radius 2 give 100 × 10 / 8 = 125.
            var feedArc = FeedAct * r / (r - Parameters.PolomerBrusu);
            program.ArcG2(MoveMode.InTooth, pos, r, feedArc, "");
            CncLastPoint = pos;
        }

        /// <remarks>
        /// Corresponds to CncSrc_G3 from the Pascal code.
        /// </remarks>
        protected void CncZxCircG3(CncLines program, Point2D pos, double r)
        {
            /* continue only if the movement is above minimum distance */
            if (Point2D.Distance(pos, CncLastPoint) < CncMinimumDistance)
                return;

            if (r <= 0)
            {
                program.LineG1(AxList.Ax_ZX, MoveMode.InTooth, pos, FeedAct, "");
                CncLastPoint = pos;
                return;
            }

            // For a counter-clockwise arc the divisor is r + PolomerBrusu; the same numbers give
            // 100 × 10 / 12 ≈ 83.3.
            var feedArc = FeedAct * r / (r + Parameters.PolomerBrusu);
            program.ArcG3(MoveMode.InTooth, pos, r, feedArc, "");
            CncLastPoint = pos;
        }

        /// <remarks>
        /// Corresponds to Rychlosublt_zpet from the Pascal code.
        /// </remarks>
        protected double FeedForToothBack()
        {
            // Standard, VerySpecial and any other profile give FeedNormal; EndsErased, EndsSpecial
            // and AlwaysSpecial give FeedZrych.
            double result;
            switch (Parameters.FeedProfile)
            {
            case FeedProfile.Standard:
                result = FeedNormal;
                break;
            case FeedProfile.EndsErased:
            case FeedProfile.EndsSpecial:
            case FeedProfile.AlwaysSpecial:
                result = FeedZrych;
                break;
            default:
                result = FeedNormal;
                break;
            }

            return result;
        }

        /// <summary>
        /// Only passes 1 and 2 change the normal and rapid feeds; every pass, any other value
        /// included, then sets FeedAct to the normal feed.
        /// </summary>
        public void SetFeeds(int pass)
        {
            // For example, with BplFeed 200 and BplFeedR 1.5, pass 1 gives normal 200 and rapid
            // 300. Pass 2 with EndsSpecial gives 300 for both, and with VerySpecial gives 600 for
            // both.
            switch (pass)
            {
            case 1:
                FeedNormal = Parameters.BplFeed;
                FeedZrych = Parameters.BplFeedR * Parameters.BplFeed;

                break;
            case 2:
                switch (Parameters.FeedProfile)
                {
                case FeedProfile.Standard:
                case FeedProfile.EndsErased:
                    FeedNormal = Parameters.BplFeed;
                    FeedZrych = Parameters.BplFeedR * Parameters.BplFeed;

                    break;
                case FeedProfile.EndsSpecial:
                case FeedProfile.AlwaysSpecial:
                    FeedNormal = FeedZrych = Parameters.BplFeedR * Parameters.BplFeed;

                    break;
                case FeedProfile.VerySpecial:
                    FeedNormal = FeedZrych = Parameters.BplFeedR * Parameters.BplFeed * 2;

                    break;
                default:
                    FeedNormal = Parameters.BplFeed;
                    FeedZrych = Parameters.BplFeedR * Parameters.BplFeed;

                    break;
                }

                break;
            }
            // The moves read FeedAct, so each pass starts with its normal feed.
            FeedAct = FeedNormal;
        }

        /// <summary>
        /// Turns a direction angle by -π/2, giving the perpendicular direction.
        /// </summary>
        protected double KolmoK(double uhel)
        {
            return uhel - Math.PI / 2;
        }

        /// <remarks>
        /// Corresponds to GenWinterAndGrot from the Pascal code.
        /// </remarks>
        protected void GenWinterAndGrot()
        {
            var uhelCela = Math.PI * (90 - Parameters.UhelCela) / 180.0;
            var uhelTylu = Math.PI * Parameters.UhelTylu / 180.0;

            // ZimniStart must be set before CalculateWinterToothPoints, which uses it for
            // ZimniEnd.
            ToolTrajectoryStart = PtsT[0];
            ZimniStart = ToolTrajectoryStart;

            CalculateWinterToothPoints();

            ToolTrajectoryEnd = PtsT[11];

            /* Srazeni hrubu */
            GrotStart = Point2D.Move(PtsT[11], 0, -Parameters.Roztec);
            // GrotEnd lies at back angle UhelTylu from GrotStart, at a distance of -(Odjehleni +
            // Vyjezd).
            GrotEnd = Point2D.Move(GrotStart, Math.PI * Parameters.UhelTylu / 180.0, -(Parameters.Odjehleni + Parameters.Vyjezd));

            // The back points come from PtsT[10] and PtsT[9], shifted one pitch back like the
            // grot.
            TylStart = Point2D.Move(PtsT[10], 0, -Parameters.Roztec);
            TylEnd = Point2D.Move(PtsT[9], 0, -Parameters.Roztec);

            CeloStart = PtsT[1];
            CeloEnd = PtsT[2];

            // The approach start is where the back line through TylEnd meets the face line through
            // CeloEnd.
            var line1 = new Line(TylEnd, uhelTylu);
            var line2 = new Line(CeloEnd, uhelCela);
            NajizdeniStart = Line.Intersection(line1, line2);

            // The winter approach points are ZimniStart and ZimniEnd, shifted by -ZimniSirka.
            NajizdeniStartW = Point2D.Move(ZimniStart, 0, -Parameters.ZimniSirka);
            NajizdeniEndW = Point2D.Move(ZimniEnd, 0, -Parameters.ZimniSirka);
        }

        /// <remarks>
        /// Corresponds to UroceniPoledni... from the Pascal code.
        /// </remarks>
        public virtual Point2D EndPoint()
        {
            // Redraw adds this offset to place each following tooth.
            return Point2D.Move(PtsS[1], 0, Parameters.Roztec);
        }
    }
}
