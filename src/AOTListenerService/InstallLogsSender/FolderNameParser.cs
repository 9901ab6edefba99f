using System.Globalization;
using ETWTraceProcessor;

namespace AOTListenerService.InstallLogsSender;

/// <summary>
/// Parses folder names with timestamps in format: [Prefix]-[Date]-[Time]
/// </summary>
internal static class FolderNameParser
{
    // Time format constants
    private const string DateFormat = "yyyyMMdd";
    /// <summary>
    /// TimeSpan reads "hh" as hours. The time part must be exactly six digits, or only the date is
    /// kept.
    /// </summary>
    private const string TimeFormat = "hhmmss";
    private const char FolderNameDelimiter = '-';
    
    /// <summary>
    /// Gets all folders matching the specified prefix with parsed timestamps
    /// </summary>
    internal static List<FolderInfo> GetFoldersWithPrefix(string folderPrefix)
    {
        // If the directory can't be listed, the error is logged and this list comes back empty
        // instead of throwing.
        var folders = new List<FolderInfo>();
        
        try
        {
            // Get all directories in Obrotro logs with the specified prefix
            var directories = Directory.GetDirectories(
                Utilities.Constants.ObrotroLogsPath,
                folderPrefix + "*",
                SearchOption.TopDirectoryOnly);
                
            foreach (var dirPath in directories)
            {
                var dirName = Path.GetFileName(dirPath);
                // Folders whose names carry no parseable date are left out.
                var timestamp = ExtractTimestampFromFolderName(dirName);
                
                if (timestamp.HasValue)
                {
                    folders.Add(new FolderInfo 
                    { 
                        FolderName = dirName,
                        FolderPath = dirPath,
                        FolderPrefix = folderPrefix,
                        Timestamp = timestamp.Value
                    });
                }
            }
        }
        catch (Exception ex)
        {
            Logger.LogError($"Error getting folders with prefix {folderPrefix}: {ex.Message}");
        }
        
        return folders;
    }
    
    /// <summary>
    /// With nothing sent yet, or no sent name parseable, only the newest folder is returned, so a
    /// first run sends one folder, not the backlog. Otherwise it returns every folder strictly
    /// newer than the newest sent timestamp, taken over all given names, which excludes that folder
    /// itself.
    /// </summary>
    internal static IEnumerable<FolderInfo> GetFoldersNewerThanSent(List<FolderInfo> allFolders,
        IEnumerable<string> sentFolderNames)
    {
        if (!sentFolderNames.Any())
        {
            return GetLatestFolder(allFolders);
        }
        
        var latestSentFolderTimestamp = GetLatestTimestamp(sentFolderNames);
        if (!latestSentFolderTimestamp.HasValue)
        {
            return GetLatestFolder(allFolders);
        }
            
        // Deferred query: it is evaluated against allFolders only when enumerated.
        return allFolders.Where(f => f.Timestamp > latestSentFolderTimestamp.Value);
    }
    
    /// <summary>
    /// Extracts timestamp from a folder name with format: [Prefix]-[Date]-[Time]
    /// </summary>
    private static DateTime? ExtractTimestampFromFolderName(string folderName)
    {
        try
        {
            // Split by delimiter
            int firstDelimiterIndex = folderName.IndexOf(FolderNameDelimiter);
            
                    // Only the first '-' splits prefix from date, so a prefix containing '-'
                    // yields no timestamp.
                    if (firstDelimiterIndex < 0 || firstDelimiterIndex + 1 >= folderName.Length)
                        return null;
                        
            var remainingPart = folderName.Substring(firstDelimiterIndex + 1);
            
            // Extract the date part (should be at least 8 digits for yyyyMMdd)
            if (remainingPart.Length >= 8)
            {
                var dateStr = remainingPart.Substring(0, 8);
                
                // Parse the date
                if (DateTime.TryParseExact(dateStr, DateFormat, CultureInfo.InvariantCulture, 
                    DateTimeStyles.None, out var dateResult))
                {
                    // If there's more to process and the next character is a delimiter
                    if (remainingPart.Length > 9 && remainingPart[8] == FolderNameDelimiter)
                    {
                        // Runs to the end of the name, so any trailing text after the six digits
                        // makes the exact parse fail.
                        var timeStr = remainingPart.Substring(9);
                        
                        // Parse the time (should be at least 6 digits for hhmmss)
                        if (timeStr.Length >= 6 && TimeSpan.TryParseExact(timeStr, TimeFormat, 
                            CultureInfo.InvariantCulture, out var timeResult))
                        {
                            return dateResult.Add(timeResult);
                        }
                    }
                    
                    // Reached when the time part is missing or unparseable; the timestamp is then
                    // midnight of the date.
                    return dateResult;
                }
            }
        }
        catch (Exception ex)
        {
            Logger.LogError($"Error parsing timestamp from folder name {folderName}: {ex.Message}");
        }
        
        return null;
    }
    
    /// <summary>
    /// Gets the folder with the latest timestamp
    /// </summary>
    private static List<FolderInfo> GetLatestFolder(List<FolderInfo> folders)
    {
        // OrderByDescending is stable, so among equal timestamps the first folder listed wins.
        var latest = folders.OrderByDescending(f => f.Timestamp).FirstOrDefault();
        return latest == null ? [] : [latest];
    }
    
    /// <summary>
    /// Gets the latest timestamp from a collection of folder names
    /// </summary>
    private static DateTime? GetLatestTimestamp(IEnumerable<string> folderNames)
    {
        var timestamps = ExtractTimestampsFromFolderNames(folderNames);
        // Max throws on an empty sequence, hence the count check.
        return timestamps.Count > 0 ? timestamps.Max() : null;
    }

    /// <summary>
    /// Extracts timestamps from a collection of folder names
    /// </summary>
    private static List<DateTime> ExtractTimestampsFromFolderNames(IEnumerable<string> folderNames)
    {
        var timestamps = new List<DateTime>();
        
        foreach (var folderName in folderNames)
        {
            var timestamp = ExtractTimestampFromFolderName(folderName);
            if (timestamp.HasValue)
            {
                timestamps.Add(timestamp.Value);
            }
        }
        
        return timestamps;
    }
}
