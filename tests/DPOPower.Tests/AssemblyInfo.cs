using Xunit;

// Windows Forms under Mono and the one scope stand-in allow a single test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
