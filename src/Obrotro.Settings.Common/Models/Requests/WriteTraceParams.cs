using Newtonsoft.Json;

namespace Obrotro.Settings.Common.Models.Requests;

/// <summary>
/// Lowercase strings sent as WriteTraceParams.Level.
/// </summary>
public static class LogConstants
{
    public const string INFO = "info";
    public const string ERROR = "error";
    public const string DEBUG = "debug";

}
/// <summary>
/// Values for WriteTraceParams.AotCategory, held as strings because that field is a string. They
/// carry meaning in AOT, so they must not be renumbered.
/// </summary>
public static class AotCategory
{
    public const string Error = "1";
    public const string Info = "2";
    public const string Warning = "64";
    public const string Failure = "128";
}
/// <summary>
/// Parameters for writing trace to provider.
/// Used internally by ISettingsProvider.WriteTrace().
/// </summary>
public class WriteTraceParams
{
    /// <summary>
    /// The trace message to write
    /// </summary>
    [JsonProperty("message")]
    public string Message { get; set; } = string.Empty;
    
    /// <summary>
    /// The level of the trace message to write
    /// </summary>
    [JsonProperty("level")]
    public string? Level { get; set; }
    
    /// <summary>
    /// The category of the AOT message ("1","2","64","128") have special meaning in AOT
    /// </summary>
    [JsonProperty("aotCategory")]
    public string? AotCategory { get; set; }
    
    /// <summary>
    /// The technical message of the AOT message
    /// </summary>
    [JsonProperty("aotMessage")]
    public string? AotMessage { get; set; }
}
