using System.Linq;

namespace Obrotro.Settings.Common.Models.Responses;

/// <summary>
/// Error response for batch operations.
/// Base class with shared error handling logic.
/// </summary>
public abstract class MultipleSettingsErrorResponse : MultipleSettingsResponse
{
    /// <summary>
    /// Whole-batch failure: no per-setting results are returned, so Data is null.
    /// </summary>
    protected MultipleSettingsErrorResponse(string errorCode, string errorMessage, string? message = null)
    {
        Status = ResponseStatusCodes.Error;
        Message = message ?? errorMessage;
        Data = null;
        Error = new ErrorDetails
        {
            ErrorCode = errorCode,
            ErrorDescription = errorMessage
        };
    }

    /// <summary>
    /// Partial failure keeps the per-setting results in Data while Status still reports Error.
    /// Callers must read Data even when Status is not Success.
    /// </summary>
    protected MultipleSettingsErrorResponse(SettingsCollectionData data, string errorCode, string errorMessage, string? message = null)
    {
        Status = ResponseStatusCodes.Error;
        // The default message is built from the counts: 5 processed with 3 succeeded gives
        // "Partial failure: 3 of 5 succeeded". A null data throws here only when message is null.
        Message = message ?? $"Partial failure: {data.SuccessCount} of {data.ProcessedCount} succeeded";
        Data = data;
        Error = new ErrorDetails
        {
            ErrorCode = errorCode,
            ErrorDescription = errorMessage
        };
    }
}

/// <summary>
/// Response for setting not found errors in multiple settings response.
/// </summary>
public class MultipleSettingsNotFoundResponse : MultipleSettingsErrorResponse
{
    /// <summary>
    /// Each key is quoted and comma-joined. Keys a and b give "'a', 'b'" and the default message "2
    /// setting(s) not found".
    /// </summary>
    public MultipleSettingsNotFoundResponse(string[] settingKeys, string? message = null)
        : base(ErrorCodes.SettingNotFound, $"The following settings were not found: {string.Join(", ", settingKeys.Select(k => $"'{k}'"))}", message ?? $"{settingKeys.Length} setting(s) not found")
    {
    }
}

/// <summary>
/// Response for invalid parameter errors in multiple settings response.
/// </summary>
public class MultipleInvalidParameterResponse : MultipleSettingsErrorResponse
{
    public MultipleInvalidParameterResponse(string parameterName, string reason)
        : base(ErrorCodes.InvalidParameter, $"Invalid parameter '{parameterName}': {reason}", $"Parameter validation failed for '{parameterName}'")
    {
    }
}

/// <summary>
/// Response for validation failed errors in multiple settings response.
/// </summary>
public class MultipleValidationFailedResponse : MultipleSettingsErrorResponse
{
    public MultipleValidationFailedResponse(string errorMessage)
        : base(ErrorCodes.ValidationFailed, errorMessage, "Validation failed")
    {
    }
}

/// <summary>
/// Response for internal error in multiple settings response.
/// </summary>
public class MultipleInternalErrorResponse : MultipleSettingsErrorResponse
{
    public MultipleInternalErrorResponse(string? errorMessage = null)
        : base(ErrorCodes.InternalError, errorMessage ?? "An internal error occurred while processing the batch request", "Internal server error")
    {
    }
}

/// <summary>
/// Response for partial failures in batch operations.
/// Used when some settings succeed and some fail.
/// </summary>
public class PartialFailureResponse : MultipleSettingsErrorResponse
{
    /// <summary>
    /// Only public way to build the data-carrying form. Unlike the other subclasses, the caller
    /// chooses errorCode.
    /// </summary>
    public PartialFailureResponse(SettingsCollectionData data, string errorCode, string errorMessage, string? message = null)
        : base(data, errorCode, errorMessage, message)
    {
    }
}
