using System.Collections.Generic;

namespace Shared.Settings
{
    /// <summary>
    /// Store management operations exposed to the Account Management settings provider.
    /// </summary>
    public interface IStoreOperations
    {
        /// <summary>
        /// The shown implementation returns an empty list when SSP sends no data, never null.
        /// </summary>
        IReadOnlyList<StoreInfo> GetStores();

        /// <summary>Triggers the Add Store flow in SSP.</summary>
        void AddStore();

        /// <summary>Triggers the Remove Store flow in SSP.</summary>
        void RemoveStore(string storeId);

        /// <summary>Triggers the Edit/Update Store flow in SSP.</summary>
        StoreUpdateResult UpdateStore(StoreInfo storeInfo);

        /// <summary>
        /// Lists the resources of one store. A null storeId throws before any request is sent.
        /// </summary>
        IReadOnlyList<ResourceInfo> GetSubscribedResources(string storeId);

        /// <summary>Persists the show-in-menu preference for the store in SSP.</summary>
        void SetStoreEnabled(string storeId, bool enabled);

        /// <summary>Asks SSP whether adding another store is currently allowed.</summary>
        bool CanAddStore();
    }
}
