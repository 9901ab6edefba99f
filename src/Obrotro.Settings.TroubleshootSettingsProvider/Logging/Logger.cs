/*
 * Holds one static, settable ILogger; the runner null-checks it with ?. before every log call.
 */
using Obrotro.Settings.Common.Logging;

namespace Obrotro.Settings.TroubleshootSettingsProvider.Logging;

public class Logger
{
    public static ILogger Instance;
}
