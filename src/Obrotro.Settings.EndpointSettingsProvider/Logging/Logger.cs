/*
 * Holds the single shared ILogger that handlers call through Logger.Instance.
 */
using Obrotro.Settings.Common.Logging;

namespace Obrotro.Settings.EndpointSettingsProvider.Logging
{
    public class Logger
    {
        public static ILogger Instance;
    }
}
