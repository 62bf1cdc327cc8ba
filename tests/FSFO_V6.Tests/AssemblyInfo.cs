/*
 * The program keeps its state in statics (the FSUIPC stand-in's simulator, Utility's folders, the
 * flight data), so the tests run one at a time.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
