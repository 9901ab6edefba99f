using Newtonsoft.Json;

namespace Obrotro.Settings.Common.Models.Requests;

/// <summary>
/// Parameters for getting a single setting from provider.
/// Used internally by ISettingsProvider.GetSetting().
/// </summary>
public class GetSettingParams
{
    /// <summary>
    /// The unique setting key to retrieve (e.g., "environment.AnalyticsCollectionEnabled")
    /// </summary>
    [JsonProperty("settingKey")]
    public string SettingKey { get; set; } = string.Empty;
}
