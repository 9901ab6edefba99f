using System.Diagnostics;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Obrotro.Settings.Common.Models.Responses;
using Obrotro.Settings.Common.SettingsProvider;
using Obrotro.Settings.TroubleshootSettingsProvider.Services;

namespace Program.Tests.TroubleshootSettings;

/// <summary>
/// Each test gets a registry folder of its own, also for the native stand-ins (they read the process environment,
/// which Environment.SetEnvironmentVariable leaves alone here); the checker plug-ins are registered where the runner looks.
/// </summary>
public abstract class RegistryScope : IDisposable
{
    internal const string ManagedKey = @"Software\Obrotro\Receiver\ConfigCheckPlugins\Managed";
    /// <summary>
    /// Captured so Dispose can restore the registry folder the process had before.
    /// </summary>
    private readonly string? _previous = Environment.GetEnvironmentVariable("OBROTRO_REGISTRY_DIR");

    protected RegistryScope()
    {
        // A fresh folder per test under the per-process temp folder, so registry contents never
        // leak between tests.
        Dir = Path.Combine(Path.GetTempPath(), "obrotro-tests-" + Environment.ProcessId, Guid.NewGuid().ToString("N"));
        SetRegistryDir(Path.Combine(Dir, "registry"));
    }

    private static void SetRegistryDir(string? dir) => TestSetup.SetEnvironment("OBROTRO_REGISTRY_DIR", dir);

    protected string Dir { get; }

    internal static void Register(string checker, string dllPath)
    {
        using RegistryKey key = Registry.LocalMachine.CreateSubKey(ManagedKey);
        key.SetValue(checker, dllPath);
    }

    /// <summary>
    /// Results are keyed by test name. ToDictionary throws if a checker reports one name twice.
    /// </summary>
    internal static Dictionary<string, JObject> RunChecker(string checker) =>
        JArray.Parse(ConfigCheckerRunner.RunCheckersAsJson(new[] { checker })).Cast<JObject>().ToDictionary(r => (string)r["test"]!);

    public void Dispose()
    {
        SetRegistryDir(_previous);
        if (Directory.Exists(Dir))
            Directory.Delete(Dir, true);
    }
}

public class TroubleshootSettingsProviderTests : RegistryScope
{
    private const string AppPChecker = "AppPHealthChecker";
    private readonly HostServices _host;
    private readonly ISettingsProvider _provider;

    public TroubleshootSettingsProviderTests()
    {
        // The dialog answer for saving the report; SaveReport expects its file here.
        _host = new HostServices(new Dictionary<string, string> { ["path"] = Path.Combine(Dir, "report.txt") });
        _provider = _host.CreateProviders("support").Single(p => p.SupportsSetting("support-check-configuration"));
    }

    private static string AppPCheckerPath => typeof(global::AppPHealthChecker.AppPHealthCheckerPlugin).Assembly.Location;

    private JArray RunCheck()
    {
        Assert.Equal(0, _provider.SetSetting("support-check-configuration-run", JObject.Parse("{\"checkers\":[\"AppPHealthChecker\"]}")).Status);
        // The run completes in the background. Wait for the refresh before reading the report.
        _host.WaitForRefresh();
        return JArray.Parse((string)_provider.GetSetting("support-check-configuration-report").Data!.SettingValue!);
    }

    [Fact]
    public void AvailableCheckers_ListsTheRegisteredCheckers()
    {
        Register(AppPChecker, AppPCheckerPath);
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Obrotro\Receiver\ConfigCheckPlugins\Unmanaged"))
            key.SetValue("NetworkChecker", "/opt/obrotro/NetworkChecker.so");

        SettingResponse response = _provider.GetSetting("support-check-configuration-available-checkers");

        // Managed checkers are listed before unmanaged ones.
        Assert.Equal(new[] { AppPChecker, "NetworkChecker" }, JArray.Parse((string)response.Data!.SettingValue!).Select(t => (string)t!));
    }

