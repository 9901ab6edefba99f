namespace Obrotro.Settings.Common.Models.System;

/// <summary>
/// Type of user session.
/// </summary>
public enum SessionType
{
    /// <summary>
    /// Desktop is 0, so an unset SessionType reads as Desktop.
    /// </summary>
    Desktop = 0,
    App = 1,
}
