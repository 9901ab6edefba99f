/*
 * Keys matched with ordinal equality by the provider's switches. SubscribedResources is used as a
 * prefix, followed by ":" and a store ID.
 */
namespace Obrotro.Settings.AccountManagementSettingsProvider
{
    /// <summary>
    /// Setting keys handled by <see cref="AccountManagementSettingsProvider"/>.
    /// </summary>
    public static class SettingKeys
    {
        public const string StoresList = "account-stores-list";
        public const string AddStore = "account-add-store";
        public const string EditStore = "account-edit-store";
        public const string RemoveStore = "account-remove-store";
        public const string SubscribedResources = "account-subscribed-resources";
        public const string EnableStore = "account-enable-store";
    }
}