    [Fact]
    public void AvailableCheckers_LeaveOutAppProtectionWhenItsFeatureFlagIsOff()
    {
        Register(AppPChecker, AppPCheckerPath);
        // The host program loads the FeatureFlagHelper.dll stand-in where the registry names it; its flags file turns the flag off.
        string arch = System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture == System.Runtime.InteropServices.Architecture.Arm64 ? "ARM64" : "X64";
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\Obrotro\Receiver\Modules\FeatureFlagHelper.dll", arch, Path.Combine(AppContext.BaseDirectory, "FeatureFlagHelper.dll"));
        string flags = Path.Combine(Dir, "feature-flags");
        File.WriteAllText(flags, "isAppProtectionHealthCheckerEnabled=false\n");

        // The flags file reaches the host only through a child process's environment, so the host
        // runs as a separate process.
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
        foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "settings-host.dll"), "support", "get", "support-check-configuration-available-checkers" })
            start.ArgumentList.Add(arg);
        start.Environment["OBROTRO_FEATURE_FLAGS"] = flags;
        using Process host = Process.Start(start)!;
        string output = host.StandardOutput.ReadToEnd();
        host.StandardError.ReadToEnd();
        host.WaitForExit();

        // With the flag off, AppPHealthChecker is dropped, and it was the only registered checker,
        // so the list is empty.
        Assert.Contains("\"settingValue\": \"[]\"", output);
    }

    [Fact]
    public void RunCheck_ReportHoldsEveryTestOfThePlugin()
    {
        Register(AppPChecker, AppPCheckerPath);

        JArray report = RunCheck();

        // The AppP plug-in reports nine tests.
        Assert.Equal(9, report.Count);
        Assert.All(report, r => Assert.Equal(AppPChecker, (string)r["provider"]!));
        JToken upper = report.Single(r => (string)r["test"]! == "Is_Upper_Filter_Driver_Configured");
        Assert.Equal(("System_Status", "Pass", "Upper filter driver is not configured."), ((string)upper["suite"]!, (string)upper["status"]!, (string)upper["details"]!));
    }

    [Fact]
    public void RunCheck_StartedAgainBeforeTheFirstRunEnds_ReportHoldsTheLaterRun()
    {
        Register("Fields", typeof(FieldNamedChecker).Assembly.Location);
        Register(AppPChecker, AppPCheckerPath);
        // The Gate blocks the first run in the checker's constructor until RunCheck has started a
        // second run.
        FieldNamedChecker.Gate = new ManualResetEventSlim();
        _provider.SetSetting("support-check-configuration-run", JObject.Parse("{\"checkers\":[\"Fields\"]}"));

        RunCheck();
        FieldNamedChecker.Gate.Set();
        Thread.Sleep(500); // the first run ends
        // Cleared so later checker runs are not held.
        FieldNamedChecker.Gate = null;

        JArray report = JArray.Parse((string)_provider.GetSetting("support-check-configuration-report").Data!.SettingValue!);
        Assert.Equal(9, report.Count);
        Assert.All(report, r => Assert.Equal(AppPChecker, (string)r["provider"]!));
    }

    [Fact]
    public void SaveReport_WritesTheLastRunToTheDialogPath()
    {
        Register(AppPChecker, AppPCheckerPath);
        RunCheck();

        // The value is ignored. The path comes from the dialog answer set in the constructor.
        SettingResponse response = _provider.SetSetting("support-save-configuration-check-report", null!);

        string path = Path.Combine(Dir, "report.txt");
        Assert.Equal(path, response.Data!.SettingValue);
        string text = File.ReadAllText(path);
        Assert.StartsWith("----------- Obrotro Workspace Config Check Results", text);
        Assert.Contains("[AppPHealthChecker][System_Status][Is_Lower_Filter_Driver_Configured][Lower filter driver is not configured.]", text);
    }

    [Fact]
    public void Reset_RunsCleanupFromTheInstallDir()
    {
        using (RegistryKey dazzle = Registry.LocalMachine.CreateSubKey(@"Software\Obrotro\Dazzle"))
            dazzle.SetValue("InstallDir", AppContext.BaseDirectory);
        using (RegistryKey user = Registry.CurrentUser.CreateSubKey(@"Software\Obrotro\Receiver"))
            user.SetValue("Accounts", "1");

        Assert.Equal(true, _provider.GetSetting("support-reset-galrizo").Data!.SettingValue);
        Assert.Equal(0, _provider.SetSetting("support-reset-galrizo", true).Status);

        var clock = Stopwatch.StartNew();
        // Cleanup runs on its own. Poll for up to 30 s until it removes the user's Obrotro key.
        while (Registry.CurrentUser.OpenSubKey(@"Software\Obrotro") != null && clock.Elapsed < TimeSpan.FromSeconds(30))
            Thread.Sleep(100);
        Assert.Null(Registry.CurrentUser.OpenSubKey(@"Software\Obrotro"));
    }

    [Fact]
    public void Reset_WithoutInstallDirOrWhenDisabled_IsNotPossibleAndStartsNothing()
    {
        // Only the user hive has Dazzle and there is no machine InstallDir, so reset is not
        // possible. Setting it still returns status 0.
        using (RegistryKey user = Registry.CurrentUser.CreateSubKey(@"Software\Obrotro\Dazzle"))
            user.SetValue("Version", "25.1");
        Assert.Equal(false, _provider.GetSetting("support-reset-galrizo").Data!.SettingValue);
        Assert.Equal(0, _provider.SetSetting("support-reset-galrizo", true).Status);

        using (RegistryKey machine = Registry.LocalMachine.CreateSubKey(@"Software\Obrotro\Dazzle"))
        {
            machine.SetValue("InstallDir", AppContext.BaseDirectory);
            // The string "false" disables reset even when InstallDir is present.
            machine.SetValue("EnableFactoryReset", "false");
        }
        Assert.Equal(false, _provider.GetSetting("support-reset-galrizo").Data!.SettingValue);
        // Give any wrongly started cleanup time to act before checking that the key survives.
        Thread.Sleep(500);
        Assert.NotNull(Registry.CurrentUser.OpenSubKey(@"Software\Obrotro\Dazzle"));
    }

    [Fact]
    public void CheckConfiguration_HiddenByPolicyOrWithoutAnInstalledChecker()
    {
        // A registered path with no file behind it does not count as an installed checker.
        Register("Gone", Path.Combine(Dir, "Gone.dll"));
        Assert.True(_provider.GetSetting("support-check-configuration").Data!.Hidden);

        Register(AppPChecker, AppPCheckerPath);
        Assert.False(_provider.GetSetting("support-check-configuration").Data!.Hidden);

        using (RegistryKey policy = Registry.LocalMachine.CreateSubKey(@"Software\Policies\Obrotro"))
            policy.SetValue("DisableConfigChecker", 1);
        Assert.True(_provider.GetSetting("support-check-configuration").Data!.Hidden);
    }

    [Fact]
    public void UnknownKey_IsAnErrorResponse()
    {
        SettingResponse get = _provider.GetSetting("support-no-such-key");
        // The report key is get-only, so setting it is reported as not found.
        SettingResponse set = _provider.SetSetting("support-check-configuration-report", "x");

        Assert.Equal((1, "Setting 'support-no-such-key' not found"), (get.Status, get.Message));
        Assert.Equal((1, "Setting 'support-check-configuration-report' not found"), (set.Status, set.Message));
    }
}

