/*
 * Holds the data and logic shared by every tooth shape: up to MaxTooth parameter sets, one of them
 * active, and the geometry a subclass derives from it. Update rebuilds the drawn parts in a fixed
 * order: tooth points, tooth outline, tool path, then the return path. Cnc writes a whole numbered
 * CNC program from the active set, emitting the main tooth cycle first and then subroutines placed
 * at fixed line numbers that the CALL lines jump to. Subclasses supply the point geometry, the
 * tool path and the per-pass trajectory block; the protected points, centres and feed fields are
 * the state passed between these steps.
 */
namespace ToothDesigner.ToothShapes
{
    using System.Collections.Generic;

    using CncView.Geometry;
    using CncView.XyzDrawing;
    using CncView.XyzDrawing.Elements;

    public abstract class RenraFen
    {
        private const int C_CALL_OROV = 3000;

        private const int C_CALL_PODEJ = 2000;

        private const int C_CALL_PROMAZ = 900;

        private const int C_PAS = 100;

        private const int C_PRG_OROV = 990;

        private const int C_SETUP_NUL = 1000;

        private const int Cyklus1 = 100;

        protected const int MaxPoints = 20;

        /// <summary>
        /// Count of parameter sets each shape owns; ActiveTooth must stay between 0 and MaxTooth -
        /// 1, or Parameters throws from the list indexer.
        /// </summary>
        public const int MaxTooth = 10;

        protected const double Pridavek = 0.0;

        public int PrgNum;

        private readonly List<RenraFenParams> _parameters = new List<RenraFenParams>(MaxTooth);

        private bool _circularBlade;

        public int ActiveTooth { get; set; }

        public IReadOnlyList<RenraFenParams> AllParameters => this._parameters.AsReadOnly();

        public bool CircularBlade
        {
            get => this._circularBlade;

            set
            {
                this._circularBlade = value;
                // The blade diameter input is enabled only for circular blades, in every parameter
                // set, since the blade is the same whichever tooth is active.
                foreach (var parameters in this._parameters)
                    parameters.SetEnable(ToothParameter.PrumerKotouce, value);
            }
        }

        public XyzPart HelpTrajectory { get; }

        public Machine Machine { get; set; }

        /// <summary>
        /// Every generator and CNC writer reads the active set through this property, so changing
        /// ActiveTooth switches which tooth all later output describes.
        /// </summary>
        public RenraFenParams Parameters => this._parameters[this.ActiveTooth];

        protected Point2D Center1;

        protected Point2D Center2;

        protected Point2D Center3;

        protected double DrawToothDist;

        protected double FeedAct;

        protected bool FeedModificationEnabled;

        protected Point2D GrotEnd;

        protected Point2D GrotStart;

        protected Point2D Offset;

        /// <summary>
        /// PointsC entries are offset by the grinding radius from the matching PointsN entries;
        /// subclasses use indices below MaxPoints, RenraFenL8 up to 9.
        /// </summary>
        protected Point2D[] PointsC = new Point2D[MaxPoints];

        protected Point2D[] PointsN = new Point2D[MaxPoints];

        public XyzPart SafetyCircle { get; }

        protected Point2D ToolTrajectoryEnd;

        protected Point2D ToolTrajectoryStart;

        public XyzPart ToolTrajectory { get; }

        public XyzPart ToothShape { get; }

        public bool VisibleCycles { get; set; }

        protected RenraFen(Shape shape, string name)
        {
            for (var i = 0; i < MaxTooth; i++)
            {
                // Each set gets the shape name plus its index, e.g. "Tooth L8,0" through "Tooth
                // L8,9".
                this._parameters.Add(new RenraFenParams(shape, string.Format("{0},{1}", name, i)));
            }

            this.PrgNum = 1;
            this.ToothShape = new XyzPart(new ToothElementManager(), nameof(this.ToothShape));
            this.ToolTrajectory = new XyzPart(new ToothElementManager(), nameof(this.ToolTrajectory));
            this.HelpTrajectory = new XyzPart(new ToothElementManager(), nameof(this.HelpTrajectory));
            this.SafetyCircle = new XyzPart(new ToothElementManager(), nameof(this.SafetyCircle))
            {
                PointsVisible = false,
                VectorsVisible = false
            };
        }

