/*
 * Holds the numeric parameters of one tooth shape, turns them into a drawn outline and tool path,
 * and writes a numbered CNC program that grinds the teeth. Values live in Par, ParEn picks which
 * ones UsePars, Download and Upload may change, and CnbsPInx maps each to its remote number.
 * Update rebuilds points, outline and path through virtual hooks that are empty here and meant to
 * be overridden. Gen_GenerateCnc writes header, start block, tooth loop, optional chamfer and end,
 * then the subroutines at the fixed line numbers the main program calls. Every program line passes
 * through Gen_WriteLine, which owns the running line number.
 */
using Geometry2D;
using System;
using System.Globalization;
using ToothDesigner;
using XyzDrawingNs;
using static XyzDrawingNs.ArcElement;

namespace RenraFen
{
    public class RenraFen
    {
        /// <summary>
        /// Created fresh by Gen_GenerateCnc; its cncLine counter is both the number of the next
        /// line and the base for computed jump targets.
        /// </summary>
        public CncLines OutCnc;
        /// <summary>
        /// When true, Gen_Zacatek writes R6=0 even if PrvniPostrk is set.
        /// </summary>
        public bool CircularBlade;
        /// <summary>
        /// Feed for every G1 line and base feed for arcs; the base class never assigns it.
        /// </summary>
        protected double FeedAct;
        /// <summary>
        /// Turns on feed scaling in Gen_ZXCircG2 and Gen_ZXCircG3; Gen_Zacatek sets it and nothing
        /// here clears it.
        /// </summary>
        protected bool ModifikaceFEnable;
        protected int ToolNum;
        public int PrgNum = 1;
        protected Machine actMachine;
        /// <summary>
        /// Jump target of the tooth loop in Gen_Konec; it must equal C_PAS, the number Gen_Zacatek
        /// gives the first line of the loop.
        /// </summary>
        private const int Cyklus1 = 100;
        private const int C_PAS = 100;
        /// <summary>
        /// Fixed line numbers where subroutines are written; the CALL lines use the same constants,
        /// so caller and target stay in step.
        /// </summary>
        private const int C_CALL_PROMAZ = 900;
        private const int C_SETUP_NUL = 1000;
        private const int C_CALL_PODEJ = 2000;
        private const int C_CALL_OROV = 3000;
        /// <summary>
        /// Program number called with CALL% from the dressing subroutine.
        /// </summary>
        private const int C_PRG_OROV = 990;
        //============================================================================
        public ToothShapes Shape = ToothShapes.Mivatix_L0;
        public string Name = "Tooth L0";
        /// <summary>
        /// When true, GenToothShape draws one row of teeth per pass instead of only the first.
        /// </summary>
        public bool VisibleCycles;

        public const int maxPar = 28;
        /// <summary>
        /// Storage behind the named properties below, 28 slots with indices 0 to 27.
        /// </summary>
        protected double[] Par = new double[maxPar];
        /// <summary>
        /// Entries the constructor leaves false are skipped by UsePars, Download and Upload until
        /// SetEn turns them on.
        /// </summary>
        protected bool[] ParEn = new bool[maxPar];
        /// <summary>
        /// Local index to the parameter number used on the Connection side.
        /// </summary>
        protected int[] CnbsPInx = new int[maxPar];

        protected Point2D Offset = new Point2D(0, 0);
        public const int maxPoints = 20;
        /// <summary>
        /// BodyC holds the matching BodyN points offset by the grinder radius PolomerBrusu.
        /// </summary>
        protected Point2D[] BodyN = new Point2D[maxPoints];
        protected Point2D[] BodyC = new Point2D[maxPoints];
        protected Point2D ToolTrajectoryStart = new Point2D(0, 0);
        protected Point2D ToolTrajectoryEnd = new Point2D(0, 0);
        /// <summary>
        /// These have no initial value, so they must be assigned before ToolTrajectoryKonec or
        /// Gen_SrazeniGrotu run with Odjehleni nonzero.
        /// </summary>
        protected Point2D GrotStart;
        protected Point2D GrotEnd;

        public XyzPart ToothShape = new XyzPart();
        public XyzPart ToolTrajectory = new XyzPart();

        public XyzPart HelpTrajectory = new XyzPart();
        public XyzPart SafetyCircle = new XyzPart();
        /// <summary>
        /// Spacing between the three tooth copies drawn by GenToothShape.
        /// </summary>
        protected double drawToothDist;
        public double Pridavek = 0.0;

        /// <summary>
        /// center2 must be set before Gen_UhelTecnyR3 runs, since center3 is derived from it.
        /// </summary>
        protected Point2D center1, center2, center3;


