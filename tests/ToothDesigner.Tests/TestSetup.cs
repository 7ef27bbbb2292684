using Xunit;

// The tests share one machine stand-in port, local listeners and WinForms state: run them one
// class after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
