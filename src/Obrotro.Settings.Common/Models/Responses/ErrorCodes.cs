namespace Obrotro.Settings.Common.Models.Responses;

/// <summary>
/// Status code constants for responses
/// </summary>
public static class ResponseStatusCodes
{
    /// <summary>
    /// Success response (status = 0)
    /// </summary>
    public const int Success = 0;
    
    /// <summary>
    /// Error response (status != 0)
    /// </summary>
    public const int Error = 1;
}

/// <summary>
/// Standard error codes for setting operations.
/// </summary>
public static class ErrorCodes
{
    /// <summary>Setting with the requested key does not exist</summary>
    public const string SettingNotFound = "SETTING_NOT_FOUND";
    
    /// <summary>Request contains invalid parameter(s)</summary>
    public const string InvalidParameter = "INVALID_PARAMETER";
    
    /// <summary>Setting value failed validation (e.g., wrong type - string instead of bool)</summary>
    public const string ValidationFailed = "VALIDATION_FAILED";
    
    /// <summary>Operation on a setting is not permitted</summary>
    public const string AccessDenied = "ACCESS_DENIED";
    
    /// <summary>Setting is read-only and cannot be modified</summary>
    public const string SettingReadOnly = "SETTING_READ_ONLY";
    
    /// <summary>Internal error while processing the request</summary>
    public const string InternalError = "INTERNAL_ERROR";
    
    /// <summary>Failed to perform operation</summary>
    public const string OperationFailed = "OPERATION_FAILED";
    
    /// <summary>Authentication required to perform operation</summary>
    public const string Unauthorized = "UNAUTHORIZED";
    
    /// <summary>Operation timed out</summary>
    public const string Timeout = "TIMEOUT";
    
    /// <summary>Feature or operation not supported</summary>
    public const string NotSupported = "NOT_SUPPORTED";
}
