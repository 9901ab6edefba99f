using LibGacsClientService.Net;
using MeldeTo.CLI;
using QuaveLio.CLI;

namespace Program.Tests.MeldeToCli;

public sealed class GacsClientServiceTests : IDisposable
{
    private const string PublicDocument = """
        {
          "documentType": "Public",
          "overridable": { "ICA Client": false },
          "settings": {
            "ICA Client": { "DPI": { "enable_DPI": true }, "autoUpdate": { "autoUpdateChannel": "LTSR" } },
            "Dazzle": { "wscReconnectModeUser": 2, "putShortcutsOnDesktop": false, "desktopDir": "Apps" }
          }
        }
        """;

    /// <summary>
    /// Kept so Dispose can restore whatever the variable held before this test.
    /// </summary>
    private readonly string? _previousDir = Environment.GetEnvironmentVariable(GacsClientService.DirectoryVariable);
    /// <summary>
    /// A fresh folder per test instance; it exists only once a document is written, hence the
    /// Exists check in Dispose.
    /// </summary>
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "obrotro-gacs-" + Guid.NewGuid().ToString("N"));
    private readonly IGacsClientService _service = GacsClientService.SharedService();

    public GacsClientServiceTests()
    {
        Environment.SetEnvironmentVariable(GacsClientService.DirectoryVariable, _dir);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable(GacsClientService.DirectoryVariable, _previousDir);
        if (Directory.Exists(_dir))
        {
            Directory.Delete(_dir, true);
        }
    }

    private void WriteDocument(string name, string json)
    {
        Directory.CreateDirectory(_dir);
        File.WriteAllText(Path.Combine(_dir, name), json);
    }

    // What the endpoint provider's tests don't reach: a value of another type and a document that is not JSON.
    [Fact]
    public void Settings_OfAnotherTypeOrInADocumentThatIsNotJson_FailWithAnError()
    {
        WriteDocument("public.json", PublicDocument);

        // desktopDir holds a string and DPI an object, so both typed reads must report the wrong
        // type rather than convert.
        Assert.Equal(GacsClientService.ErrorWrongType, _service.GetIntSetting("Dazzle", "desktopDir").Error.Code);
        Assert.Equal(GacsClientService.ErrorWrongType, _service.GetStringSetting("ICA Client", "DPI").Error.Code);

        // An unparseable overrides file fails even a key the public document holds; it is removed
        // so the next check sees only broken.json.
        File.WriteAllText(Path.Combine(_dir, GacsClientService.UserOverridesFile), "{");
        Assert.Equal(GacsClientService.ErrorDocumentUnreadable, _service.GetIntSetting("Dazzle", "wscReconnectModeUser").Error.Code);
        File.Delete(Path.Combine(_dir, GacsClientService.UserOverridesFile));

        // A second document that is not JSON is enough to fail the same lookup.
        WriteDocument("broken.json", "{ not json");
        Assert.Equal(GacsClientService.ErrorDocumentUnreadable, _service.GetIntSetting("Dazzle", "wscReconnectModeUser").Error.Code);
    }

    private sealed class RecordingLogger : IQuaveLioLoggerDelegateCLI
    {
        public readonly List<string> Lines = new();
        /// <summary>
        /// Only fatal and error record file, line and function, so those arguments are checked at
        /// these two levels.
        /// </summary>
        public void LogFatal(string fileName, string functionName, string message, uint lineNumber) => Lines.Add($"fatal {fileName}:{lineNumber} {functionName} {message}");
        public void LogError(string fileName, string functionName, string message, uint lineNumber) => Lines.Add($"error {fileName}:{lineNumber} {functionName} {message}");
        public void LogWarning(string fileName, string functionName, string message, uint lineNumber) => Lines.Add($"warning {message}");
        public void LogInfo(string fileName, string functionName, string message, uint lineNumber) => Lines.Add($"info {message}");
        public void LogVerbose(string fileName, string functionName, string message, uint lineNumber) => Lines.Add($"verbose {message}");
        public void LogAOL(string fileName, string functionName, string message, uint lineNumber) => Lines.Add($"aol {message}");
    }

    [Fact]
    public void LoggerDelegate_ForwardsEveryLevelToTheManagedLogger()
    {
        var logger = new RecordingLogger();
        using (var loggerDelegate = new QuaveLioLoggerDelegateCLI(logger))
        {
            loggerDelegate.LogFatal("a.cpp", "f", "m1", 1);
            loggerDelegate.LogError("b.cpp", "g", "m2", 2);
            loggerDelegate.LogWarning("c.cpp", "h", "m3", 3);
            loggerDelegate.LogInfo("c.cpp", "h", "m4", 4);
            loggerDelegate.LogVerbose("c.cpp", "h", "m5", 5);
            loggerDelegate.LogAOL("c.cpp", "h", "m6", 6);
        }

        // Checked after disposal: every call must have reached the managed logger before the
        // delegate was disposed.
        Assert.Equal(new[] { "fatal a.cpp:1 f m1", "error b.cpp:2 g m2", "warning m3", "info m4", "verbose m5", "aol m6" }, logger.Lines);
    }
}
