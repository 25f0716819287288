using Xunit;

// The add-in keeps static state (the palettes' pick mode, the saved settings file, Revit's main
// window handle), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