        /// <summary>
        /// The order matters: CncZacatek sets the line number to C_PAS that CncKonec loops back to,
        /// and the three subroutines are written after the main cycle at 900, 2000 and 3000, the
        /// numbers the CALL lines name.
        /// </summary>
        public CncLines Cnc()
        {
            var program = new CncLines(this.Machine.OpenCom, this.Machine.CloseCom);
            program.Header(this.PrgNum, this.Parameters.Name);
            this.CncZacatek(program);
            this.CncCallPodaniZubu(program);
            this.CncCyklusZubu(program);
            this.CncSrazeniGrotu(program);
            this.CncKonec(program);
            this.CncSubrPromazani(program);
            this.CncSubrPodejZub(program);
            this.CncSubrOrovnani(program);
            program.EndMark();
            return program;
        }

        /// <summary>
        /// nStart is taken before the comment and the trajectory, so the jumps back repeat the
        /// whole subclass block. With PocetPrujezdu above 1, R5 is set to one less than the pass
        /// count and each repeat lowers R2 and R3 by InkrementZ and InkrementX, the same steps
        /// GenerateToothShape subtracts when it draws successive passes.
        /// </summary>
        public void CncCyklusZubu(CncLines program)
        {
            program.AddCncLine("G54 T1 R2=R8 R3=R9");
            if (this.Parameters.PocetPrujezdu > 1)
            {
                program.AddCncLine($"R5={this.Parameters.PocetPrujezdu - 1}");
            }

            var nStart = program.LineNumber;
            program.Comment($"Grind {this.Parameters.Name}");
            this.CncGenerateToolTrajectory(program);
            program.AddCncLine($"IF BIN512 THEN GOTO {nStart}");
            if (this.Parameters.PocetPrujezdu > 1)
            {
                program.AddCncLine($"GOTO {program.LineNumber + 3} !R5");
                program.AddCncLine("R2=R2-{0:PS} R3=R3-{1:PS}", this.Parameters.InkrementZ, this.Parameters.InkrementX);
                program.AddCncLine($"GOTO {nStart}");
            }

            program.Comment("-----------------");
        }

        public abstract void CncGenerateToolTrajectory(CncLines program);

        /// <summary>
        /// R10, R200 and R201 are raised once per tooth; R200 and R201 are compared with CP31 and
        /// CP39 in CncCallOrovnaniAMazani, and R200 is reset in the oiling subroutine.
        /// </summary>
        public void CncKonec(CncLines program)
        {
            program.AddCncLine("R10=R10+1 R200=R200+1 R201=R201+1");
            if (this.Parameters.SnizeniSudychEn)
            {
                program.AddCncLine("R4=(R4^1)");
            }

            // A tooth count of 99999 or more forces R1 to 1, while CncZacatek otherwise sets R1 to
            // the count minus one.
            if (this.Parameters.PocetZubu >= 99999)
            {
                program.AddCncLine("R1=1");
            }

            program.AddCncLine("M80");
            // With 100 or more teeth the oiling and dressing call is placed before the jump back,
            // so it is checked on every tooth; with fewer it comes after the loop and runs only
            // once at the end.
            if (this.Parameters.PocetZubu >= 100)
            {
                this.CncCallOrovnaniAMazani(program);
            }

            // Jumps back to the line numbered C_PAS, where CncZacatek starts the tooth cycle.
            program.AddCncLine($"GOTO {C_PAS} R1");
            if (this.Parameters.PocetZubu < 100)
            {
                this.CncCallOrovnaniAMazani(program);
            }

            program.AddCncLine("G53 T0 G0 X(HLIMIT(X))");
            program.AddCncLine("M5 M15 M62");
            program.AddCncLine("M30");
        }

