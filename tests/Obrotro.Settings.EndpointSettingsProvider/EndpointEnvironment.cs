using System.Runtime.InteropServices;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Obrotro.Settings.Common.Models.Responses;
using Obrotro.Settings.Common.SettingsProvider;

namespace Program.Tests.EndpointSettings;

/// <summary>
/// A fresh registry, APPSRV.INI folder, feature-flag file, credential file and session folder for one test, set for
/// managed code and for the native stand-ins (which read the process environment); the old values come back on Dispose.
/// </summary>
internal sealed class EndpointEnvironment : IDisposable
{
    /// <summary>
    /// Holds the first value seen for each variable, so setting one twice still restores what it
    /// was before the test. Null means it was unset.
    /// </summary>
    private readonly Dictionary<string, string?> _saved = new();

    public EndpointEnvironment()
    {
        // A GUID per instance keeps tests that run at the same time from sharing files.
        Root = Path.Combine(Path.GetTempPath(), "obrotro-endpoint-" + Guid.NewGuid().ToString("N"));
        SetVariable("OBROTRO_REGISTRY_DIR", Path.Combine(Root, "registry"));
        SetVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
        SetVariable("OBROTRO_FEATURE_FLAGS", Path.Combine(Root, "feature-flags"));
        SetVariable("OBROTRO_AUTHMANAGER_CREDENTIALS", Path.Combine(Root, "credentials.json"));
        SetVariable("OBROTRO_GACS_DIR", Path.Combine(Root, "gacs"));
        SetVariable("OBROTRO_SESSION_DIR", Path.Combine(Root, "sessions"));
        // The APPSRV.INI folder exists from the start. Tests delete it to make INI writes fail.
        Directory.CreateDirectory(Path.Combine(Root, "config", "ICAClient"));
        // An empty flag file means no feature flags are on.
        File.WriteAllText(Path.Combine(Root, "feature-flags"), "");

        // FeatureFlagHelper finds its library through the registry when the program's folder does not hold it.
        string arch = RuntimeInformation.ProcessArchitecture switch { Architecture.X64 => "X64", Architecture.Arm64 => "ARM64", _ => "X86" };
        // This is written after OBROTRO_REGISTRY_DIR is set, so it lands in this test's registry
        // folder and goes when Root is deleted.
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\Obrotro\Receiver\Modules\FeatureFlagHelper.dll", arch,
            Path.Combine(AppContext.BaseDirectory, "FeatureFlagHelper.dll"));
    }

    public string Root { get; }

    public string IniFile => Path.Combine(Root, "config", "ICAClient", "APPSRV.INI");

    public void SetFeatureFlags(string lines) => File.WriteAllText(Path.Combine(Root, "feature-flags"), lines);

    /// <summary>Turns the config manager on and keeps one GACS document on this machine.</summary>
    public void SetGacsDocument(string json)
    {
        // This replaces any flags set earlier. Without this flag GACS is not read at all.
        SetFeatureFlags("rfwin21475cwaconfigmanagerenable=true\n");
        Directory.CreateDirectory(Path.Combine(Root, "gacs"));
        File.WriteAllText(Path.Combine(Root, "gacs", "admin.json"), json);
    }

    /// <summary>
    /// Each call builds a new host from the given options. "endpoint" must yield exactly one
    /// provider.
    /// </summary>
    public static ISettingsProvider Provider(Dictionary<string, string>? options = null) =>
        new HostServices(options ?? new Dictionary<string, string>()).CreateProviders("endpoint").Single();

    public static SettingData Get(ISettingsProvider provider, string key)
    {
        SettingResponse response = provider.GetSetting(key);
        // Status 0 is success, and the provider's message is shown if it is not.
        Assert.True(response.Status == 0, response.Message);
        return response.Data!;
    }

    public static SettingData Set(ISettingsProvider provider, string key, object value)
    {
        SettingResponse response = provider.SetSetting(key, value);
        Assert.True(response.Status == 0, response.Message);
        return response.Data!;
    }

    /// <summary>
    /// The setting's value must be a JSON string. Any other value type fails the cast.
    /// </summary>
    public static JObject Json(SettingData data) => JObject.Parse((string)data.SettingValue!);

    public void SetVariable(string name, string value)
    {
        if (!_saved.ContainsKey(name))
            _saved[name] = Environment.GetEnvironmentVariable(name);
        TestSetup.SetEnvironment(name, value);
    }

    public void Dispose()
    {
        foreach (var (name, value) in _saved)
            TestSetup.SetEnvironment(name, value);
        // A file still held open can stop the delete. The temp folder is then left behind rather
        // than failing the test.
        try { Directory.Delete(Root, true); } catch (IOException) { }
    }
}
