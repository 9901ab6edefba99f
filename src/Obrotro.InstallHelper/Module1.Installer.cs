using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using WelmeNex;

internal partial class Module1
{
    internal const string InstalledProductKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\ObrotroOnlinePluginPackWeb";
    internal const string InstallerPolicyKey = "SOFTWARE\\Policies\\Microsoft\\Windows\\Installer";
    internal const string AppShutdownPolicyValue = "DisableAutomaticApplicationShutdown";
    internal const string AppXPackagesKey = "Software\\Classes\\Local Settings\\Software\\Microsoft\\Windows\\CurrentVersion\\AppModel\\Repository\\Packages";
    internal const string AppXPackageName = "Obrotro.WorkspaceApp";
    internal const string InstallerProcessName = "GALRIZOInstaller";

    internal static int InitializeInstallationData(DataContextWrapper DataContext, InstallerInitilizationData InitializationData)
    {
        try
        {
            CommandLineParamsWrapper cmdLine = DataContext.GetCommandLineParams();
            IDictionary<string, string> config = DataContext.GetConfigurationSettings()?.GetConfigSettings();
            string Param(string name) => Lookup(cmdLine?.GetParams(), name);

            InitializationData.SetCleanBeforeInstall(IsYes(Param("CleanInstall")));
            // Unlike the other switches, the embedded browser is installed unless the parameter is
            // given with a no value.
            InitializationData.SetInstallCEFBinary(Param("InstallEmbeddedBrowser") == null || IsYes(Param("InstallEmbeddedBrowser")));
            InitializationData.SetInstallEPAClient(IsYes(Param("InstallEPAClient")));
            InitializationData.SetSsonInstallCheckBoxSelected(IsYes(Param("includeSSON")));
            // Without this parameter, the app protection settings keep whatever InitializationData
            // already holds.
            if (IsYes(Param("includeappprotection")))
            {
                InitializationData.SetAppPActiveInstallCheckBoxSelected(true);
                InitializationData.SetAppPDormantInstall(false);
            }
            InitializationData.SetBrandName(Lookup(config, "BrandName"));

            using (RegistryKey product = Registry.LocalMachine.OpenSubKey(InstalledProductKey))
            {
                string installed = product?.GetValue("DisplayVersion") as string ?? "";
                InitializationData.SetInstalledGalrizoVersion(installed);
                InitializationData.SetOldInstallProductName(product?.GetValue("DisplayName") as string ?? "");
                InitializationData.SetUpgrade(installed.Length > 0 && IsOlderVersion(installed, Lookup(config, "ProductVersion") ?? ""));
            }

            InitializationData.SetUserAdmin(Environment.IsPrivilegedProcess);
            InitializationData.SetSystemInDomain(IPGlobalProperties.GetIPGlobalProperties().DomainName.Length > 0);
            InitializationData.SetPreInstallRebootRequired(IsRebootPending());
            // This is the last step, so an earlier failure leaves the policy untouched. Once set,
            // the policy stays changed until Revert_DisableAutomatic_App_Shutdown_Policy runs.
            DisableAutomaticAppShutdownPolicy(InitializationData);
            // 1 means success; 0 means an exception was caught and traced.
            return 1;
        }
        catch (Exception e)
        {
            Trace.WriteLine("InitializeInstallationData failed: " + e.Message);
            return 0;
        }
    }

    // True when another installer of the product is running.
    internal static bool IsProcessRunning()
    {
        // This process carries the same name, so it is left out by id.
        return Process.GetProcessesByName(InstallerProcessName).Any(p => p.Id != Environment.ProcessId);
    }

    // The Store (AppX) version of the app can't be upgraded by this installer: tell the user to remove it first.
    internal static bool ShowAppXPackageInstalledMessage(DataContextWrapper DataContext, InstallerInitilizationData InitializationData)
    {
        if (InitializationData.IsWin32StoreApp())
            return false;
        using RegistryKey packages = Registry.CurrentUser.OpenSubKey(AppXPackagesKey);
        string package = packages?.GetSubKeyNames().FirstOrDefault(n => n.StartsWith(AppXPackageName + "_", StringComparison.OrdinalIgnoreCase));
        if (package == null)
            return false;
        // Package key names run name_version_..., so the field after the first underscore is the
        // version.
        Console.WriteLine("Obrotro Workspace App " + package.Split('_')[1] + " from the Microsoft Store is installed. Remove it, then run this installer again.");
        return true;
    }

