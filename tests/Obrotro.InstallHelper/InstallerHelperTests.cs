using System.Diagnostics;
using Microsoft.Win32;
using WelmeNex;

namespace Program.Tests.InstallerHelper;

// Each test gets a registry of its own; the installer's data goes through the wrappers as the installer builds them.
public sealed class InstallerHelperTests : IDisposable
{
    private const string ProductKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\ObrotroOnlinePluginPackWeb";
    private const string PolicyKey = @"SOFTWARE\Policies\Microsoft\Windows\Installer";
    private const string PolicyValue = "DisableAutomaticApplicationShutdown";
    private const string AppXPackages = @"Software\Classes\Local Settings\Software\Microsoft\Windows\CurrentVersion\AppModel\Repository\Packages";

    /// <summary>
    /// This is saved so that Dispose can restore it.
    /// </summary>
    private readonly string? _registryDir = Environment.GetEnvironmentVariable("OBROTRO_REGISTRY_DIR");
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "obrotro-installer-" + Guid.NewGuid().ToString("N"));
    private readonly List<Process> _started = new();

    public InstallerHelperTests()
    {
        Directory.CreateDirectory(_dir);
        TestSetup.SetEnvironment("OBROTRO_REGISTRY_DIR", Path.Combine(_dir, "registry"));
    }

    public void Dispose()
    {
        // Sleeps still running are killed, and every started process is disposed.
        foreach (Process process in _started)
        {
            if (!process.HasExited)
                process.Kill();
            process.Dispose();
        }
        // This is restored before the folder holding the registry is deleted.
        TestSetup.SetEnvironment("OBROTRO_REGISTRY_DIR", _registryDir);
        Directory.Delete(_dir, true);
    }

    /// <summary>
    /// A missing dictionary becomes an empty one.
    /// </summary>
    private static DataContextWrapper Context(Dictionary<string, string>? commandLine = null, Dictionary<string, string>? config = null) =>
        new(new CommandLineParamsWrapper(commandLine ?? new()), new ConfigurationSettingsWrapper(config ?? new()));

    private static void SetValue(RegistryKey root, string key, string name, object value)
    {
        using RegistryKey created = root.CreateSubKey(key);
        created.SetValue(name, value);
    }

    /// <summary>
    /// Returns null when either the key or the value is absent.
    /// </summary>
    private static object? Policy()
    {
        using RegistryKey? key = Registry.LocalMachine.OpenSubKey(PolicyKey);
        return key?.GetValue(PolicyValue);
    }

    // A copy of sleep under the given process name, as a running product or installer process.
    private Process StartProcess(string name)
    {
        string path = Path.Combine(_dir, name);
        // File.Copy throws if the file exists, so each name can be started once per test.
        File.Copy("/bin/sleep", path);
        // The owner needs execute permission to start the copy.
        File.SetUnixFileMode(path, UnixFileMode.UserRead | UnixFileMode.UserExecute);
        // 60 seconds outlasts any test. Dispose kills the process.
        Process process = Process.Start(path, "60");
        _started.Add(process);
        // Waits up to 50 × 20 ms = 1 s for the name to show up, and returns even if it never does.
        for (int i = 0; i < 50 && Process.GetProcessesByName(name).Length == 0; i++)
            Thread.Sleep(20);
        return process;
    }

    [Fact]
    public void InitializeInstaller_ReadsParamsInstalledProductAndRebootStateAndSavesThePolicy()
    {
        SetValue(Registry.LocalMachine, ProductKey, "DisplayVersion", "23.9.0.24");
        SetValue(Registry.LocalMachine, ProductKey, "DisplayName", "Obrotro Receiver");
        // A non-empty pending rename list is what makes a reboot required before install.
        SetValue(Registry.LocalMachine, @"SYSTEM\CurrentControlSet\Control\Session Manager", "PendingFileRenameOperations", new[] { @"\??\C:\old.dll", "" });
        using var data = new InstallerInitilizationData();
        using DataContextWrapper context = Context(
            new() { ["CleanInstall"] = "", ["InstallEmbeddedBrowser"] = "N", ["includeSSON"] = "" },
            new() { ["ProductVersion"] = "24.11.0.3" });

        Assert.True(GALRIZOInitializationHelper.InitializeInstaller(context, data));

        Assert.Equal("23.9.0.24", data.GetInstalledGalrizoVersion());
        Assert.Equal("Obrotro Receiver", data.GetOldInstallProductNameString());
        Assert.True(data.IsUpgrade());
        Assert.True(data.IsPreInstallRebootRequired());
        Assert.True(data.IsCleanBeforeInstall());
        Assert.False(data.IsInstallCEFBinary());
        Assert.True(data.IsSsonInstallCheckBoxSelected());
        Assert.False(data.IsInstallEPAClient());
        Assert.True(data.IsAutoAppShutdownPolicyChanged());
        Assert.Equal(1, Policy());
        Assert.Empty(context.GetComponentList());
    }

    [Theory]
    [InlineData("9.1", "10.0", true)]
    [InlineData("24.11.0.3", "24.11.0.3", false)]
    [InlineData("24.10.0.1", "24.9.0.5", false)]
    [InlineData(null, "24.11.0.3", false)]
    public void InitializeInstaller_UpgradeOnlyFromAnOlderInstalledVersion(string? installed, string package, bool upgrade)
    {
        if (installed != null)
            SetValue(Registry.LocalMachine, ProductKey, "DisplayVersion", installed);
        using var data = new InstallerInitilizationData();
        using DataContextWrapper context = Context(config: new() { ["ProductVersion"] = package });

        Assert.True(GALRIZOInitializationHelper.InitializeInstaller(context, data));

        Assert.Equal(upgrade, data.IsUpgrade());
        Assert.Equal(installed ?? "", data.GetInstalledGalrizoVersion());
    }

    [Fact]
    public void RevertPolicy_PutsTheSavedValueBack()
    {
        // An existing value of 2 is replaced with 1 during initialization, then restored on
        // revert.
        SetValue(Registry.LocalMachine, PolicyKey, PolicyValue, 2);
        using var data = new InstallerInitilizationData();
        using DataContextWrapper context = Context();
        GALRIZOInitializationHelper.InitializeInstaller(context, data);
        Assert.Equal(1, Policy());

        GALRIZOInitializationHelper.Revert_DisableAutomatic_App_Shutdown_Policy(data);

        Assert.Equal(2, Policy());
        Assert.False(data.IsAutoAppShutdownPolicyChanged());
    }

    [Fact]
    public void RevertPolicy_RemovesAValueThatWasNotThereAndLeavesOneThatWasNotChanged()
    {
        using (var data = new InstallerInitilizationData())
        using (DataContextWrapper context = Context())
        {
            GALRIZOInitializationHelper.InitializeInstaller(context, data);
            Assert.Equal(1, Policy());
            GALRIZOInitializationHelper.Revert_DisableAutomatic_App_Shutdown_Policy(data);
            // The value did not exist before, so revert deletes it.
            Assert.Null(Policy());
        }

        // The value is already 1, so it is not counted as changed and revert leaves it.
        SetValue(Registry.LocalMachine, PolicyKey, PolicyValue, 1);
        using (var data = new InstallerInitilizationData())
        using (DataContextWrapper context = Context())
        {
            GALRIZOInitializationHelper.InitializeInstaller(context, data);
            Assert.False(data.IsAutoAppShutdownPolicyChanged());
            GALRIZOInitializationHelper.Revert_DisableAutomatic_App_Shutdown_Policy(data);
            Assert.Equal(1, Policy());
        }
    }

    [Fact]
    public void IsProcessRunning_SeesAnotherInstaller()
    {
        Assert.False(GALRIZOInitializationHelper.IsProcessRunning());

        StartProcess("GALRIZOInstaller");

        Assert.True(GALRIZOInitializationHelper.IsProcessRunning());
    }

    [Fact]
    public void ShowAppXPackageInstalledMessage_OnlyWhenTheStoreAppIsInstalled()
    {
        using var data = new InstallerInitilizationData();
        using DataContextWrapper context = Context();
        Assert.False(GALRIZOInitializationHelper.ShowAppXPackageInstalledMessage(context, data));

        // Only the key's existence matters, so it is disposed at once.
        Registry.CurrentUser.CreateSubKey(AppXPackages + @"\Obrotro.WorkspaceApp_24.5.0.12_x64__8wekyb3d8bbwe").Dispose();
        Assert.True(GALRIZOInitializationHelper.ShowAppXPackageInstalledMessage(context, data));

        // A Win32 store app install suppresses the message.
        data.SetWin32StoreApp(true);
        Assert.False(GALRIZOInitializationHelper.ShowAppXPackageInstalledMessage(context, data));
    }

    [Fact]
    public void RebootComputer_AsksTheSystemToRestart()
    {
        // The native stand-in reads its log path from the process environment, so the installer runs as a process of its own.
        string log = Path.Combine(_dir, "reboot.log");
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "installer-helper.dll"));
        start.ArgumentList.Add("reboot");
        start.Environment["OBROTRO_REBOOT_LOG"] = log;
        using Process installer = Process.Start(start)!;
        // Output is read to the end before waiting, so a full pipe cannot block the child.
        Assert.Contains("reboot requested", installer.StandardOutput.ReadToEnd());
        installer.WaitForExit();

        Assert.Equal("ExitWindowsEx flags=0x12 reason=0x80040002", File.ReadAllText(log).Trim());
    }

    [Fact]
    public void KillRunningCtxProcesses_EndsTheProductsProcesses()
    {
        Process product = StartProcess("concentr");
        using var data = new InstallerInitilizationData();
        using DataContextWrapper context = Context();

        // True alone is not enough: the process must also actually exit, within 5 s.
        Assert.True(GALRIZOInitializationHelper.KillRunningCtxProcesses(context, data));

        Assert.True(product.WaitForExit(5000));
    }

    [Fact]
    public void KillRunningCtxProcesses_AnswersFalseForAProcessItMayNotEnd()
    {
        Process product = StartProcess("wfica32");
        // the installer run as another user (nobody), who may not end this user's process
        var info = new ProcessStartInfo("setpriv", "--reuid=65534 --regid=65534 --clear-groups dotnet installer-helper.dll kill")
            { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardOutput = true };
        using Process installer = Process.Start(info)!;
        // Read before WaitForExit, for the same pipe reason as above.
        string output = installer.StandardOutput.ReadToEnd();
        installer.WaitForExit();

        // The helper still ends normally. The failure is reported only in its output.
        Assert.Equal(0, installer.ExitCode);
        Assert.Contains("product processes ended: False", output);
        Assert.False(product.HasExited);
    }
}
