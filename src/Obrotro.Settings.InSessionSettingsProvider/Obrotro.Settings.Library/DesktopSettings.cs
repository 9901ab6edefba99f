using Microsoft.Win32;

namespace Obrotro.Settings.Library
{
    /// <summary>The settings of one running desktop session, kept in the user's registry under the session's id.</summary>
    public sealed class DesktopSettings
    {
        private const string RegKey_Sessions = "SOFTWARE\\Obrotro\\Desktop Viewer\\Sessions";
        private const string RegKeyName_DisplayMode = "DisplayMode";

        private readonly string _regKey;

        public DesktopSettings(uint sessionId)
        {
            // There is one subkey per session id, e.g. "...\\Sessions\\3".
            _regKey = RegKey_Sessions + "\\" + sessionId;
        }

        /// <summary>The session's display mode; scale to fit until one is chosen.</summary>
        public DisplayMode DisplayMode
        {
            get
            {
                using RegistryKey? key = Registry.CurrentUser.OpenSubKey(_regKey);
                // A missing key, or a value that is not a DWORD, reads as ScaleToFit. A stored
                // number is cast as is.
                return key?.GetValue(RegKeyName_DisplayMode) is int value ? (DisplayMode)value : DisplayMode.ScaleToFit;
            }
            set
            {
                using RegistryKey key = Registry.CurrentUser.CreateSubKey(_regKey, true);
                key.SetValue(RegKeyName_DisplayMode, (int)value, RegistryValueKind.DWord);
            }
        }
    }
}
