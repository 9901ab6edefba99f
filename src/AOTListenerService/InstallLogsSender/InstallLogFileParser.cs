using System.Globalization;
using System.Text.RegularExpressions;
using CtxLogFileService.Cli;
using ETWTraceProcessor;
using ETWTraceProcessor.Parser;

namespace AOTListenerService.InstallLogsSender;

/// <summary>
/// Parses log files with format:
/// [HH:mm:ss] : [Level] - [Module]::[Function]([LineNumber]) - [Message]
/// </summary>
internal static class InstallLogFileParser
{
    // Date extraction pattern
    private const string DateFormat = "yyyyMMdd";
    private const char FileNameDelimiter = '-';
    private const string DateExtractionPattern = @"-(\d{8})-";

    // Regex constants
    private static readonly Regex LogLinePattern = new Regex(
        @"^(?<timestamp>\d{2}:\d{2}:\d{2}(?::\d{1,6})?)\s*:\s*(?<level>\w+)\s*-\s*" +
        @"(?<moduleFunction>(?:[^:()]+::)*[^:(]+)\((?<line>\d+)\)\s*-\s*(?<message>.*)$",
        RegexOptions.IgnoreCase | RegexOptions.Compiled);
    private const string TimestampRegexGroupName = "timestamp";
    private const string LevelRegexGroupName = "level";
    private const string ModuleFunctionRegexGroupName = "moduleFunction";
    private const string LineRegexGroupName = "line";
    private const string MessageRegexGroupName = "message";
        
    /// <summary>
    /// Parses a log file and returns a list of log records compatible with LogSenderService
    /// </summary>
    internal static async Task<List<LogRecordCli>> GetRecordsAsync(string logFilePath, CancellationToken cancellationToken = default)
    {
        if (!File.Exists(logFilePath))
        {
            throw new FileNotFoundException($"Log file not found: {logFilePath}");
        }
            
        var records = new List<LogRecordCli>();
        
        // Extract process name from filename
        var filename = Path.GetFileName(logFilePath);
        var processName = ExtractProcessNameFromFilename(filename);

        // Extract date from filename
        var dateFromFile = ExtractDateFromFilename(filename);

        try
        {
            var lines = await File.ReadAllLinesAsync(logFilePath, cancellationToken);
                
            foreach (var line in lines)
            {
                cancellationToken.ThrowIfCancellationRequested();

                var logRecord = ParseLogLine(line, processName, dateFromFile);
                if (logRecord != null && InstallLogFilter.ShouldInclude(logRecord))
                {
                    records.Add(logRecord.ToLogRecordCli());
                }
            }
        }
        catch (Exception ex)
        {
            Logger.LogError($"Error parsing log file {logFilePath}: {ex}");
            throw;
        }
            
        return records;
    }

