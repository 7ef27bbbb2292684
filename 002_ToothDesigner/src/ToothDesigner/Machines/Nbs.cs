/*
 * Describes one machine of the Nbs family. The constructor fills the inherited settings with
 * built-in values chosen by model, and LoadParameters can later overwrite them with values read
 * from a connected controller. The class also supplies a static map from tooth parameters to
 * register offsets inside a 64-register block, the CP and R strings of its Tp and Rp properties,
 * the AppErr indices, and per-model rules on which BMS types and tooth parameters are allowed. The
 * map is shared by all instances; Model and the strings stay fixed, while the inherited settings
 * change on each LoadParameters call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using ToothDesigner.Communication;
using ToothDesigner.ToothShapes;

namespace ToothDesigner.Machines
{
    internal class Nbs : MachineConfigBase, IMachine
    {
        #region Private Fields

        /// <summary>
        /// Number of registers LoadParameters reads in one request; only indices 0, 1 and 9 to 12
        /// of the result are used.
        /// </summary>
        const int TechParCount = 256;

        /// <summary>
        /// Offsets are not contiguous, since 14 to 16 and 37 to 41 have no entry. CisloProgramu
        /// sits at 33 even though it is listed after 36.
        /// </summary>
        static readonly IReadOnlyDictionary<ToothParameter, int> Map;

        readonly uint _dataLevel;

        #endregion

        #region Constructors

        static Nbs()
        {
            Map = new Dictionary<ToothParameter, int>
            {
                { ToothParameter.Roztec, 0 },
                { ToothParameter.HloubkaZubu, 1 },
                { ToothParameter.UhelCela, 2 },
                { ToothParameter.DelkaCela, 3 },
                { ToothParameter.Radius1, 4 },
                { ToothParameter.DelkaDna, 5 },
                { ToothParameter.Radius2, 6 },
                { ToothParameter.Radius3, 7 },
                { ToothParameter.DelkaTylu, 8 },
                { ToothParameter.UhelTylu, 9 },
                { ToothParameter.Metoda, 10 },
                { ToothParameter.PrumerKotouce, 11 },
                { ToothParameter.SnizeniSudych, 12 },
                { ToothParameter.SnizeniSudychEn, 13 },
                { ToothParameter.Odjehleni, 17 },
                { ToothParameter.PresahTvaru, 18 },
                { ToothParameter.FeedProfile, 19 },
                { ToothParameter.PocetZubu, 20 },
                { ToothParameter.PocetPrujezdu, 21 },
                { ToothParameter.InkrementX, 22 },
                { ToothParameter.InkrementZ, 23 },
                { ToothParameter.BplFeed, 24 },
                { ToothParameter.BplFeedR, 25 },
                { ToothParameter.ZapnoutChl, 26 },
                { ToothParameter.PolomerBrusu, 27 },
                { ToothParameter.MsBrusu, 28 },
                { ToothParameter.PrvniPostrk, 29 },
                { ToothParameter.PolomerBrusu2, 30 },
                { ToothParameter.TloustkaTela, 31 },
                { ToothParameter.ReznaSpara, 32 },
                { ToothParameter.MetodaZkoseni, 34 },
                { ToothParameter.SirkaZkoseni, 35 },
                { ToothParameter.HloubkaZkoseni, 36 },
                { ToothParameter.CisloProgramu, 33 },
                { ToothParameter.Radius4, 42 },
                { ToothParameter.Radius5, 43 },
                { ToothParameter.ZimniSirka, 44 },
                { ToothParameter.ZimniHloubka, 45 },
                { ToothParameter.ZimniCyklu, 46 },
                { ToothParameter.UhelNapojeniR1R2, 47 },
                { ToothParameter.TloustkaBrusu, 48 },
                { ToothParameter.UhelNabehu, 49 },
                { ToothParameter.UhelVybehu, 50 },
            };
        }

        /// <summary>
        /// Unknown, InOutTest, Kbs100 and any other unlisted type throw ArgumentOutOfRangeException
        /// before an instance exists, so every Nbs object holds a model that IsBmsAllowed handles.
        /// </summary>
        public Nbs(MachineType model, uint dataLevel)
        {
            CloseCom = ')';
            OpenCom = '(';

            Model = model;
            _dataLevel = dataLevel;

            // Every branch assigns all eight inherited settings, so a new instance has complete
            // values before any controller is read.
            switch (Model)
            {
                case MachineType.Nbs80:
                    SetCnbs80();
                    break;

                case MachineType.Nbs100:
                    SetCnbs100();
                    break;

                case MachineType.Nbs81:
                    SetCnbs81();
                    break;

                case MachineType.Nbs101:
                    SetCnbs101();
                    break;

                case MachineType.Nbs82:
                    SetCnbs82();
                    break;

                case MachineType.Nbs200:
                    SetCnbs200();
                    break;

                case MachineType.Nbs300:
                    SetNbs300();
                    break;

                case MachineType.Nbs800:
                    SetNbs800();
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(model));
            }
        }

        #endregion

        #region Properties

        public MachineType Model { get; }

        public bool AllowDresser => true;

        public bool AllowPositionDisplay => true;

        /// <summary>
        /// AppErr indices run 0, 1 and 3 to 6, with 2 left out.
        /// </summary>
        public int AppErr_Radius1 { get; } = 0;

        public int AppErr_Radius2 { get; } = 1;

        public int AppErr_UhelNapojeniR1R2 { get; } = 3;

        public int AppErr_Width { get; } = 4;

        public int AppErr_Angle0 { get; } = 5;

        public int AppErr_Angle1 { get; } = 6;

        public char CloseCom { get; }


        public char OpenCom { get; }

        /// <summary>
        /// The Tp strings are CP followed by a number and are the same for every model.
        /// </summary>
        public string TpClampingTime { get; } = "CP51";

        public string TpDressingDeltaR { get; } = "CP42";

        public string TpDressingPeriod { get; } = "CP39";

        public string TpGrindPosY { get; } = "CP26";

        public string TpOilingPeriod { get; } = "CP32";


        public string TpGrWhDiam { get; } = "CP44";

        public string TpGrWhWidth { get; } = "CP45";

        public string TpGrWhAngle { get; } = "CP46";

        public string TpGrWhShapeAngle0 { get; } = "CP47";

        public string TpGrWhShapeAngle1 { get; } = "CP48";

        public string TpToolRadius1 { get; } = "CP49";

        public string TpToolRadius2 { get; } = "CP53";

        public string TpTpesDist1 { get; } = "CP54";

        public string TpTpesDist2 { get; } = "CP55";

        public string TpTpesTime { get; } = "CP56";

        public string TpSawFeedSpeed { get; } = "CP57";

        public string TpToothDepthToA { get; } = "CP58";

        public string TpXbyZ100 { get; } = "CP76";

        public string TpUhelNapojeniR1R2 { get; } = "CP77";


        /// <summary>
        /// The Act strings (R50 to R53, plus R11) pair field by field with the Obs strings (R60 to
        /// R64). For example, RpActTloustkaTela is R52 and RpObsTloustkaTela is R62.
        /// </summary>
        public string RpParEdited { get; } = "R8";

        public string RpActPocetPrujezdu { get; } = "R50";

        public string RpActOdjehleniOnOff { get; } = "R51";

        public string RpActTloustkaTela { get; } = "R52";

        public string RpActReznaSpara { get; } = "R53";

        public string RpActTeethToDo { get; } = "R11";

        public string RpObsPocetPrujezdu { get; } = "R60";

        public string RpObsOdjehleniOnOff { get; } = "R61";

        public string RpObsTloustkaTela { get; } = "R62";

        public string RpObsReznaSpara { get; } = "R63";

        public string RpObsTeethToDo { get; } = "R64";

        #endregion

        #region Methods

        /// <summary>
        /// Handles the 80, 81, 82, 100, 101, 200, 300 and 800 models. Any other model throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public bool IsBmsAllowed(BmsType type)
        {
            // Models 80, 81, 100 and 101 accept only CPPI. Model 82 adds CPEI and CEEI, and 200
            // accepts those three plus TPES. Model 300 accepts TPES and CPPI, and 800 accepts only
            // CPPI. For example, Nbs300 with CEEI returns false.
            switch (Model)
            {
                case MachineType.Nbs80:
                case MachineType.Nbs81:
                case MachineType.Nbs100:
                case MachineType.Nbs101:
                    return type == BmsType.CPPI;

                case MachineType.Nbs82:
                    return type == BmsType.CPPI
                        || type == BmsType.CPEI
                        || type == BmsType.CEEI;

                case MachineType.Nbs200:
                    return type == BmsType.TPES
                        || type == BmsType.CPPI
                        || type == BmsType.CPEI
                        || type == BmsType.CEEI;

                case MachineType.Nbs300:
                    return type == BmsType.TPES
                        || type == BmsType.CPPI;

                case MachineType.Nbs800:
                    return type == BmsType.CPPI;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public async Task LoadParameters(IConnection connection)
        {
            // Reads TechParCount registers from address 1024 and maps them by position. Index 0
            // gives VMinMmM and index 1 gives VMaxMmM; indices 9 to 12 fill LimZP, LimZN, LimXP
            // and LimXN in that order.
            var techPar = await connection.ReadRegistersAsync(1024, TechParCount);

            LimXN = techPar[12];
            LimXP = techPar[11];
            LimZN = techPar[10];
            LimZP = techPar[9];
            VMaxMmM = techPar[1];
            VMinMmM = techPar[0];

            // The option word is read after the register block. If this read fails, the Lim and
            // speed values have already been replaced, but BMS and Orovnavac keep their old
            // values.
            var optionWord = await connection.ReadUintAsync(275);

            // BitConverter returns the bytes in machine order, so on a little-endian host bit
            // index 8 is the lowest bit of the second byte, value 0x100.
            var additionalProperties = new BitArray(BitConverter.GetBytes(optionWord));

            // The low four bits give the BMS value: an option word of 0x105 yields BmsType 5 with
            // Orovnavac true.
            BMS = (BmsType)(optionWord & 0xf);
            Orovnavac = additionalProperties[8];
        }

        #endregion

        #region Implementation of IParameterMetaProvider

        public bool IsParameterAllowed(ToothParameter parameter)
        {
            // Parameters whose enum value lies between PrvniPostrk and PolomerBrusu2 inclusive are
            // allowed only on Nbs300 and Nbs800; every other parameter is allowed on every model.
            // The range follows ToothParameter order, not register offsets, so reordering that
            // enum changes the result.
            return !(parameter >= ToothParameter.PrvniPostrk
                    && parameter <= ToothParameter.PolomerBrusu2)
                || (Model == MachineType.Nbs300
                    || Model == MachineType.Nbs800);
        }

        /// <summary>
        /// Each tooth occupies 64 registers, and every offset in RegisterMap is below that.
        /// </summary>
        public ushort ParamBlockLength { get; } = 64;

        public IReadOnlyDictionary<ToothParameter, int> RegisterMap => Map;

        #endregion

        #region Private Methods

        /// <summary>
        /// These values are LimXN -17, LimXP 35, LimZN -7, LimZP 65, speeds 50 to 6000, Orovnavac
        /// false and CPPI. The 80, 81 and 101 setters assign the same values.
        /// </summary>
        void SetCnbs100()
        {
            LimXN = -17.0;
            LimXP = 35.0;
            LimZN = -7.0;
            LimZP = 65.0;
            VMinMmM = 50.0;
            VMaxMmM = 6000.0;
            Orovnavac = false;
            BMS = BmsType.CPPI;
        }

        void SetCnbs101()
        {
            LimXN = -17.0;
            LimXP = 35.0;
            LimZN = -7.0;
            LimZP = 65.0;
            VMinMmM = 50.0;
            VMaxMmM = 6000.0;
            Orovnavac = false;
            BMS = BmsType.CPPI;
        }

        /// <summary>
        /// These values are LimXN -5, LimXP 97, LimZN -100, LimZP 100, speeds 50 to 6000, Orovnavac
        /// true and CPPI. The 82 and 800 setters assign the same values, and the 300 setter differs
        /// only in BMS.
        /// </summary>
        void SetCnbs200()
        {
            LimXN = -5.0;
            LimXP = 97.0;
            LimZN = -100.0;
            LimZP = 100.0;
            VMinMmM = 50.0;
            VMaxMmM = 6000.0;
            Orovnavac = true;
            BMS = BmsType.CPPI;
        }

        void SetCnbs80()
        {
            LimXN = -17.0;
            LimXP = 35.0;
            LimZN = -7.0;
            LimZP = 65.0;
            VMinMmM = 50.0;
            VMaxMmM = 6000.0;
            Orovnavac = false;
            BMS = BmsType.CPPI;
        }

        void SetCnbs81()
        {
            LimXN = -17.0;
            LimXP = 35.0;
            LimZN = -7.0;
            LimZP = 65.0;
            VMinMmM = 50.0;
            VMaxMmM = 6000.0;
            Orovnavac = false;
            BMS = BmsType.CPPI;
        }

        void SetCnbs82()
        {
            LimXN = -5.0;
            LimXP = 97.0;
            LimZN = -100.0;
            LimZP = 100.0;
            VMinMmM = 50.0;
            VMaxMmM = 6000.0;
            Orovnavac = true;
            BMS = BmsType.CPPI;
        }

        void SetNbs300()
        {
            LimXN = -5.0;
            LimXP = 97.0;
            LimZN = -100.0;
            LimZP = 100.0;
            VMinMmM = 50.0;
            VMaxMmM = 6000.0;
            Orovnavac = true;
            // Nbs300 is the only model whose default BMS is TPES, one of the two types
            // IsBmsAllowed accepts for it.
            BMS = BmsType.TPES;
        }

        void SetNbs800()
        {
            LimXN = -5.0;
            LimXP = 97.0;
            LimZN = -100.0;
            LimZP = 100.0;
            VMinMmM = 50.0;
            VMaxMmM = 6000.0;
            Orovnavac = true;
            BMS = BmsType.CPPI;
        }

        #endregion
    }
}
