using System.IO.Compression;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obrotro.Settings.Common.Models.Responses;
using Obrotro.Settings.Common.SettingsProvider;
using Obrotro.Settings.SupportSettingsProvider;
using Obrotro.Settings.SupportSettingsProvider.Models;
using Obrotro.Settings.SupportSettingsProvider.Services;

namespace Program.Tests.SupportSettings;

// The provider as the settings host creates it, running the DiagnosticTool.exe and xdg-open stand-ins from beside the
// tests; local app data (the product's logs, the collected zips, the feedback package) is a folder of the tests' own.
public class SupportSettingsTests : IDisposable
{
    /// <summary>
    /// Static and per process, so every test in this class shares one folder; the constructor
    /// empties it before each test.
    /// </summary>
    private static readonly string LocalAppData = Path.Combine(Path.GetTempPath(), "obrotro-tests-" + Environment.ProcessId, "support");
    private static readonly string LogDir = Path.Combine(LocalAppData, "Obrotro", "Logs");
    private static readonly string Handed = Path.Combine(LocalAppData, "MailClient", "handed.log");

    private readonly string? _xdgDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
    private readonly string? _path = Environment.GetEnvironmentVariable("PATH");
    private readonly string _inputs = Directory.CreateTempSubdirectory("support-inputs").FullName;
    private ISettingsProvider _provider = null!;

    public SupportSettingsTests()
    {
        // The provider resolves local app data through XDG_DATA_HOME, so the logs, zips and
        // feedback package all land under LocalAppData.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", LocalAppData);
        Environment.SetEnvironmentVariable("PATH", AppContext.BaseDirectory + Path.PathSeparator + _path);
        // Clear what an earlier test left behind so the zip entry lists below hold only this
        // test's files.
        if (Directory.Exists(LocalAppData))
            Directory.Delete(LocalAppData, recursive: true);
        Directory.CreateDirectory(LogDir);
        File.WriteAllText(Path.Combine(LogDir, "Receiver.log"), "receiver started\n");
    }

    public void Dispose()
    {
        // Ends tracing a test left running. The null-conditional covers tests that never built a
        // provider.
        _provider?.SetSetting(SettingKeys.CancelCollectingLogs, null);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", _xdgDataHome);
        Environment.SetEnvironmentVariable("PATH", _path);
        Directory.Delete(_inputs, recursive: true);
    }

    private ISettingsProvider Provider(string? dialogPath = null)
    {
        var options = new Dictionary<string, string>();
        if (dialogPath != null)
            options["path"] = dialogPath;
        // The "path" option is what the file dialog answers. Single throws unless exactly one
        // "support" provider handles CollectLogs.
        return _provider = new HostServices(options).CreateProviders("support").Single(p => p.SupportsSetting(SettingKeys.CollectLogs));
    }

    private static object? Set(ISettingsProvider provider, string key, object? value = null)
    {
        SettingResponse response = provider.SetSetting(key, value);
        // Status 0 means success. The response message is shown when the assertion fails.
        Assert.True(response.Status == 0, response.Message);
        return response.Data!.SettingValue;
    }

    private static string Status(ISettingsProvider provider) => (string)provider.GetSetting(SettingKeys.LogCollection).Data!.SettingValue!;

    private static string StatusJson(string state, string? logFileName) => JsonConvert.SerializeObject(new { state, logFileName });

    /// <summary>
    /// The log file info is a JSON string, and its "fullName" holds the zip path.
    /// </summary>
    private static string ZipOf(object? logFileInfo) => (string)JObject.Parse((string)logFileInfo!)["fullName"]!;

    private static string[] Entries(string zip)
    {
        using ZipArchive archive = ZipFile.OpenRead(zip);
        // Sorted, so the assertions don't depend on the order entries were written in the archive.
        return archive.Entries.Select(e => e.FullName).Order().ToArray();
    }

    private static string ReadEntry(string zip, string name)
    {
        using ZipArchive archive = ZipFile.OpenRead(zip);
        using var reader = new StreamReader(archive.GetEntry(name)!.Open());
        return reader.ReadToEnd();
    }

    private string Input(string name, string text)
    {
        string path = Path.Combine(_inputs, name);
        File.WriteAllText(path, text);
        return path;
    }

    // what the opener was handed arrives once it has run
    private static string HandedToOpener(string expected)
    {
        // The opener runs on its own, so poll for up to 100 × 100 ms, about 10 s. An empty string
        // comes back if nothing was handed over.
        for (int i = 0; i < 100 && !(File.Exists(Handed) && File.ReadAllText(Handed).Contains(expected)); i++)
            Thread.Sleep(100);
        return File.Exists(Handed) ? File.ReadAllText(Handed) : string.Empty;
    }

