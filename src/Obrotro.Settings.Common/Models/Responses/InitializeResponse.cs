using Newtonsoft.Json;
using Obrotro.Settings.Common.Models.System;

namespace Obrotro.Settings.Common.Models.Responses;

/// <summary>
/// Response for initialize requests from Settings UI to providers.
/// Providers use this to return information to the Settings UI.
/// Status indicates success or failure.
/// Message provides description of the response.
/// </summary>
public class InitializeResponse : BaseResponse
{
    /// <summary>
    /// Initialization data (nullable for error responses)
    /// </summary>
    [JsonProperty("data")]
    public InitializeData? Data { get; set; }
}

/// <summary>
/// Data payload for initialize response.
/// Each provider may add specific initialization data here as needed.
/// </summary>
public class InitializeData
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
    /// Settings entrypoint identifier (e.g., "settings", "switchStore").
    /// Indicates which settings page should be shown initially.
    /// </summary>
    [JsonProperty("settingsEntrypoint")]
    public string SettingsEntrypoint { get; set; } = "settings";
}
