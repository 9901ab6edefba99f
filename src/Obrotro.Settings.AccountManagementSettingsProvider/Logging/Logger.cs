using Obrotro.Settings.Common.Logging;

namespace Obrotro.Settings.AccountManagementSettingsProvider.Logging
{
    /// <summary>
    /// Static logging helper used by the AccountManagementSettingsProvider.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Gets or sets the shared logger instance used by the provider.
        /// </summary>
        public static ILogger Instance;
    }
}
