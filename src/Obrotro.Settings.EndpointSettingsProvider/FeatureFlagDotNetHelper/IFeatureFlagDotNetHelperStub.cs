namespace FeatureFlagDotNetHelper
{
    /// <summary>
    /// The product's feature flags, for injection.
    /// </summary>
    public interface IFeatureFlagDotNetHelperStub
    {
        /// <summary>
        /// featureFlagFound says whether the flag exists at all, apart from its value.
        /// </summary>
        bool IsFeatureEnabled(string strFeatureKey, ref bool featureFlagFound);

        int GetUpdaterChannelingConfig();

        int GetSelectedUpdaterChannelFromLD();
    }
}
