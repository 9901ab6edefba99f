namespace AOTListenerService.LogSenderService
{
    /// <summary>
    /// Log server information raised to the log sender when a client sends it.
    /// </summary>
    public class LogServerInfoArgs : EventArgs
    {
        /// <summary>
        /// Each property defaults to empty, so a subscriber never reads null unless a sender
        /// assigns one.
        /// </summary>
        public string LogServerUrl { get; set; } = string.Empty;

        public string StaTicket { get; set; } = string.Empty;

        public string GatewayUrl { get; set; } = string.Empty;
    }
}
