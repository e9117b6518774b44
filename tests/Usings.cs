global using Xunit;

// the representatives' import marks every unenabled representative deleted: no test runs beside it
[assembly: CollectionBehavior(DisableTestParallelization = true)]
