using Newtonsoft.Json;

namespace Obrotro.Settings.Common.Models.System;

/// <summary>
/// Represents system information passed between Settings UI and providers.
/// Contains version, release, and copyright information about the Workspace application.
/// </summary>
public class SystemInfo
{
    /// <summary>
    /// The Workspace application version (e.g., "24.9.0.16")
    /// </summary>
    [JsonProperty("version")]
    public string Version { get; set; } = string.Empty;

    /// <summary>
    /// The release version (e.g., "2024 October Release")
    /// </summary>
    [JsonProperty("release")]
    public string Release { get; set; } = string.Empty;

    /// <summary>
    /// The copyright year (e.g., "2024")
    /// </summary>
    [JsonProperty("year")]
    public string Year { get; set; } = string.Empty;

    /// <summary>
    /// URL for third party notices
    /// </summary>
    [JsonProperty("thirdPartyNoticesUrl")]
    public string ThirdPartyNoticesUrl { get; set; } = string.Empty;
}
