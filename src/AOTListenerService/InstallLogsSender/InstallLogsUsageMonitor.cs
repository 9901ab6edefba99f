/*
 * Decides whether installer logs can be read by looking for running processes with the
 * GalrizoInstallerProcessName name and, if any exist, polling until they are gone.
 * EnsureLogsReadyAsync returns true at once when none is found; otherwise it relies on
 * WaitForGalrizoInstallerToExitAsync, which rechecks once per retry interval until the process
 * disappears, the maximum wait passes or cancellation is requested. A timeout or cancellation
 * returns false.
 */
using System.Diagnostics;
using ETWTraceProcessor;

namespace AOTListenerService.InstallLogsSender;

/// <summary>
/// Monitors GALRIZOInstaller usage and determines if logs are safe to read.
/// </summary>
internal static class InstallLogsUsageMonitor
{
    /// <summary>
    /// With these defaults the wait lasts at most 1800 seconds (30 minutes), polling every 30
    /// seconds, so roughly 60 checks.
    /// </summary>
    private const int DefaultMaxWaitTimeSeconds = 1800;
    private const int DefaultRetryIntervalMs = 30000;
    private const string GalrizoInstallerProcessName = "GALRIZOInstaller";

    /// <summary>
    /// Ensures that log processing is ready by checking and waiting for GALRIZOInstaller to exit if needed.
    /// </summary>
    internal static async Task<bool> EnsureLogsReadyAsync(int maxWaitTimeSeconds = DefaultMaxWaitTimeSeconds, CancellationToken cancellationToken = default)
    {
        if (IsGalrizoInstallerRunning())
        {
            Logger.LogInfo("GALRIZOInstaller process is running, waiting for it to exit...");
            if (!await WaitForGalrizoInstallerToExitAsync(maxWaitTimeSeconds, cancellationToken: cancellationToken))
            {
                Logger.LogWarning("GALRIZOInstaller process did not exit within timeout.");
                return false;
            }
        }

        // This message is also logged after a successful wait, not only when no process was found
        // at first.
        Logger.LogInfo("No GALRIZOInstaller process detected, proceeding with file read...");
        return true;
    }

    /// <summary>
    /// Checks if the GALRIZOInstaller process is currently running.
    /// </summary>
    private static bool IsGalrizoInstallerRunning()
    {
        try
        {
            var processes = Process.GetProcessesByName(GalrizoInstallerProcessName);
            var isRunning = processes.Length > 0;
            
            if (isRunning)
                Logger.LogInfo($"Found {processes.Length} running {GalrizoInstallerProcessName} process(es)");
            // Every returned Process object is disposed, whether or not any were found.
            foreach (var process in processes)
                process.Dispose();
            
            return isRunning;
        }
        catch (Exception ex)
        {
            Logger.LogError($"Error checking for GALRIZOInstaller process: {ex.Message}");
            // A failed lookup counts as not running, so callers go on to read the logs.
            return false;
        }
    }
    
    /// <summary>
    /// Waits for the GALRIZOInstaller process to exit with configurable timeout and retry interval.
    /// </summary>
    private static async Task<bool> WaitForGalrizoInstallerToExitAsync(
        int maxWaitTimeSeconds = DefaultMaxWaitTimeSeconds, 
        int retryIntervalMs = DefaultRetryIntervalMs,
        CancellationToken cancellationToken = default)
    {
        var maxWaitTime = TimeSpan.FromSeconds(maxWaitTimeSeconds);
        var startTime = DateTime.UtcNow;
        var retryInterval = TimeSpan.FromMilliseconds(retryIntervalMs);
                
        // The deadline is checked before each poll; with maxWaitTimeSeconds of zero or less, no
        // poll happens and the method falls through to the timeout result.
        while (DateTime.UtcNow - startTime < maxWaitTime && !cancellationToken.IsCancellationRequested)
        {
            if (!IsGalrizoInstallerRunning())
                return true;
                
            try
            {
                // The delay observes the token, so cancellation ends the wait early instead of
                // after a full interval.
                await Task.Delay(retryInterval, cancellationToken);
            }
            catch (OperationCanceledException)
            {
                Logger.LogWarning("Wait for GALRIZOInstaller process to exit was cancelled");
                return false;
            }
        }

        // Tells apart a loop that ended because of cancellation from one that ended because the
        // time limit ran out.
        if (cancellationToken.IsCancellationRequested)
        {
            Logger.LogWarning("Wait for GALRIZOInstaller process to exit was cancelled");
            return false;
        }

        Logger.LogWarning($"Timeout waiting for {GalrizoInstallerProcessName} process to exit after {maxWaitTimeSeconds} seconds");
        return false;
    }
}
