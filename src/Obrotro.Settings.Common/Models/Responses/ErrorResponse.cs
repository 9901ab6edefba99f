namespace Obrotro.Settings.Common.Models.Responses;

/// <summary>
/// Error response for single setting operations.
/// Base class with shared error handling logic.
/// </summary>
public abstract class ErrorResponse : SettingResponse
{
    /// <summary>
    /// Each subclass fixes the error code. errorMessage becomes Error.ErrorDescription, and it also
    /// becomes Message when message is null.
    /// </summary>
    protected ErrorResponse(string errorCode, string errorMessage, string? message = null)
    {
        Status = ResponseStatusCodes.Error;
        Message = message ?? errorMessage;
        // Error responses never carry setting data.
        Data = null;
        Error = new ErrorDetails
        {
            ErrorCode = errorCode,
            ErrorDescription = errorMessage
        };
    }
}

/// <summary>
/// Response for setting not found errors.
/// </summary>
public class SettingNotFoundResponse : ErrorResponse
{
    /// <summary>
    /// Message defaults to "Setting not found", so this type never falls back to the long
    /// description.
    /// </summary>
    public SettingNotFoundResponse(string settingKey, string? message = null)
        : base(ErrorCodes.SettingNotFound, $"Setting with key '{settingKey}' was not found", message ?? "Setting not found")
    {
    }
}

/// <summary>
/// Response for invalid parameter errors.
/// </summary>
public class InvalidParameterResponse : ErrorResponse
{
    /// <summary>
    /// Both texts name the parameter, but reason appears only in the error description.
    /// </summary>
    public InvalidParameterResponse(string parameterName, string reason)
        : base(ErrorCodes.InvalidParameter, $"Invalid parameter '{parameterName}': {reason}", $"Parameter validation failed for '{parameterName}'")
    {
    }
}

/// <summary>
/// Response for validation failed errors.
/// </summary>
public class ValidationFailedResponse : ErrorResponse
{
    public ValidationFailedResponse(string errorMessage)
        : base(ErrorCodes.ValidationFailed, errorMessage, "Validation failed")
    {
    }
}

/// <summary>
/// Response for access denied errors.
/// </summary>
public class AccessDeniedResponse : ErrorResponse
{
    /// <summary>
    /// A null reason drops the ": reason" suffix. An empty string keeps it, which leaves a trailing
    /// colon.
    /// </summary>
    public AccessDeniedResponse(string settingKey, string? reason = null)
        : base(ErrorCodes.AccessDenied, reason != null ? $"Access denied to setting '{settingKey}': {reason}" : $"Access denied to setting '{settingKey}'", "Access denied")
    {
    }
}

/// <summary>
/// Response for read-only setting errors.
/// </summary>
public class SettingReadOnlyResponse : ErrorResponse
{
    public SettingReadOnlyResponse(string settingKey)
        : base(ErrorCodes.SettingReadOnly, $"Setting '{settingKey}' is read-only and cannot be modified", "Setting is read-only")
    {
    }
}

/// <summary>
/// Response for internal error responses.
/// </summary>
public class InternalErrorResponse : ErrorResponse
{
    /// <summary>
    /// A null errorMessage falls back to a generic description. Message is always "Internal server
    /// error".
    /// </summary>
    public InternalErrorResponse(string? errorMessage = null)
        : base(ErrorCodes.InternalError, errorMessage ?? "An internal error occurred while processing the request", "Internal server error")
    {
    }
}

/// <summary>
/// Response for unauthorized access errors.
/// </summary>
public class UnauthorizedResponse : ErrorResponse
{
    /// <summary>
    /// Same pattern as InternalErrorResponse: a null errorMessage falls back to the default text,
    /// and Message is fixed.
    /// </summary>
    public UnauthorizedResponse(string? errorMessage = null)
        : base(ErrorCodes.Unauthorized, errorMessage ?? "Authentication is required to access this setting", "Unauthorized")
    {
    }
}

/// <summary>
/// Response for timeout errors.
/// </summary>
public class TimeoutResponse : ErrorResponse
{
    public TimeoutResponse(string? errorMessage = null)
        : base(ErrorCodes.Timeout, errorMessage ?? "The operation timed out", "Operation timeout")
    {
    }
}

/// <summary>
/// Response for not supported feature errors.
/// </summary>
public class NotSupportedResponse : ErrorResponse
{
    /// <summary>
    /// feature is inserted into the description as given, so a null feature yields empty quotes.
    /// </summary>
    public NotSupportedResponse(string feature)
        : base(ErrorCodes.NotSupported, $"The feature '{feature}' is not supported", "Not supported")
    {
    }
}
