using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The parts share one registry stand-in and the process environment: tests run one at a time,
// against a registry folder of their own.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests;

internal static class TestSetup
{
    /// <summary>
    /// Runs once before any test, so every test sees the registry variable from the start.
    /// </summary>
    [ModuleInitializer]
    internal static void Init()
    {
        // The process id keeps concurrent test runs from sharing a registry folder.
        string dir = Path.Combine(Path.GetTempPath(), "obrotro-tests-" + Environment.ProcessId, "registry");
        Directory.CreateDirectory(dir);
        SetEnvironment("OBROTRO_REGISTRY_DIR", dir);
    }

    /// <summary>Sets (or, with null, removes) a variable for .NET and for the native stand-ins, which read the
    /// process environment that Environment.SetEnvironmentVariable leaves alone.</summary>
    internal static void SetEnvironment(string name, string? value)
    {
        Environment.SetEnvironmentVariable(name, value);
        if (value == null)
            unsetenv(name);
        else
            setenv(name, value, 1);
    }

    /// <summary>
    /// Called with overwrite 1, so an existing value is replaced.
    /// </summary>
    [DllImport("libc")]
    private static extern int setenv(string name, string value, int overwrite);

    [DllImport("libc")]
    private static extern int unsetenv(string name);
}