        /// <summary>
        /// zd is one more than the pitch and rz one less than the blade radius; aa = zd / rz is the
        /// angle whose arc on radius rz has length zd. Example: Roztec 9, PrumerKotouce 202 gives
        /// zd 10, rz 100, aa 0.1 rad, cX ≈ 9.983, cZ ≈ -0.500, so the G3 arc back to 0,0 sweeps
        /// about 10 mm of blade edge.
        /// </summary>
        public void CncPodejZub(CncLines program)
        {
            var zd = this.Parameters.Roztec + 1;
            var rz = (this.Parameters.PrumerKotouce / 2) - 1;
            var aa = zd / rz;
            var cX = rz * System.Math.Sin(aa);
            var cZ = -rz * (1 - System.Math.Cos(aa));

            program.Comment("New " + this.Parameters.Name);
            program.AddCncLine("M62 G55 T2 G60");
            // The relative GOTO offsets here and below count the lines emitted between the jump
            // and its target, so adding or removing an emitted line shifts where they land.
            program.AddCncLine($"IF !BIN(520) THEN GOTO {program.LineNumber + 6}");
            program.ZxLineGx("G0", zd, 0.0);
            program.ZxLineGx("G0", cX, cZ);
            program.AddCncLine("M61 M43");
            program.ZxArc("G3", 0, 0, rz, 5000);
            program.AddCncLine($"GOTO {program.LineNumber + 4}");
            program.AddCncLine("G0 X0 Z((R6+1)*{0:PS}+1)", this.Parameters.Roztec);
            program.AddCncLine("M61 M43");
            program.AddCncLine("G0 X0 Z(R6*{0:PS})", this.Parameters.Roztec);
            program.AddCncLine("M63");
            program.AddCncLine("TI 0.001*CP51");
            program.AddCncLine("M60 M41 R6=0");
            program.Comment("-----------------");
        }

        /// <summary>
        /// Skipped only when Odjehleni is exactly 0; otherwise feeds along the same GrotStart to
        /// GrotEnd segment that GenerateTrajectoryEnd draws, at whatever FeedAct the tool path last
        /// set.
        /// </summary>
        public void CncSrazeniGrotu(CncLines program)
        {
            if (this.Parameters.Odjehleni == 0.0)
            {
                return;
            }

            program.Comment("Laepphase");
            program.ZxLineG0(this.GrotStart);
            program.ZxLineG1(this.GrotEnd, this.FeedAct);
            program.XLineG0(this.GrotStart.Y);
            program.Comment("-----------------");
        }

        /// <summary>
        /// Written only when the machine has Orovnavac, the same condition under which
        /// CncCallOrovnaniAMazani emits the CALL to this line number, so the call and its target
        /// stay paired.
        /// </summary>
        public void CncSubrOrovnani(CncLines program)
        {
            if (!this.Machine.Orovnavac)
            {
                return;
            }

            program.LineNumber = C_CALL_OROV;
            program.AddCncLine($"CALL% {C_PRG_OROV}");
            program.AddCncLine("M17");
            program.Comment("-----------------");
        }

        /// <summary>
        /// Always written, since its call is decided at run time by the R200 and CP31 check.
        /// </summary>
        public void CncSubrPromazani(CncLines program)
        {
            program.LineNumber = C_CALL_PROMAZ;
            program.Comment("Oiling movement");
            program.AddCncLine("G53 T0 G60");
            program.AddCncLine("G0 X(HLIMIT(X))");
            program.AddCncLine("G0 Z(LLIMIT(Z))");
            program.AddCncLine("G0 Z(HLIMIT(Z))");
            program.AddCncLine("R200=0");
            program.AddCncLine("G55 T2 G0 Z{0:PS}", this.Parameters.Roztec + 1);
            program.AddCncLine("M17");
            program.Comment("-----------------");
        }

