namespace Obrotro.Settings.Common.Models.System;

/// <summary>
/// Represents information about a user session.
/// Used to determine the current session context for settings providers.
/// </summary>
public class SessionInfo
{
    /// <summary>
    /// Session identifier.
    /// </summary>
    public uint SessionId { get; set; }
    
    /// <summary>
    /// Type of session (Desktop or App).
    /// </summary>
    public SessionType SessionType { get; set; }
    
    /// <summary>
    /// Session name or identifier string.
    /// Platform-specific value.
    /// </summary>
    public string SessionName { get; set; }
    
    /// <summary>
    /// Leaves SessionName null despite its non-nullable type. SessionId is 0 and SessionType is
    /// Desktop.
    /// </summary>
    public SessionInfo()
    {
    }
    
    /// <summary>
    /// sessionName is stored as given, with no null check.
    /// </summary>
    public SessionInfo(uint sessionId, SessionType sessionType, string sessionName)
    {
        SessionId = sessionId;
        SessionType = sessionType;
        SessionName = sessionName;
    }
}
