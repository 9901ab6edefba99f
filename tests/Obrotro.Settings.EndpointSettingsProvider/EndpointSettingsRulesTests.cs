using Microsoft.Win32;
using Obrotro.Settings.EndpointSettingsProvider;
using Obrotro.Settings.EndpointSettingsProvider.Helpers;
using Obrotro.Settings.EndpointSettingsProvider.SettingHandlers;

namespace Program.Tests.EndpointSettings;

/// <summary>The rules that the endpoint settings rest on.</summary>
public sealed class EndpointSettingsRulesTests : IDisposable
{
    private readonly EndpointEnvironment _env = new();

    public void Dispose() => _env.Dispose();

    [Fact]
    public void ASettingComesFromPolicyThenHklmThenHkcuThenTheDefault()
    {
        var provider = EndpointEnvironment.Provider();
        const string key = "privacy-send-usage-statistics";

        // With nothing stored, the default is false and can be changed.
        var data = EndpointEnvironment.Get(provider, key);
        Assert.Equal(false, data.SettingValue);
        Assert.True(data.Enabled);

        Registry.SetValue(@"HKEY_CURRENT_USER\Software\Obrotro\ICA Client\CEIP", "Enable_CEIP", 1);
        Assert.Equal(true, EndpointEnvironment.Get(provider, key).SettingValue);

        // An HKLM value wins over the HKCU 1 and locks the setting.
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\Obrotro\ICA Client\CEIP", "Enable_CEIP", 0);
        data = EndpointEnvironment.Get(provider, key);
        Assert.Equal(false, data.SettingValue);
        Assert.False(data.Enabled);

        // Policy wins over HKLM.
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\Policies\Obrotro\ICA Client\CEIP", "Enable_CEIP", 1);
        data = EndpointEnvironment.Get(provider, key);
        Assert.Equal(true, data.SettingValue);
        Assert.False(data.Enabled);

        // A locked setting keeps its value when the user asks for a change.
        Assert.Equal(true, EndpointEnvironment.Set(provider, key, false).SettingValue);
        // The refused change leaves the user's HKCU value as it was.
        Assert.Equal(1, Registry.GetValue(@"HKEY_CURRENT_USER\Software\Obrotro\ICA Client\CEIP", "Enable_CEIP", null));
    }

    [Fact]
    public void SsoResolutionLetsPolicyWinAndWeighsHklmAgainstHkcu()
    {
        // The first two arguments are checked before the rest. Row one sets the first, row two
        // sets only the second, and the other rows leave both null so the later arguments decide.
        Assert.Equal((false, false), AuthenticationSettingsHandler.ResolveSso(false, true, true, true, true, true, true));
        Assert.Equal((true, false), AuthenticationSettingsHandler.ResolveSso(null, true, false, false, false, true, false));
        Assert.Equal((false, true), AuthenticationSettingsHandler.ResolveSso(null, null, true, true, false, false, true));
        Assert.Equal((true, true), AuthenticationSettingsHandler.ResolveSso(null, null, true, true, null, false, false));
        Assert.Equal((false, false), AuthenticationSettingsHandler.ResolveSso(null, null, true, false, true, false, true));
        Assert.Equal((false, true), AuthenticationSettingsHandler.ResolveSso(null, null, true, false, true, true, true));
        Assert.Equal((false, true), AuthenticationSettingsHandler.ResolveSso(null, null, true, null, false, false, true));
        Assert.Equal((true, true), AuthenticationSettingsHandler.ResolveSso(null, null, true, null, null, false, true));
    }

    [Fact]
    public void LanguageBarPolicyKeysComeBeforeTheUsersValue()
    {
        var provider = EndpointEnvironment.Provider();
        // A user DisableLanguageBar of 1 hides the bar.
        Registry.SetValue(@"HKEY_CURRENT_USER\Software\Obrotro\ICA Client\Engine\Configuration\Advanced\Modules\LocalIME", "DisableLanguageBar", 1);
        Assert.Equal(false, EndpointEnvironment.Get(provider, "keyboard-show-language-bar").SettingValue);

        // An HKCU policy string "0" outranks the user's value and locks the setting.
        Registry.SetValue(@"HKEY_CURRENT_USER\Software\Policies\Obrotro\Ica Client\Engine\Lockdown Profiles\All Regions\Lockdown\Virtual Channels\Keyboard", "DisableLanguageBar", "0");
        var data = EndpointEnvironment.Get(provider, "keyboard-show-language-bar");
        Assert.Equal(true, data.SettingValue);
        Assert.False(data.Enabled);
    }

