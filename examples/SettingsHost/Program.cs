// The settings host's part, and no more: creates the settings providers of one entry point the way the
// Settings UI does, hands them the host services, and prints what each get or set answers.
using Newtonsoft.Json;
using Obrotro.Settings.Common.Logging;
using Obrotro.Settings.Common.Models.Responses;
using Obrotro.Settings.Common.Models.System;
using Obrotro.Settings.Common.Services;
using Obrotro.Settings.Common.SettingsProvider;
using Obrotro.Settings.SupportSettingsProvider;

const string Usage = "usage: settings-host <endpoint|in-session|account|support> keys|get KEY|set KEY VALUE ...\n" +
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
if (words.Count < 2 || (words[1] == "get" && words.Count < 3) || (words[1] == "set" && words.Count < 4))
{
    Console.Error.WriteLine(Usage);
    return 2;
}

List<ISettingsProvider> providers = new HostServices(options).CreateProviders(words[0]);

if (words[1] == "keys")
{
    foreach (string key in providers.SelectMany(p => p.GetSupportedSettingKeys()))
        Console.WriteLine(key);
    return 0;
}
// Several get/set commands may follow one another: the providers keep their state between them, as in the Settings UI.
int status = 0;
for (int w = 1; w < words.Count; w += words[w] == "set" ? 3 : 2)
{
    if (w + (words[w] == "set" ? 2 : 1) >= words.Count)
    {
        Console.Error.WriteLine(Usage);
        return 2;
    }
    string settingKey = words[w + 1];
    ISettingsProvider provider = providers.FirstOrDefault(p => p.SupportsSetting(settingKey)) ?? providers[0];
    SettingResponse response = words[w] == "set" ? provider.SetSetting(settingKey, ParseValue(words[w + 2])) : provider.GetSetting(settingKey);
    Console.WriteLine(JsonConvert.SerializeObject(response, Formatting.Indented));
    status = Math.Max(status, response.Status);
}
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

    public HostServices(Dictionary<string, string> options) => _options = options;

    /// <summary>Creates the providers of one entry point with their production constructors, as the Settings UI does.</summary>
    public List<ISettingsProvider> CreateProviders(string entryPoint) => entryPoint switch
    {
        "support" => new List<ISettingsProvider> { new SupportSettingsProvider(this) },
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

    public void RefreshSetting(string settingKey) => Console.WriteLine($"refresh {settingKey}");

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
