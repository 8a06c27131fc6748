// The stand-in folder (WIN32_STUB_DIR) and the registry are process-wide, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
