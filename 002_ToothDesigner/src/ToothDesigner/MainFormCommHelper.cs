/*
 * Moves tooth data between the workspace and a device reached through the workspace's connection:
 * it reads parameters into the workspace, writes them back, asks the device to generate a tooth,
 * and uploads generated CNC programs. Every public method takes caller-supplied pre and post
 * actions. Those that open a connection call pre inside a try block and post in the finally block.
 * Connection failures are caught and shown as an error box owned by the stored window rather than
 * rethrown. Command-based operations follow one sequence on a single open connection: check
 * CmdIsEnabled, then CmdSet, then one or more CmdData calls, then read CmdStatus.
 */
namespace ToothDesigner;

using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Communication;
using Properties;
using ToothShapes;

/// <summary>
/// Trida k ovladani komunikace
/// </summary>
internal class MainFormCommHelper
{
    /// <summary>
    /// Okno pro zobrazeni chyb
    /// </summary>
    private readonly IWin32Window _form;

    /// <summary>
    /// Pracovni prostor aplikace
    /// </summary>
    private readonly Workspace _workspace;

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="workspace">Pracovni prostor</param>
    /// <param name="form">Okno pro zobrazeni chyb</param>
    public MainFormCommHelper(Workspace workspace, IWin32Window form)
    {
        // No null checks are made. The window is the owner of most message boxes here, but the
        // boxes about CNC generation, empty or invalid vario teeth use the overload without an
        // owner.
        _workspace = workspace;
        _form = form;
    }

