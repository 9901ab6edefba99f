using Microsoft.Win32;
using Obrotro.Settings.EndpointSettingsProvider.Helpers;
using UpdaterServiceUtility.Models;

namespace Obrotro.Settings.EndpointSettingsProvider.Config
{
    /// <summary>
    /// Where the chosen auto-update channel is kept.
    /// </summary>
    public interface IAutoUpdateChannelingConfig
    {
        /// <summary>
        /// Returns the stored number as is, even one that names no channel. Falls back to the
        /// production channel when neither hive holds a value that parses.
        /// </summary>
        int GetConfiguredAutoUpdateChannel();

        /// <summary>
        /// Writes to the current user's hive only. The read checks that hive first, so a saved
        /// value shadows the machine-wide one.
        /// </summary>
        void SaveAutoUpdateChannel(int channel);
    }

    /// <summary>
    /// The channel is the GALRIZOAutoUpdateChannel DWORD under Software\Obrotro\ICA Client\AutoUpdate: the user's (HKCU),
    /// else the machine's (HKLM), else the production channel.
    /// </summary>
    public class AutoUpdateChannelingConfig : IAutoUpdateChannelingConfig
    {
        private const string AUTO_UPDATE_CHANNEL_VALUE = "GALRIZOAutoUpdateChannel";
        private static readonly string AutoUpdateKey = Constants.ObrotroRegistryPath + "\\" + Constants.AutoUpdateRegistryPath;

        public int GetConfiguredAutoUpdateChannel()
        {
            // The user hive comes first, so a per-user value overrides the machine's.
            foreach (var root in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                using (var key = root.OpenSubKey(AutoUpdateKey))
                {
                    // A missing key, a missing value or a non-numeric string fails the parse and
                    // moves on to the next hive.
                    if (int.TryParse(key?.GetValue(AUTO_UPDATE_CHANNEL_VALUE)?.ToString(), out int channel))
                        return channel;
                }
            }
            return (int)UpdateChannel.PROD;
        }

        public void SaveAutoUpdateChannel(int channel)
        {
            // Opens the key writable, or creates it, so saving works on a first run.
            using (var key = Registry.CurrentUser.CreateSubKey(AutoUpdateKey, true))
                key.SetValue(AUTO_UPDATE_CHANNEL_VALUE, channel, RegistryValueKind.DWord);
        }
    }
}
