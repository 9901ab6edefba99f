/*
 * Exposes store management to a settings host as keyed settings. Reads return JSON snapshots of
 * the stores or of one store's subscribed resources, and writes start add, edit, remove or enable
 * operations through IStoreOperations. GetSetting and SetSetting route each key through
 * GetSettingInternal or SetSettingInternal and wrap the result, or any exception, in a
 * SettingResponse. Construction sets the shared static logger and the window title, then listens
 * on a named event so that any process can make the host re-read the stores list. Add, enable and
 * remove run on the thread pool and report success at once, while edit runs synchronously so that
 * its failure reaches the caller.
 */
using Obrotro.Settings.AccountManagementSettingsProvider.Logging;
using Obrotro.Settings.Common.Logging;
using Obrotro.Settings.Common.Models.Responses;
using Obrotro.Settings.Common.Services;
using Obrotro.Settings.Common.SettingsProvider;
using Shared.Settings;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Newtonsoft.Json;

namespace Obrotro.Settings.AccountManagementSettingsProvider
{
    /// <summary>
    /// SettingsProvider implementation that exposes an "account management" settings menu
    /// in the settings window. It dynamically lists configured stores and
    /// exposes per-store sub-settings (resources, enable/disable).
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class AccountManagementSettingsProvider : ISettingsProvider
    {
        /// <summary>
        /// Passed to the host once, during construction.
        /// </summary>
        private const string WindowTitle = "Obrotro Workspace app - Manage stores";

        /// <summary>
        /// Backend for every store call: StoreOperations over the pipe by default, or a substitute
        /// passed to the first constructor.
        /// </summary>
        private readonly IStoreOperations _storeOperations;
        /// <summary>
        /// Host callbacks, used to ask the host to re-read the stores list, both from the event
        /// listener and after an enable finishes.
        /// </summary>
        private readonly ISettingsProviderCallbacks _callbacks;
        /// <summary>
        /// Both handles stay null if registration fails, and the provider then works without
        /// outside refresh signals.
        /// </summary>
        private EventWaitHandle? _storesRefreshEvent;
        private RegisteredWaitHandle? _storesRefreshWait;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountManagementSettingsProvider"/> class
        /// with an explicit data-access implementation, primarily for dependency injection and testing.
        /// </summary>
        public AccountManagementSettingsProvider(
            ISettingsHelperServicesFactory settingsHelperServicesFactory,
            IStoreOperations storeOperations)
        {
            ArgumentNullException.ThrowIfNull(settingsHelperServicesFactory);
            ArgumentNullException.ThrowIfNull(storeOperations);

            // Logger.Instance is static, so every provider built replaces the logger used by all
            // classes here, including SspStarter and SettingsIpcClient. It must be set before
            // RegisterStoreRefreshListener, whose catch block logs through it.
            Logger.Instance = settingsHelperServicesFactory.GetLogger(nameof(AccountManagementSettingsProvider));
            settingsHelperServicesFactory.SetWindowTitle(WindowTitle);

            _storeOperations = storeOperations;
            _callbacks = settingsHelperServicesFactory.GetSettingsProviderCallbacks();

            // Runs last because the listener's callback reads _callbacks, which must already be
            // assigned.
            RegisterStoreRefreshListener();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountManagementSettingsProvider"/> class
        /// with the default <see cref="StoreOperations"/> implementation.
        /// </summary>
        public AccountManagementSettingsProvider(ISettingsHelperServicesFactory settingsHelperServicesFactory)
            : this(settingsHelperServicesFactory, new StoreOperations())
        {
        }

        /// <summary>
        /// Retrieves the value for the specified setting key.
        /// </summary>
        public SettingResponse GetSetting(string key)
        {
            try
            {
                // A null result means the key has no read path or the store ID is empty. Backend
                // exceptions are handled by the catch below.
                SettingData? data = GetSettingInternal(key);
                if (data is not null)
                {
                    return new SettingResponse
                    {
                        Status = ResponseStatusCodes.Success,
                        Message = "Setting retrieved successfully",
                        Data = data
                    };
                }

                return new SettingResponse
                {
                    Status = ResponseStatusCodes.Error,
                    Message = $"Setting '{key}' not found",
                    Data = null
                };
            }
            catch (Exception ex)
            {
                // The log gets the full exception with its stack, while the caller only gets
                // ex.Message.
                Logger.Instance.Error($"[AccountMgmt] GetSetting('{key}') failed: {ex}");
                return new SettingResponse
                {
                    Status = ResponseStatusCodes.Error,
                    Message = $"Error retrieving setting '{key}': {ex.Message}",
                    Data = null
                };
            }
        }

        /// <summary>
        /// Updates the value for the specified setting key.
        /// </summary>
        public SettingResponse SetSetting(string key, object? value)
        {
            try
            {
                // Unknown keys also reach the success path, because SetSettingInternal echoes them
                // back instead of throwing.
                SettingData data = SetSettingInternal(key, value);
                return new SettingResponse
                {
                    Status = ResponseStatusCodes.Success,
                    Message = "Setting saved successfully",
                    Data = data
                };
            }
            catch (Exception ex)
            {
                Logger.Instance.Error($"[AccountMgmt] SetSetting('{key}') failed: {ex.Message}");
                // EditStore puts the StoreUpdateResult name in ex.Data, for example
                // "DuplicateName". Exceptions without that entry fall back to InternalError.
                var errorCode = ex.Data.Contains("ErrorCode") ? ex.Data["ErrorCode"]?.ToString() : null;
                return new SettingResponse
                {
                    Status = ResponseStatusCodes.Error,
                    Message = $"Error setting '{key}': {ex.Message}",
                    Data = null,
                    Error = new ErrorDetails
                    {
                        ErrorCode = errorCode ?? ErrorCodes.InternalError,
                        ErrorDescription = ex.Message
                    }
                };
            }
        }

        /// <summary>
        /// Determines whether a given setting key is supported by this provider.
        /// </summary>
        public bool SupportsSetting(string key)
        {
            // These keys are matched exactly. The bare SubscribedResources key is not accepted
            // here; it is supported only with a store suffix.
            if (key is SettingKeys.StoresList or SettingKeys.AddStore or SettingKeys.EditStore or SettingKeys.RemoveStore or SettingKeys.EnableStore)
                return true;

            // Store-scoped keys: "account-subscribed-resources:{storeId}"
            const string resourcesPrefix = SettingKeys.SubscribedResources + ":";
            // Ordinal prefix check plus a non-blank remainder: "account-subscribed-resources:s1"
            // is supported, while "account-subscribed-resources:" and
            // "account-subscribed-resources: " are not.
            return key.StartsWith(resourcesPrefix, StringComparison.Ordinal)
                && !string.IsNullOrWhiteSpace(key[resourcesPrefix.Length..]);
        }

        /// <summary>
        /// Returns the set of setting keys statically known to this provider.
        /// </summary>
        public IEnumerable<string> GetSupportedSettingKeys() =>
        [
            SettingKeys.StoresList,
            SettingKeys.AddStore,
            SettingKeys.EditStore,
            SettingKeys.RemoveStore,
            SettingKeys.SubscribedResources,
            SettingKeys.EnableStore,
        ];


        /// <summary>
        /// Connects a named kernel event to a host refresh of the stores list, so that another
        /// process can push list changes into an open settings window.
        /// </summary>
        private void RegisterStoreRefreshListener()
        {
            try
            {
                // With a name, this creates the event or opens it if it already exists. AutoReset
                // lets each Set release one wait and then reset, so one signal gives one refresh.
                _storesRefreshEvent = new EventWaitHandle(
                    initialState: false,
                    mode: EventResetMode.AutoReset,
                    name: SettingsIpcConstants.StoresRefreshEventName);

                // The callback runs on a thread-pool thread each time the event is signalled. The
                // infinite timeout means it never fires for a timeout, and executeOnlyOnce false
                // keeps it registered after the first signal.
                _storesRefreshWait = ThreadPool.RegisterWaitForSingleObject(
                    _storesRefreshEvent,
                    (_, _) =>
                    {
                        try
                        {
                            // Exceptions are caught here so that a failing host callback cannot
                            // escape onto the thread pool.
                            _callbacks.RefreshSetting(SettingKeys.StoresList);
                        }
                        catch (Exception ex)
                        {
                            Logger.Instance.Error($"[AccountMgmt] Store-refresh callback failed: {ex.Message}");
                        }
                    },
                    state: null,
                    millisecondsTimeOutInterval: Timeout.Infinite,
                    executeOnlyOnce: false);
            }
            catch (Exception ex)
            {
                Logger.Instance.Error($"[AccountMgmt] Failed to register store-refresh listener: {ex.Message}");
            }
        }

        private SettingData? GetSettingInternal(string key)
        {
            // Store-scoped setting: "account-subscribed-resources:{storeId}"
            const string resourcesPrefix = SettingKeys.SubscribedResources + ":";
            // Example: "account-subscribed-resources:s1" gives storeId "s1".
            if (key.StartsWith(resourcesPrefix, StringComparison.Ordinal))
            {
                string storeId = key[resourcesPrefix.Length..];
                if (string.IsNullOrWhiteSpace(storeId))
                {
                    Logger.Instance.Error("[AccountMgmt] Empty store ID passed in: account-subscribed-resources.");
                    return null;
                }
                return GetSubscribedResources(storeId);
            }

            // Edit, remove and enable have no read path, so a get on them returns null and
            // GetSetting reports "not found".
            return key switch
            {
                SettingKeys.StoresList => GetStoresList(),
                SettingKeys.AddStore => GetAddStoreVisibility(),
                _ => null
            };
        }

        /// <summary>
        /// An unrecognised key is echoed back as a Disabled setting rather than rejected.
        /// </summary>
        private SettingData SetSettingInternal(string key, object? value) =>
            key switch
            {
                SettingKeys.AddStore => AddStore(),
                SettingKeys.EditStore => EditStore(value),
                SettingKeys.RemoveStore => RemoveStore(value),
                SettingKeys.EnableStore => EnableStore(value),
                _ => new SettingData
                {
                    SettingKey = key,
                    SettingValue = value,
                    Enabled = EnabledState.Disabled
                }
            };

        private SettingData GetStoresList()
        {
            // Backend failures propagate to GetSetting's catch block and become an error response.
            var stores = _storeOperations.GetStores();
            Logger.Instance.Info($"[AccountMgmt] Fetched stores list.");

            return new SettingData
            {
                SettingKey = SettingKeys.StoresList,
                SettingValue = JsonConvert.SerializeObject(stores),
                Enabled = EnabledState.Enabled
            };
        }

        private SettingData GetAddStoreVisibility()
        {
            // Stays false if the check throws, so a backend failure hides the add entry instead of
            // failing the whole read.
            bool canAdd = false;
            try { canAdd = _storeOperations.CanAddStore(); }
            catch (Exception ex) { Logger.Instance.Error($"[AccountMgmt] CanAddStore failed: {ex}"); }

            Logger.Instance.Info($"[AccountMgmt] Add-store availability: {canAdd}.");

            // Always returned as Enabled; availability is expressed only through Hidden, which is
            // true when adding is not allowed.
            return new SettingData
            {
                SettingKey = SettingKeys.AddStore,
                SettingValue = null,
                Enabled = EnabledState.Enabled,
                Hidden = !canAdd
            };
        }

        private SettingData GetSubscribedResources(string storeId)
        {
            var resources = _storeOperations.GetSubscribedResources(storeId);
            Logger.Instance.Info($"[AccountMgmt] Fetched {resources.Count} subscribed resources for store '{storeId}'.");

            // The key keeps its store suffix so that the host can match the reply to the store it
            // asked about.
            return new SettingData
            {
                SettingKey = $"{SettingKeys.SubscribedResources}:{storeId}",
                SettingValue = JsonConvert.SerializeObject(resources),
                Enabled = EnabledState.Enabled
            };
        }

        private SettingData AddStore()
        {
            // Fire and forget: the caller gets success before the request completes, and failures
            // appear only in the log.
            _ = System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    _storeOperations.AddStore();
                    Logger.Instance.Info("[AccountMgmt] AddStore IPC sent to SSP, closing settings.");
                    var app = Application.Current;
                    // The window is closed only after AddStore returns without throwing.
                    // BeginInvoke moves the close onto the UI thread, because this code runs on a
                    // pool thread.
                    app?.Dispatcher.BeginInvoke(() => app.MainWindow?.Close());
                }
                catch (Exception ex)
                {
                    Logger.Instance.Error($"[AccountMgmt] AddStore IPC failed: {ex.Message}");
                }
            });

