namespace ETWTraceProcessor.Parser
{
    /// <summary>
    /// Maps trace levels onto the AOT trace class names.
    /// </summary>
    public static class TraceLevelParser
    {
        private static readonly Dictionary<string, string> InstallTraceLevels = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Fatal", "Fatal" },
            { "Critical", "Fatal" },
            { "Error", "Error" },
            { "Warning", "Warning" },
            { "Warn", "Warning" },
            { "Info", "Information" },
            { "Information", "Information" },
            { "Verbose", "Verbose" },
            { "Debug", "Verbose" },
            { "Trace", "Verbose" },
        };

        /// <summary>
        /// The AOT trace class name of an installer log level; unknown levels are Information.
        /// </summary>
        public static string GetAotTraceClassNameForInstallTraces(string level)
        {
            return InstallTraceLevels.TryGetValue(level?.Trim() ?? string.Empty, out string? className) ? className : "Information";
        }
    }
}
