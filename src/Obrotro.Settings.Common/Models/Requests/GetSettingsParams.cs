using System;
using System.Linq;
using Newtonsoft.Json;

namespace Obrotro.Settings.Common.Models.Requests;

/// <summary>
/// Setting item definition with key.
/// </summary>
public class SettingItem
{
    /// <summary>
    /// The unique setting key to retrieve (e.g., "environment.AnalyticsCollectionEnabled")
    /// </summary>
    [JsonProperty("settingKey")]
    public string SettingKey { get; set; } = string.Empty;
}

/// <summary>
/// Parameters for getting multiple settings from provider.
/// Used internally by ISettingsProvider.GetSettings().
/// </summary>
public class GetSettingsParams
{
    /// <summary>
    /// Array of setting requests to retrieve.
    /// </summary>
    [JsonProperty("settings")]
    public SettingItem[]? Settings { get; set; }
    
    /// <summary>
    /// Flat alternative to Settings, read only when Settings is null or empty. Its JSON name is
    /// "SettingKeys", not camelCase like the other properties.
    /// </summary>
    [JsonProperty("SettingKeys")]
    public string[]? SettingKeys { get; set; }
    
    /// <summary>
    /// Gets the array of setting keys from the Settings objects.
    /// </summary>
    public string[] GetSettingKeys()
    {
        // A non-empty Settings array wins, and SettingKeys is then ignored even if it was also
        // sent.
        if (Settings != null && Settings.Length > 0)
        {
            // Entries with a null or empty key are dropped, so the result can be shorter than
            // Settings; 3 items with one blank key give 2 keys.
            return Settings
                .Where(s => !string.IsNullOrEmpty(s.SettingKey))
                .Select(s => s.SettingKey)
                .ToArray();
        }
        // Never returns null. When both arrays are missing, the result is an empty array.
        return SettingKeys ?? Array.Empty<string>();
    }
}
