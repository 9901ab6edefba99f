using System;

namespace Obrotro.Settings.Common.Logging;

/// <summary>
/// Log level enumeration for trace messages
/// </summary>
public enum LogLevel
{
    /// <summary>
    /// Debug level - detailed diagnostic information
    /// </summary>
    Debug,
    
    /// <summary>
    /// Info level - general informational messages
    /// </summary>
    Info,
    
    /// <summary>
    /// Warning level - warning messages
    /// </summary>
    Warning,
    
    /// <summary>
    /// Error level - error messages
    /// </summary>
    Error,
    
    /// <summary>
    /// Level for AOT messages. It comes after Error, so its underlying value is 4, and a level
    /// inserted above it would change that value.
    /// </summary>
    AOT,
}

/// <summary>
/// Interface for loggers that receive trace messages from providers and UI.
/// Implementations can write to trace, console, file, or elsewhere based on the logging system.
/// </summary>
public interface ILogger
{
    /// <summary>
    /// Log a message with a specified level
    /// </summary>
    /// <param name="level">Log level</param>
    /// <param name="message">Message to log</param>
    void Log(LogLevel level, string message);

    /// <summary>
    /// Log a debug message
    /// </summary>
    /// <param name="message">Message to log</param>
    void Debug(string message);

    /// <summary>
    /// Log an informational message
    /// </summary>
    /// <param name="message">Message to log</param>
    void Info(string message);

    /// <summary>
    /// Log a warning message
    /// </summary>
    /// <param name="message">Message to log</param>
    void Warning(string message);

    /// <summary>
    /// Log an error message
    /// </summary>
    /// <param name="message">Message to log</param>
    void Error(string message);

    /// <summary>
    /// Log an exception with error level
    /// </summary>
    /// <param name="message">Message describing the error</param>
    /// <param name="exception">Exception that occurred</param>
    void Error(string message, Exception exception);

    /// <summary>
    /// Counterpart of Debug, Info, Warning and Error for the AOT level. It takes only a message,
    /// with no category or exception.
    /// </summary>
    void LogAot(string message);
}
