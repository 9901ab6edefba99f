/*
 * Declares a logging sink with one method per severity level, each receiving the source file,
 * function name, message and line number.
 */
namespace QuaveLio.CLI;

public interface IQuaveLioLoggerDelegateCLI
{
    /// <summary>
    /// All six methods share this parameter order, and lineNumber is unsigned.
    /// </summary>
    void LogFatal(string fileName, string functionName, string message, uint lineNumber);
    void LogError(string fileName, string functionName, string message, uint lineNumber);
    void LogWarning(string fileName, string functionName, string message, uint lineNumber);
    void LogInfo(string fileName, string functionName, string message, uint lineNumber);
    void LogVerbose(string fileName, string functionName, string message, uint lineNumber);
    void LogAOL(string fileName, string functionName, string message, uint lineNumber);
}
