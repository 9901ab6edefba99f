using System;
using Newtonsoft.Json;

namespace Obrotro.Settings.Common.Models.Responses;

/// <summary>
/// Base class for all response models.
/// Contains common fields shared across all response types.
/// </summary>
public abstract class BaseResponse
{
    /// <summary>
    /// Indicates success (0) or failure (non-zero)
    /// </summary>
    [JsonProperty("status")]
    public int Status { get; set; }
    
    /// <summary>
    /// General status or error message
    /// </summary>
    [JsonProperty("message")]
    public string? Message { get; set; }
    
    /// <summary>
    /// Error details (nullable for success)
    /// </summary>
    [JsonProperty("error")]
    public ErrorDetails? Error { get; set; }
    
    /// <summary>
    /// Timestamp of the response in ISO 8601 format.
    /// System provides current DateTimeOffset.UtcNow formatted as ISO 8601 string.
    /// </summary>
    [JsonProperty("timestamp")]
    public string Timestamp { get; set; } = DateTimeOffset.UtcNow.ToString("O");
}

/// <summary>
/// Error details in a response.
/// </summary>
public class ErrorDetails
{
    /// <summary>
    /// Error code or name
    /// </summary>
    [JsonProperty("errorCode")]
    public string ErrorCode { get; set; } = string.Empty;
    
    /// <summary>
    /// Detailed error message or description
    /// </summary>
    [JsonProperty("errorDescription")]
    public string ErrorDescription { get; set; } = string.Empty;
    
    /// <summary>
    /// Additional error details (optional)
    /// </summary>
    [JsonProperty("details")]
    public object? Details { get; set; }
}

/// <summary>
/// Represents the enabled state of a setting with optional reason.
/// This can be serialized as a simple boolean or as an object with value and reason.
/// </summary>
public class EnabledState
{
    /// <summary>
    /// Indicates if the setting is enabled
    /// </summary>
    [JsonProperty("value")]
    public bool Value { get; set; } = true;
    
    /// <summary>
    /// Optional reason if the setting is disabled (e.g., "Access denied", "Policy restriction")
    /// </summary>
    [JsonProperty("disabledReason", NullValueHandling = NullValueHandling.Ignore)]
    public string? DisabledReason { get; set; }
    
    /// <summary>
    /// Implicit conversion from boolean to EnabledState
    /// </summary>
    public static implicit operator EnabledState(bool value) => new() { Value = value };
    
    /// <summary>
    /// Implicit conversion from EnabledState to boolean
    /// </summary>
    public static implicit operator bool(EnabledState? state) => state?.Value ?? false;

    /// <summary>
    /// These are plain bool constants, not EnabledState instances. Assigning one to an EnabledState
    /// goes through the implicit conversion, which builds a new state with no DisabledReason.
    /// Converting back, a null EnabledState reads as false, while a newly built EnabledState
    /// defaults to true.
    /// </summary>
    public const bool True = true;
    public const bool False = false;
    public const bool Enabled = true;
    public const bool Disabled = false;
    public const bool supported = true;
    public const bool not_supported = false;
}
