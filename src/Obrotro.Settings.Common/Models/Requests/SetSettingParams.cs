using Newtonsoft.Json;

namespace Obrotro.Settings.Common.Models.Requests;

/// <summary>
/// Parameters for setting a single setting on the provider.
/// Used internally by ISettingsProvider.SetSetting().
/// </summary>
public class SetSettingParams
{
    /// <summary>
    /// The unique setting key to modify (e.g., "environment.AnalyticsCollectionEnabled")
    /// </summary>
    [JsonProperty("settingKey")]
    public string SettingKey { get; set; } = string.Empty;
    
    /// <summary>
    /// The new value to set (type depends on setting: bool, string, int, "true"/"false" for bool, etc.)
    /// </summary>
    [JsonProperty("settingValue")]
    public object? SettingValue { get; set; }
}
