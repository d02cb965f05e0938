using Xunit;

// The program keeps its state in statics (Program.PROGRAM_VERZIO, the shared DbContext), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
