namespace ETWTraceProcessor
{
    /// <summary>
    /// The service's own trace: one line a message on the standard output.
    /// </summary>
    public static class Logger
    {
        private static readonly object WriteLock = new object();

        public static void LogError(string message) => Write("ERROR", message);

        public static void LogWarning(string message) => Write("WARNING", message);

        public static void LogInfo(string message) => Write("INFO", message);

        public static void LogVerbose(string message) => Write("VERBOSE", message);

        private static void Write(string level, string message)
        {
            lock (WriteLock)
            {
                Console.Out.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {message}");
                Console.Out.Flush();
            }
        }
    }
}
