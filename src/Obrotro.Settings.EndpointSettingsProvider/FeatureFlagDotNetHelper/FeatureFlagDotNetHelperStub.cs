/*
 * Forwards feature-flag lookups to the static FeatureFlagHelper behind
 * IFeatureFlagDotNetHelperStub, so callers depend on an interface; both updater-channel reads
 * always pass false to the helper.
 */
using Obrotro.FeatureFlagsWrapper;

namespace FeatureFlagDotNetHelper
{
    /// <summary>
    /// Class To Access Feature Flags From the Native Methods
    /// </summary>

    public class FeatureFlagDotNetHelperStub : IFeatureFlagDotNetHelperStub
    {
        public bool IsFeatureEnabled(string strFeatureKey, ref bool featureFlagFound) => FeatureFlagHelper.isFeatureEnabled(strFeatureKey, ref featureFlagFound);
        public int GetUpdaterChannelingConfig() => FeatureFlagHelper.GetUpdaterChannelingConfig(false);
        public int GetSelectedUpdaterChannelFromLD() => FeatureFlagHelper.GetSelectedUpdaterChannelFromLD(false);
    }
}
