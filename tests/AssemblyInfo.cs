// The scripts share statics (the scene, PlayerPrefs, Globals): tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
