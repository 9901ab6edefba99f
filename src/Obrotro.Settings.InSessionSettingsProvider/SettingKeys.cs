/*
 * Holds the string keys that name session settings, grouped into mouse input, security
 * permissions, graphics, audio, webcam and USB. It also defines a three-step noise suppression
 * level. Each const value is copied into its call sites at compile time, so changing a key changes
 * it everywhere the build uses it.
 */
namespace Obrotro.Settings.InSessionSettingsProvider
{
    internal static class SettingKeys
    {
        public const string InputRelativeMouse = "mouse-use-relative-mouse";
        public const string InputConstraintMouse = "mouse-constraint-pointer-to-window";
        public const string InputMouseScaling = "mouse-apply-window-scaling";

        /// <summary>
        /// The @ prefix changes nothing here, because these strings contain no backslashes.
        /// </summary>
        public const string SecurityPermissionFiles = @"windows-file-access";
        public const string SecurityPermissionTwain = @"windows-digital-cameras-and-scanners";
        public const string SecurityPermissionMicWebcam = @"windows-microphones-and-webcams";

        public const string GraphicsArtificialMonitorLayout = "monitor-layout";
        public const string GraphicsDisplayMode = "desktop-display";

        public const string AudioInputDevice = "default-microphone";
        public const string AudioOutputDevice = "default-speaker";
        public const string AudioNoiseSuppression = "noise-suppression";

        public const string WebcamDevice = "available-camera";
        public const string WebcamBackgroundBlur = "background-blur";

        public const string UsbConnectOnStartup = "device-auto-connect-on-session-start";
        public const string UsbConnectOnInsert = "device-auto-connect-new-device";
        public const string UsbDevicesList = "devices-info";
        public const string UsbDeviceRedirect = "device-redirect";
    }

    /// <summary>
    /// Explicit values 0 to 2 keep each level's number fixed if the members are reordered.
    /// </summary>
    enum NoiseSuppressionLevel
    {
        Off = 0,
        Low = 1,
        High = 2,
    }
}
