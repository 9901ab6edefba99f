/*
 * Makes sure SelfService.exe is running in the caller's Windows session, then polls up to five
 * seconds for the settings pipe to appear. A lock makes the check-and-start atomic among threads
 * in this process, so concurrent callers cannot both launch it; the pipe wait runs outside the
 * lock. Failures are logged, not thrown, so the caller's retried request goes ahead and fails or
 * succeeds by itself.
 */
using Obrotro.Settings.AccountManagementSettingsProvider.Logging;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Versioning;
using System.Threading;
using UtilityDotNet;

namespace Obrotro.Settings.AccountManagementSettingsProvider
{
    /// <summary>
    /// Ensures SelfService.exe is running before an IPC pipe connection attempt.
    /// </summary>
    [SupportedOSPlatform("windows")]
    internal static class SspStarter
    {
        private const string SspProcessName = "SelfService";
        private const string SspProcessArg = "-silent";
        private const string SspRelativePath = @"SelfServicePlugin\SelfService.exe";
        private static readonly TimeSpan PipeWaitTimeout = TimeSpan.FromSeconds(5);

        private static readonly object _lock = new();

        internal static void EnsureRunning()
        {
            // Only a process in this session counts, so an instance running for another logged-on
            // user does not suppress the start.
            var currentSessionId = Process.GetCurrentProcess().SessionId;

            lock (_lock)
            {
                // The Process objects are only needed for the session check and are disposed right
                // after it.
                var processes = Process.GetProcessesByName(SspProcessName);
                var running = processes.Any(p => p.SessionId == currentSessionId);
                foreach (var process in processes)
                {
                    process.Dispose();
                }
                if (!running)
                {
                    StartSsp();
                }
            }

            // Wait for the SSP IPC pipe to become available before returning.
            WaitForPipe();
        }

        private static void StartSsp()
        {
            var installPath = new GALRIZOHelper().GetClientInstallPath();
            // No separator is inserted, so the path is correct only when the install path ends
            // with one.
            var sspPath = installPath + SspRelativePath.Replace('\\', Path.DirectorySeparatorChar);

            if (!File.Exists(sspPath))
            {
                Logger.Instance.Error("[SspStarter] SelfService.exe not found; cannot start SSP.");
                return;
            }

            try
            {
                Logger.Instance.Info($"[SspStarter] Starting SSP: {sspPath}");
                // Not waited on; the returned handle is disposed straight away, and readiness is
                // judged only by the pipe.
                Process.Start(new ProcessStartInfo(sspPath, SspProcessArg)
                {
                    UseShellExecute = false
                })?.Dispose();
            }
            catch (Exception ex)
            {
                Logger.Instance.Error($"[SspStarter] Failed to start SSP: {ex.Message}");
            }
        }

        private static void WaitForPipe()
        {
            var deadline = DateTime.UtcNow + PipeWaitTimeout;
            // Checks every 500 ms, which gives about ten checks in the five-second window.
            while (DateTime.UtcNow < deadline)
            {
                if (IsPipeAvailable())
                {
                    return;
                }
                Thread.Sleep(500);
            }
            Logger.Instance.Error("[SspStarter] Timed out waiting for SSP IPC pipe to become available.");
        }

        /// <summary>
        /// A Windows named pipe shows up as a file under \\.\pipe\; the other branch builds .NET's
        /// socket path for named pipes on Unix.
        /// </summary>
        private static bool IsPipeAvailable() =>
            File.Exists((OperatingSystem.IsWindows() ? @"\\.\pipe\" : Path.GetTempPath() + "CoreFxPipe_") + Shared.Settings.SettingsIpcConstants.PipeName);
    }
}