            return new SettingData
            {
                SettingKey = SettingKeys.AddStore,
                SettingValue = null,
                Enabled = EnabledState.Enabled
            };
        }

        private SettingData EditStore(object? value)
        {
            // A null or unreadable payload throws here and becomes an InternalError response in
            // SetSetting.
            var store = DeserializeStore(value);
            StoreUpdateResult result = _storeOperations.UpdateStore(store);
            if (result != StoreUpdateResult.Success)
            {
                // Any result other than Success becomes an exception whose ErrorCode is the enum
                // name; NotFound, for example, gives "NotFound".
                throw new InvalidOperationException($"EditStore failed for store '{store.Id}': {result}") { Data = { ["ErrorCode"] = result.ToString() } };
            }

            Logger.Instance.Info($"[AccountMgmt] Store updated: {store.Id}");
            return new SettingData
            {
                SettingKey = SettingKeys.EditStore,
                SettingValue = null,
                Enabled = EnabledState.Enabled,
            };
        }

        private SettingData EnableStore(object? value)
        {
            // Deserialised on the calling thread, so a bad payload fails synchronously before any
            // background work starts.
            var store = DeserializeStore(value);

            _ = System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    // ShowInMenu from the payload carries the requested enabled state.
                    _storeOperations.SetStoreEnabled(store.Id, store.ShowInMenu);
                    Logger.Instance.Info($"[AccountMgmt] Store {store.Id} enabled={store.ShowInMenu}.");
                    // The refresh is requested after the backend call returns, so the host
                    // re-reads a list that already holds the new state.
                    _callbacks.RefreshSetting(SettingKeys.StoresList);
                }
                catch (Exception ex)
                {
                    Logger.Instance.Error($"[AccountMgmt] EnableStore background task failed: {ex.Message}");
                }
            });

            return new SettingData
            {
                SettingKey = SettingKeys.EnableStore,
                SettingValue = null,
                Enabled = EnabledState.Enabled
            };
        }

        private SettingData RemoveStore(object? value)
        {
            // Only Id is used; any other payload fields are ignored.
            var storeId = DeserializeStore(value).Id;

            _ = System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    _storeOperations.RemoveStore(storeId);
                    Logger.Instance.Info($"[AccountMgmt] Store removed: {storeId}");
                }
                catch (Exception ex)
                {
                    Logger.Instance.Error($"[AccountMgmt] RemoveStore background task failed: {ex.Message}");
                }
            });

            return new SettingData
            {
                SettingKey = SettingKeys.RemoveStore,
                SettingValue = null,
                Enabled = EnabledState.Enabled
            };
        }

        /// <summary>
        /// Accepts a JSON string or any object. Non-strings are serialised to JSON and then read
        /// back as a StoreInfo, so a matching anonymous object also works. Missing fields keep
        /// their defaults, for example an empty Id.
        /// </summary>
        private static StoreInfo DeserializeStore(object? value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value), "Store payload is required.");
            }

            var json = value as string ?? JsonConvert.SerializeObject(value);
            // The JSON text "null" deserialises to null, which becomes the ArgumentException here.
            return JsonConvert.DeserializeObject<StoreInfo>(json)
                   ?? throw new ArgumentException("Could not deserialize store payload.", nameof(value));
        }
    }
}
