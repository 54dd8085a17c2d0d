using Xunit;

// The engine's objects and the game's entry are global, as in the player: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
