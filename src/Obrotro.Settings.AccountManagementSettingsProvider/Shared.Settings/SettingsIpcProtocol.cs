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
        /// <summary>
        /// Member order fixes the numeric values (GetStores = 0 through CanAddStore = 6). Reorder
        /// only together with the server.
        /// </summary>
        GetStores,
        AddStore,
        UpdateStore,
        RemoveStore,
        GetSubscribedResources,
        EnableStore,
        CanAddStore
    }

    /// <summary>A request to the SSP settings IPC server; <see cref="Payload"/> is the command's argument (a store ID or JSON).</summary>
    public class SettingsRequest
    {
        public SettingsCommand Command { get; set; }

        public string? Payload { get; set; }
    }

    /// <summary>The SSP settings IPC server's reply; <see cref="Data"/> is the command's result (JSON or a plain value).</summary>
    public class SettingsResponse
    {
        public bool Success { get; set; }

        public string? Data { get; set; }

        public string? ErrorMessage { get; set; }
    }

    /// <summary>A store (account) configured in SSP.</summary>
    public class StoreInfo
    {
        /// <summary>
        /// The empty defaults mean a payload missing these properties gives "" rather than null.
        /// </summary>
        public string Id { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public bool ShowInMenu { get; set; }
    }

    /// <summary>A resource (app or desktop) the user is subscribed to in a store.</summary>
    public class ResourceInfo
    {
        public string Id { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;
    }

    /// <summary>Payload of <see cref="SettingsCommand.EnableStore"/>.</summary>
    public class EnableStorePayload
    {
        public string StoreId { get; set; } = string.Empty;

        public bool Enabled { get; set; }
    }
}
