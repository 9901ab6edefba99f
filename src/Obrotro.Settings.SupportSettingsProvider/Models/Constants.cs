using System;
using System.IO;

namespace Obrotro.Settings.SupportSettingsProvider.Models
{
    /// <summary>
    /// Constants.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// FeedbackEmailAddress.
        /// </summary>
        public const string FeedbackEmailAddress = "feedback@support.example";

        /// <summary>
        /// FeedbackLocalAppData.
        /// </summary>
        public static readonly string FeedbackLocalAppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Obrotro\\Support", "FeedbackApp");

        /// <summary>
        /// DiagnosticToolLocalAppData.
        /// </summary>
        public static readonly string DiagnosticToolLocalAppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Obrotro\\Support", "DiagnosticTool");

        /// <summary>
        /// FeedbackStagingLocalAppData.
        /// </summary>
        public static readonly string FeedbackStagingLocalAppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Obrotro\\Support", "FeedbackStaging");

        /// <summary>
        /// DesktopPath.
        /// </summary>
        public static readonly string DesktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        /// <summary>
        /// DocumentationLink.
        /// </summary>
        public const string DocumentationLink = "https://docs.support.example/configure#data-collected-through-logs";

        /// <summary>
        /// FeedbackPackageFileName.
        /// </summary>
        public const string FeedbackPackageFileName = "FeedbackPackage";

        /// <summary>
        /// GALRIZORegistryLocation.
        /// </summary>
        public const string GALRIZORegistryLocation = "Software\\Obrotro\\Install\\ICA Client";

        /// <summary>
        /// GALRIZOLaunchLocation.
        /// </summary>
        public const string GALRIZOLaunchLocation = "InstallFolder";

        /// <summary>
        /// FeedbackFileName.
        /// </summary>
        public const string FeedbackFileName = "Feedback_{0}.txt";

        /// <summary>
        /// GALRIZOVersionRegistryKey.
        /// </summary>
        public const string GALRIZOVersionRegistryKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\ObrotroOnlinePluginPackWeb";

        /// <summary>
        /// GALRIZOVersionRegistryValue.
        /// </summary>
        public const string GALRIZOVersionRegistryValue = "DisplayVersion";
    }
}