    /// <summary>
    /// Parses a single log line with format: [HH:mm:ss] : [Level] - [Module]::[Function]([LineNumber]) - [Message]
    /// </summary>
    private static InstallLogRecord? ParseLogLine(string logLine, string processName, DateTime dateFromFile)
    {
        if (string.IsNullOrWhiteSpace(logLine))
            return null;
                
        var match = LogLinePattern.Match(logLine);
        if (!match.Success)
            return null;
            
        try
        {
            // Extract components from the log line
            var timestampStr = match.Groups[TimestampRegexGroupName].Value;
            var levelStr = TraceLevelParser.GetAotTraceClassNameForInstallTraces(match.Groups[LevelRegexGroupName].Value);
            var moduleFunction = match.Groups[ModuleFunctionRegexGroupName].Value.Trim();
            var lineNumberStr = match.Groups[LineRegexGroupName].Value;
            var message = match.Groups[MessageRegexGroupName].Value.Trim();
                    
            // Split module and function
            var (moduleStr, functionStr) = ParseModuleAndFunction(moduleFunction);
                    
            var timeStamp = ParseTimestamp(timestampStr, dateFromFile);
            
            // Parse line number
            if (!int.TryParse(lineNumberStr, out int lineNumber))
                lineNumber = 0;
                    
            return new InstallLogRecord
            {
                Timestamp = timeStamp,
                TraceLevel = levelStr,
                Module = moduleStr,
                FunctionName = functionStr,
                LineNumber = lineNumber,
                Message = message,
                ProcessName = processName,
            };
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Parses module::function format into separate components
    /// </summary>
    private static (string Module, string Function) ParseModuleAndFunction(string moduleFunction)
    {
        if (string.IsNullOrWhiteSpace(moduleFunction))
            return (string.Empty, string.Empty);
                
        // Split by "::" to separate module and function
        var parts = moduleFunction.Split(["::"], StringSplitOptions.RemoveEmptyEntries);
                
        if (parts.Length == 1)
        {
            // No module prefix, just function name
            return (string.Empty, parts[0].Trim());
        }
        else if (parts.Length == 2)
        {
            // Module::Function format
            return (parts[0].Trim(), parts[1].Trim());
        }
        else if (parts.Length >= 3)
        {
            // Module::SubModule::Function format - first part is the module, last part is the function
            var module = parts[0];
            var function = parts[parts.Length - 1];
            return (module.Trim(), function.Trim());
        }
                
        return (string.Empty, string.Empty);
    }

    /// <summary>
    /// Parses timestamp string into DateTime object
    /// Supports both [HH:mm:ss] and [HH:mm:ss:ffffff] formats
    /// </summary>
    private static DateTime ParseTimestamp(string timestampStr, DateTime dateFromFile)
    {
        // Use date from filename or today's date as fallback
        var baseDate = dateFromFile.Date;
        
        // Check if this is a delimited timestamp (HH:mm:ss:ffffff)
        if (timestampStr.Split(':').Length == 4)
        {
            var timeParts = timestampStr.Split(':');
            if (timeParts.Length == 4 && 
                int.TryParse(timeParts[0], out var hour) &&
                int.TryParse(timeParts[1], out var minute) &&
                int.TryParse(timeParts[2], out var second) &&
                int.TryParse(timeParts[3], out var subSeconds))
            {
                try
                {
                    // Create base time
                    var baseTime = baseDate.AddHours(hour)
                                    .AddMinutes(minute)
                                    .AddSeconds(second);
                    
                    // Determine how to apply subsecond values based on the number of digits
                    var subSecondStr = timeParts[3];
                    return AddSubSecondPrecision(baseTime, subSecondStr, subSeconds);
                }
                catch (ArgumentOutOfRangeException)
                {
                    // Out of range values fall back to the epoch below.
                }
            }
            
            // Could not parse timestamp (Returned 1/1/1970 00:00:00.000)
            return DateTime.UnixEpoch;
        }
        
        // Try TimeSpan.TryParse with invariant culture
        if (TimeSpan.TryParse(timestampStr, CultureInfo.InvariantCulture, out var timeSpan))
        {
            // Combine with date from filename
            return baseDate.Add(timeSpan);
        }        
        
        // Could not parse timestamp (Returned 1/1/1970 00:00:00.000)	
        return DateTime.UnixEpoch;
    }
    
    /// <summary>
    /// Adds subsecond precision to a base time based on the digits in the subsecond string
    /// </summary>
    private static DateTime AddSubSecondPrecision(DateTime baseTime, string subSecondStr, int subSeconds)
    {
        switch (subSecondStr.Length)
        {
            case 1:
                // Single digit - treat as 1/10 of second (hundreds of milliseconds)
                return baseTime.AddMilliseconds(subSeconds * 100);
                
            case 2:
                // Two digits - treat as 1/100 of second (tens of milliseconds)
                return baseTime.AddMilliseconds(subSeconds * 10);
                
            case 3:
                // Three digits - treat as milliseconds
                return baseTime.AddMilliseconds(subSeconds);
                
            case 4:
                // Four digits - treat as 1/10000 of second (tenths of milliseconds)
                return baseTime.AddTicks(subSeconds * 1000L);
                
            case 5:
                // Five digits - treat as 1/100000 of second (hundredths of milliseconds)
                return baseTime.AddTicks(subSeconds * 100L);
                
            case 6:
            default:
                return baseTime.AddTicks(GetTruncatedTicks(subSecondStr));
        }
    }

    /// <summary>
    /// Gets truncated ticks value from a subsecond string
    /// Microsecond precision is the highest precision supported by DateTime.
    /// </summary>
    private static long GetTruncatedTicks(string subSecondStr)
    {
        // Truncate to 6 digits for microsecond precision
        var truncatedStr = subSecondStr.Substring(0, Math.Min(6, subSecondStr.Length));
        
        // Convert to integer 
        int microseconds = int.Parse(truncatedStr);
        return microseconds * 10;
    }

    /// <summary>
    /// Extracts date from log filename with format: TraceName-yyyyMMdd-Sequence#.log
    /// </summary>
    private static DateTime ExtractDateFromFilename(string filename)
    {
        var regex = new Regex(DateExtractionPattern, RegexOptions.Compiled);
        var match = regex.Match(filename);
        
        if (match.Success && match.Groups.Count > 1)
        {
            var dateStr = match.Groups[1].Value;
            
            if (DateTime.TryParseExact(dateStr, DateFormat, CultureInfo.InvariantCulture, 
                DateTimeStyles.None, out DateTime dateResult))
            {
                return dateResult;
            }
        }
        
        // Fallback to today's date if we can't extract from filename
        return DateTime.Today;
    }
    
    /// <summary>
    /// Extracts process name from filename prefix (everything before the first dash)
    /// </summary>
    private static string ExtractProcessNameFromFilename(string filename)
    {
        if (string.IsNullOrEmpty(filename))
            return string.Empty;
            
        // Remove file extension first
        var filenameWithoutExtension = Path.GetFileNameWithoutExtension(filename);
        
        // Extract prefix before first dash
        var firstDashIndex = filenameWithoutExtension.IndexOf(FileNameDelimiter);
        if (firstDashIndex <= 0)
            return filenameWithoutExtension; // Return entire name if no dash found
            
        return filenameWithoutExtension.Substring(0, firstDashIndex);
    }
}