public class ConfigCheckerRunnerTests : RegistryScope
{
    private static string ThisAssembly => typeof(FieldNamedChecker).Assembly.Location;

    [Fact]
    public void ManagedChecker_FieldsReadByNameAndCodesMappedToStatus()
    {
        Register("Fields", ThisAssembly);

        Dictionary<string, JObject> results = RunChecker("Fields");

        // Results follow the order GetTestsInfo lists the tests.
        Assert.Equal(new[] { "ok", "bad", "odd", "throws" }, results.Keys);
        Assert.Equal(("Suite A", "Pass", "fine"), ((string)results["ok"]["suite"]!, (string)results["ok"]["status"]!, (string)results["ok"]["details"]!));
        Assert.Equal("Fail", (string)results["bad"]["status"]!);
        // An empty suite becomes "Configuration Tests", and Warning maps to "Info".
        Assert.Equal(("Configuration Tests", "Info"), ((string)results["odd"]["suite"]!, (string)results["odd"]["status"]!));
        // A throwing test is a Fail whose details are the exception message.
        Assert.Equal(("Fail", "boom"), ((string)results["throws"]["status"]!, (string)results["throws"]["details"]!));
    }

    [Fact]
    public void Checkers_NotRequestedMissingOrWithoutIChecker_GiveNoResults()
    {
        Register("Fields", ThisAssembly);
        Register("Missing", Path.Combine(Dir, "Missing.dll"));
        // This assembly has no IChecker type, so it gives no results.
        Register("NoChecker", typeof(JObject).Assembly.Location);

        Assert.Equal("[]", ConfigCheckerRunner.RunCheckersAsJson(new[] { "Missing", "NoChecker", "Unregistered" }));
        Assert.Equal("[]", ConfigCheckerRunner.RunCheckersAsJson(Array.Empty<string>()));
    }

