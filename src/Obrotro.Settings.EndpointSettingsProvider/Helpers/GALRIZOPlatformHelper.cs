using System.Text.Json;
using System.Text.Json.Serialization;

namespace Obrotro.Settings.EndpointSettingsProvider.Helpers
{
    /// <summary>
    /// Provides feature-flag helpers for the GALRIZO platform integration,
    /// backed by an injected feature-flag helper stub.
    /// When no stub is set, the config manager is reported as not enabled.
    /// </summary>
    public static class GALRIZOPlatformHelper
    {
        /// <summary>
        /// Shared by every caller in the process and null until a stub is set; each getter then
        /// returns its own fallback value.
        /// </summary>
        private static FeatureFlagDotNetHelper.IFeatureFlagDotNetHelperStub _featureFlagDotNetHelperStub = null;

        /// <summary>
        /// Replaces the stub for all callers; passing null brings back the fallback values.
        /// </summary>
        public static void SetFeatureFlagDotNetHelperStub(FeatureFlagDotNetHelper.IFeatureFlagDotNetHelperStub featureFlagDotNetHelperStub)
        {
            _featureFlagDotNetHelperStub = featureFlagDotNetHelperStub;
        }

        /// <summary>
        /// Returns true when the GALRIZO feature-config management service is actively
        /// controlling this client configuration.
        /// </summary>
        public static bool IsEnabledLdFeatureConfigManager()
        {
            bool isEnabled = false;
            // Only the call's return value is used. isEnabled is just the ref argument and is not
            // read afterwards. With no stub this reports false.
            return _featureFlagDotNetHelperStub?.IsFeatureEnabled("rfwin21475cwaconfigmanagerenable", ref isEnabled) ?? false;
        }

        /// <summary>
        /// Returns the configured auto-update channel group, or 0 when unavailable.
        /// </summary>
        public static int GetAutoUpdateChannelsConfig()
        {
            // With no stub this is 0, which GetAutoUpdateChannel treats as having no channel
            // grouping.
            return _featureFlagDotNetHelperStub?.GetUpdaterChannelingConfig() ?? 0;
        }

        /// <summary>
        /// Returns the selected updater channel, or 0 when unavailable.
        /// </summary>
        public static int GetSelectedUpdaterChannelFromLD()
        {
            return _featureFlagDotNetHelperStub?.GetSelectedUpdaterChannelFromLD() ?? 0;
        }

        // ------------------------------------------------------------------
        // Convenience methods
        // ------------------------------------------------------------------

        /// <summary>
        /// Returns the requested GALRIZO feature check.
        /// Returns false on non-GALRIZO environments.
        /// </summary>
        public static bool IsConfigManagerEnabled()
        {
            return IsEnabledLdFeatureConfigManager();
        }
        /// <summary>
        /// Returns true when automatic client updates are enabled for this endpoint.
        /// </summary>
        /// <returns><c>true</c> when automatic updates are enabled. Returns <c>true</c> when no helper is set or on any error.</returns>
        public static bool IsAutoUpdateEnabled()
        {
            // Exceptions from the stub also count as enabled, matching the no-stub fallback of
            // true.
            try
            {
                bool isEnabled = false;
                // Unlike the config-manager check, the fallback with no stub is true.
                return _featureFlagDotNetHelperStub?.IsFeatureEnabled("autoUpdate", ref isEnabled) ?? true;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the currently selected auto-update release channel name.
        /// Values: "beta", "ltsr", "preview", "production".
        /// </summary>
        public static string GetAutoUpdateChannel()
        {
            try
            {
                // Both values must be positive before the selection counts. Config 1 with selected
                // 2 gives "ltsr". Config 0 with selected 2 gives "production". Selected 4 or
                // higher also gives "production".
                int updateChannelGroupConfigInternal = GetAutoUpdateChannelsConfig();
                int selectedUpdateChannelGroupInternal = GetSelectedUpdaterChannelFromLD();

                // Map the selected channel to its name
                if (updateChannelGroupConfigInternal > 0 && selectedUpdateChannelGroupInternal > 0)
                {
                    return selectedUpdateChannelGroupInternal switch
                    {
                        1 => "beta",
                        2 => "ltsr",
                        3 => "preview",
                        _ => "production",
                    };
                }

                return "production";
            }
            catch
            {
                // Any failure while reading the stub falls back to "production".
                return "production";
            }
        }
    }
}