        /// <summary>
        /// Enabling feed modification here makes every later CncZxCircG2/G3 call scale the feed by
        /// arc radius. The program stops with an error when CP49 or CP32 differ from PolomerBrusu
        /// or PolomerBrusu2.
        /// </summary>
        public void CncZacatek(CncLines program)
        {
            this.FeedModificationEnabled = true;
            program.AddCncLine("IF (CP49!={0:PS}) THEN ERROR\"Wrong stone radius !\"", this.Parameters.PolomerBrusu);
            program.AddCncLine("IF (CP32!={0:PS}) THEN ERROR\"Wrong stone rad. 2 !\"", this.Parameters.PolomerBrusu2);
            program.AddCncLine("M60");
            program.AddCncLine("G53 T0 G0 X(HLIMIT(X))");
            program.AddCncLine("G55 T2 G0 Z{0:PS}", this.Parameters.Roztec + 1);
            program.AddCncLine("G55 T2 G0 X0");

            if (this.Parameters.ZapnoutChl)
            {
                program.AddCncLine("M13");
            }

            // R6 starts at 1 only when PrvniPostrk is set and the blade isn't circular; e.g.
            // PocetZubu 50 gives R11=50, R1=49.
            var firstPass = (this.Parameters.PrvniPostrk && !this.CircularBlade) ? 1 : 0;
            program.AddCncLine($"R11={this.Parameters.PocetZubu} R1=R11-1 R6={firstPass} R4=1 R10=0");

            program.AddCncLine("M80");
            program.LineNumber = C_PAS;
            program.Comment(" Tooth cycle begin ");
            program.M3(this.Parameters.MsBrusu);
        }

        public virtual Point2D EndPoint() => new Point2D(0, 0);

        /// <summary>
        /// For PrgNum 1 the result begins "%1 " followed by the tooth name wrapped in the machine's
        /// comment delimiters.
        /// </summary>
        public string Gen_CncHeader() => $"%{this.PrgNum} {this.Machine.OpenCom}{this.Parameters.Name}{this.Machine.CloseCom}";

        public abstract void GenToothShapeXyz(XyzPart part, Point2D off);

        public abstract void Magnify(double k);

        public virtual Point2D StartPoint() => new Point2D(0, 0);

        /// <summary>
        /// Each step reads fields the step before it writes, such as ToolTrajectoryEnd used by
        /// GenerateTrajectoryEnd, so the order must be kept.
        /// </summary>
        public void Update()
        {
            this.GenerateToothPoints();
            this.GenerateToothShape();
            this.GenerateToolTrajectory();
            this.GenerateTrajectoryEnd();
        }

        /// <summary>
        /// For a G2 arc the feed is scaled by r / (r - PolomerBrusu): FeedAct 100, r 10,
        /// PolomerBrusu 5 gives 200, and the result is then clamped to VMinMmM through VMaxMmM.
        /// </summary>
        protected void CncZxCircG2(CncLines program, Point2D pos, double r)
        {
            double feed;
            if (this.FeedModificationEnabled)
            {
                feed = this.FeedAct * r / (r - this.Parameters.PolomerBrusu);
            }
            else
            {
                feed = this.FeedAct;
            }

            if (feed < this.Machine.VMinMmM)
            {
                feed = this.Machine.VMinMmM;
            }

            if (feed > this.Machine.VMaxMmM)
            {
                feed = this.Machine.VMaxMmM;
            }

            program.ZxCircG2(pos, r, feed);
        }

        /// <summary>
        /// For a G3 arc the scale is r / (r + PolomerBrusu): FeedAct 100, r 10, PolomerBrusu 5
        /// gives about 66.7; r 0 gives 0, which is raised to VMinMmM.
        /// </summary>
        protected void CncZxCircG3(CncLines program, Point2D pos, double r)
        {
            double feed;
            if (this.FeedModificationEnabled)
            {
                feed = this.FeedAct * r / (r + this.Parameters.PolomerBrusu);
            }
            else
            {
                feed = this.FeedAct;
            }

            if (feed < this.Machine.VMinMmM)
            {
                feed = this.Machine.VMinMmM;
            }

            if (feed > this.Machine.VMaxMmM)
            {
                feed = this.Machine.VMaxMmM;
            }

            program.ZxCircG3(pos, r, feed);
        }