    [Fact]
    public void StartAtALevel_ThenStop_GivesTheZipOfTheLogsAndTheTrace()
    {
        var provider = Provider();

        Set(provider, SettingKeys.StartCollectingLogs, "verbose");
        Assert.Equal(StatusJson("Collecting", null), Status(provider));
        string trace = Path.Combine(LocalAppData, "Obrotro", "DiagnosticTool", "trace.log");
        // Wait until the trace shows the tool started, so the log line appended next falls inside
        // the collection.
        for (int i = 0; i < 100 && !(File.Exists(trace) && File.ReadAllText(trace).Contains("started")); i++)
            Thread.Sleep(100);
        File.AppendAllText(Path.Combine(LogDir, "Receiver.log"), "session launched\n");
        Thread.Sleep(500);
        string zip = ZipOf(Set(provider, SettingKeys.StopCollectingLogs));

        Assert.Equal(Constants.DiagnosticToolLocalAppData, Path.GetDirectoryName(zip));
        Assert.Equal(new[] { "Logs/Receiver.log", "trace.log" }, Entries(zip));
        Assert.Equal("receiver started\nsession launched\n", ReadEntry(zip, "Logs/Receiver.log"));
        // "verbose" reaches the tool as log level 2.
        Assert.Contains("log level 2", ReadEntry(zip, "trace.log"));
        Assert.Equal(StatusJson("Idle", zip), Status(provider));
    }

    [Fact]
    public void Cancel_EndsTracingWithoutAZip()
    {
        var provider = Provider();
        Set(provider, SettingKeys.StartCollectingLogs, "low");

        // Cancel returns the idle status with no file, writes no zip, and leaves nothing for Stop
        // to return.
        Assert.Equal(StatusJson("Idle", null), Set(provider, SettingKeys.CancelCollectingLogs));
        Assert.Empty(Directory.GetFiles(Constants.DiagnosticToolLocalAppData));
        Assert.Null(Set(provider, SettingKeys.StopCollectingLogs));
    }

    [Fact]
    public void CollectExisting_ZipsTheLogFolder()
    {
        Directory.CreateDirectory(Path.Combine(LogDir, "SelfService"));
        File.WriteAllText(Path.Combine(LogDir, "SelfService", "SelfService.log"), "store added\n");

        string zip = ZipOf(Set(Provider(), SettingKeys.CollectExistingLogs));

        Assert.Equal(new[] { "Logs/Receiver.log", "Logs/SelfService/SelfService.log" }, Entries(zip));
        Assert.Equal("store added\n", ReadEntry(zip, "Logs/SelfService/SelfService.log"));
    }

    [Fact]
    public void DownloadLog_CopiesToThePathTheDialogGives_AndDeleteLogRemovesIt()
    {
        string saveTo = Path.Combine(_inputs, "saved.zip");
        var provider = Provider(saveTo);
        string zip = ZipOf(Set(provider, SettingKeys.CollectExistingLogs));

        Set(provider, SettingKeys.DownloadLog, zip);
        Assert.Equal(File.ReadAllBytes(zip), File.ReadAllBytes(saveTo));

        Set(provider, SettingKeys.DeleteLog, zip);
        Assert.False(File.Exists(zip));
        Assert.Equal(StatusJson("Idle", null), Status(provider));
    }

    [Fact]
    public void ChooseAttachments_ThenDeleteOne_ListsWhatIsLeft()
    {
        string shot = Input("screen.png", "0123456789");
        string steps = Input("steps.txt", "steps");
        // Several dialog selections come back joined by the path separator.
        var provider = Provider(shot + Path.PathSeparator + steps);

        // Sizes follow the byte count: 10 characters give "10 B" and 5 give "5 B".
        Assert.Equal($"[{{\"name\":\"{shot}\",\"size\":\"10 B\"}},{{\"name\":\"{steps}\",\"size\":\"5 B\"}}]",
            Set(provider, SettingKeys.FeedbackChooseAttachment));
        Assert.Equal($"[{{\"name\":\"{steps}\",\"size\":\"5 B\"}}]", Set(provider, SettingKeys.FeedbackDeleteAttachment, shot));
    }

