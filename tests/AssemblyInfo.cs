using Xunit;

// The app's services and Talvador.Core.Providers are static singletons: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
