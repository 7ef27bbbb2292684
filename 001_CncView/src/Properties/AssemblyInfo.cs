using System.Runtime.CompilerServices;

// The program's print painter draws with Painter's own pens, brushes and fonts.
[assembly: InternalsVisibleTo("ToothDesigner")]
