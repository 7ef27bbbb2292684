/*
 * Describes the NBS-3xx family, which has a single usable model, Nbs300. It works like Cnbs8x: the
 * constructor sets defaults, and LoadParameters overwrites them. The read uses 53 registers from
 * 1024, the same indexes and the same register 275 layout. Map gives every listed tooth parameter
 * a real offset, including body thickness, kerf and chamfer, within a 43-register block. BMS types
 * TPES and CPPI are allowed.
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
/// Nbs300 takes the value 1. Test (0) is rejected by the constructor.
/// </summary>
internal enum NbsModel
{
    [Description("Test")] Test = 0,
    [Description("NBS-300")] Nbs300,
}

internal class Nbs300 : MachineConfigBase, IMachine, IMachineConfig, IParameterMetaProvider
{
    /// <summary>
    /// One more register than Cnbs8x reads, but only the same indexes are used.
    /// </summary>
    private const int TechParCount = 53;
    private readonly uint _dataLevel;

    /// <summary>
    /// There are no -1 entries, so IsParameterAllowed only checks presence. Radius2C and Radius3C
    /// sit at 40 and 41, not at 37 and 38 as in Cnbs8x.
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
        { ToothParameter.TloustkaTela, 31 },
        { ToothParameter.ReznaSpara, 32 },
        { ToothParameter.MetodaZkoseni, 34 },
        { ToothParameter.SirkaZkoseni, 35 },
        { ToothParameter.HloubkaZkoseni, 36 },
        { ToothParameter.Radius2C, 40 },
        { ToothParameter.Radius3C, 41 }
    };

    public Nbs300(uint model, uint dataLevel)
    {
        CloseCom = ')';
        OpenCom = '(';
        Model = (NbsModel)model;
        _dataLevel = dataLevel;

        switch (Model)
        {
            case NbsModel.Nbs300: SetNbs300(); break;
            default: throw new ArgumentOutOfRangeException(nameof(model));
        }
    }

    public NbsModel Model { get; }

    public bool AllowDresser => true;

    /// <summary>
    /// Needs data level 2 or higher.
    /// </summary>
    public bool AllowPositionDisplay => _dataLevel >= 2;

    public char CloseCom { get; }

    /// <summary>
    /// The result does not depend on Model.
    /// </summary>
    public bool IsBmsAllowed(BmsType type) => type == BmsType.TPES || type == BmsType.CPPI;

    public async Task LoadParameters(IConnection connection)
    {
        var technologicalParams = await connection.ReadRegistersAsync(1024, TechParCount);

        // Same register layout as Cnbs8x: reversed limits at 9 to 12 and speeds at 0 and 1.
        LimXN = technologicalParams[12];
        LimXP = technologicalParams[11];
        LimZN = technologicalParams[10];
        LimZP = technologicalParams[9];
        VMaxMmM = technologicalParams[1];
        VMinMmM = technologicalParams[0];

        // The low nibble gives the BMS type and bit 8 the dresser flag, as in Cnbs8x.
        var pp = await connection.ReadUintAsync(275);
        var buff = new BitArray(BitConverter.GetBytes(pp));

        BMS = (BmsType)(pp & 0xf);
        Orovnavac = buff[8];
    }

    public char OpenCom { get; }

    public string TpClampingTime => "CP51";

    public string TpDressingDeltaR => "CP42";

    public string TpDressingPeriod => "CP39";

    public string TpGrindPosY => "CP26";

    public string TpGrWhAngle => "CP46";

    public string TpGrWhDiam => "CP44";

    /// <summary>
    /// Differs from Cnbs8x, which uses CP31 here and CP32 for TpToolRadius2.
    /// </summary>
    public string TpOilingPeriod => "CP32";

    public string TpToolRadius1 => "CP49";

    public string TpToolRadius2 => "CP53";

    public string TpToothDepthToA => throw new NotImplementedException();

    public string TpTpesDist1 => "CP54";

    public string TpTpesDist2 => "CP55";

    public string TpTpesTime => "CP56";

    public string TpSawFeedSpeed => "CP57";

    public bool IsParameterAllowed(ToothParameter parameter) => Map.ContainsKey(parameter);

    /// <summary>
    /// The highest offset in Map is 41, so the block of 43 registers covers it.
    /// </summary>
    public ushort ParamBlockLength => 43;

    public IReadOnlyDictionary<ToothParameter, int> RegisterMap => Map;

    public static string ModelName(uint model) => ((NbsModel)model).GetDescription();

    /// <summary>
    /// Same limits as Cnbs82, but the default BMS is TPES.
    /// </summary>
    private void SetNbs300()
    {
        LimXN = -5;
        LimXP = 97;
        LimZN = -100;
        LimZP = 100;
        VMinMmM = 50;
        VMaxMmM = 6000;
        Orovnavac = true;
        BMS = BmsType.TPES;
    }
}