        //----------------------------------------------------------------------------
        public RenraFen()
        {
            // Points are created at zero so they can be changed in place, as Gen_Bod01 does with
            // BodyN[1].X and .Y.
            for (int i = 0; i < maxPoints; i++)
            {
                BodyN[i] = new Point2D(0, 0);
                BodyC[i] = new Point2D(0, 0);
            }
            SafetyCircle.PointsVisible = false;
            SafetyCircle.VectorsVisible = false;
                // Defaults go through the properties into Par, and each paired ParEn flag marks
                // the value as one UsePars, Download and Upload may replace.
                PocetZubu = 1;
                ParEn[16] = true;
                PocetPrujezdu = 2;
                ParEn[17] = true;
                InkrementX = 0.02;
                ParEn[18] = true;
                InkrementZ = 0.01;
                ParEn[19] = true;
                BplFeed = 250;
                ParEn[20] = true;
                ZapnoutChl = 1;
                ParEn[22] = true;
                PolomerBrusu = 1.5;
                ParEn[23] = true;
                MsBrusu = 40;
                ParEn[24] = true;
                Odjehleni = 0;
                ParEn[14] = true;
                BplFeedR = 2;
                ParEn[21] = true;


            // Its flag is false, so this 500 stays unless SetEn enables index 11.
            PrumerKotouce = 500;
            ParEn[11] = false;

            PrvniPostrk = 0;
            ParEn[25] = true;

            Najezd = 2;
            ParEn[15] = true;

            Pridavek = 0.1;
            // Indices 0 to 13 map to themselves, 14 and 15 to 17 and 18, 16 to 25 to 20 to 29, and
            // 26 and 27 to 37 and 38.
            CnbsPInx[0] = 0;
            CnbsPInx[1] = 1;
            CnbsPInx[2] = 2;
            CnbsPInx[3] = 3;
            CnbsPInx[4] = 4;
            CnbsPInx[5] = 5;
            CnbsPInx[6] = 6;
            CnbsPInx[7] = 7;
            CnbsPInx[8] = 8;
            CnbsPInx[9] = 9;
            CnbsPInx[10] = 10;
            CnbsPInx[11] = 11;
            CnbsPInx[12] = 12;
            CnbsPInx[13] = 13;
            CnbsPInx[14] = 17;
            CnbsPInx[15] = 18;
            CnbsPInx[16] = 20;
            CnbsPInx[17] = 21;
            CnbsPInx[18] = 22;
            CnbsPInx[19] = 23;
            CnbsPInx[20] = 24;
            CnbsPInx[21] = 25;
            CnbsPInx[22] = 26;
            CnbsPInx[23] = 27;
            CnbsPInx[24] = 28;
            CnbsPInx[25] = 29;
            CnbsPInx[26] = 37;
            CnbsPInx[27] = 38;
        }

        //---------------------------------------------



