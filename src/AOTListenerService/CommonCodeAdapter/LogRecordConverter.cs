using CtxLogFileService.Cli;
using ETWTraceProcessor.Models;
using ETWTraceProcessor;
using System;
using System.Globalization;

namespace AOTListenerService.CommonCodeAdapter
{
    /// <summary>
    /// Converter to transform DecodedEvent to LogRecordCli format.
    /// </summary>
    internal static class LogRecordConverter
    {
        /// <summary>
        /// Converts a DecodedEvent to LogRecordCli format.
        /// </summary>
        /// <param name="etwEvent">The decoded ETW event to convert.</param>
        /// <returns>A LogRecordCli object containing the event data.</returns>
        public static LogRecordCli Convert(DecodedEvent etwEvent)
        {
            // SessionId is the only field turned into a string. Every other field is copied as it
            // is.
            return new LogRecordCli
            {
                TimeStampUnix = ConvertToUnixTimestamp(etwEvent.Time),
                Message = etwEvent.Message,
                Level = etwEvent.TraceClass,
                Module = etwEvent.ModName,
                ProcessName = etwEvent.ProcessName,
                ProcessId = etwEvent.ProcessID,
                Thread = etwEvent.ThreadID,
                Cpu = etwEvent.CPU,
                SessionId = etwEvent.SessionID.ToString()
            };
        }

        /// <summary>
        /// Converts a LogRecordCli to a formatted string representation.
        /// </summary>
        /// <param name="logRecord">The log record to convert.</param>
        /// <returns>A formatted string representation of the log record.</returns>
        public static string ConvertToString(this LogRecordCli logRecord)
        {
            // A null record yields an empty string instead of throwing.
            if (logRecord == null)
                return string.Empty;

            // Fields are separated by single spaces in a fixed order, with Message last because it
            // may itself contain spaces.
            return $"{logRecord.TimeStampUnix} {logRecord.Level} {logRecord.Module} {logRecord.ProcessName} {logRecord.ProcessId} {logRecord.Thread} {logRecord.Cpu} {logRecord.SessionId} {logRecord.Message}";
        }

        /// <summary>
        /// Converts a time string to Unix timestamp.
        /// </summary>
        /// <param name="timeString">The time string to convert.</param>
        /// <returns>Unix timestamp (seconds since epoch).</returns>
        private static long ConvertToUnixTimestamp(string timeString)
        {
            try
            {
                // The invariant culture keeps parsing independent of the machine's regional
                // settings. An offset in the string is honored: "+02:00" gives 7200 seconds less
                // than the same clock time in UTC.
                DateTimeOffset dateTimeOffset = DateTimeOffset.Parse(timeString, CultureInfo.InvariantCulture);
                return dateTimeOffset.ToUnixTimeSeconds();
            }
            catch (FormatException ex)
            {
                // Only FormatException is caught here. The fallback is the time of conversion, so
                // an unparseable record is stamped "now" rather than dropped.
                Logger.LogError($"[ERROR] Failed to parse time string '{timeString}': {ex.ToString()}. Using current timestamp as fallback.");
                return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            }
        }
    }
}