        /// <summary>
        /// aa is the face direction in radians, 90 - UhelCela degrees; UhelCela 0 gives π/2.
        /// PointsN[1] is the origin and PointsN[0] lies Najezd along the face from it; the C points
        /// sit PolomerBrusu off at aa - π/2.
        /// </summary>
        protected void GeneratePoints01()
        {
            var aa = System.Math.PI * (90 - this.Parameters.UhelCela) / 180;
            this.PointsN[1] = new Point2D(0, 0);
            this.PointsN[0] = Point2D.Move(ref this.PointsN[1], aa, this.Parameters.Najezd);
            this.PointsC[0] = Point2D.Move(ref this.PointsN[0], aa - (System.Math.PI / 2), this.Parameters.PolomerBrusu);
            this.PointsC[1] = Point2D.Move(ref this.PointsN[1], aa - (System.Math.PI / 2), this.Parameters.PolomerBrusu);
        }

        /// <summary>
        /// center1 is where a line parallel to the face, Radius1 away, meets the horizontal line
        /// Radius1 above depth -Hloubka, giving the centre of the fillet touching both; PointsN[2]
        /// and [3] are its tangent points on the face and the bottom.
        /// </summary>
        protected void GeneratePoints23()
        {
            var aa = System.Math.PI * (90 - this.Parameters.UhelCela) / 180;
            var lpr1 = new Line(Point2D.Move(ref this.PointsN[1], aa - (System.Math.PI / 2), this.Parameters.Radius1), aa - System.Math.PI);
            var lp = new Line(new Point2D(0, -this.Parameters.Hloubka + this.Parameters.Radius1), 0);
            var center1 = Line.Intersection(lpr1, lp);
            this.PointsN[2] = Point2D.Move(ref center1, aa + (System.Math.PI / 2), this.Parameters.Radius1);
            this.PointsN[3] = Point2D.Move(ref center1, -(System.Math.PI / 2), this.Parameters.Radius1);
            this.PointsC[2] = Point2D.Move(ref this.PointsN[2], aa - (System.Math.PI / 2), this.Parameters.PolomerBrusu);
            this.PointsC[3] = Point2D.Move(ref this.PointsN[3], (System.Math.PI / 2), this.Parameters.PolomerBrusu);
        }

        /// <summary>
        /// Two G3 half arcs, from (-R, 0) to (R, 0) and back, make a full circle of the grinding
        /// radius about the origin.
        /// </summary>
        protected void GenerateSafetyCircle()
        {
            this.SafetyCircle.Elements.Clear();
            this.SafetyCircle.AddStart(new Point2D(-this.Parameters.PolomerBrusu, 0));
            this.SafetyCircle.AddArc(
                new Point2D(this.Parameters.PolomerBrusu, 0),
                this.Parameters.PolomerBrusu,
                ArcElement.ArcPlane.ZX,
                ArcElement.ArcDir.G3);
            this.SafetyCircle.AddArc(
                new Point2D(-this.Parameters.PolomerBrusu, 0),
                this.Parameters.PolomerBrusu,
                ArcElement.ArcPlane.ZX,
                ArcElement.ArcDir.G3);
        }

        protected abstract void GenerateToolTrajectory();

        protected abstract void GenerateToothPoints();

        /// <summary>
        /// Draws three copies spaced DrawToothDist apart; when VisibleCycles is set each further
        /// pass adds copies shifted by the accumulated increments, e.g. PocetPrujezdu 3 and
        /// InkrementZ 0.1 give offsets 0, -0.1, -0.2. A pass count of 0 or less draws nothing.
        /// </summary>
        protected virtual void GenerateToothShape()
        {
            double dz = 0.0, dx = 0.0;

            this.ToothShape.Elements.Clear();
            for (var jj = 0; jj < this.Parameters.PocetPrujezdu; jj++)
            {
                for (var i = -1; i <= 1; i++)
                {
                    var xx = i * this.DrawToothDist;
                    var off = new Point2D(xx + dz, dx);
                    this.GenToothShapeXyz(this.ToothShape, off);
                }

                if (!this.VisibleCycles)
                {
                    break;
                }

                dz -= this.Parameters.InkrementZ;
                dx -= this.Parameters.InkrementX;
            }
        }

