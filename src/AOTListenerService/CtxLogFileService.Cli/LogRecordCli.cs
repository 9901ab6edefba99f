namespace CtxLogFileService.Cli
{
    /// <summary>
    /// One log record as the log file service stores and sends it.
    /// </summary>
    public class LogRecordCli
    {
        /// <summary>
        /// Time of the record, in seconds since the Unix epoch.
        /// </summary>
        public long TimeStampUnix { get; set; }
        public string Message { get; set; } = string.Empty;
        public string Level { get; set; } = string.Empty;
        public string Module { get; set; } = string.Empty;
        public string ProcessName { get; set; } = string.Empty;
        public int ProcessId { get; set; }
        public int Thread { get; set; }
        public int Cpu { get; set; }
        public string SessionId { get; set; } = string.Empty;
    }
}