    /// <summary>
    /// Precteni parametru vsech zubu
    /// </summary>
    /// <param name="pre">Akce pred startem</param>
    /// <param name="post">Akce po dokonceni</param>
    public async Task CommGetAllParams(Action pre, Action post)
    {
        try
        {
            pre();
            // Opened after pre so pre runs even when opening fails. The using declaration disposes
            // the connection at the end of the try block, which is before post runs in finally.
            using var conn = _workspace.Connection.Open();

            // Reads go shape by shape and, within a shape, by tooth index from 0 to Count-1, one
            // awaited request at a time. The workspace's own parameter object for each slot is
            // handed to the read.
            foreach (var shape in _workspace.TeethParameters.Shapes)
            {
                for (var tooth = 0; tooth < _workspace.TeethParameters[shape].Count; tooth++)
                {
                    await conn.ToothParamsReadAsync((int) shape, tooth, _workspace.TeethParameters[shape][tooth]);
                }
            }
        }
        catch (ConnectionException c)
        {
            // The first ConnectionException ends the whole loop, so teeth after the failing one
            // are not attempted. The exception's FullMessage is shown rather than rethrown.
            MessageBox.Show(_form, c.FullMessage, Resources.CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
            post();
        }

        // Runs after the catch as well, so the workspace is refreshed even after a caught
        // connection error. It is skipped only when some other exception type escapes.
        _workspace.Update();
    }

    /// <summary>
    /// Precteni parametru zubu aktualni ureni
    /// </summary>
    /// <param name="pre">Akce pred startem</param>
    /// <param name="post">Akce po dokonceni</param>
    public async Task CommGetLevelParams(Action pre, Action post)
    {
        try
        {
            pre();
            using var conn = _workspace.Connection.Open();

            // Same per-tooth read as above, but limited to the active shape. The shape and the
            // count are re-read from the workspace on every iteration.
            for (var i = 0; i < _workspace.TeethParameters[_workspace.ActiveShape].Count; i++)
            {
                await conn.ToothParamsReadAsync((int) _workspace.ActiveShape, i,
                    _workspace.TeethParameters[_workspace.ActiveShape][i]);
            }
        }
        catch (ConnectionException c)
        {
            MessageBox.Show(_form, c.FullMessage, Resources.CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
            post();
        }

        _workspace.Update();
    }

    /// <summary>
    /// Precteni parametru aktualniho zubu
    /// </summary>
    /// <param name="pre">Akce pred startem</param>
    /// <param name="post">Akce po dokonceni</param>
    public async Task CommGetToothParams(Action pre, Action post)
    {
        try
        {
            pre();
            using var conn = _workspace.Connection.Open();

            // Reads just one slot, addressed by ActiveShape and ActiveTooth, into the object
            // exposed as ActiveParameters.
            await conn.ToothParamsReadAsync((int) _workspace.ActiveShape, _workspace.ActiveTooth,
                _workspace.ActiveParameters);
        }
        catch (ConnectionException c)
        {
            MessageBox.Show(_form, c.FullMessage, Resources.CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
            post();
        }

        _workspace.Update();
    }

    /// <summary>
    /// Odeslani parametru vsech zubu
    /// </summary>
    /// <param name="pre">Akce pred startem</param>
    /// <param name="post">Akce po dokonceni</param>
    public async Task CommSetAllParams(Action pre, Action post)
    {
        // Mirrors the full read but writes. Because nothing is read back, no Update call follows.
        try
        {
            pre();
            using var conn = _workspace.Connection.Open();

            foreach (var shape in _workspace.TeethParameters.Shapes)
            {
                for (var tooth = 0; tooth < _workspace.TeethParameters[shape].Count; tooth++)
                {
                    await conn.ToothParamsWriteAsync((int) shape, tooth, _workspace.TeethParameters[shape][tooth]);
                }
            }
        }
        catch (ConnectionException c)
        {
            MessageBox.Show(_form, c.FullMessage, Resources.CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
            post();
        }
    }

    /// <summary>
    /// Odeslani parametru aktualniho zubu
    /// </summary>
    /// <param name="pre">Akce pred startem</param>
    /// <param name="post">Akce po dokonceni</param>
    public async Task CommSetAndGenerateTooth(Action pre, Action post)
    {
        try
        {
            pre();
            using var conn = _workspace.Connection.Open();

            // When the device reports its command channel as not enabled, the method warns and
            // returns. The finally block still runs post, and the using declaration still disposes
            // the connection.
            if (!await conn.CmdIsEnabled())
            {
                MessageBox.Show(_form, Resources.ExtCommNotReady, Resources.CommunicationError, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // The parameters are written on the same connection before the GenerateTooth command.
            // That command then gets the shape index and the tooth index as two separate data
            // calls, in that order.
            await conn.ToothParamsWriteAsync((int) _workspace.ActiveShape, _workspace.ActiveTooth,
                _workspace.ActiveParameters);
            await conn.CmdSet(ExtCmdCode.GenerateTooth);
            await conn.CmdData((int) _workspace.ActiveShape);
            await conn.CmdData(_workspace.ActiveTooth);
            // A status other than DoneOk is reported as a warning and not thrown. With an error
            // code, the CommandError text is formatted with it. Without one,
            // UnexpectedCommandError gets the status's enum name.
            var (status, error) = await conn.CmdStatus();
            if (status != ExtCmdStatus.DoneOk)
            {
                MessageBox.Show(_form, error.HasValue ? string.Format(Resources.CommandError, error) : string.Format(Resources.UnexpectedCommandError, Enum.GetName(typeof(ExtCmdStatus), status)),
                    Resources.Warning, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }
        catch (ConnectionException c)
        {
            MessageBox.Show(_form, c.FullMessage, Resources.CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
            post();
        }
    }


    /// <summary>
    /// Nahrani parametru zubu aktualni ureni do kamery
    /// </summary>
    public async Task CommSetLevelParams(Action pre, Action post)
    {
        try
        {
            pre();
            using var conn = _workspace.Connection.Open();

            for (var i = 0; i < _workspace.TeethParameters[_workspace.ActiveShape].Count; i++)
            {
                await conn.ToothParamsWriteAsync((int) _workspace.ActiveShape, i,
                    _workspace.TeethParameters[_workspace.ActiveShape][i]);
            }
        }
        catch (ConnectionException c)
        {
            MessageBox.Show(_form, c.FullMessage, Resources.CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
            post();
        }
    }

    /// <summary>
    /// Nahrani parametru aktualniho zubu do kamery
    /// </summary>
    public async Task CommSetToothParams(Action pre, Action post)
    {
        try
        {
            pre();
            using var conn = _workspace.Connection.Open();

            await conn.ToothParamsWriteAsync((int) _workspace.ActiveShape, _workspace.ActiveTooth,
                _workspace.ActiveParameters);
        }
        catch (ConnectionException c)
        {
            MessageBox.Show(_form, c.FullMessage, Resources.CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
            post();
        }
    }

    /// <summary>
    /// Odeslani CNC programu aktualniho zubu do kamery
    /// </summary>
    public async Task SendCncToMachine(Action pre, Action post)
    {
        // Kontrola geometrie
        var shape = ShapeBase.Factory(_workspace.ActiveShape, _workspace.ActiveParameters);
        // CheckSanity is called on the same shape object only after its tooth points have been
        // calculated.
        shape.CalculateToothPoints();
        // A failed check asks Yes/No. No cancels, and because this happens before the try block,
        // pre and post are never called. Yes carries on with generation despite the failure.
        if (!shape.CheckSanity())
        {
            if (MessageBox.Show(_form, Resources.SanityCheckFailed, Resources.Warning,
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }
        }

        // Vypocet cnc kodu
        string program;
        try
        {
            // A NotSupportedException from creating the generator, generating, or reading the code
            // aborts the send. Because this happens before pre, neither pre nor post runs on this
            // path.
            var cnc = _workspace.Machine.CreateCncGenerator();
            shape.GenerateCncProgram(cnc);
            program = cnc.GetCncCode();
        }
        catch (NotSupportedException)
        {
            MessageBox.Show(Resources.CncCodeGenNotSupported, Resources.Warning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        // Samotne odesilani kodu
        try
        {
            // pre is called only once a program string exists. From here on the shape of
            // CommSetAndGenerateTooth applies: the enabled check, the command, the status report
            // and post in finally.
            pre();
            using var conn = _workspace.Connection.Open();

            if (!await conn.CmdIsEnabled())
            {
                MessageBox.Show(_form, Resources.ExtCommNotReady, Resources.CommunicationError, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            await conn.CmdSet(ExtCmdCode.LoadProgram);
            // The whole program text goes in a single CmdData call after the LoadProgram command
            // code.
            await conn.CmdData(program);
            var (status, error) = await conn.CmdStatus();
            if (status != ExtCmdStatus.DoneOk)
            {
                MessageBox.Show(_form, error.HasValue ? string.Format(Resources.CommandError, error) : string.Format(Resources.UnexpectedCommandError, Enum.GetName(typeof(ExtCmdStatus), status)),
                    Resources.Warning, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }
        catch (ConnectionException c)
        {
            MessageBox.Show(_form, c.FullMessage, Resources.CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
            post();
        }
    }

    /// <summary>
    /// Odeslani CNC programu vario zubu aktualniho zubu do kamery
    /// </summary>
    public async Task SendVarioCncToMachine(Action pre, Action post)
    {
        // An empty vario set is rejected before validation and generation, without calling pre or
        // post.
        if (_workspace.Vario.Teeth.Count == 0)
        {
            MessageBox.Show(Resources.CancelEmptyVario, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        // The validation result decides how to continue. SanityCheckFailed can be overridden by
        // answering Yes. InvalidRadius always stops, with a message box that has no icon. Ok
        // proceeds. Any other enum value throws before pre, so post does not run either.
        switch (_workspace.Vario.Validate())
        {
            case VarioToothValidity.SanityCheckFailed:
                if (MessageBox.Show(_form, Resources.SanityCheckFailed, Resources.Warning,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }

                break;
            case VarioToothValidity.InvalidRadius:
                MessageBox.Show(Resources.DifferentP28Radiuses, Resources.CannotGenerateCncCode);
                return;
            case VarioToothValidity.Ok:
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }

        // Vypocet cnc kodu
        string program;
        try
        {
            var cnc = _workspace.Machine.CreateCncGenerator();
            // Unlike the single-tooth path, the vario generator returns the program text directly
            // instead of it being read back from the generator.
            program = _workspace.Vario.GenerateCncProgram(cnc);
        }
        catch (NotSupportedException)
        {
            MessageBox.Show(Resources.CncCodeGenNotSupported, Resources.Warning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        // Samotne odesilani kodu
        try
        {
            // The send sequence is the same as in SendCncToMachine: pre, the enabled check,
            // LoadProgram with the full text, the status check, and post in finally.
            pre();
            using var conn = _workspace.Connection.Open();

            if (!await conn.CmdIsEnabled())
            {
                MessageBox.Show(_form, Resources.ExtCommNotReady, Resources.CommunicationError, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            await conn.CmdSet(ExtCmdCode.LoadProgram);
            await conn.CmdData(program);
            var (status, error) = await conn.CmdStatus();
            if (status != ExtCmdStatus.DoneOk)
            {
                MessageBox.Show(_form, error.HasValue ? string.Format(Resources.CommandError, error) : string.Format(Resources.UnexpectedCommandError, Enum.GetName(typeof(ExtCmdStatus), status)),
                    Resources.Warning, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }
        catch (ConnectionException c)
        {
            MessageBox.Show(_form, c.FullMessage, Resources.CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
            post();
        }
    }
}
