namespace Obrotro.Settings.Common.Models;

/// <summary>
/// Entry points from which the settings UI can be opened.
/// </summary>
public enum SettingsEntryPoint
{
    /// <summary>
    /// Values are explicit, so reordering the members does not change them.
    /// </summary>
    Endpoint = 0,
    InSession = 1,
    AccountManagement = 2,
    SupportAndTroubleshoot = 3,
}
