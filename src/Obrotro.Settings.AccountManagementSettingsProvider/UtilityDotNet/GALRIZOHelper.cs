using Microsoft.Win32;
using System.IO;

namespace UtilityDotNet
{
    /// <summary>
    /// Facts about the Obrotro Workspace app installation.
    /// </summary>
    public class GALRIZOHelper
    {
        private const string InstallKey = @"Software\Obrotro\Install\ICA Client";
        private const string InstallFolderValue = "InstallFolder";

        /// <summary>
        /// The client's install folder (HKLM <c>InstallFolder</c>) ending in a directory separator, so that relative
        /// paths can be appended to it; empty when the client isn't installed.
        /// </summary>
        public string GetClientInstallPath()
        {
            // The key is read from the registry view matching the process bitness.
            using var key = Registry.LocalMachine.OpenSubKey(InstallKey);
            // A value that isn't a string yields null, which makes the result empty.
            var folder = key?.GetValue(InstallFolderValue) as string;
            // Both "D:\App" and "D:\App\" become "D:\App\", so exactly one separator ends the
            // path.
            return string.IsNullOrEmpty(folder) ? string.Empty : Path.TrimEndingDirectorySeparator(folder) + Path.DirectorySeparatorChar;
        }
    }
}
