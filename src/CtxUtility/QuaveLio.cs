namespace CtxUtility
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Threading.Tasks;

    /// <summary>
    /// Process and platform helpers shared by the product's tools.
    /// </summary>
    public static class QuaveLio
    {
        /// <summary>
        /// Gets whether the current process runs with administrator (root) rights.
        /// </summary>
        public static bool IsAdministrator()
        {
            return Environment.IsPrivilegedProcess;
        }

        /// <summary>
        /// Gets whether the system has the Vista-or-later event tracing (every system that is not an older Windows).
        /// </summary>
        public static bool IsWinVistaOrHigher()
        {
            // Windows 6.0 is Vista. Any non-Windows system also returns true.
            return !OperatingSystem.IsWindows() || OperatingSystem.IsWindowsVersionAtLeast(6);
        }

        /// <summary>
        /// Runs a program and returns its error text, or an empty string when it succeeded.
        /// </summary>
        /// <param name="exePath">program to run</param>
        /// <param name="arguments">its command line</param>
        /// <param name="waitForExit">wait for the program and read its output</param>
        /// <param name="showWindow">show the program's window</param>
        public static string LaunchProcess(string exePath, string arguments, bool waitForExit, bool showWindow)
        {
            // Redirecting output requires UseShellExecute to be false.
            ProcessStartInfo startInfo = new ProcessStartInfo(exePath, arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = !showWindow,
                RedirectStandardOutput = waitForExit,
                RedirectStandardError = waitForExit,
            };
            try
            {
                using (Process process = Process.Start(startInfo))
                {
                    // Without waiting, success is assumed and an empty string is returned.
                    if (!waitForExit)
                    {
                        return string.Empty;
                    }
                    // Stdout is read asynchronously while stderr is read synchronously, so neither
                    // pipe fills and stalls the child.
                    Task<string> output = process.StandardOutput.ReadToEndAsync();
                    string error = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    // Exit code 0 means success whatever was printed. Otherwise stderr is returned
                    // if it has text, else stdout, trimmed.
                    return process.ExitCode == 0 ? string.Empty : (error.Length > 0 ? error : output.Result).Trim();
                }
            }
            catch (Win32Exception e)
            {
                // A start failure, such as a missing program, comes back as text, which callers
                // treat as an error.
                return e.Message;
            }
        }
    }
}
