using QuaveLio.CLI;
using SolneNor.CLI;

namespace CtxLogFileService.Cli
{
    /// <summary>
    /// Log file service: keeps log records in files and sends them to the configured log server.
    /// The callbacks are told whether the records were stored, and why not.
    /// </summary>
    public interface ICtxLogFileServiceCli
    {
        void LogMessage(LogRecordCli logRecord, Action<bool, string> callback);

        void LogMessages(List<LogRecordCli> logRecords, Action<bool, string> callback);

        void SetSyncMachineIdentity(MachineIdentityCli machineIdentity);

        /// <summary>
        /// Sends directly to the log server at the URL.
        /// </summary>
        void ConfigureNetworking(IQuaveLioLoggerDelegateCLI logger, string logServerUrl);

        /// <summary>
        /// Sends to the URL through the given HTTP client (a gateway).
        /// </summary>
        void ConfigureNetworking(IHttpClientCli httpClient, IQuaveLioLoggerDelegateCLI logger, string url);

        /// <summary>
        /// Stops sending; records are kept until networking is configured again.
        /// </summary>
        void ClearNetworkingConfiguration();

        void ConfigureSyncManager(SyncConfigCli syncConfig);
    }
}
