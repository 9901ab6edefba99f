/*
 * Phases of LogCollectionService; the name goes into status JSON.
 */
namespace Obrotro.Settings.SupportSettingsProvider.Models
{
    /// <summary>
    /// LogCollectionState.
    /// </summary>
    public enum LogCollectionState
    {
        Idle,
        Collecting,
        Stopping
    }
}
