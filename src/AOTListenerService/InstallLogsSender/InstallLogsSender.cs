using AOTListenerService.LogSenderService;
using CtxLogFileService.Cli;
using ETWTraceProcessor;

namespace AOTListenerService.InstallLogsSender;

/// <summary>
/// Handles the processing and sending of pre-requisite and workspace installation log files
/// </summary>
internal class InstallLogsSender
{
    // File prefixes based on actual log file naming patterns observed in logs
    private const string PreRequisiteFolderPrefix = "CTXPreRequisiteInstallLogs-";
    private const string PreRequisiteFilePrefix = "PreRequisiteInstaller-";
    private const string WorkspaceInstallFolderPrefix = "CTXWorkspaceInstallLogs-";
    private const string WorkspaceInstallFilePrefix = "GALRIZOInstaller-";
    private const string LogFileExtension = ".log";

    private static readonly Dictionary<string, string> FolderToFilePrefixMap = new()
    {
        { PreRequisiteFolderPrefix, PreRequisiteFilePrefix },
        { WorkspaceInstallFolderPrefix, WorkspaceInstallFilePrefix }
    };
        
    private readonly ILogSender logSender;
    private readonly SentLogsTracker sentLogsTracker = new SentLogsTracker();
        
    internal InstallLogsSender(ILogSender logSender)
    {
        ArgumentNullException.ThrowIfNull(logSender);
        this.logSender = logSender;
    }
        
    /// <summary>
    /// Processes and sends all unsent log folders (both PreReq and WorkspaceInstall)
    /// </summary>
    internal async Task ProcessAndSendLogFilesAsync()
    {
        if (!Directory.Exists(Utilities.Constants.ObrotroLogsPath))
        {
            Logger.LogInfo($"Obrotro logs directory not found: {Utilities.Constants.ObrotroLogsPath}");
            return;
        }

        try
        {
            // Get both types of log folders in one batch
            var sentFolderNames = sentLogsTracker.GetSentFolders();
            var foldersToSend = new List<FolderInfo>();
            
            // Get folders for each prefix type
            foreach (var folderPrefix in FolderToFilePrefixMap.Keys)
            {
                foldersToSend.AddRange(DetermineFoldersToSend(sentFolderNames, folderPrefix));
            }
            
            if (foldersToSend.Count == 0)
            {
                Logger.LogInfo("No new log folders to process.");
                return;
            }
            
            if (!await InstallLogsUsageMonitor.EnsureLogsReadyAsync())
            {
                Logger.LogInfo("Failed to ensure installer logs are ready to read. Skipping.");
                return;
            }
            
            // Process folders in timestamp order for consistency
            foreach (var folderInfo in foldersToSend)
            {
                Logger.LogInfo($"Processing folder: {folderInfo.FolderName}");
                if (!await SendLogFilesFromFolder(folderInfo))
                    continue; // left unrecorded, so that the next run sends it again
                
                // Update tracking info immediately after processing each folder
                sentLogsTracker.UpdateTrackingInfo(folderInfo.FolderName, folderInfo.FolderPrefix);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError($"Error in ProcessAndSendLogFiles: {ex.Message}");
        }
    }
    
    /// <summary>
    /// Determines which folders need to be sent based on tracking information
    /// </summary>
    private static List<FolderInfo> DetermineFoldersToSend(List<string> sentFolderNames,
        string folderPrefix)
    {
        var folders = new List<FolderInfo>();
        
        // Get all folders matching the prefix from the Obrotro logs directory
        var allFolders = FolderNameParser.GetFoldersWithPrefix(folderPrefix);
        Logger.LogInfo($"Found {allFolders.Count} {folderPrefix} folders");

        if (sentFolderNames.Count == 0)
        {
            // No tracking file exists, take only the latest folder
            var latestFolder = allFolders.OrderByDescending(f => f.Timestamp).FirstOrDefault();
            if (latestFolder != null)
            {
                folders.Add(latestFolder);
            }
        }
        else
        {
            // Get folders newer than the last sent folder
            var newerFolders = FolderNameParser.GetFoldersNewerThanSent(allFolders,
                sentFolderNames.Where(name => name.StartsWith(folderPrefix)));
            folders.AddRange(newerFolders);
        }

        // Return folders sorted by timestamp
        return folders.OrderBy(f => f.Timestamp).ToList();
    }
        
    /// <summary>
    /// Processes log files within a folder and sends them to the server; false when that failed
    /// </summary>
    private async Task<bool> SendLogFilesFromFolder(FolderInfo folderInfo)
    {
        try
        {
            // Directly look for specific log file based on the folder prefix
            // Lookup the predefined mapping of folder prefix to log file prefix
            if (!FolderToFilePrefixMap.TryGetValue(folderInfo.FolderPrefix, out var logFilePrefix))
            {
                Logger.LogError($"Unknown folder prefix {folderInfo.FolderPrefix} for folder {folderInfo.FolderName}. Skipping log files inside.");
                return true;
            }
            
            // Look directly for the specific log file with its known naming pattern
            var logFileSearchPattern = logFilePrefix + "*" + LogFileExtension;
            var matchingFiles = Directory.GetFiles(folderInfo.FolderPath, logFileSearchPattern);
            
            if (matchingFiles.Length == 0)
            {
                Logger.LogInfo($"No log files found with prefix {logFilePrefix} in {folderInfo.FolderName}");
                return true;
            }
            
            if (matchingFiles.Length > 1)
            {
                Logger.LogWarning($"Multiple log files found with prefix {logFilePrefix} in {folderInfo.FolderName}. Using the first one.");
            }
            
            // Use the first matching log file
            var logFilePath = matchingFiles[0];
            Logger.LogInfo($"Processing log file: {Path.GetFileName(logFilePath)}");
    
            // Parse log records from TXT file
            var records = await InstallLogFileParser.GetRecordsAsync(logFilePath);
    
            if (records.Count > 0)
            {
                // Send logs using the original log sender service
                logSender.SendLogs(records);
            }
            else
            {
                Logger.LogInfo($"No supportability log records found in {Path.GetFileName(logFilePath)}");
            }
            return true;
        }
        catch (Exception ex)
        {
            Logger.LogError($"Error sending log files from folder {folderInfo.FolderName}: {ex.Message}");
            return false;
        }
    }
}
