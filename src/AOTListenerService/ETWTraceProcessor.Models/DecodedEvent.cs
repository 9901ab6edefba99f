namespace ETWTraceProcessor.Models
{
    /// <summary>
    /// A trace event decoded from its provider's format.
    /// </summary>
    public class DecodedEvent
    {
        /// <summary>
        /// Time of the event, as written by the trace (date and time, with or without offset).
        /// </summary>
        public string Time { get; set; } = string.Empty;

        public string Message { get; set; } = string.Empty;

        /// <summary>
        /// Trace class (level) of the event.
        /// </summary>
        public string TraceClass { get; set; } = string.Empty;

        public string ModName { get; set; } = string.Empty;

        public string ProcessName { get; set; } = string.Empty;

        public int ProcessID { get; set; }

        public int ThreadID { get; set; }

        public int CPU { get; set; }

        public int SessionID { get; set; }
    }
}
