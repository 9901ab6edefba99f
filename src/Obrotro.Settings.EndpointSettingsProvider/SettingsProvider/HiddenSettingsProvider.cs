using LibGacsClientService.Net;
using Obrotro.Settings.EndpointSettingsProvider.Helpers;
using Obrotro.Settings.EndpointSettingsProvider.Logging;

namespace Obrotro.Settings.EndpointSettingsProvider.SettingsProvider
{
    /// <summary>
    /// Tells which setting keys the administrator hides from the settings UI.
    /// </summary>
    public interface IHiddenSettingsProvider
    {
        bool IsSettingHidden(string key);
    }

    /// <summary>
    /// Hidden settings come from GACS: a comma separated list of setting keys, read when the config manager is enabled.
    /// </summary>
    public class HiddenSettingsProvider : IHiddenSettingsProvider
    {
        private const string GACS_CATEGORY = "GALRIZOSettings";
        private const string GACS_HIDDEN_SETTINGS = "hiddenSettings";

        private readonly IGacsClientService _gacsClientService;

        public HiddenSettingsProvider(IGacsClientService gacsClientService)
        {
            _gacsClientService = gacsClientService ?? throw new ArgumentNullException(nameof(gacsClientService));
        }

        /// <summary>
        /// Reads GACS on every call; nothing is cached. Returns false when the config manager
        /// feature is off, when the read fails or when the list is empty, so a failed read never
        /// hides a setting.
        /// </summary>
        public bool IsSettingHidden(string key)
        {
            if (!GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager())
                return false;

            var result = _gacsClientService.GetStringSetting(GACS_CATEGORY, GACS_HIDDEN_SETTINGS);
            if (!result.IsSuccess || string.IsNullOrEmpty(result.SettingValue?.Value))
                return false;

            // Entries are trimmed, blank entries are dropped, and matching ignores case. For
            // example, " Foo, ,bar" yields Foo and bar, so the key "BAR" counts as hidden.
            var hidden = result.SettingValue.Value
                .Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Contains(key, StringComparer.OrdinalIgnoreCase);
            Logger.Instance?.Info($"IsSettingHidden: key={key}, hidden={hidden}");
            return hidden;
        }
    }
}
