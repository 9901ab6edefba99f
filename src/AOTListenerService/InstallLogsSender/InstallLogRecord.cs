using ETWTraceProcessor;

namespace AOTListenerService.InstallLogsSender;

/// <summary>
/// Represents a single log record with all the TXT-specific metadata
/// </summary>
internal class InstallLogRecord
{
    public DateTime Timestamp { get; set; }
    public string TraceLevel { get; set; } = string.Empty;
    public string Module { get; set; } = string.Empty;
    public string FunctionName { get; set; } = string.Empty;
    public int LineNumber { get; set; }
    public string Message { get; set; } = string.Empty;
    public string ProcessName { get; set; } = string.Empty;

    /// <summary>
    /// Converts this TXT log record to a LogRecord compatible with the LogSenderService
    /// </summary>
    public CtxLogFileService.Cli.LogRecordCli ToLogRecordCli()
    {
        return new CtxLogFileService.Cli.LogRecordCli
        {
            TimeStampUnix = ConvertToUnixTimestamp(Timestamp),
            Message = Message,
            Level = TraceLevel,
            Module = Module,
            ProcessName = ProcessName
        };
    }

    private static long ConvertToUnixTimestamp(DateTime dateTime)
    {
        try
        {
            // A Utc value converts with zero offset; Local or Unspecified uses the machine's local
            // offset. Fractional seconds are dropped. A conversion out of range throws and yields
            // 0.
            var dateTimeOffset = (DateTimeOffset)dateTime;
            return dateTimeOffset.ToUnixTimeSeconds();
        }
        catch (Exception ex)
        {
            Logger.LogError($"[ERROR] Failed to parse time string '{dateTime}': {ex}");
            return 0;
        }
    }
}
