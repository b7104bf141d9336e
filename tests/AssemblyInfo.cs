using Xunit;

// The client and the server stand-in use fixed ports: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
