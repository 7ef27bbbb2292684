/*
 * Machine families, each with a display description.
 */
using System.ComponentModel;

namespace ToothDesigner;

internal enum MachineType
{
    [Description("NBS-8x/2xx")] Cnbs = 1,
    [Description("NBS-3xx")] Nbs = 4
}
