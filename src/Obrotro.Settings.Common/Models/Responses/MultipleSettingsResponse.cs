using System;
using Newtonsoft.Json;

namespace Obrotro.Settings.Common.Models.Responses;

/// <summary>
/// Response for getSettings or setSettings requests.
/// Contains one or more settings.
/// Status indicates success or failure.
/// </summary>
public class MultipleSettingsResponse : BaseResponse
{
    /// <summary>
    /// Multiple settings data (nullable for error responses)
    /// </summary>
    [JsonProperty("data")]
    public SettingsCollectionData? Data { get; set; }
}

/// <summary>
/// Collection data containing multiple settings and metadata.
/// The order of settings matches the order in the request.
/// </summary>
public class SettingsCollectionData
{
    /// <summary>
    /// Array of settings matching the request order
    /// </summary>
    [JsonProperty("settings")]
    public SettingData[] Settings { get; set; } = Array.Empty<SettingData>();
    
    /// <summary>
    /// Number of settings processed/attempted in the request
    /// </summary>
    [JsonProperty("processedCount")]
    public int ProcessedCount { get; set; }
    
    /// <summary>
    /// Number of settings that succeeded
    /// </summary>
    [JsonProperty("successCount")]
    public int SuccessCount { get; set; }
}
