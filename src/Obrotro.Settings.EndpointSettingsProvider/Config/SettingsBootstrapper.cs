using FeatureFlagDotNetHelper;
using LibGacsClientService.Net;
using Obrotro.Settings.EndpointSettingsProvider.Helpers;

namespace Obrotro.Settings.EndpointSettingsProvider.Config
{
    /// <summary>
    /// Prepares the shared services the endpoint settings read: the GACS client service and the feature flags.
    /// </summary>
    public static class SettingsBootstrapper
    {
        public static void InitializeGacsClientService()
        {
            // Called only for its side effect; the returned instance is discarded.
            GacsClientService.SharedService();
        }

        public static void SetFeatureFlagStub()
        {
            // Each call hands a newly built stub to GALRIZOPlatformHelper.
            GALRIZOPlatformHelper.SetFeatureFlagDotNetHelperStub(new FeatureFlagDotNetHelperStub());
        }
    }
}
