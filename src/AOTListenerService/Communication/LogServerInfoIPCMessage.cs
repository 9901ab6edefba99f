namespace AOTListenerService.Communication
{
    /// <summary>
    /// Message a client writes to the service's pipe, one JSON object a line.
    /// </summary>
    public class LogServerInfoIPCMessage
    {
        public string LogServerUrl { get; set; } = string.Empty;

        public string StaTicket { get; set; } = string.Empty;

        public string GatewayUrl { get; set; } = string.Empty;
    }
}
