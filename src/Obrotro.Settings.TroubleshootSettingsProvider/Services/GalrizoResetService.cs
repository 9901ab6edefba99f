using Obrotro.Settings.TroubleshootSettingsProvider.Logging;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Versioning;

namespace Obrotro.Settings.TroubleshootSettingsProvider.Services;

/// <summary>
/// The registry API used here works only on Windows.
/// </summary>
[SupportedOSPlatform("windows")]
public class GalrizoResetService
{
    private const string DazzleKey = @"Software\Obrotro\Dazzle";
    private const string CleanupExe = "Cleanup.exe";
    private const string SilentResetArg = "/silentReset";

    /// <summary>Returns true if a Cleanup.exe located in the Dazzle install directory was found.</summary>
    public bool CanReset()
    {
        string path = GetCleanupPath();
        return !string.IsNullOrEmpty(path) && File.Exists(path);
    }

    /// <summary>
    /// Launches Cleanup.exe from the Dazzle install directory.
    /// When <paramref name="silent"/> is true the reset is started with the /silentReset argument.
    /// </summary>
    public void Execute(bool silent = false)
    {
        string path = GetCleanupPath();
        // The path is resolved again here, so the registry or the file may differ from what
        // CanReset saw.
        if (!string.IsNullOrEmpty(path) && File.Exists(path))
        {
            Logger.Instance?.Info("GalrizoResetService: launching reset via '" + path + "'" + (silent ? " (silent)" : string.Empty));
            // Launch failures from Process.Start are not caught here and reach the caller.
            if (silent)
                Process.Start(path, SilentResetArg);
            else
                Process.Start(path);
        }
        else
        {
            // The path may be null here, in which case the message shows empty quotes.
            Logger.Instance?.Warning("GalrizoResetService: Cleanup.exe not found at '" + path + "', aborting");
        }
    }

    /// <summary>
    /// Locates Cleanup.exe inside the Dazzle install directory.
    /// Checks both CurrentUser and LocalMachine hives; prefers the entry with the
    /// higher version when both exist.
    /// </summary>
    public string GetCleanupPath()
    {
        string installDir = null;
        string currentUserVersion = null;
        // Reset is enabled by default. Any non-empty string value that bool.TryParse rejects sets
        // this to false.
        bool enableFactoryReset = true;

        // CurrentUser hive
        using (RegistryKey currentKey = Registry.CurrentUser.OpenSubKey(DazzleKey, false))
        {
            if (currentKey != null)
            {
                // Only string values count; a value of another registry type becomes null through
                // "as" and is ignored.
                string rawFactory = currentKey.GetValue("EnableFactoryReset") as string;
                if (!string.IsNullOrEmpty(rawFactory))
                    _ = bool.TryParse(rawFactory, out enableFactoryReset);

                // A missing value yields an empty string rather than null.
                installDir = currentKey.GetValue("InstallDir", "").ToString();
                currentUserVersion = currentKey.GetValue("Version", "").ToString();
            }
        }

        // LocalMachine hive – takes priority when its version is higher
        using (RegistryKey localKey = Registry.LocalMachine.OpenSubKey(DazzleKey, false))
        {
            if (localKey != null)
            {
                // LocalMachine is read second, so its flag overrides the CurrentUser one whenever
                // present, whichever install directory wins.
                string rawFactory = localKey.GetValue("EnableFactoryReset") as string;
                if (!string.IsNullOrEmpty(rawFactory))
                    _ = bool.TryParse(rawFactory, out enableFactoryReset);

                string lmVersion = localKey.GetValue("Version", "").ToString();
                string lmInstallDir = localKey.GetValue("InstallDir", "").ToString();

                if (!string.IsNullOrEmpty(lmInstallDir))
                {
                    // With equal versions the CurrentUser directory is kept. An empty CurrentUser
                    // version loses to any non-empty one.
                    if (string.IsNullOrEmpty(installDir) ||
                        CompareVersions(lmVersion, currentUserVersion) > 0)
                    {
                        installDir = lmInstallDir;
                    }
                }
            }
        }

        // A disabled flag hides the path, so CanReset returns false.
        if (!enableFactoryReset || string.IsNullOrEmpty(installDir))
            return null;

        return Path.Combine(installDir, CleanupExe);
    }

    /// <summary>
    /// Uses ordinal comparison when either side is not a valid Version. "10.0" against "9.0" gives
    /// positive when parsed, but "10.x" against "9.x" gives negative.
    /// </summary>
    private static int CompareVersions(string left, string right)
    {
        if (Version.TryParse(left, out Version leftVersion) && Version.TryParse(right, out Version rightVersion))
            return leftVersion.CompareTo(rightVersion);
        return string.Compare(left, right, StringComparison.Ordinal);
    }
}
