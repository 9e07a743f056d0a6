// Mono (6.8) can crash when test classes load assemblies and make app domains at the same time: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
