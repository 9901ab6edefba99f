/*
 * Holds the string identifiers for troubleshooting settings: the configuration-check group and its
 * run, report, available-checkers and save-report entries, the reset entry placed in that group,
 * and help documentation. As const fields, their values are compiled into the code that uses them.
 */
namespace Obrotro.Settings.TroubleshootSettingsProvider;

public static class SettingKeys
{
    // Group: Check configuration (includes support-reset-galrizo)
    public const string CheckConfiguration = "support-check-configuration";

    // Sub-keys under support-check-configuration
    public const string CheckConfigurationRun = "support-check-configuration-run";
    public const string CheckConfigurationReport = "support-check-configuration-report";
    public const string CheckConfigurationAvailableCheckers = "support-check-configuration-available-checkers";
    public const string SaveConfigurationCheckReport = "support-save-configuration-check-report";

    // Reset workspace (inside Check configuration section)
    public const string ResetGalrizo = "support-reset-galrizo";

    // Help
    public const string HelpDocumentation = "support-help-documentation";
}
