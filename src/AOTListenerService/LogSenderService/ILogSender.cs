using ETWTraceProcessor.Models;
using System.Collections.Generic;

namespace AOTListenerService.LogSenderService
{
    /// <summary>
    /// Interface for log sending service that handles Log sending operations.
    /// </summary>
    public interface ILogSender
    {
        /// <summary>
        /// Handles the event when log server information is received.
        /// </summary>
        /// <param name="sender">Object that invoked this event.</param>
        /// <param name="e">eventargs.</param>
        public void OnLogServerInfoReceived(object sender, LogServerInfoArgs e);

        /// <summary>
        /// Sends a single decoded ETW event. Records that come as LogRecordCli go through SendLogs
        /// instead.
        /// </summary>
        public void SendLog(DecodedEvent etwEvent);

        /// <summary>
        /// Sends a whole batch in one call, rather than one record at a time.
        /// </summary>
        public void SendLogs(List<CtxLogFileService.Cli.LogRecordCli> logRecords);
    }
}
