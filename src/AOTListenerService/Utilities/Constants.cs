namespace AOTListenerService.Utilities
{
    /// <summary>
    /// Paths used by the AOT listener service.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Folder of the Obrotro logs, where the installers leave their log folders.
        /// </summary>
        internal static string ObrotroLogsPath => Path.Combine(Path.GetTempPath(), "Obrotro");

        /// <summary>
        /// Folder of the service's own files: stored log records and the sent-logs tracking file.
        /// </summary>
        internal static string AotServiceLogsPath => Path.Combine(ObrotroLogsPath, "AOTListenerService");
    }
}
