/*
 * Describes the NBS-8x/2xx family. It holds the per-model defaults for axis limits, feed speed
 * range, dresser presence and BMS type. It maps each tooth parameter to its register offset and
 * names the CP codes of the technological parameters. The constructor sets the defaults for the
 * model, and LoadParameters later overwrites the limits, speeds, BMS and dresser flag with values
 * read through an IConnection. Models 80, 81, 100 and 101 share one set of values, and models 82
 * and 200 share another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using ToothDesigner.Communication;
using ToothDesigner.ToothShapes;
using ToothDesigner.Utilities;

namespace ToothDesigner.Machines;

/// <summary>
/// Values match the model code passed to the constructor. Test has a description but is rejected by
/// the constructor.
/// </summary>
internal enum CnbsModel
{
    [Description("Test")] Test = 0,

    [Description("NBS-80")] Cnbs80 = 1,

    [Description("NBS-100")] Cnbs100 = 2,

    [Description("NBS-81")] Cnbs81 = 3,

    [Description("NBS-101")] Cnbs101 = 4,

    [Description("NBS-82")] Cnbs82 = 5,

    [Description("NBS-200")] Cnbs200 = 6
}

internal class Cnbs8x : MachineConfigBase, IMachine, IMachineConfig, IParameterMetaProvider
{
    /// <summary>
    /// Number of registers LoadParameters reads from address 1024. It uses only indexes 0, 1 and 9
    /// to 12.
    /// </summary>
    private const int TechParCount = 52;

    /// <summary>
    /// Tooth parameter to register offset within a block of ParamBlockLength (40) registers. An
    /// offset of -1 marks a parameter this family lacks, and IsParameterAllowed reports those as
    /// not allowed. Offsets 14 to 16 and 31 to 36 are not used here.
    /// </summary>
    private static readonly IReadOnlyDictionary<ToothParameter, int> Map = new Dictionary<ToothParameter, int>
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
        { ToothParameter.Radius2C, 37 },
        { ToothParameter.Radius3C, 38 },
        { ToothParameter.TloustkaTela, -1 },
        { ToothParameter.ReznaSpara, -1 },
        { ToothParameter.MetodaZkoseni, -1 },
        { ToothParameter.SirkaZkoseni, -1 },
        { ToothParameter.HloubkaZkoseni, -1 }
    };

    private readonly uint _dataLevel;

    public Cnbs8x(uint model, uint dataLevel)
    {
        CloseCom = ')';
        OpenCom = '(';
        // The cast does not check the value, so the switch below rejects unknown codes and Test.
        Model = (CnbsModel)model;
        _dataLevel = dataLevel;

        switch (Model)
        {
            case CnbsModel.Cnbs80: SetCnbs80();
                break;
            case CnbsModel.Cnbs100: SetCnbs100();
                break;
            case CnbsModel.Cnbs81: SetCnbs81();
                break;
            case CnbsModel.Cnbs101: SetCnbs101();
                break;
            case CnbsModel.Cnbs82: SetCnbs82();
                break;
            case CnbsModel.Cnbs200: SetCnbs200();
                break;
            default: throw new ArgumentOutOfRangeException(nameof(model));
        }
    }

    public CnbsModel Model { get; }

    public bool AllowDresser => true;

    /// <summary>
    /// Needs data level 3 or higher, while Nbs300 needs 2.
    /// </summary>
    public bool AllowPositionDisplay => _dataLevel >= 3;

    public char CloseCom { get; }

    /// <summary>
    /// 80, 100, 81, 101, 82 and 200 are handled. Any other model throws.
    /// </summary>
    public bool IsBmsAllowed(BmsType type)
    {
        switch (Model)
        {
            case CnbsModel.Cnbs80:
            case CnbsModel.Cnbs100:
            case CnbsModel.Cnbs81:
            case CnbsModel.Cnbs101:
                // The older models accept only CPPI.
                return type == BmsType.CPPI;
            case CnbsModel.Cnbs200:
            case CnbsModel.Cnbs82:
                // CPEI and CEEI are allowed, although the default BMS set for these models is
                // CPPI.
                return type is BmsType.CPPI or BmsType.CPEI or BmsType.CEEI;
            default: throw new ArgumentOutOfRangeException();
        }
    }

    public async Task LoadParameters(IConnection connection)
    {
        // Reads registers 1024 to 1075.
        var technologicalParams = await connection.ReadRegistersAsync(1024, TechParCount);

        // Limits are read in reverse order: index 12 is X negative, 11 is X positive, 10 is Z
        // negative and 9 is Z positive. Index 0 holds the minimum speed and index 1 the maximum.
        LimXN = technologicalParams[12];
        LimXP = technologicalParams[11];
        LimZN = technologicalParams[10];
        LimZP = technologicalParams[9];
        VMaxMmM = technologicalParams[1];
        VMinMmM = technologicalParams[0];

        // The low four bits of the uint at 275 give the BMS type. Bit 8 (buff[8] on a
        // little-endian host) gives the dresser flag. For example, 0x0103 yields (BmsType)3 with
        // Orovnavac true.
        var pp = await connection.ReadUintAsync(275);
        var buff = new BitArray(BitConverter.GetBytes(pp));

        BMS = (BmsType)(pp & 0xf);
        Orovnavac = buff[8];
    }

    public char OpenCom { get; }

    public string TpClampingTime => "CP51";

    public string TpDressingDeltaR => "CP42";

    public string TpDressingPeriod => "CP39";

    public string TpGrindPosY => throw new NotImplementedException();

    public string TpGrWhAngle => "CP46";

    public string TpGrWhDiam => "CP44";

    public string TpOilingPeriod => "CP31";

    public string TpToolRadius1 => "CP49";

    public string TpToolRadius2 => "CP32";

    public string TpToothDepthToA => "CP26";

    public string TpSawFeedSpeed => "CP29";

    public string TpTpesDist1 => throw new NotImplementedException();

    public string TpTpesDist2 => throw new NotImplementedException();

    public string TpTpesTime => throw new NotImplementedException();

    /// <summary>
    /// Returns false for the parameters mapped to -1 in Map and for those Map lacks.
    /// </summary>
    public bool IsParameterAllowed(ToothParameter parameter)
    {
        // Parameters mapped to -1 are excluded here. Any other parameter is allowed only if Map
        // has it.
        switch (parameter)
        {
            case ToothParameter.TloustkaTela:
            case ToothParameter.ReznaSpara:
            case ToothParameter.MetodaZkoseni:
            case ToothParameter.SirkaZkoseni:
            case ToothParameter.HloubkaZkoseni:
                return false;
            default:
                return Map.ContainsKey(parameter);
        }
    }

    /// <summary>
    /// 0x28 is 40 registers. The highest offset in Map is 38.
    /// </summary>
    public ushort ParamBlockLength => 0x28;

    public IReadOnlyDictionary<ToothParameter, int> RegisterMap => Map;

    public static string ModelName(uint model) => ((CnbsModel)model).GetDescription();

    /// <summary>
    /// Defaults until LoadParameters runs. They are the same values as for models 80, 81 and 101.
    /// </summary>
    private void SetCnbs100()
    {
        LimXN = -17;
        LimXP = 35;
        LimZN = -7;
        LimZP = 65;
        VMinMmM = 50;
        VMaxMmM = 6000;
        Orovnavac = false;
        BMS = BmsType.CPPI;
    }

    private void SetCnbs101()
    {
        LimXN = -17;
        LimXP = 35;
        LimZN = -7;
        LimZP = 65;
        VMinMmM = 50;
        VMaxMmM = 6000;
        Orovnavac = false;
        BMS = BmsType.CPPI;
    }

    /// <summary>
    /// Same values as SetCnbs82: a wider X range, a symmetric Z range of ±100 and a dresser.
    /// </summary>
    private void SetCnbs200()
    {
        LimXN = -5;
        LimXP = 97;
        LimZN = -100;
        LimZP = 100;
        VMinMmM = 50;
        VMaxMmM = 6000;
        Orovnavac = true;
        BMS = BmsType.CPPI;
    }

    private void SetCnbs80()
    {
        LimXN = -17;
        LimXP = 35;
        LimZN = -7;
        LimZP = 65;
        VMinMmM = 50;
        VMaxMmM = 6000;
        Orovnavac = false;
        BMS = BmsType.CPPI;
    }

    private void SetCnbs81()
    {
        LimXN = -17;
        LimXP = 35;
        LimZN = -7;
        LimZP = 65;
        VMinMmM = 50;
        VMaxMmM = 6000;
        Orovnavac = false;
        BMS = BmsType.CPPI;
    }

    private void SetCnbs82()
    {
        LimXN = -5;
        LimXP = 97;
        LimZN = -100;
        LimZP = 100;
        VMinMmM = 50;
        VMaxMmM = 6000;
        Orovnavac = true;
        BMS = BmsType.CPPI;
    }
}
