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

    private readonly string? _previousDir = Environment.GetEnvironmentVariable(GacsClientService.DirectoryVariable);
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

    [Fact]
    public void Settings_AreReadFromTheDocumentsKeptInTheFolder()
    {
        WriteDocument("public.json", PublicDocument);

        GacsGetSettingResultCLI<bool> flag = _service.GetBoolSetting("Dazzle", "putShortcutsOnDesktop");
        GacsGetSettingResultCLI<int> mode = _service.GetIntSetting("Dazzle", "wscReconnectModeUser");
        GacsGetSettingResultCLI<string> dir = _service.GetStringSetting("Dazzle", "desktopDir", null);
        GacsGetSettingResultCLI<bool> dpi = _service.GetBoolSettingAttribute("ICA Client", "DPI", "enable_DPI");
        GacsGetSettingResultCLI<string> channel = _service.GetStringSettingAttribute("ICA Client", "autoUpdate", "autoUpdateChannel", null);

        Assert.True(flag.IsSuccess && mode.IsSuccess && dir.IsSuccess && dpi.IsSuccess && channel.IsSuccess);
        Assert.False(flag.SettingValue.Value);
        Assert.Equal(2, mode.SettingValue.Value);
        Assert.Equal("Apps", dir.SettingValue.Value);
        Assert.True(dpi.SettingValue.Value);
        Assert.Equal("LTSR", channel.SettingValue.Value);
        Assert.Equal(GacsGetSettingDocumentTypeCLI.Public, mode.SettingValue.DocumentType);
        Assert.Null(mode.Error);
    }

    [Fact]
    public void Settings_NotHeldOrOfAnotherTypeOrWithoutDocuments_FailWithAnError()
    {
        GacsGetSettingResultCLI<bool> noDocuments = _service.GetBoolSetting("Dazzle", "putShortcutsOnDesktop");
        WriteDocument("public.json", PublicDocument);
        GacsGetSettingResultCLI<bool> missing = _service.GetBoolSetting("Dazzle", "noSuchKey");
        GacsGetSettingResultCLI<int> wrongType = _service.GetIntSetting("Dazzle", "desktopDir");
        GacsGetSettingResultCLI<string> objectValue = _service.GetStringSetting("ICA Client", "DPI");

        Assert.False(noDocuments.IsSuccess);
        Assert.Equal(GacsClientService.ErrorNoDocuments, noDocuments.Error.Code);
        Assert.False(missing.IsSuccess);
        Assert.Null(missing.SettingValue);
        Assert.Equal(GacsClientService.ErrorSettingNotFound, missing.Error.Code);
        Assert.Equal(GacsClientService.ErrorDomain, missing.Error.Domain);
        Assert.Contains(@"Dazzle\noSuchKey", missing.Error.Description);
        Assert.Equal(GacsClientService.ErrorWrongType, wrongType.Error.Code);
        Assert.Equal(GacsClientService.ErrorWrongType, objectValue.Error.Code);

        File.WriteAllText(Path.Combine(_dir, GacsClientService.UserOverridesFile), "{");
        Assert.Equal(GacsClientService.ErrorDocumentUnreadable, _service.GetIntSetting("Dazzle", "wscReconnectModeUser").Error.Code);
        File.Delete(Path.Combine(_dir, GacsClientService.UserOverridesFile));

        WriteDocument("broken.json", "{ not json");
        Assert.Equal(GacsClientService.ErrorDocumentUnreadable, _service.GetIntSetting("Dazzle", "wscReconnectModeUser").Error.Code);
    }

    [Fact]
    public void Overridable_IsWhatTheDocumentsSayForTheCategoryOrItsTopCategory()
    {
        WriteDocument("public.json", PublicDocument);

        GacsAreSettingsOverridableResultCLI locked = _service.AreSettingsOverridableForCategory("ICA Client");
        GacsAreSettingsOverridableResultCLI lockedSub = _service.AreSettingsOverridableForCategory(@"ICA Client\autoUpdate", null);
        GacsAreSettingsOverridableResultCLI open = _service.AreSettingsOverridableForCategory("Dazzle");

        Assert.True(locked.IsSuccess && lockedSub.IsSuccess && open.IsSuccess);
        Assert.False(locked.SettingValue.Value);
        Assert.False(lockedSub.SettingValue.Value);
        Assert.True(open.SettingValue.Value);
    }

    [Fact]
    public void UserOverrides_AreWrittenAndReadBackWhereTheCategoryIsOverridable()
    {
        WriteDocument("public.json", PublicDocument);
        IGalretiaErrorCLI? error = null;

        Assert.True(_service.SetUserOverrideInt("Dazzle", "wscReconnectModeUser", 1));
        Assert.True(_service.SetUserOverrideBool("Dazzle", "putShortcutsOnDesktop", true, null, ref error));
        Assert.True(_service.SetUserOverrideString("Dazzle", "startMenuDir", "Work", null, ref error));
        Assert.True(_service.SetUserOverrideBool(@"ICA Client\DPI", "enable_DPI", false, null, ref error));

        Assert.Null(error);
        Assert.Equal(1, _service.GetIntSetting("Dazzle", "wscReconnectModeUser").SettingValue.Value);
        Assert.True(_service.GetBoolSetting("Dazzle", "putShortcutsOnDesktop").SettingValue.Value);
        Assert.Equal("Work", _service.GetStringSetting("Dazzle", "startMenuDir").SettingValue.Value);
        // ICA Client is not overridable: the document's value stands
        Assert.True(_service.GetBoolSettingAttribute("ICA Client", "DPI", "enable_DPI").SettingValue.Value);
        Assert.Contains("\"startMenuDir\": \"Work\"", File.ReadAllText(Path.Combine(_dir, GacsClientService.UserOverridesFile)));

        Assert.True(_service.RemoveUserOverride("Dazzle", "wscReconnectModeUser", ref error));
        Assert.Equal(2, _service.GetIntSetting("Dazzle", "wscReconnectModeUser").SettingValue.Value);
    }

    private sealed class RecordingLogger : IQuaveLioLoggerDelegateCLI
    {
        public readonly List<string> Lines = new();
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

        Assert.Equal(new[] { "fatal a.cpp:1 f m1", "error b.cpp:2 g m2", "warning m3", "info m4", "verbose m5", "aol m6" }, logger.Lines);
    }
}
