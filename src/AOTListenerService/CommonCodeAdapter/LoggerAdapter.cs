using QuaveLio.CLI;
using ETWTraceProcessor;

namespace AOTListenerService.CommonCodeAdapter
{
    /// <summary>
    /// Logger adapter to bridge AOT ETW logger with CtxLogFileService logger interface.
    /// </summary>
    internal class LoggerAdapter : IQuaveLioLoggerDelegateCLI
    {
        /// <summary>
        /// Fatal goes to LogError with a [FATAL] marker so it can still be told apart from ordinary
        /// errors.
        /// </summary>
        public void LogFatal(string fileName, string functionName, string message, uint lineNumber)
        {
            // Every level uses the form "function:line - message". The file name is dropped.
            Logger.LogError($"[FATAL] {functionName}:{lineNumber} - {message}");
        }

        public void LogError(string fileName, string functionName, string message, uint lineNumber)
        {
            Logger.LogError($"{functionName}:{lineNumber} - {message}");
        }

        public void LogWarning(string fileName, string functionName, string message, uint lineNumber)
        {
            Logger.LogWarning($"{functionName}:{lineNumber} - {message}");
        }

        public void LogInfo(string fileName, string functionName, string message, uint lineNumber)
        {
            Logger.LogInfo($"{functionName}:{lineNumber} - {message}");
        }

        public void LogVerbose(string fileName, string functionName, string message, uint lineNumber)
        {
            Logger.LogVerbose($"{functionName}:{lineNumber} - {message}");
        }

        /// <summary>
        /// AOL entries go out at info level, marked [AOL].
        /// </summary>
        public void LogAOL(string fileName, string functionName, string message, uint lineNumber)
        {
            Logger.LogInfo($"[AOL] {functionName}:{lineNumber} - {message}");
        }
    }
}
