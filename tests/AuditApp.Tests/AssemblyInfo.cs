// The Delphi units keep their state in unit-wide statics (settings, registries, singletons): their tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
