using Obrotro.Settings.Common.Models.System;

namespace Obrotro.Settings.Common.Services;

/// <summary>
/// Interface for UI dialog services that can be implemented by either the Settings UI
/// or the Settings SDK, depending on the context.
/// </summary>
public interface IUIDialogService
{
    /// <summary>
    /// Show a folder browser dialog to select a folder
    /// </summary>
    /// <param name="initialPath">Initial folder to show in the dialog (optional)</param>
    /// <param name="showNewFolderButton">Whether to show the "New Folder" button</param>
    /// <returns>A tuple with the selected folder path (empty if cancelled)</returns>
    (bool success, string selectedPath) ShowFolderBrowserDialog(string? initialPath = null, bool showNewFolderButton = true);

    /// <summary>
    /// Show an open file dialog to select one or more files
    /// </summary>
    /// <param name="initialDirectory">The initial directory to display</param>
    /// <param name="filter">File type filter (semicolon-separated, e.g., "txt;cs;xml;json")</param>
    /// <param name="multiSelect">Allow multiple file selection</param>
    /// <returns>A tuple with array of selected file paths (empty if cancelled)</returns>
    (bool success, string[] selectedPaths) ShowOpenFileDialog(string? initialDirectory = null, string? filter = null, bool multiSelect = false);

    /// <summary>
    /// Show a save file dialog to specify a location for a file to be saved
    /// </summary>
    /// <param name="defaultFileName">The default filename to display</param>
    /// <param name="initialDirectory">The initial directory to display</param>
    /// <param name="filter">File type filter (semicolon-separated, e.g., "txt;cs;xml;json")</param>
    /// <param name="defaultExtension">Default file extension without dot (e.g., "log")</param>
    /// <returns>A tuple with the selected file path (empty if cancelled)</returns>
    (bool success, string selectedPath) ShowSaveFileDialog(string? defaultFileName = null, string? initialDirectory = null, string? filter = null, string? defaultExtension = null);
}

/// <summary>
/// Interface for callbacks that can be triggered by setting providers.
/// Allows providers to request UI actions like refreshing settings tabs.
/// </summary>
public interface ISettingsProviderCallbacks
{
    /// <summary>
    /// Lets a provider ask the UI to re-read one setting by key, so the displayed value follows a
    /// change the UI did not make itself. The method returns nothing, so the provider gets no
    /// confirmation that a refresh happened. The instance comes from
    /// ISettingsHelperServicesFactory.GetSettingsProviderCallbacks.
    /// </summary>
    void RefreshSetting(string settingKey);
}

/// <summary>
/// Factory interface for creating service instances.
/// Used to inject concrete implementations to avoid circular dependencies.
/// </summary>
public interface ISettingsHelperServicesFactory
{
    /// <summary>
    /// Create a new instance of IUIDialogService
    /// </summary>
    IUIDialogService CreateUIDialogService();
    
    /// <summary>
    /// Get the cached ISettingsProviderCallbacks instance
    /// </summary>
    ISettingsProviderCallbacks GetSettingsProviderCallbacks();
    
    /// <summary>
    /// Get a logger with the specified logger name for organizing trace output
    /// </summary>
    /// <param name="loggerName">Logger identifier (null or empty for default logger)</param>
    /// <returns>ILogger instance</returns>
    Obrotro.Settings.Common.Logging.ILogger GetLogger(string loggerName);
    
    /// <summary>
    /// Get the session information for the current application instance.
    /// </summary>
    /// <returns>SessionInfo containing session ID, type, and name</returns>
    SessionInfo GetSessionInfo();

    /// <summary>
    /// Sets the title of the main window
    /// </summary>
    /// <param name="title">The new window title</param>
    void SetWindowTitle(string title);
}
