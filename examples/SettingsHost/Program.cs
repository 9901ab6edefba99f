// The settings host's part, and no more: creates the settings providers of one entry point the way the
// Settings UI does, hands them the host services, and prints what each get or set answers.
using Newtonsoft.Json;
using Obrotro.Settings.AccountManagementSettingsProvider;
using Obrotro.Settings.Common.Logging;
using Obrotro.Settings.Common.Models.Responses;
using Obrotro.Settings.Common.Models.System;
using Obrotro.Settings.Common.Services;
using Obrotro.Settings.Common.SettingsProvider;
using Obrotro.Settings.InSessionSettingsProvider;
using Obrotro.Settings.TroubleshootSettingsProvider.SettingsProviders;
using Obrotro.Settings.EndpointSettingsProvider.SettingsProvider;
using Obrotro.Settings.SupportSettingsProvider;

const string Usage = "usage: settings-host <endpoint|in-session|account|support> (keys|get KEY|set KEY VALUE|wait)...\n" +
                     "       [--path PATH] [--session-id N] [--session-name NAME] [--session-type Desktop|App]";

var options = new Dictionary<string, string>();
var words = new List<string>();
for (int i = 0; i < args.Length; i++)
{
    if (args[i].StartsWith("--") && i + 1 < args.Length)
        options[args[i][2..]] = args[++i];
    else
        words.Add(args[i]);
}
if (words.Count < 2)
{
    Console.Error.WriteLine(Usage);
    return 2;
}

// Windows always has the local application data folder, where the providers keep their files; a new user's may not exist yet here.
Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
var host = new HostServices(options);
List<ISettingsProvider> providers = host.CreateProviders(words[0]);

// Commands run one after another on the same providers; "wait" waits for a provider's next refresh callback,
// as the Settings UI does after starting work that finishes in the background.
int status = 0;
for (int w = 1; w < words.Count; w++)
{
    switch (words[w])
    {
        case "keys":
            foreach (string key in providers.SelectMany(p => p.GetSupportedSettingKeys()))
                Console.WriteLine(key);
            break;
        case "wait":
            host.WaitForRefresh();
            break;
        case "get" when w + 1 < words.Count:
        case "set" when w + 2 < words.Count:
            string settingKey = words[w + 1];
            ISettingsProvider provider = providers.FirstOrDefault(p => p.SupportsSetting(settingKey)) ?? providers[0];
            SettingResponse response = words[w] == "set" ? provider.SetSetting(settingKey, ParseValue(words[w + 2])) : provider.GetSetting(settingKey);
            Console.WriteLine(JsonConvert.SerializeObject(response, Formatting.Indented));
            status = response.Status;
            w += words[w] == "set" ? 2 : 1;
            break;
        default:
            Console.Error.WriteLine(Usage);
            return 2;
    }
}
// The Settings UI outlives a set: let the work that the provider started in the background finish first.
if (words.Contains("set"))
    SpinWait.SpinUntil(() =>
    {
        ThreadPool.GetMaxThreads(out int max, out _);
        ThreadPool.GetAvailableThreads(out int available, out _);
        return ThreadPool.PendingWorkItemCount == 0 && available == max;
    }, TimeSpan.FromSeconds(30));
return status;

// A value is JSON where it parses as JSON (true, 3, {"a":1}), else the plain string.
static object? ParseValue(string text)
{
    try
    {
        return JsonConvert.DeserializeObject(text);
    }
    catch (JsonException)
    {
        return text;
    }
}

/// <summary>The host services that the Settings UI hands its providers.</summary>
public sealed class HostServices : ISettingsHelperServicesFactory, IUIDialogService, ISettingsProviderCallbacks, ILogger
{
    private readonly Dictionary<string, string> _options;
    private readonly SemaphoreSlim _refreshed = new(0);

    public HostServices(Dictionary<string, string> options) => _options = options;

    /// <summary>Creates the providers of one entry point with their production constructors, as the Settings UI does.</summary>
    public List<ISettingsProvider> CreateProviders(string entryPoint) => entryPoint switch
    {
        "in-session" => new List<ISettingsProvider> { new InSessionSettingsProvider(this) },
        "support" => new List<ISettingsProvider> { new TroubleshootSettingsProvider(this), new SupportSettingsProvider(this) },
        "account" => new List<ISettingsProvider> { new AccountManagementSettingsProvider(this) },
        "endpoint" => new List<ISettingsProvider> { new EndpointSettingsProvider(this) },
        _ => throw new ArgumentException($"unknown entry point '{entryPoint}'"),
    };

    private string? DialogPath => _options.GetValueOrDefault("path");

    public IUIDialogService CreateUIDialogService() => this;

    public ISettingsProviderCallbacks GetSettingsProviderCallbacks() => this;

    public ILogger GetLogger(string loggerName) => this;

    public SessionInfo GetSessionInfo() => new(
        uint.Parse(_options.GetValueOrDefault("session-id", "0")),
        Enum.Parse<SessionType>(_options.GetValueOrDefault("session-type", "Desktop"), true),
        _options.GetValueOrDefault("session-name", string.Empty));

    public void SetWindowTitle(string title) => Console.WriteLine($"title {title}");

    public void RefreshSetting(string settingKey)
    {
        Console.WriteLine($"refresh {settingKey}");
        _refreshed.Release();
    }

    /// <summary>Waits (a minute at most) for the next refresh callback of a provider.</summary>
    public void WaitForRefresh()
    {
        if (!_refreshed.Wait(TimeSpan.FromMinutes(1)))
            Console.Error.WriteLine("no refresh within a minute");
    }

    public (bool success, string selectedPath) ShowFolderBrowserDialog(string? initialPath = null, bool showNewFolderButton = true) =>
        (DialogPath != null, DialogPath ?? string.Empty);

    public (bool success, string[] selectedPaths) ShowOpenFileDialog(string? initialDirectory = null, string? filter = null, bool multiSelect = false) =>
        (DialogPath != null, DialogPath?.Split(Path.PathSeparator) ?? Array.Empty<string>());

    public (bool success, string selectedPath) ShowSaveFileDialog(string? defaultFileName = null, string? initialDirectory = null, string? filter = null, string? defaultExtension = null) =>
        (DialogPath != null, DialogPath ?? string.Empty);

    public void Log(LogLevel level, string message) => Console.Error.WriteLine($"[{level}] {message}");

    public void Debug(string message) => Log(LogLevel.Debug, message);

    public void Info(string message) => Log(LogLevel.Info, message);

    public void Warning(string message) => Log(LogLevel.Warning, message);

    public void Error(string message) => Log(LogLevel.Error, message);

    public void Error(string message, Exception exception) => Log(LogLevel.Error, $"{message}: {exception}");

    public void LogAot(string message) => Log(LogLevel.AOT, message);
}
