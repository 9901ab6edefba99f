using Obrotro.Settings.Common.Logging;

namespace Obrotro.Settings.SupportSettingsProvider.Logging
{
    /// <summary>
    /// Logger.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Instance.
        /// </summary>
        public static ILogger? Instance;
    }
}
