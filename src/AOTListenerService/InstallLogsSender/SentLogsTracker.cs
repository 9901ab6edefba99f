using System.Text.Json;
using ETWTraceProcessor;

namespace AOTListenerService.InstallLogsSender;

/// <summary>
/// Tracks sent log file information to avoid resending the same logs
/// </summary>
internal class SentLogsTracker
{
    private static readonly string TrackingFilePath = Path.Combine(Utilities.Constants.AotServiceLogsPath, "SentLogs.json");
    /// <summary>
    /// The default keeps SentFolders non-null when the file is missing, unreadable or holds JSON
    /// null.
    /// </summary>
    private SentLogsData sentLogsData = new SentLogsData();

    internal SentLogsTracker()
    {
        // Read once. Later changes to the file on disk are not picked up.
        LoadSentLogsData();
    }

    /// <summary>
    /// Updates the tracking file with information about sent folder
    /// </summary>
    internal void UpdateTrackingInfo(string folderName, string folderPrefix)
    {
        try
        {
            // A folder already recorded causes no rewrite.
            if (sentLogsData.SentFolders.Contains(folderName))
            {
                return;
            }

            // Remove any folders matching the same prefix
            sentLogsData.SentFolders.RemoveAll(f => f.StartsWith(folderPrefix, StringComparison.OrdinalIgnoreCase));
            
            // Add the latest folder
            sentLogsData.SentFolders.Add(folderName);

            // Save updated tracking info
            var jsonContent = JsonSerializer.Serialize(sentLogsData);
            // Memory is already updated, so a failed write leaves file and memory out of step
            // until the next successful save.
            File.WriteAllText(TrackingFilePath, jsonContent);
            
            Logger.LogInfo($"Updated tracking file with folder: {folderName}");
        }
        catch (Exception ex)
        {
            Logger.LogError($"Error updating tracking file: {ex.Message}");
        }
    }

    /// <summary>
    /// Gets the names of folders that have already been sent
    /// </summary>
    internal List<string> GetSentFolders()
    {
        // Returns the live list, not a copy.
        return sentLogsData.SentFolders;
    }

    /// <summary>
    /// Loads the sent logs tracking data from file, returns a newly created object if not found or invalid
    /// </summary>
    private void LoadSentLogsData()
    {
        if (!File.Exists(TrackingFilePath))
        {
            Logger.LogInfo("Tracking file not found. Starting fresh.");
            return;
        }

        try
        {
            var jsonContent = File.ReadAllText(TrackingFilePath);
            var loadedData = JsonSerializer.Deserialize<SentLogsData>(jsonContent);
            if (loadedData != null)
            {
                sentLogsData = loadedData;
            }
            Logger.LogInfo($"Loaded tracking info with {sentLogsData.SentFolders?.Count ?? 0} sent folders.");
        }
        catch (Exception ex)
        {
            Logger.LogError($"Error reading tracking file: {ex.Message}. Starting fresh.");
        }
    }
}

/// <summary>
/// Simple tracking data for sent logs
/// </summary>
internal class SentLogsData
{
    public List<string> SentFolders { get; set; } = [];
}
