namespace AOTListenerService.InstallLogsSender;

internal static class InstallLogFilter
{
    /// <summary>
    /// Determines if a log record should be included in the output.
    /// </summary>
    public static bool ShouldInclude(InstallLogRecord logRecord)
    {
        if (logRecord == null)
            return false;

        // Keeps only messages starting with "Supportability::", ignoring case; empty messages are
        // dropped.
        return !string.IsNullOrEmpty(logRecord.Message) &&
               logRecord.Message.StartsWith("Supportability::", StringComparison.OrdinalIgnoreCase);
    }
}