    [Fact]
    public void ASettingThatGacsManagesIsLockedAndHiddenSettingsAreMarked()
    {
        var provider = EndpointEnvironment.Provider();
        // HKCU holds 0, so the true from GACS can be seen to win.
        Registry.SetValue(@"HKEY_CURRENT_USER\Software\Obrotro\ICA Client\CEIP", "Enable_CEIP", 0);
        // Because ICA Client is not overridable, its GACS values are locked. hiddenSettings is a
        // comma-separated list with spaces.
        _env.SetGacsDocument("""
            {
              "settings": {
                "ICA Client": { "CEIP": { "enable_CEIP": true }, "keyboard": { "inputMethodEditor": "LegacyClientIME" } },
                "GALRIZOSettings": { "hiddenSettings": "about, session-resolution" }
              },
              "overridable": { "ICA Client": false }
            }
            """);

        var ceip = provider.GetSetting("privacy-send-usage-statistics").Data!;
        Assert.Equal(true, ceip.SettingValue);
        Assert.False(ceip.Enabled);
        // GACS locks CEIP but does not hide it. Only the listed keys are hidden.
        Assert.False(ceip.Hidden);
        var ime = EndpointEnvironment.Get(provider, "keyboard-ime");
        // LegacyClientIME in GACS reads as legacy.
        Assert.Equal("legacy", ime.SettingValue);
        Assert.False(ime.Enabled);
        Assert.True(EndpointEnvironment.Get(provider, "about").Hidden);

        // Without the feature flag GACS is not read.
        _env.SetFeatureFlags("");
        ceip = EndpointEnvironment.Get(provider, "privacy-send-usage-statistics");
        Assert.Equal(false, ceip.SettingValue);
        Assert.True(ceip.Enabled);
        // The hidden list goes along with the rest of GACS.
        Assert.False(EndpointEnvironment.Get(provider, "about").Hidden);
    }

    [Fact]
    public void AUserChangeGoesToTheGacsUserOverrideWhereTheCategoryIsOverridable()
    {
        var provider = EndpointEnvironment.Provider();
        // There is no overridable section here, and Dazzle settings stay changeable by the user.
        _env.SetGacsDocument("""{ "settings": { "Dazzle": { "wscReconnectModeUser": 1 } } }""");

        // A GACS wscReconnectModeUser of 1 turns on reconnect-on-app-desktop.
        Assert.Equal(true, EndpointEnvironment.Get(provider, "reconnect-on-app-desktop").SettingValue);
        EndpointEnvironment.Set(provider, "reconnect-on-workspace-login", true);
        // Login added to the GACS mode of 1 gives 5, written to user-overrides.json beside
        // admin.json. The match includes the JSON spacing.
        Assert.Contains("\"wscReconnectModeUser\": 5", File.ReadAllText(Path.Combine(_env.Root, "gacs", "user-overrides.json")));
        var login = EndpointEnvironment.Get(provider, "reconnect-on-workspace-login");
        Assert.Equal(true, login.SettingValue);
        Assert.True(login.Enabled);
    }

    [Fact]
    public void AGacsDocumentOwnsNotifyUpdatesAndTheUsersOverrideCountsWhereOverridable()
    {
        var provider = EndpointEnvironment.Provider();
        Registry.SetValue(@"HKEY_CURRENT_USER\Software\Obrotro\Dazzle", "CurrentAccount", "Store");
        // OVERRIDABLE is replaced as text, giving one document with ICA Client locked and one with
        // it open.
        const string document = """{ "settings": { "ICA Client": { "autoUpdate": { "enable": false } } }, "overridable": { "ICA Client": OVERRIDABLE } }""";
        _env.SetGacsDocument(document.Replace("OVERRIDABLE", "false"));

        // With the category not overridable, the user's true is refused and the GACS false stays,
        // locked.
        var notify = EndpointEnvironment.Set(provider, "notify-updates", true);
        Assert.Equal(false, notify.SettingValue);
        Assert.False(notify.Enabled);

        _env.SetGacsDocument(document.Replace("OVERRIDABLE", "true"));
        // Once the category is overridable, the true asked for above shows and can be changed.
        notify = EndpointEnvironment.Get(provider, "notify-updates");
        Assert.Equal(true, notify.SettingValue);
        Assert.True(notify.Enabled);
    }
}
