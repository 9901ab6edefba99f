using Newtonsoft.Json;
using Obrotro.Settings.Common.Models.System;

namespace Obrotro.Settings.Common.Models.Requests;

/// <summary>
/// Parameters for initialize requests from Settings UI to providers.
/// Sent when Settings UI initializes to configure provider behavior.
/// </summary>
public class InitializeParams
{
    /// <summary>
    /// Platform identifier (e.g., "windows", "android").
    /// </summary>
    [JsonProperty("platform")]
    public string Platform { get; set; } = "windows";

    /// <summary>
    /// Optional: System information (version, release, copyright, etc.)
    /// </summary>
    [JsonProperty("systemInfo")]
    public SystemInfo? SystemInfo { get; set; }

    /// <summary>
    /// Optional: Settings entrypoint identifier (e.g., "settings", "switchStore")
    /// This indicates which settings page should be shown initially.
    /// </summary>
    [JsonProperty("settingsEntrypoint")]
    public string? SettingsEntrypoint { get; set; }

    /// <summary>
    /// Optional: Language/locale code (e.g., "en", "de", "fr", "ja")
    /// Used to localize provider UI and responses.
    /// </summary>
    [JsonProperty("language")]
    public string? Language { get; set; }

    /// <summary>
    /// Optional: Category selected in webview category selector to navigate to and expand tree nodes
    /// This is typically a category name/Navigation tab identifier
    /// </summary>
    [JsonProperty("selectedCategory")]
    public string? SelectedCategory { get; set; }
}