    internal static void Revert_DisableAutomatic_App_Shutdown_Policy(InstallerInitilizationData InitializationData)
    {
        if (!InitializationData.IsAutoAppShutdownPolicyChanged())
            return;
        using (RegistryKey policy = Registry.LocalMachine.CreateSubKey(InstallerPolicyKey))
        {
            // A nonzero key means the value existed before, so its old value is written back;
            // otherwise the value is removed, without throwing if it is already gone.
            if (InitializationData.GetDisabledAppKey() != 0)
                policy.SetValue(AppShutdownPolicyValue, InitializationData.GetInitialDisableAutoRestartValue(), RegistryValueKind.DWord);
            else
                policy.DeleteValue(AppShutdownPolicyValue, false);
        }
        // Cleared so that a second revert call does nothing.
        InitializationData.SetAutoAppShutdownPolicyChange(false);
    }

    // Windows Installer must not shut the product's applications down while it installs: set the policy to 1,
    // remembering whether it was there and its value, for Revert_DisableAutomatic_App_Shutdown_Policy.
    internal static void DisableAutomaticAppShutdownPolicy(InstallerInitilizationData InitializationData)
    {
        using RegistryKey policy = Registry.LocalMachine.CreateSubKey(InstallerPolicyKey);
        object value = policy.GetValue(AppShutdownPolicyValue);
        // An existing value of 1 leaves the changed flag unset, so the revert leaves the policy
        // alone.
        if (value is int current && current == 1)
            return;
        InitializationData.SetDiabledAppKey(value != null ? 1 : 0);
        InitializationData.SetInitialDisableAutoRestartValue(value is int initial ? initial : 0);
        policy.SetValue(AppShutdownPolicyValue, 1, RegistryValueKind.DWord);
        InitializationData.SetAutoAppShutdownPolicyChange(true);
    }

    internal static bool IsRebootPending()
    {
        using RegistryKey sessionManager = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\Session Manager");
        using RegistryKey rebootRequired = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\WindowsUpdate\\Auto Update\\RebootRequired");
        return sessionManager?.GetValue("PendingFileRenameOperations") != null || rebootRequired != null;
    }

    // "a.b.c.d" versions compared field by field as CVersion does (CompareVersions: 1 when the first is lower).
    internal static unsafe bool IsOlderVersion(string installed, string package)
    {
        // Five ints because the version fields sit at indices 1 to 4, the slots CompareVersions
        // reads; index 0 is never read.
        int* a = stackalloc int[5];
        int* b = stackalloc int[5];
        ParseVersion(installed, a);
        ParseVersion(package, b);
        // CompareVersions yields 1 only when the installed version is strictly lower, so an equal
        // or newer installed version is not an upgrade.
        return CompareVersions((GalretiaHLib.CVersion*)a, (GalretiaHLib.CVersion*)b) != 0;
    }

    internal static unsafe void ParseVersion(string text, int* version)
    {
        string[] parts = text.Split('.');
        // Missing or non-numeric fields become 0, and fields after the fourth are ignored: "10.2"
        // gives 10, 2, 0, 0 and "1.x.3" gives 1, 0, 3, 0.
        for (int i = 0; i < 4; i++)
            version[1 + i] = i < parts.Length && int.TryParse(parts[i], out int n) ? n : 0;
    }

    internal static string Lookup(IDictionary<string, string> values, string name)
    {
        // Keys match case-insensitively and the first match wins; a null dictionary or no match
        // gives null.
        return values?.FirstOrDefault(kv => string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase)).Value;
    }

    internal static bool IsYes(string value)
    {
        // Null, "N", "false" (in any case) and "0" mean no; any other value, such as "Y" or "1",
        // means yes.
        return value != null && !value.Equals("N", StringComparison.OrdinalIgnoreCase) && !value.Equals("false", StringComparison.OrdinalIgnoreCase) && value != "0";
    }
}
