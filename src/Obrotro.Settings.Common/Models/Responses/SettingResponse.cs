using Newtonsoft.Json;

namespace Obrotro.Settings.Common.Models.Responses;

/// <summary>
/// Response for getSetting or setSetting requests.
/// Contains a single setting value or confirmation.
/// Status indicates success or failure.
/// </summary>
public class SettingResponse : BaseResponse
{
    /// <summary>
    /// Single setting data (nullable for error responses)
    /// </summary>
    [JsonProperty("data")]
    public SettingData? Data { get; set; }
}

/// <summary>
/// Data payload for single setting response.
/// Contains the setting key, value, state, and visibility information.
/// </summary>
public class SettingData
{
    /// <summary>
    /// The setting key (e.g., "environment.AnalyticsCollectionEnabled")
    /// </summary>
    [JsonProperty("settingKey")]
    public string SettingKey { get; set; } = string.Empty;
    
    /// <summary>
    /// The setting value (type depends on setting: bool, string, int, etc.)
    /// Can be null if the setting has no value (e.g., no file path selected)
    /// </summary>
    [JsonProperty("settingValue")]
    public object? SettingValue { get; set; }
    
    /// <summary>
    /// Indicates if the setting is enabled and can be edited.
    /// If false, the setting is read-only or disabled (e.g., by policy). Reason may be provided in DisabledReason.
    /// Default is true (setting is enabled).
    /// </summary>
    [JsonProperty("enabled")]
    public EnabledState Enabled { get; set; } = new EnabledState();
    
    /// <summary>
    /// Indicates if the setting node should be hidden in the TreeView.
    /// If true, the node is not displayed regardless of parent visibility.
    /// Default is false (setting is visible).
    /// </summary>
    [JsonProperty("hidden")]
    public bool Hidden { get; set; } = false;
}
