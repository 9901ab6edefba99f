namespace AOTListenerService.InstallLogsSender;

/// <summary>
/// An install log folder and the timestamp its name carries.
/// </summary>
internal class FolderInfo
{
    public string FolderName { get; set; } = string.Empty;
    public string FolderPath { get; set; } = string.Empty;
    public string FolderPrefix { get; set; } = string.Empty;
    public DateTime Timestamp { get; set; }
}