    [Fact]
    public void DetailsForTheUi_AreCutAt200CharactersButTheReportKeepsThemWhole()
    {
        Register("Fields", ThisAssembly);
        FieldNamedChecker.LongMessage = new string('x', 250);

        JObject ok = RunChecker("Fields")["ok"];

        // 250 characters become the first 200 plus "..." for the UI, while the report text keeps
        // all 250.
        Assert.Equal(new string('x', 200) + "...", (string)ok["details"]!);
        Assert.Contains($"[{new string('x', 250)}]", ConfigCheckerRunner.BuildReportText(new JArray(ok).ToString()));
        // Reset so other tests see the default "fine".
        FieldNamedChecker.LongMessage = null;
    }
}

public class UnmanagedCheckerTests : RegistryScope
{
    [Fact]
    public void UnmanagedChecker_RunsThroughTheModuleFunctions()
    {
        // CallerFilePath gives this source file's path at build time, so the C source beside it is
        // found.
        string source = Path.Combine(Path.GetDirectoryName(SourceFile())!, "unmanaged_checker.c");
        string library = Path.Combine(Dir, "NativeChecker.so");
        Directory.CreateDirectory(Dir);
        using (Process gcc = Process.Start("gcc", $"-shared -fPIC -o \"{library}\" \"{source}\""))
            gcc.WaitForExit();
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Obrotro\Receiver\ConfigCheckPlugins\Unmanaged"))
            key.SetValue("Native", library);

        Dictionary<string, JObject> results = RunChecker("Native");

        Assert.Equal(("Native Suite", "Pass", "enough"), ((string)results["Disk_Space"]["suite"]!, (string)results["Disk_Space"]["status"]!, (string)results["Disk_Space"]["details"]!));
        Assert.Equal(("Fail", "unreachable"), ((string)results["Network_Reachable"]["status"]!, (string)results["Network_Reachable"]["details"]!));
    }

    private static string SourceFile([System.Runtime.CompilerServices.CallerFilePath] string path = "") => path;
}

/// <summary>A checker contract of the same name: the runner matches plug-ins by the interface's name.</summary>
public interface IChecker
{
}

/// <summary>A plug-in whose test info and results carry lower-case fields and codes of its own enum.</summary>
public class FieldNamedChecker : IChecker
{
    /// <summary>
    /// Codes map to statuses by name: Success to Pass, Error to Fail, Warning to Info.
    /// </summary>
    public enum Outcome { Success, Error, Warning }

    public class Info
    {
        /// <summary>
        /// Lower-case public fields; the runner reads them by name.
        /// </summary>
        public string name = "";
        public string suite = "";
        public int percentOfTotalTime;
    }

    public class Result
    {
        public string message = "";
        public Outcome code;
    }

    internal static string? LongMessage;
    internal static ManualResetEventSlim? Gate; // holds a run until the test lets it go

    /// <summary>
    /// When a Gate is set and not yet signalled, constructing the checker blocks, and so does the
    /// run that needs it.
    /// </summary>
    public FieldNamedChecker() => Gate?.Wait();

    public List<Info> GetTestsInfo() => new()
    {
        new Info { name = "ok", suite = "Suite A", percentOfTotalTime = 40 },
        new Info { name = "bad", suite = "Suite A", percentOfTotalTime = 20 },
        new Info { name = "odd", percentOfTotalTime = 20 },
        new Info { name = "throws", suite = "Suite B", percentOfTotalTime = 20 },
    };

    /// <summary>
    /// Any other name throws, which is how "throws" ends as a Fail with "boom".
    /// </summary>
    public Result RunTest(string name) => name switch
    {
        "ok" => new Result { message = LongMessage ?? "fine", code = Outcome.Success },
        "bad" => new Result { message = "broken", code = Outcome.Error },
        "odd" => new Result { message = "unclear", code = Outcome.Warning },
        _ => throw new InvalidOperationException("boom"),
    };
}