    [Fact]
    public void CreateReport_PackagesTheReportLogAndAttachments_ThenOpensReportAndMailClient()
    {
        // The report's "App version" line is read from this registry value.
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Constants.GALRIZOVersionRegistryKey))
            key.SetValue(Constants.GALRIZOVersionRegistryValue, "25.3.1.12");
        string log = Input("logs.zip", "zip");
        string shot = Input("screen.png", "png");
        // A second file named screen.png from another folder. It must be packaged as "screen
        // (1).png" rather than overwrite the first.
        string otherShot = Path.Combine(Directory.CreateDirectory(Path.Combine(_inputs, "other")).FullName, "screen.png");
        File.WriteAllText(otherShot, "png 2");
        var provider = Provider();

        var report = (FeedbackReportResponse)Set(provider, SettingKeys.FeedbackCreateReport,
            JObject.FromObject(new { title = "Freeze", description = "Stops after reconnect", logFile = log, attachments = new[] { shot, otherShot } }))!;

        Assert.Equal(Path.Combine(Constants.FeedbackLocalAppData, "FeedbackPackage.zip"), report.ReportPath);
        Assert.Equal(Constants.FeedbackEmailAddress, report.EmailAddress);
        // The staging folder is gone once the package is built.
        Assert.False(Directory.Exists(Constants.FeedbackStagingLocalAppData));
        string[] entries = Entries(report.ReportPath!);
        // Four entries: the Feedback_ report text, the log and both screenshots.
        Assert.Equal(4, entries.Length);
        Assert.Equal(new[] { "logs.zip", "screen (1).png", "screen.png" }, entries.Where(e => !e.StartsWith("Feedback_")));
        Assert.Equal("png 2", ReadEntry(report.ReportPath!, "screen (1).png"));
        string text = ReadEntry(report.ReportPath!, entries.Single(e => e.StartsWith("Feedback_") && e.EndsWith(".txt")));
        Assert.Contains("Title: Freeze", text);
        Assert.Contains("Description: Stops after reconnect", text);
        Assert.Contains("App version: 25.3.1.12", text);

        Set(provider, SettingKeys.FeedbackOpenReport, report.ReportPath);
        Assert.Contains(report.ReportPath!, HandedToOpener(report.ReportPath!));
        Set(provider, SettingKeys.FeedbackOpenEmailClient, true);
        Assert.Contains("mailto:feedback@support.example", HandedToOpener("mailto:"));
    }

    [Fact]
    public void CollectExisting_WhileCollecting_KeepsTracing_AndStopGivesTheNewerZip()
    {
        var provider = Provider();
        Set(provider, SettingKeys.StartCollectingLogs, "medium");

        string existing = ZipOf(Set(provider, SettingKeys.CollectExistingLogs));
        // While tracing continues, the status names the most recent zip.
        Assert.Equal(StatusJson("Collecting", existing), Status(provider));
        string stopped = ZipOf(Set(provider, SettingKeys.StopCollectingLogs));

        Assert.NotEqual(existing, stopped);
        Assert.Equal(new[] { "Logs/Receiver.log" }, Entries(existing));
        // "medium" reaches the tool as log level 1.
        Assert.Contains("log level 1", ReadEntry(stopped, "trace.log"));
    }

    [Fact]
    public void StatusAndLogFileInfo_AreTheJsonTheUiReads()
    {
        var provider = Provider();
        Assert.Equal("{\"state\":\"Idle\",\"logFileName\":null}", Status(provider));
        // Stop while idle returns null, and StartCollectingLogs has no readable value.
        Assert.Null(Set(provider, SettingKeys.StopCollectingLogs));
        Assert.Null(provider.GetSetting(SettingKeys.StartCollectingLogs).Data);

        string file = Path.Combine(_inputs, "big.zip");
        // 1,234,567 bytes / 1,048,576 = 1.177…, shown as "1.18 MB".
        File.WriteAllBytes(file, new byte[1234567]);
        JObject info = JObject.Parse(LogCollectionService.BuildLogFileInfoJson(file)!);
        Assert.Equal(file, (string)info["fullName"]!);
        Assert.Equal("1.18 MB", (string)info["size"]!);
        // Compared in UTC, so a time zone offset picked up while parsing the JSON doesn't matter.
        Assert.Equal(new FileInfo(file).CreationTime.ToUniversalTime(), ((DateTime)info["creationTime"]!).ToUniversalTime());
        Assert.Null(LogCollectionService.BuildLogFileInfoJson(Path.Combine(_inputs, "missing.zip")));
    }

    [Fact]
    public void CreateReport_StagesEachReportAfresh_AndFailsOnAMissingAttachment()
    {
        var provider = Provider();
        string first = Input("first.txt", "1");
        Set(provider, SettingKeys.FeedbackCreateReport, $"{{\"title\":\"one\",\"attachments\":[\"{first}\"]}}");

        var second = (FeedbackReportResponse)Set(provider, SettingKeys.FeedbackCreateReport, "{\"title\":\"two\"}")!;
        // Only the report text remains, so nothing staged for the first report carries over.
        Assert.Single(Entries(second.ReportPath!));

        SettingResponse failed = provider.SetSetting(SettingKeys.FeedbackCreateReport, $"{{\"attachments\":[\"{Path.Combine(_inputs, "gone.png")}\"]}}");
        // A missing attachment fails the whole report with status 1.
        Assert.Equal(1, failed.Status);
    }
}
