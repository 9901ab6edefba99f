using System.ComponentModel;
using Obrotro.Settings.EndpointSettingsProvider.Helpers;

namespace Obrotro.Settings.EndpointSettingsProvider
{
    /// <summary>The session DPI options, as stored in Enable_DPI/DpiAware.</summary>
    public enum DPIScalingOption
    {
        /// <summary>
        /// The numbers are cast to and from the stored integers, so renumbering changes what stored
        /// values mean.
        /// </summary>
        [Description("No, use the scaled resolution")]
        Disable = 0,
        [Description("Yes, use the native resolution")]
        Enable = 1,
        [Description("Let the operating system scale the resolution")]
        OSResolution = 2
    }
}

namespace Obrotro.Settings.EndpointSettingsProvider.Helpers
{
    /// <summary>The auto-update release channels.</summary>
    public enum UpdateChannel
    {
        /// <summary>
        /// Saved as these integers via SaveAutoUpdateChannel and cast back when read, so the
        /// numbering must not change.
        /// </summary>
        PROD = 0,
        EAR = 1,
        ALPHA = 2,
        CANARY = 3
    }
}

namespace Obrotro.Settings.EndpointSettingsProvider.Converters
{
    /// <summary>session-resolution: DPI option and the UI's value.</summary>
    public class DpiScalingSettingValueConverter
    {
        /// <summary>
        /// Disable and any undefined value both give "scaled", and ConvertBack maps any unknown
        /// string to Disable.
        /// </summary>
        public string Convert(DPIScalingOption option) => option switch
        {
            DPIScalingOption.Enable => "match-device",
            DPIScalingOption.OSResolution => "os-scaling",
            _ => "scaled"
        };

        public DPIScalingOption ConvertBack(string value) => value switch
        {
            "match-device" => DPIScalingOption.Enable,
            "os-scaling" => DPIScalingOption.OSResolution,
            _ => DPIScalingOption.Disable
        };
    }

    /// <summary>keyboard-system-shortcuts: TransparentKeyPassthrough (FullScreenOnly, Local, Remote) and the UI's value.</summary>
    public class KeyboardShortcutsSettingValueConverter
    {
        /// <summary>
        /// Native matching ignores case. "FullScreenOnly" round-trips as "fullscreenSessiononly" →
        /// "FullScreenOnly", and unknown values fall to full-screen-only both ways.
        /// </summary>
        public string Convert(string nativeValue) => nativeValue?.ToLowerInvariant() switch
        {
            "local" => "local",
            "remote" => "remote",
            _ => "fullscreenSessiononly"
        };

        public string ConvertBack(string value) => value switch
        {
            "local" => "local",
            "remote" => "remote",
            _ => "FullScreenOnly"
        };
    }

    /// <summary>keyboard-layout-sync: APPSRV.INI's LocalIME and KeyboardLayout and the UI's value.</summary>
    public class KeyboardLayoutSyncSettingValueConverter
    {
        private const string USER_PROFILE = "(User Profile)";
        private const string SERVER_DEFAULT = "(Server Default)";

        public string Convert((string localIme, string keyboardLayout) nativeValue)
        {
            // Server default wins whatever LocalIME is: ("1", "(Server Default)") gives
            // "doNotSync".
            if (string.Equals(nativeValue.keyboardLayout, SERVER_DEFAULT, StringComparison.OrdinalIgnoreCase))
                return "doNotSync";
            return nativeValue.localIme == "1" ? "syncDynamically" : "syncOnceSessionStart";
        }

        public (string localIme, string keyboardLayout) ConvertBack(string value) => value switch
        {
            "syncDynamically" => ("1", USER_PROFILE),
            "doNotSync" => ("0", SERVER_DEFAULT),
            _ => ("0", USER_PROFILE)
        };
    }

    /// <summary>keyboard-ime: DisableNewIme ("0" modern, "1" legacy) and the UI's value.</summary>
    public class KeyboardImeSettingValueConverter
    {
        public string Convert(string disableNewIme) => disableNewIme == "1" ? "legacy" : "modern";

        /// <summary>
        /// Any value other than "legacy", including null, maps to "0".
        /// </summary>
        public string ConvertBack(string value) => value == "legacy" ? "1" : "0";
    }

    /// <summary>update-channel: the channel and the UI's value; GACS names the channels "release" and "beta".</summary>
    public class UpdateChannelConverter
    {
        public string Convert(UpdateChannel channel) => channel switch
        {
            UpdateChannel.EAR => "beta",
            UpdateChannel.ALPHA => "alpha",
            UpdateChannel.CANARY => "canary",
            _ => "release"
        };

        public UpdateChannel ConvertBack(string value) => value switch
        {
            "beta" => UpdateChannel.EAR,
            "alpha" => UpdateChannel.ALPHA,
            "canary" => UpdateChannel.CANARY,
            _ => UpdateChannel.PROD
        };

        public static bool TryConvertGacsToUpdateChannel(string value, out UpdateChannel channel)
        {
            // Only "release" and "beta", in any case, are recognised. A GACS "alpha" or "canary"
            // returns false.
            switch (value?.ToLowerInvariant())
            {
                case "release":
                    channel = UpdateChannel.PROD;
                    return true;
                case "beta":
                    channel = UpdateChannel.EAR;
                    return true;
                default:
                    channel = UpdateChannel.PROD;
                    return false;
            }
        }
    }
}
