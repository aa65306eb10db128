using Xunit;

// The program keeps its state in statics (AppUtility, the MAUI application and dispatcher), as an
// app does: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