        //------------------------------------------------------------------
        public void UsePars(ToothParSet p)
        {
            // Each enabled index i up to 25 reads field P(n + 1) with n = CnbsPInx[i], e.g. index
            // 16 maps to 20 and reads P21; indices 26 and 27 are never copied.
            Name = p.Name;
            if (ParEn[0]) Roztec = p.P01;
            if (ParEn[1]) Hloubka = p.P02;
            if (ParEn[2]) UhelCela = p.P03;
            if (ParEn[3]) DelkaCela = p.P04;
            if (ParEn[4]) Radius1 = p.P05;
            if (ParEn[5]) DelkaDna = p.P06;
            if (ParEn[6]) Radius2 = p.P07;
            if (ParEn[7]) Radius3 = p.P08;
            if (ParEn[8]) DelkaTylu = p.P09;
            if (ParEn[9]) UhelTylu = p.P10;
            if (ParEn[10]) Metoda = p.P11;
            if (ParEn[11]) PrumerKotouce = p.P12;
            if (ParEn[12]) SnizeniSudych = p.P13;
            if (ParEn[13]) SnizeniSudychEn = p.P14;
            if (ParEn[14]) Odjehleni = p.P18;
            if (ParEn[15]) Najezd = p.P19;
            if (ParEn[16]) PocetZubu = p.P21;
            if (ParEn[17]) PocetPrujezdu = p.P22;
            if (ParEn[18]) InkrementX = p.P23;
            if (ParEn[19]) InkrementZ = p.P24;
            if (ParEn[20]) BplFeed = p.P25;
            if (ParEn[21]) BplFeedR = p.P26;
            if (ParEn[22]) ZapnoutChl = p.P27;
            if (ParEn[23]) PolomerBrusu = p.P28;
            if (ParEn[24]) MsBrusu = p.P29;
            if (ParEn[25]) PrvniPostrk = p.P30;
        }
        public virtual ToothDesigner.Machine ActMachine
        {
            get
            { return actMachine; }
            set
            {
                actMachine = value;
            }
        }
        /// <summary>
        /// Builds the display path that closes the loop from the path end back to its start: the
        /// optional chamfer segment matching Gen_SrazeniGrotu, a rapid to (Roztec + 5, 5), then (4,
        /// 5), then ToolTrajectoryStart. It reads both end points as GenToolTrajectory left them,
        /// which is why Update calls it last.
        /// </summary>
        protected void ToolTrajectoryKonec()
        {
            HelpTrajectory.Elements.Clear();
            HelpTrajectory.AddStart(ToolTrajectoryEnd);
            if (Odjehleni != 0)
            {
                HelpTrajectory.AddFastLine(GrotStart);
                HelpTrajectory.AddLine(GrotEnd);
                HelpTrajectory.AddFastLine(new Point2D(GrotEnd.X, GrotStart.Y));
            }
            HelpTrajectory.AddFastLine(new Point2D(Roztec + 5, 5));

            HelpTrajectory.AddFastLine(new Point2D(4, 5)); //korektní dojezd
            HelpTrajectory.AddFastLine(ToolTrajectoryStart);
        }
        //----------------------------------------------------------------------------
        //  C-Gen
        //----------------------------------------------------------------------------
        string Gen_PosStr(double p)
        {
            // Invariant culture keeps the decimal point a dot; the second format section keeps the
            // sign, e.g. -1.234 gives -1.23.
            return p.ToString("0.00;-0.00", CultureInfo.InvariantCulture);
        }
        string Gen_NumStr(double p)
        {
            return p.ToString("0.00;-0.00", CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Machine Z comes from the point's X and machine X from its Y; GenToothShape follows the
        /// same pairing.
        /// </summary>
        string Gen_PosZ(Point2D p)
        {
            return Gen_PosStr(p.X);
        }
        string Gen_PosX(Point2D p)
        {
            return Gen_PosStr(p.Y);
        }
        string Gen_FeedStr(double p)
        {
            // Feed is rounded to a whole number, e.g. 357.14 becomes F357.
            return " F" + p.ToString("0", CultureInfo.InvariantCulture);
        }
        //----------------------------------------------------------------------------
        public void Gen_WriteLine(string txt)
        {
            // The number is taken before the increment, so a target computed from cncLine before a
            // write names that line; targets such as cncLine + 4 elsewhere count lines correctly
            // only when cncLineIncrement is 1.
            OutCnc.AddLine("N" + OutCnc.cncLine + " " + txt);
            OutCnc.cncLine += OutCnc.cncLineIncrement;
        }
        protected void Gen_Comment(string str)
        {
            Gen_WriteLine(ActMachine.OpenCom.ToString() + str + ActMachine.CloseCom.ToString());
        }
        //----------------------------------------------------------------------------
        protected void Gen_ZXLineG0(Point2D Pos)
        {
            // +R2 and +R3 add the control's offset registers to each coordinate; Gen_CyklusZubu
            // lowers them between passes to shift the whole path.
            Gen_WriteLine("G0 Z" + Gen_PosZ(Pos) + "+R2 X" + Gen_PosX(Pos) + "+R3 G60");
        }
        protected void Gen_ZXLineG1(Point2D Pos)
        {
            Gen_WriteLine("G1 Z" + Gen_PosZ(Pos) + "+R2 X" + Gen_PosX(Pos) + "+R3" + Gen_FeedStr(FeedAct) + " G64");
        }
        protected void Gen_ZLineG0(double z)
        {
            Gen_WriteLine("G0 Z" + Gen_PosStr(z) + "+R2 G60");
        }
        protected void Gen_ZLineG1(double z)
        {
            Gen_WriteLine("G1 Z" + Gen_PosStr(z) + "+R2" + Gen_FeedStr(FeedAct) + " G64");
        }
        protected void Gen_XLineG0(double x)
        {
            Gen_WriteLine("G0 X" + Gen_PosStr(x) + "+R3 G60");
        }
        protected void Gen_XLineG1(double x)
        {
            Gen_WriteLine("G1 X" + Gen_PosStr(x) + "+R3" + Gen_FeedStr(FeedAct) + " G64");
        }
        //----------------------------------------------------------------------------
        protected void Gen_ZXCircG2(Point2D Pos, double r)
        {
            double Ffinal;
            // Scaling multiplies by r / (r - PolomerBrusu) here and by r / (r + PolomerBrusu) in
            // G3; FeedAct 250, r 5 and PolomerBrusu 1.5 give about 357 here and about 192 for G3.
            if (ModifikaceFEnable)
            {
                Ffinal = FeedAct * r / (r - PolomerBrusu);
            }
            else
            {
                Ffinal = FeedAct;
            }
            // The clamp also covers r equal to PolomerBrusu, where the quotient is infinite and
            // ends at VMaxMmM, and r below it, where it is negative and ends at VMinMmM.
            if (Ffinal < ActMachine.VMinMmM) Ffinal = ActMachine.VMinMmM; //Omezení CNC, jinak chyba
            if (Ffinal > ActMachine.VMaxMmM) Ffinal = ActMachine.VMaxMmM;
            Gen_WriteLine("G2 Z" + Gen_PosZ(Pos) + "+R2 X" + Gen_PosX(Pos) + "+R3 RC" + r.ToString("0.00", CultureInfo.InvariantCulture) + Gen_FeedStr(Ffinal) + " G64");
        }
        //----------------------------------------------------------------------------
        protected void Gen_ZXCircG3(Point2D Pos, double r)
        {
            double Ffinal;
            if (ModifikaceFEnable)
            {
                Ffinal = FeedAct * r / (r + PolomerBrusu);
            }
            else
            {
                Ffinal = FeedAct;
            }
            if (Ffinal < ActMachine.VMinMmM) Ffinal = ActMachine.VMinMmM; //Omezení CNC, jinak chyba
            if (Ffinal > ActMachine.VMaxMmM) Ffinal = ActMachine.VMaxMmM;
            Gen_WriteLine("G3 Z" + Gen_PosZ(Pos) + "+R2 X" + Gen_PosX(Pos) + "+R3 RC" + r.ToString("0.00", CultureInfo.InvariantCulture) + Gen_FeedStr(Ffinal) + " G64");
        }
        //----------------------------------------------------------------------------
        void Gen_ZXLine(string GX, double z, double x)
        {
            // Unlike Gen_ZXLineG0 and Gen_ZXLineG1, these overloads take raw numbers and add no
            // +R2/+R3 offsets.
            Gen_WriteLine(GX + " Z" + Gen_PosStr(z) + " X" + Gen_PosStr(x));
        }
        void Gen_ZXLine(string GX, double z, double x, double f)
        {
            Gen_WriteLine(GX + " Z" + Gen_PosStr(z) + " X" + Gen_PosStr(x) + Gen_FeedStr(f));
        }
        void Gen_ZXArc(string GX, double z, double x, double r, double f)
        {
            Gen_WriteLine(GX + " Z" + Gen_PosStr(z) + " X" + Gen_PosStr(x) + " RC" + Gen_PosStr(r) + Gen_FeedStr(f));
        }
        //----------------------------------------------------------------------------
        void Gen_M3(double ms)
        {
            // The speed goes into an expression the control evaluates with CP44, e.g. MsBrusu 40
            // gives S(40.0*19098/CP44).
            Gen_WriteLine("M3 S(" + ms.ToString("0.0", CultureInfo.InvariantCulture) + "*19098/CP44)");
        }

        //----------------------------------------------------------------------------
        //----------------------------------------------------------------------------
        //====================================================
        //========== PODEJ ZUB ==============================
        //====================================================
        public void Gen_PodejZub()
        {
            // When BIN(520) holds, the tool rapids to Z = Roztec + 1, onto a circle of radius
            // PrumerKotouce / 2 - 1 and follows a G3 arc on it back to Z0 X0; otherwise the jump
            // lands on the R6-based positioning lines.
            Gen_Comment("New " + Name);
            Gen_WriteLine("M62 G55 T2 G60");
            // With an increment of 1 this IF is line N and N + 6 is the first R6 positioning line,
            // so the whole arc approach is skipped.
            Gen_WriteLine("IF !BIN(520) THEN GOTO " + (OutCnc.cncLine + 6));
            //---------zabou_vámování_kotouce
            double x0, x1, z1;
            double angle;
            // The second rapid point lies on the circle the G3 arc follows, centred at X = -R: arc
            // length x0 at radius R gives angle x0 / R. Roztec 10 and PrumerKotouce 500 give x0
            // 11, R 249, angle about 0.0442 rad, Z about 11.00 and X about -0.24.
            x0 = Roztec + 1;
            Gen_ZXLine("G0", x0, 0);
            x1 = PrumerKotouce / 2.0 - 1.0;
            angle = x0 / x1;
            z1 = x1 * Math.Sin(angle);
            x1 = -x1 * (1 - Math.Cos(angle));
            Gen_ZXLine("G0", z1, x1);
            //----------------------------------
            Gen_WriteLine("M61 M43");
            //----------------------------------
            Gen_ZXArc("G3", 0, 0, (PrumerKotouce / 2.0) - 1.0, 5000);
            //-------------------------------------
            Gen_WriteLine("GOTO " + (OutCnc.cncLine + 4));
            //polohování podel bodu kruhu v pripade ze neni nastaven snimac
            Gen_WriteLine("G0 X0 Z((R6+1)*" + Roztec.ToString("0.00", CultureInfo.InvariantCulture) + "+1)");
            // Reached only through the IF jump; after the arc, the GOTO to N + 9 passes over these
            // three lines to M63.
            Gen_WriteLine("M61 M43");
            Gen_WriteLine("G0 X0 Z(R6*" + Roztec.ToString("0.00", CultureInfo.InvariantCulture) + ")");
            //-----
            Gen_WriteLine("M63"); //Nastavení m61 zpět
            Gen_WriteLine("TI 0.001*CP51");
            // R6 is cleared here, so the value Gen_Zacatek set from PrvniPostrk is used only up to
            // this line.
            Gen_WriteLine("M60 M41 R6=0");
            //----------------------------
            Gen_Comment("-----------------");
        }
        public void Gen_SubrPodejZub()
        {
            // Numbered from C_CALL_PODEJ so the CALL from Gen_CallPodaniZubu finds it; every
            // subroutine here ends with M17.
            OutCnc.cncLine = C_CALL_PODEJ;//PodejZub
            Gen_PodejZub();
            Gen_WriteLine("M17");
        }
        //--------------------------------
        //--------------------------------
        //====================================================
        //========== PODANI ZUBU CALL =========================
        //====================================================
        public void Gen_CallPodaniZubu()
        {
            Gen_WriteLine("CALL " + C_CALL_PODEJ);
        }


        //====================================================
        //========== PROMAZANI & CHLADANI =====================
        //====================================================
        public void Gen_SubrPromazani()
        {
            // Starts at C_CALL_PROMAZ, the target of the conditional CALL in
            // Gen_CallOrovnaniAMazani.
            OutCnc.cncLine = C_CALL_PROMAZ;  //CALL_CHLAD_PROMAZ
            Gen_Comment("Oiling movement");
            Gen_WriteLine("G53 T0 G60");
            Gen_WriteLine("G0 X(HLIMIT(X))");
            Gen_WriteLine("G0 Z(LLIMIT(Z))");
            Gen_WriteLine("G0 Z(HLIMIT(Z))");
            // Clearing R200 restarts the tooth count that triggers this subroutine.
            Gen_WriteLine("R200=0");
            // Returns to the same G55 start position Z = Roztec + 1 that Gen_Zacatek uses.
            Gen_WriteLine("G55 T2 G0 Z" + (Roztec + 1).ToString("0.00", CultureInfo.InvariantCulture));
            Gen_WriteLine("M17");
            Gen_Comment("-----------------");
        }
        //--------------------------------
        //========== CALL ORIVNANI 
        //--------------------------------
        public void Gen_SubrOrovnani()
        {
            // Guarded like the CALL in Gen_CallOrovnaniAMazani, so the call to C_CALL_OROV is
            // written only when this subroutine is.
            if (!ActMachine.Orovnavac) return;
            OutCnc.cncLine = C_CALL_OROV;
            Gen_WriteLine("CALL% " + C_PRG_OROV);
            Gen_WriteLine("M17");
            Gen_Comment("-----------------");
        }

        //--------------------------------
        //========== CALL ORIVNANI A CHLAD 
        //--------------------------------
        public void Gen_CallOrovnaniAMazani()
        {
            Gen_Comment("Call Oiling and dressing");
            // R200 counts teeth since the last oiling, raised in Gen_Konec and cleared by the
            // subroutine; CP31 at 0 or below disables the call.
            Gen_WriteLine("IF (R200>=CP31)&&(CP31>0) THEN CALL " + C_CALL_PROMAZ);
            if (ActMachine.Orovnavac)
            {
                // R201 is compared with CP39; with an increment of 1 the jump lands four lines on,
                // past R12, CALL and the return move.
                Gen_WriteLine("IF (R201<CP39)||(CP39<=0) THEN GOTO " + (OutCnc.cncLine + 4));
                Gen_WriteLine("R12=CP42");
                Gen_WriteLine("CALL " + C_CALL_OROV);
                Gen_WriteLine("G55 T2 G0 Z" + (Roztec + 1).ToString("0.00", CultureInfo.InvariantCulture));
                // This line is the jump target, so coolant is switched on whether or not dressing
                // ran.
                if (ZapnoutChl != 0) Gen_WriteLine("M13");
            }
            Gen_Comment("-----------------");
        }
        //====================================================
        //========== SRAZENI GROTU ===========================
        //====================================================
        public void Gen_SrazeniGrotu()
        {
            // Skipped when Odjehleni is 0; the moves match the chamfer part of
            // ToolTrajectoryKonec.
            if (Odjehleni == 0) return;
            Gen_Comment("Laepphase");
            Gen_ZXLineG0(GrotStart);
            Gen_ZXLineG1(GrotEnd);
            Gen_XLineG0(GrotStart.Y);
            Gen_Comment("-----------------");
        }
        //====================================================
        //========== ZACATEK CYCKLU ==========================
        //====================================================
        public void Gen_Zacatek()
        {
            // Set before the tooth path is written so arc feeds from Gen_CncToolTrajectory are
            // scaled.
            ModifikaceFEnable = true;
            // Stops the program when the control's CP49 differs from PolomerBrusu printed with two
            // decimals.
            Gen_WriteLine("IF (CP49!=" + Gen_PosStr(PolomerBrusu) + ") THEN ERROR\"Wrong stone radius !\"");
            Gen_WriteLine("M60");
            Gen_WriteLine("G53 T0 G0 X(HLIMIT(X))");
            Gen_WriteLine("G55 T2 G0 Z" + Gen_PosStr(Roztec + 1));
            if (ZapnoutChl != 0) Gen_WriteLine("M13");

            // R6 is 1 only when PrvniPostrk is nonzero and CircularBlade is false; Gen_PodejZub
            // reads it in its fallback positioning.
            int R6Val = ((PrvniPostrk != 0) && !CircularBlade) ? 1 : 0;
            // R11 takes PocetZubu and R1 is R11 - 1, the register named on the loop jump in
            // Gen_Konec; R4 and R10 are changed per tooth there.
            Gen_WriteLine("R11=" + PocetZubu + " R1=R11-1 R6=" + R6Val + " R4=1 R10=0");

            Gen_WriteLine("M80");
            // Renumbers from C_PAS so the loop body starts at the line Gen_Konec jumps back to.
            OutCnc.cncLine = C_PAS;
            Gen_Comment(" Tooth cycle begin ");
            Gen_M3(MsBrusu);
        }
        //====================================================
        //========== CYCKLY ZUBU =============================
        //====================================================
        public void Gen_CyklusZubu()
        {
            // R2 and R3 restart from R8 and R9 on each tooth, so pass shifts do not carry over to
            // the next tooth.
            Gen_WriteLine("G54 T1 R2=R8 R3=R9");
            // Remaining extra passes, e.g. PocetPrujezdu 2 gives R5=1.
            if (PocetPrujezdu > 1) Gen_WriteLine("R5=" + (PocetPrujezdu - 1));
            // Captured before the comment, so both jumps back rerun the comment and the whole
            // trajectory.
            int RowDrive = OutCnc.cncLine;
            Gen_Comment("Grind " + Name);
            Gen_CncToolTrajectory();
            // While BIN512 is set the same pass repeats without changing R2 and R3.
            Gen_WriteLine("IF BIN512 THEN GOTO " + RowDrive);
            if (PocetPrujezdu > 1)
            {
                // With an increment of 1 this lands on the closing comment, past the repeat;
                // otherwise each pass lowers R2 by InkrementZ and R3 by InkrementX, 0.01 and 0.02
                // with the constructor defaults.
                Gen_WriteLine("GOTO " + (OutCnc.cncLine + 3) + " !R5");
                Gen_WriteLine("R2=R2-" + Gen_NumStr(InkrementZ) + " R3=R3-" + Gen_NumStr(InkrementX));
                Gen_WriteLine("GOTO " + RowDrive);
            }
            Gen_Comment("-----------------");
        }
        //====================================================
        //========== Konec Zubu ==============================
        //====================================================
        public void Gen_Konec()
        {
            // R200 and R201 are the counts the oiling and dressing tests read.
            Gen_WriteLine("R10=R10+1 R200=R200+1 R201=R201+1");
            // R4 is replaced by R4^1 on each tooth only when SnizeniSudychEn is nonzero.
            if (SnizeniSudychEn != 0) Gen_WriteLine("R4=(R4^1)");
            // For counts of 99999 and up, R1 is set back to 1 on every tooth.
            if (PocetZubu >= 99999) Gen_WriteLine("R1=1");
            Gen_WriteLine("M80");
            // At 100 teeth or more the oiling and dressing checks run inside the loop on every
            // tooth; below 100 they run once after it.
            if (PocetZubu >= 100) Gen_CallOrovnaniAMazani();
            Gen_WriteLine("GOTO " + Cyklus1 + " R1");
            if (PocetZubu < 100) Gen_CallOrovnaniAMazani();

            Gen_WriteLine("G53 T0 G0 X(HLIMIT(X))");
            Gen_WriteLine("M5 M15 M62");
            Gen_WriteLine("M30");
        }
        //--------------------------------

        public virtual void Gen_CncToolTrajectory()
        {
        }
        public string Gen_CncHeader()
        {
            // PrgNum 1 and Name Tooth L0 give %1 followed by the name inside the machine's comment
            // delimiters.
            return "%" + PrgNum + " " + ActMachine.OpenCom.ToString() + Name + ActMachine.CloseCom.ToString();
        }
        public void Gen_GenerateCnc()
        {
            // A new buffer per call, so output from earlier runs is dropped.
            OutCnc = new CncLines();
            OutCnc.Lines.Clear();
            OutCnc.AddLine(Gen_CncHeader());
            // Gen_Zacatek renumbers to C_PAS before the loop, Gen_Konec ends the main program with
            // M30, and the subroutines follow, each renumbering itself to the constant its CALL
            // uses.
            Gen_Zacatek();
            Gen_CallPodaniZubu();
            Gen_CyklusZubu();
            Gen_SrazeniGrotu();
            Gen_Konec();
            Gen_SubrPromazani();
            Gen_SubrPodejZub();
            Gen_SubrOrovnani();
            // Terminator written without a line number.
            OutCnc.AddLine("~");
        }
        //----------------------------------------------------------------------------

        //#################################################################################
        //#################################################################################
        //#################################################################################
        //############################    Toothy    #######################################
        //#################################################################################
        //#################################################################################
        //#################################################################################
        #region
        //########################################
        public bool En(int inx)
        {
            return ParEn[inx];
        }
        public void SetEn(int inx, bool val)
        {
            ParEn[inx] = val;
        }
        public void SetPar(int inx, double val)
        {
            Par[inx] = val;
        }
        public double GetPar(int inx)
        {
            return Par[inx];
        }
        /// <summary>
        /// Each property's index is the one ParEn, CnbsPInx and UsePars refer to.
        /// </summary>
        public double Roztec { get { return Par[0]; } set { Par[0] = value; } }
        public double Hloubka { get { return Par[1]; } set { Par[1] = value; } }
        public double UhelCela { get { return Par[2]; } set { Par[2] = value; } }
        public double DelkaCela { get { return Par[3]; } set { Par[3] = value; } }
        public double Radius1 { get { return Par[4]; } set { Par[4] = value; } }
        public double DelkaDna { get { return Par[5]; } set { Par[5] = value; } }
        public double Radius2 { get { return Par[6]; } set { Par[6] = value; } }
        public double Radius3 { get { return Par[7]; } set { Par[7] = value; } }
        public double DelkaTylu { get { return Par[8]; } set { Par[8] = value; } }
        public double UhelTylu { get { return Par[9]; } set { Par[9] = value; } }
        public double Metoda { get { return Par[10]; } set { Par[10] = value; } }
        public double PrumerKotouce { get { return Par[11]; } set { Par[11] = value; } }
        public double SnizeniSudych { get { return Par[12]; } set { Par[12] = value; } }
        public double SnizeniSudychEn { get { return Par[13]; } set { Par[13] = value; } }
        public double Odjehleni { get { return Par[14]; } set { Par[14] = value; } }
        public double Najezd { get { return Par[15]; } set { Par[15] = value; } }
        public double Vyjezd { get { return Par[15]; } set { Par[15] = value; } }
        public double PocetZubu { get { return Par[16]; } set { Par[16] = value; } }
        public double PocetPrujezdu { get { return Par[17]; } set { Par[17] = value; } }
        public double InkrementX { get { return Par[18]; } set { Par[18] = value; } }
        public double InkrementZ { get { return Par[19]; } set { Par[19] = value; } }
        public double BplFeed { get { return Par[20]; } set { Par[20] = value; } }
        public double BplFeedR { get { return Par[21]; } set { Par[21] = value; } }
        public double ZapnoutChl { get { return Par[22]; } set { Par[22] = value; } }
        public double PolomerBrusu { get { return Par[23]; } set { Par[23] = value; } }
        public double MsBrusu { get { return Par[24]; } set { Par[24] = value; } }
        public double PrvniPostrk { get { return Par[25]; } set { Par[25] = value; } }
        /// <summary>
        /// Effective Radius3 chosen by Gen_UhelTecnyR3.
        /// </summary>
        protected double Radius2C { get { return Par[26]; } set { Par[26] = value; } }
        protected double Radius3C { get { return Par[27]; } set { Par[27] = value; } }
        protected void Gen_SafetyCircle()
        {
            // Two CCW half arcs from (-PolomerBrusu, 0) to (PolomerBrusu, 0) and back form a full
            // circle of the grinder radius around the origin.
            SafetyCircle.Elements.Clear();
            SafetyCircle.AddStart(new Point2D(-PolomerBrusu, 0));
            SafetyCircle.AddArc(new Point2D(PolomerBrusu, 0), PolomerBrusu, ArcPlane.XY, ArcDir.CCW);
            SafetyCircle.AddArc(new Point2D(-PolomerBrusu, 0), PolomerBrusu, ArcPlane.XY, ArcDir.CCW);
        }
        protected void Gen_Bod01()
        {
            double Ang;
            // UhelCela 10 gives Ang 80 degrees; BodyN[0] lies Najezd from the origin point
            // BodyN[1] along Ang, and both C points are offset PolomerBrusu at Ang - pi/2.
            Ang = Math.PI * (90 - UhelCela) / 180.0;
            BodyN[1].X = 0;
            BodyN[1].Y = 0;
            BodyN[0] = Point2D.Move(BodyN[1], Ang, Najezd);
            BodyC[0] = Point2D.Move(BodyN[0], Ang - Math.PI / 2, PolomerBrusu);
            BodyC[1] = Point2D.Move(BodyN[1], Ang - Math.PI / 2, PolomerBrusu);
        }
        protected void Gen_Bod23()
        {
            Line Celo, Dno;
            Point2D P;
            double Ang;
            Ang = Math.PI * (90 - UhelCela) / 180.0;
            // Celo is the face shifted Radius1 at Ang - pi/2, Dno the horizontal line Radius1
            // above -Hloubka; their crossing P is the centre of the Radius1 rounding.
            Celo = new Line(Point2D.Move(BodyN[1], Ang - Math.PI / 2, Radius1), Ang - Math.PI);
            Dno = new Line(new Point2D(0, -Hloubka + Radius1), 0);
            P = Line.Intersection(Celo, Dno);

            // P moved back by Radius1 gives the rounding's end on the face and on the floor at Y =
            // -Hloubka.
            BodyN[2] = Point2D.Move(P, Ang + Math.PI / 2, Radius1);
            BodyN[3] = Point2D.Move(P, -Math.PI / 2, Radius1);

            BodyC[2] = Point2D.Move(BodyN[2], Ang - Math.PI / 2, PolomerBrusu);
            BodyC[3] = Point2D.Move(BodyN[3], Math.PI / 2, PolomerBrusu);
        }
        //----------------------------------------------------
        //Výpočet aktálního průměru R3 aby se modelovala požadovaná geometrie a ne teoretická (je potřeba odečíst polomer brusu).
        //----------------------------------------------------
        protected double Gen_UhelTecnyR3(Point2D pt)
        {
            //(pt = bod kolem kterého se opisuje kruh (střed frézy))
            double UhelTylu_rad = Math.PI * UhelTylu / 180.0;
            double cos = Math.Cos(UhelTylu_rad);
            double sin = Math.Sin(UhelTylu_rad);
            double a, b, d, e, p;
            double k;
            d = Radius2;
            e = center2.X - pt.X;
            p = center2.Y - pt.Y;
            // k solves |center2 - center3| = Radius2 + r for center3 = pt + r(sin, -cos) of
            // UhelTylu, which gives r = 0.5(d² - e² - p²) / (p cos - e sin - d); 0.01 is then
            // subtracted.
            k = 0.5 * (d * d - e * e - p * p) / (p * cos - e * sin - d) - 0.01;
            Radius3C = Radius3;
            // A Radius3 above k, or zero or negative, is replaced by k.
            if ((Radius3 > k) || (Radius3 <= 0)) Radius3C = k; //Radius dno vypočteno automaticky. (je větší než potřebuje aby se neztratily brusy na dně) 
            center3 = Point2D.Move(pt, UhelTylu_rad - Math.PI / 2.0, Radius3C);
            a = center3.X - center2.X;
            b = center3.Y - center2.Y;
            // c is the distance between centres; alpha2 is the angle of the line joining them and
            // alpha3 the turn to the tangent using the sum of radii, so the result is in radians.
            var c = Math.Sqrt(a * a + b * b);
            var alpha2 = Math.Asin(b / c);     //Úhel mezi osou x a spojnicí středu
            var alpha3 = Math.Asin((d + Radius3C) / c); //Úhel mezi spojnicí a bodem dotyku

            return alpha2 + alpha3;
        }
        //----------------------------------------------------
        public virtual void SetDefaultShape()
        {

        }
        protected virtual void GenToothPoints()
        {

        }
        protected virtual void GenToolTrajectory()
        {

        }
        protected virtual void GenToothShape()
        {
            // Draws copies at -drawToothDist, 0 and +drawToothDist; with VisibleCycles each
            // further pass is shifted by -InkrementZ in X and -InkrementX in Y, the steps the CNC
            // loop applies to R2 and R3. PocetPrujezdu of 0 or less draws nothing.
            double x0 = 0;
            double z0 = 0;
            ToothShape.Elements.Clear();
            Point2D p;
            int prj = 0;
            while (prj < PocetPrujezdu)
            {

                for (int i = -1; i <= 1; i++)
                {
                    p = new Point2D(i * drawToothDist + x0, z0);
                    GenToothShapeXyz(ToothShape, p);
                }
                if (!VisibleCycles) break;
                prj++;
                x0 -= InkrementZ;
                z0 -= InkrementX;
            }
        }
        //Metoda musí být definována v potomkovi
        public virtual void GenToothShapeXyz(XyzPart part, Point2D off)
        {

        }
        public virtual void Update()
        {
            // Points come first since outline and path are built from BodyN and BodyC.
            GenToothPoints();
            GenToothShape();
            GenToolTrajectory();
            ToolTrajectoryKonec();
        }
        public virtual void Magnify(double k)
        {

        }
        public virtual Point2D StartPoint()
        {
            return new Point2D(0, 0);
        }
        public virtual Point2D EndPoint()
        {
            return new Point2D(0, 0);
        }
        public void WritePar(Connection MivatixConnection, int prg, int p)
        {
            // prg holds shape * 100 + tooth, e.g. 1203 writes shape 12, tooth 3, under remote
            // number CnbsPInx[p].
            MivatixConnection.WriteToothPar(prg / 100, prg % 100, CnbsPInx[p], GetPar(p));
        }
        public void Download(Connection MivatixConnection, int shape, int tooth)
        {
            double val;
            for (int i = 0; i < Par.Length; i++)
            {
                // Only enabled indices are read, and a failed read leaves the current value in
                // place.
                if ((En(i)) && MivatixConnection.ReadToothPar(shape, tooth, CnbsPInx[i], out val))
                    SetPar(i, val);
            }
        }
        public void Upload(Connection MivatixConnection, int shape, int tooth)
        {
            for (int i = 0; i < Par.Length; i++)
            {
                // Only enabled indices are sent, each under its CnbsPInx number.
                if (En(i))
                    MivatixConnection.WriteToothPar(shape, tooth, CnbsPInx[i], GetPar(i));
            }
        }
        #endregion
    }
}
