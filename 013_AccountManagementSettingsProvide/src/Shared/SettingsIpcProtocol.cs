using Newtonsoft.Json;

namespace Shared.Settings
{
    /// <summary>
    /// Constants shared between the settings provider and the SSP IPC server (SelfService.exe).
    /// </summary>
    public static class SettingsIpcConstants
    {
        /// <summary>Named pipe hosted by SelfService.exe for mid-session settings operations.</summary>
        public const string PipeName = "SspToSettingsNamedPipe-3F7A2B1C-8D4E-4F90-A5B6-C7D8E9F01234";

        /// <summary>Named kernel event the settings provider listens to in order to refresh the stores list.</summary>
        public const string StoresRefreshEventName = @"Local\GALRIZOSettings-StoresRefresh-3F7A2B1C-8D4E-4F90-A5B6-C7D8E9F01234";
    }

    // ----------------------------------------------------------------
    // JSON message contracts
    // ----------------------------------------------------------------

    public enum SettingsCommand
    {
        GetStores,
        AddStore,
        UpdateStore,
        RemoveStore,
        GetSubscribedResources,
        EnableStore,
        CanAddStore
    }
}
