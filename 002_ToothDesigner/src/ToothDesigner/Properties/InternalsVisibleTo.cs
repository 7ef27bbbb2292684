using System.Runtime.CompilerServices;

// The tests drive the internal program classes directly.
[assembly: InternalsVisibleTo("ToothDesigner.Tests")]
