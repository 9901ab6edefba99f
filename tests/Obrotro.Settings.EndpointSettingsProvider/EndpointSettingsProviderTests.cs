using Microsoft.Win32;
using Obrotro.Settings.Common.Models.Responses;
using UpdaterServiceUtility;

namespace Program.Tests.EndpointSettings;

/// <summary>The endpoint settings jobs, through the provider as the settings host creates it.</summary>
public sealed class EndpointSettingsProviderTests : IDisposable
{
    /// <summary>
    /// This is the HKCU path under which the keyboard preferences are read back.
    /// </summary>
    private const string Kbd = @"Software\Obrotro\ICA Client\Engine\Lockdown Profiles\All Regions";
    /// <summary>
    /// xUnit creates a new instance per test, so each test gets a fresh environment, which Dispose
    /// restores.
    /// </summary>
    private readonly EndpointEnvironment _env = new();

    public void Dispose() => _env.Dispose();

    [Fact]
    public void KeyboardSettingsAreWrittenToTheIniFileAndRegistryAndAPolicyLocksTheLanguageBar()
    {
        var provider = EndpointEnvironment.Provider();

        Assert.Equal("syncDynamically", EndpointEnvironment.Set(provider, "keyboard-layout-sync", "syncDynamically").SettingValue);
        // syncDynamically is kept in APPSRV.INI as LocalIME=1.
        Assert.Contains("LocalIME=1", File.ReadAllText(_env.IniFile));
        Assert.Equal("doNotSync", EndpointEnvironment.Set(provider, "keyboard-layout-sync", "doNotSync").SettingValue);
        Assert.Equal("legacy", EndpointEnvironment.Set(provider, "keyboard-ime", "legacy").SettingValue);
        // Two session state files, 3 and 5, so the shortcut change must reach both sessions.
        var sessions = Directory.CreateDirectory(Path.Combine(_env.Root, "sessions")).FullName;
        File.WriteAllText(Path.Combine(sessions, "3.json"), "{}");
        File.WriteAllText(Path.Combine(sessions, "5.json"), "{}");
        Assert.Equal("remote", EndpointEnvironment.Set(provider, "keyboard-system-shortcuts", "remote").SettingValue);
        Assert.Equal("remote", Registry.GetValue(@"HKEY_CURRENT_USER\" + Kbd + @"\Preferences", "TransparentKeyPassthrough", null));
        foreach (var session in new[] { "3", "5" })
            Assert.Matches(@"^message=0xc0\w+ wParam=13 lParam=2\n$", File.ReadAllText(Path.Combine(sessions, session + ".messages")));
        Assert.Equal(false, EndpointEnvironment.Set(provider, "keyboard-show-language-bar", false).SettingValue);

        // A machine policy of 0 shows the bar and locks it, over the false just set.
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\Policies\Obrotro\Ica Client\Engine\Lockdown Profiles\All Regions\Lockdown\GPO Disable\Keyboard", "DisableLanguageBar", 0);
        var languageBar = EndpointEnvironment.Get(provider, "keyboard-show-language-bar");
        Assert.Equal(true, languageBar.SettingValue);
        Assert.False(languageBar.Enabled);

        // GACS comes before APPSRV.INI, and locks nothing while its category is overridable.
        _env.SetGacsDocument("""{ "settings": { "ICA Client": { "keyboard": { "keyboardLayoutSynchronization": "DynamicSync" } } } }""");
        // DynamicSync in GACS reads as syncDynamically, over the doNotSync last written to
        // APPSRV.INI.
        var layoutSync = EndpointEnvironment.Get(provider, "keyboard-layout-sync");
        Assert.Equal("syncDynamically", layoutSync.SettingValue);
        Assert.True(layoutSync.Enabled);

        // A layout sync that APPSRV.INI can't take (its folder gone) is an error, not the old value.
        Directory.Delete(Path.GetDirectoryName(_env.IniFile)!, true);
        // Status 1 is the failure response.
        Assert.Equal(1, provider.SetSetting("keyboard-layout-sync", "doNotSync").Status);
    }

    [Fact]
    public void ShortcutSettingsAreSavedAndAStoreValueOverridesThem()
    {
        var provider = EndpointEnvironment.Provider();

        Assert.Equal("Apps", EndpointEnvironment.Set(provider, "shortcut-start-menu-folder", "Apps").SettingValue);
        Assert.Equal(true, EndpointEnvironment.Set(provider, "shortcut-desktop-directory-setting", true).SettingValue);
        // This setting takes and returns a string, unlike the boolean desktop setting above.
        Assert.Equal("true", EndpointEnvironment.Set(provider, "organize-desktop-categories", "true").SettingValue);
        Assert.True(EndpointEnvironment.Get(provider, "shortcut-desktop-directory-setting").Enabled);

        // The primary store (Receiver\CtxAccount, matched to its Dazzle site by serviceRecordId) sets the start menu folder.
        Registry.SetValue(@"HKEY_CURRENT_USER\Software\Obrotro\Receiver\CtxAccount\acc1", "IsPrimary", "true");
        Registry.SetValue(@"HKEY_CURRENT_USER\Software\Obrotro\Receiver\CtxAccount\acc1\sr1", "type", "Store");
        Registry.SetValue(@"HKEY_CURRENT_USER\Software\Obrotro\Dazzle\Sites\Primary", "serviceRecordId", "sr1");
        Registry.SetValue(@"HKEY_CURRENT_USER\Software\Obrotro\Receiver\SR\Store\sr1\Properties", "startMenuDir", "FromPrimary");
        var folder = EndpointEnvironment.Get(provider, "shortcut-start-menu-folder");
        Assert.Equal("FromPrimary", folder.SettingValue);
        // A value that comes from a store is locked.
        Assert.False(folder.Enabled);

        // The current store's own value comes before the primary store's.
        Registry.SetValue(@"HKEY_CURRENT_USER\Software\Obrotro\Dazzle", "CurrentAccount", "Mine");
        // CurrentAccount names the site key under Dazzle\Sites that is read as the current store.
        Registry.SetValue(@"HKEY_CURRENT_USER\Software\Obrotro\Dazzle\Sites\Mine", "type", "PNA");
        Registry.SetValue(@"HKEY_CURRENT_USER\Software\Obrotro\Dazzle\Sites\Mine\Properties", "startMenuDir", "FromCurrent");
        // The current store's false wins over the true the user set above.
        Registry.SetValue(@"HKEY_CURRENT_USER\Software\Obrotro\Dazzle\Sites\Mine\Properties", "putShortcutsOnDesktop", "false");
        Assert.Equal("FromCurrent", EndpointEnvironment.Get(provider, "shortcut-start-menu-folder").SettingValue);
        Assert.Equal(false, EndpointEnvironment.Get(provider, "shortcut-desktop-directory-setting").SettingValue);
    }

    [Fact]
    public void SessionReconnectSettingsKeepTheirBitsAndAPolicyLocksThem()
    {
        var provider = EndpointEnvironment.Provider();

        Assert.Equal(true, EndpointEnvironment.Set(provider, "session-reconnect", true).SettingValue);
        Assert.Equal("disconnected-only", EndpointEnvironment.Set(provider, "session-reconnect-to", "disconnected-only").SettingValue);
        EndpointEnvironment.Set(provider, "reconnect-on-workspace-refresh", true);
        EndpointEnvironment.Set(provider, "reconnect-on-windows-login", true);
        EndpointEnvironment.Set(provider, "reconnect-on-app-desktop", true);
        EndpointEnvironment.Set(provider, "reconnect-on-app-desktop", false);
        // The three reconnect toggles share WSCReconnectModeUser. After app-desktop is turned off
        // again, the other two remain in the stored string "10".
        Assert.Equal("10", Registry.GetValue(@"HKEY_CURRENT_USER\Software\Obrotro\Dazzle", "WSCReconnectModeUser", null));
        Assert.Equal(true, EndpointEnvironment.Get(provider, "reconnect-on-workspace-refresh").SettingValue);
        // Workspace login was never turned on, so it reads false.
        Assert.Equal(false, EndpointEnvironment.Get(provider, "reconnect-on-workspace-login").SettingValue);

        // A machine policy mode replaces the user's mode. Login becomes true and locked, and the
        // user's Windows login reads false.
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\Policies\Obrotro\Dazzle", "WSCReconnectMode", "4");
        var login = EndpointEnvironment.Get(provider, "reconnect-on-workspace-login");
        Assert.Equal(true, login.SettingValue);
        Assert.False(login.Enabled);
        Assert.Equal(false, EndpointEnvironment.Get(provider, "reconnect-on-windows-login").SettingValue);
        // The policy on the reconnect mode does not lock session-reconnect itself.
        Assert.True(EndpointEnvironment.Get(provider, "session-reconnect").Enabled);

        // A value that can't be written is an error, not a saved setting (here the key's folder is a file).
        string dazzle = Path.Combine(_env.Root, "registry", "HKEY_CURRENT_USER", "Software", "Obrotro", "Dazzle");
        Directory.Delete(dazzle, true);
        File.WriteAllText(dazzle, "");
        Assert.Equal(1, provider.SetSetting("session-reconnect", false).Status);
    }

    [Fact]
    public void FileDownloadLocationIsSetDirectlyAndThroughTheFolderDialog()
    {
        var provider = EndpointEnvironment.Provider();
        var downloads = Directory.CreateDirectory(Path.Combine(_env.Root, "Downloads")).FullName;

        // The value is a JSON string of option and downloadLocation. The braces are doubled for
        // the interpolated string.
        var set = EndpointEnvironment.Set(provider, "file-download-location", $"{{\"option\":\"same-location\",\"downloadLocation\":\"{downloads}\"}}");
        Assert.Equal(downloads, (string?)EndpointEnvironment.Json(set)["downloadLocation"]);
        Assert.Equal("ask-every-time", (string?)EndpointEnvironment.Json(EndpointEnvironment.Set(provider, "file-download-location", "{\"option\":\"ask-every-time\"}"))["option"]);
        // ask-every-time is stored as the DownloadPreference "*".
        Assert.Equal("*", Registry.GetValue(@"HKEY_CURRENT_USER\Software\Obrotro\Dazzle", "DownloadPreference", null));

        var chosen = Path.Combine(_env.Root, "Chosen");
        // The "path" option is the folder the dialog returns. Providers built without it get no
        // folder from the dialog.
        var dialog = EndpointEnvironment.Provider(new Dictionary<string, string> { ["path"] = chosen });
        var changed = EndpointEnvironment.Set(dialog, "change-file-download-location", true);
        Assert.Equal(chosen, (string?)EndpointEnvironment.Json(changed)["selectedPath"]);
        // Choosing a folder also switches file-download-location to same-location with that
        // folder.
        var now = EndpointEnvironment.Json(EndpointEnvironment.Get(provider, "file-download-location"));
        Assert.Equal("same-location", (string?)now["option"]);
        Assert.Equal(chosen, (string?)now["downloadLocation"]);

        // This provider has no "path" option, so the dialog gives nothing and success is false.
        var cancelled = EndpointEnvironment.Set(provider, "change-file-download-location", true);
        Assert.Equal(false, (bool?)EndpointEnvironment.Json(cancelled)["success"]);

        // A machine policy on the download preference locks the dialog setting too.
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\Policies\Obrotro\Dazzle", "DownloadPreference", downloads);
        Assert.False(EndpointEnvironment.Set(dialog, "change-file-download-location", true).Enabled);
    }

    [Fact]
    public void SsoUsageStatisticsResolutionPasswordsAndAbout()
    {
        var provider = EndpointEnvironment.Provider();

        Assert.Equal(false, EndpointEnvironment.Set(provider, "auth-sso-entra-id", false).SettingValue);
        Assert.Equal(true, EndpointEnvironment.Set(provider, "privacy-send-usage-statistics", true).SettingValue);
        // Usage statistics are kept in Enable_CEIP as the number 1.
        Assert.Equal(1, Registry.GetValue(@"HKEY_CURRENT_USER\Software\Obrotro\ICA Client\CEIP", "Enable_CEIP", null));
        Assert.Equal("os-scaling", EndpointEnvironment.Set(provider, "session-resolution", "os-scaling").SettingValue);
        Assert.Equal("match-device", EndpointEnvironment.Set(provider, "session-resolution", "match-device").SettingValue);
        var dpiKey = Path.Combine(_env.Root, "registry", "HKEY_CURRENT_USER", "Software", "Obrotro", "ICA Client", "DPI");
        Directory.Delete(dpiKey, true);
        File.WriteAllText(dpiKey, "");                                   // the user's DPI key can't be written
        // The failed write of the DPI key is reported as status 1.
        Assert.Equal(1, provider.SetSetting("session-resolution", "os-scaling").Status);
        // about has no value, yet reading it still succeeds.
        Assert.Null(EndpointEnvironment.Get(provider, "about").SettingValue);

        var credentials = Path.Combine(_env.Root, "credentials.json");
        // The credential file is a JSON array, and deleting passwords leaves it as [].
        File.WriteAllText(credentials, "[{\"user\":\"alice\",\"store\":\"https://store.example\"}]");
        Assert.Equal(true, EndpointEnvironment.Set(provider, "trigger-delete-passwords", true).SettingValue);
        Assert.Equal("[]", File.ReadAllText(credentials));
    }

    [Fact]
    public void CheckForUpdatesReachesTheUpdaterServiceAndTheUpdateSettingsAreKept()
    {
        var provider = EndpointEnvironment.Provider();
        // A user install whose updater can't be copied (none in its folder) starts no updater.
        Registry.SetValue(@"HKEY_CURRENT_USER\Software\Obrotro\Install\ICA Client", "InstallFolder", _env.Root);
        Assert.Equal(false, (bool?)EndpointEnvironment.Json(EndpointEnvironment.Set(provider, "trigger-check-for-updates", true))["triggered"]);

        // With a machine install folder the check goes to the updater service pipe instead.
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\Obrotro\Install\ICA Client", "InstallFolder", _env.Root);
        var log = new StringWriter();
        // One 20 second limit bounds both the pipe server and the wait, so a missing request fails
        // the test instead of hanging it.
        using var stop = new CancellationTokenSource(TimeSpan.FromSeconds(20));
        // The exit code 7 given here comes back as exitCode in the check's result.
        var service = Task.Run(() => UpdaterServicePipeServer.Run(7, 1, log, stop.Token));

        var check = EndpointEnvironment.Set(provider, "trigger-check-for-updates", true);
        Assert.True(service.Wait(TimeSpan.FromSeconds(20)));
        Assert.Equal(7, (int?)EndpointEnvironment.Json(check)["exitCode"]);
        // The request the check sent is logged with MessageType 2.
        Assert.Contains("\"MessageType\":2", log.ToString());

        // A current account is set before notify-updates is used.
        Registry.SetValue(@"HKEY_CURRENT_USER\Software\Obrotro\Dazzle", "CurrentAccount", "Store");
        var notify = EndpointEnvironment.Set(provider, "notify-updates", false);
        Assert.Equal(false, notify.SettingValue);
        Assert.True(notify.Enabled);
        // A machine AutoUpdate policy replaces the user's false and locks it.
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\Policies\Obrotro\ICA Client\AutoUpdate", "Enable", "true");
        notify = EndpointEnvironment.Get(provider, "notify-updates");
        Assert.Equal(true, notify.SettingValue);
        Assert.False(notify.Enabled);

        Assert.Equal("beta", EndpointEnvironment.Set(provider, "update-channel", "beta").SettingValue);
        // updaterChannelingConfig is read from the feature-flag file and comes back as an int.
        _env.SetFeatureFlags("updaterChannelingConfig=3\n");
        Assert.Equal(3, EndpointEnvironment.Get(provider, "update-channel-config").SettingValue);
    }

    [Fact]
    public void AnUnknownKeyGivesTheErrorResponse()
    {
        var provider = EndpointEnvironment.Provider();

        // An unknown key fails with status 1 and no data for both get and set, without throwing.
        Assert.False(provider.SupportsSetting("no-such-key"));
        SettingResponse response = provider.GetSetting("no-such-key");
        Assert.Equal(1, response.Status);
        Assert.Null(response.Data);
        Assert.Equal(1, provider.SetSetting("no-such-key", true).Status);
    }
}
