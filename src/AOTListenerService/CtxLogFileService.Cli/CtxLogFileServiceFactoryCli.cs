using QuaveLio.CLI;

namespace CtxLogFileService.Cli
{
    public static class CtxLogFileServiceFactoryCli
    {
        /// <summary>
        /// Creates a log file service that keeps its records under the storage path.
        /// </summary>
        public static ICtxLogFileServiceCli CreateLogService(IQuaveLioLoggerDelegateCLI logger, string storagePath, MachineIdentityCli machineIdentity)
        {
            return new CtxLogFileServiceCli(logger, storagePath, machineIdentity);
        }
    }
}
