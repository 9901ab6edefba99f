/*
 * Answers questions about trace sessions by reading their registrations from the registry under
 * HKLM, building a fresh name-to-file-path map on every call. QuaveLio.IsWinVistaOrHigher picks
 * the source. On Vista or later, entries come from the WMI Autologger key, keyed by subkey name
 * and using its FileName value. Otherwise they come from the SysmonLog Log Queries key, using the
 * Collection Name and Current Log File Name values. TraceJobExists looks up a session by name, and
 * CheckTraceFileNameInUse looks up which session writes to a given file.
 */
namespace CdfCollector
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Win32;
    using CtxUtility;

    public static class TraceSessionUtils
    {
        /// <summary>
        /// Finds if the Job session name already exists.
        /// </summary>
        /// <param name="jobName"></param>
        /// <returns></returns>
        public static bool TraceJobExists(string jobName)
        {
            string traceFileName;
            return TraceJobExists(jobName, out traceFileName);
        }

        /// <summary>
        /// Checks if the trace file is already in use by other job
        /// </summary>
        /// <param name="traceFileName">path of trace file</param>
        /// <param name="jobName">name of job using it</param>
        /// <returns></returns>
        public static bool CheckTraceFileNameInUse(string traceFileName, out string jobName)
        {
            bool traceFileExists = false;
            jobName = "";

            Dictionary<string, string> traceSessions = GetRunningTraceSessions();
            foreach (var kvp in traceSessions)
            {
                // This is a case-insensitive prefix test, so a session logging to a path such as
                // C:\logs\RcvrLogs.etl_000001.etl counts as using C:\logs\RcvrLogs.etl. When
                // nothing matches, jobName stays an empty string.
                traceFileExists = kvp.Value.StartsWith(traceFileName, StringComparison.CurrentCultureIgnoreCase);
                if (traceFileExists)
                {
                    jobName = kvp.Key;
                    break;
                }
            }
            return traceFileExists;
        }

        /// <summary>
        /// Finds if the Job session name already exists.
        /// </summary>
        /// <param name="jobName"></param>
        /// <param name="traceFileName">file path of trace session</param>
        /// <returns></returns>
        private static bool TraceJobExists(string jobName, out string traceFileName)
        {            
            bool found = false;
            traceFileName = "";
            // A session is found under either its plain name or this autosession\ form, so callers
            // need not know which form was registered.
            string autoSession = @"autosession\" + jobName;

            Dictionary<string, string> traceSessions = GetRunningTraceSessions();
            foreach (var kvp in traceSessions)
            {
                // Comparison is ordinal and ignores case. The first matching entry wins, and its
                // expanded file path is returned.
                found = String.Compare(kvp.Key, jobName, StringComparison.OrdinalIgnoreCase) == 0 ||
                        String.Compare(kvp.Key, autoSession, StringComparison.OrdinalIgnoreCase) == 0;
                if (found)
                {
                    traceFileName = kvp.Value;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Get list of running trace sessions under system
        /// </summary>
        /// <returns></returns>
        private static Dictionary<string, string> GetRunningTraceSessions()
        {
            Dictionary<string, string> traceSessions = new Dictionary<string, string>();

            if (QuaveLio.IsWinVistaOrHigher())
            {
                using RegistryKey traceSessionsKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\WMI\Autologger");
                if (traceSessionsKey != null)
                {
                    string[] jobs = traceSessionsKey.GetSubKeyNames();
                    foreach (string jobName in jobs)
                    {
                        // Entries whose value is missing, empty or not a string are skipped, so
                        // the map holds only sessions that have a file path.
                        string traceFilePath = CtxRegistry.GetValue(traceSessionsKey, jobName, "FileName") as string;
                        if (!string.IsNullOrEmpty(traceFilePath))
                        {
                            // Paths are expanded, so %SystemRoot%-style values compare against the
                            // absolute paths callers pass in.
                            traceSessions.Add(jobName, Environment.ExpandEnvironmentVariables(traceFilePath));
                        }
                    }
                }
            }
            else
            {
                using RegistryKey traceSessionsKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\SysmonLog\Log Queries\");
                if (traceSessionsKey != null)
                {
                    string[] jobs = traceSessionsKey.GetSubKeyNames();
                    foreach (string jobName in jobs)
                    {
                        string name = CtxRegistry.GetValue(traceSessionsKey, jobName, "Collection Name") as string;

                        string traceFilePath = CtxRegistry.GetValue(traceSessionsKey, jobName, "Current Log File Name") as string;
                        if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(traceFilePath))
                        {
                            // Keys come from the Collection Name value rather than the subkey
                            // name. Dictionary.Add throws ArgumentException if two entries carry
                            // the same name, and this method doesn't catch it.
                            traceSessions.Add(name, Environment.ExpandEnvironmentVariables(traceFilePath));
                        }
                    }
                }
            }
            return traceSessions;
        }
    }
}
