using System.Runtime.CompilerServices;

// The parts share one registry stand-in and the process environment: tests run one at a time,
// against a registry folder of their own.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests;

internal static class TestSetup
{
    [ModuleInitializer]
    internal static void Init()
    {
        string dir = Path.Combine(Path.GetTempPath(), "obrotro-tests-" + Environment.ProcessId, "registry");
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("OBROTRO_REGISTRY_DIR", dir);
    }
}
