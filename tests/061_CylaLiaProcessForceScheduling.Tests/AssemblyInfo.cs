using Xunit;

// Run in parallel, these tests now and then crashed Mono 6.8 itself (SIGSEGV in native code while
// several test threads ran the entities' dynamic-bound setters); one after another they run cleanly.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
