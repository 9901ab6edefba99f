using System.Runtime.CompilerServices;
using QuaveLio.CLI;

namespace libquavelioWinDotNet
{
    /// <summary>
    /// One-argument logging on the logger delegate, with the caller's file, member and line.
    /// </summary>
    internal static class QuaveLioLoggerExtensions
    {
        /// <summary>
        /// The compiler fills in the file, member and line at each call site, so callers pass only
        /// the message. The line number goes to the delegate as uint.
        /// </summary>
        internal static void LogInfo(this IQuaveLioLoggerDelegateCLI logger, string message,
            [CallerFilePath] string fileName = "", [CallerMemberName] string functionName = "", [CallerLineNumber] int lineNumber = 0)
            => logger.LogInfo(fileName, functionName, message, (uint)lineNumber);

        internal static void LogWarning(this IQuaveLioLoggerDelegateCLI logger, string message,
            [CallerFilePath] string fileName = "", [CallerMemberName] string functionName = "", [CallerLineNumber] int lineNumber = 0)
            => logger.LogWarning(fileName, functionName, message, (uint)lineNumber);

        internal static void LogError(this IQuaveLioLoggerDelegateCLI logger, string message,
            [CallerFilePath] string fileName = "", [CallerMemberName] string functionName = "", [CallerLineNumber] int lineNumber = 0)
            => logger.LogError(fileName, functionName, message, (uint)lineNumber);
    }
}