        /// <summary>
        /// Draws the path from the trajectory end, through the optional Grot segment, via (Roztec +
        /// 5, 5) and (4, 5) back to the trajectory start.
        /// </summary>
        protected void GenerateTrajectoryEnd()
        {
            this.HelpTrajectory.Elements.Clear();
            this.HelpTrajectory.AddStart(this.ToolTrajectoryEnd);
            if (this.Parameters.Odjehleni != 0.0)
            {
                this.HelpTrajectory.AddFastLine(this.GrotStart);
                this.HelpTrajectory.AddLine(this.GrotEnd);
                this.HelpTrajectory.AddFastLine(new Point2D(this.GrotEnd.X, this.GrotStart.Y));
            }

            this.HelpTrajectory.AddFastLine(new Point2D(this.Parameters.Roztec + 5, 5));
            this.HelpTrajectory.AddFastLine(new Point2D(4, 5));
            this.HelpTrajectory.AddFastLine(this.ToolTrajectoryStart);
        }

        /// <summary>
        /// Needs Center2 set beforehand, and writes Radius3C and Center3 as side effects. Radius3C
        /// keeps Radius3 unless Radius3 is 0 or less or exceeds xx3C, the bound derived from
        /// Radius2, Center2 and pt less 0.01, in which case it becomes xx3C. The returned angle is
        /// asin(dy/d) + asin((r + Radius3C)/d); Math.Asin yields NaN when an argument leaves [-1,
        /// 1].
        /// </summary>
        protected double GenerateUhelTecnyR3(Point2D pt)
        {
            var aa = System.Math.PI * this.Parameters.UhelTylu / 180;
            var ca = System.Math.Cos(aa);
            var sa = System.Math.Sin(aa);
            var r = this.Parameters.Radius2;
            var dx1 = this.Center2.X - pt.X;
            var dy1 = this.Center2.Y - pt.Y;
            var xx3C = (((0.5 * ((r * r) - (dx1 * dx1) - (dy1 * dy1))) / ((dy1 * ca) - (dx1 * sa))) - r) - 0.01;
            this.Parameters.Radius3C = this.Parameters.Radius3;

            if ((this.Parameters.Radius3 > xx3C) || (this.Parameters.Radius3 <= 0))
            {
                this.Parameters.Radius3C = xx3C;
            }

            this.Center3 = Point2D.Move(ref pt, aa - (System.Math.PI / 2), this.Parameters.Radius3C);
            var dx = this.Center3.X - this.Center2.X;
            var dy = this.Center3.Y - this.Center2.Y;
            var d = System.Math.Sqrt((dx * dx) + (dy * dy));
            var aa1 = System.Math.Asin(dy / d);
            var aa2 = System.Math.Asin((r + this.Parameters.Radius3C) / d);
            return aa1 + aa2;
        }

        /// <summary>
        /// The dressing block's GOTO skips the CALL when R201 is below CP39 or CP39 is 0 or less.
        /// </summary>
        private void CncCallOrovnaniAMazani(CncLines program)
        {
            program.Comment("Call Oiling and dressing");
            program.AddCncLine($"IF (R200>=CP31)&&(CP31>0) THEN CALL {C_CALL_PROMAZ}");
            if (this.Machine.Orovnavac)
            {
                program.AddCncLine($"IF (R201<CP39)||(CP39<=0) THEN GOTO {program.LineNumber + 4}");
                program.AddCncLine("R12=CP42");
                program.AddCncLine($"CALL {C_CALL_OROV}");
                program.AddCncLine("G55 T2 G0 Z{0:PS}", this.Parameters.Roztec + 1);
                if (this.Parameters.ZapnoutChl)
                {
                    program.AddCncLine("M13");
                }
            }

            program.Comment("-----------------");
        }

        private void CncCallPodaniZubu(CncLines program)
        {
            program.AddCncLine($"CALL {C_CALL_PODEJ}");
        }

        private void CncSubrPodejZub(CncLines program)
        {
            program.LineNumber = C_CALL_PODEJ;
            this.CncPodejZub(program);
            program.AddCncLine("M17");
        }
    }
}
