using System.Runtime.Versioning;
using Obrotro.Settings.Common.Models.Responses;
using Obrotro.Settings.Common.Services;
using Obrotro.Settings.Common.SettingsProvider;
using Obrotro.Settings.EndpointSettingsProvider.Config;
using Obrotro.Settings.EndpointSettingsProvider.Logging;
using Obrotro.Settings.EndpointSettingsProvider.SettingsProvider.EndpointSettingsProviders;
using LibGacsClientService.Net;
using NativeReceiverUpdaterHelper;

namespace Obrotro.Settings.EndpointSettingsProvider.SettingsProvider
{
    [SupportedOSPlatform("windows")]
    public class EndpointSettingsProvider : ISettingsProvider
    {
        private const string WindowTitle = "Obrotro Workspace app settings";

        private readonly List<IEndpointSettingsProvider> _endPointSettingProviders;
        private readonly IHiddenSettingsProvider _hiddenSettingsProvider;

        /// <summary>
        /// The logger is assigned before any other step, so everything later in this constructor
        /// runs with it set.
        /// </summary>
        public EndpointSettingsProvider(ISettingsHelperServicesFactory settingsHelperServicesFactory)
        {
            // Set the static logger instance for the provider.
            Logger.Instance = settingsHelperServicesFactory.GetLogger(nameof(EndpointSettingsProvider));

            settingsHelperServicesFactory.SetWindowTitle(WindowTitle);

            // The client service is initialized and the feature flag stub set before
            // SharedService() is fetched and shared by all providers.
            SettingsBootstrapper.InitializeGacsClientService();
            SettingsBootstrapper.SetFeatureFlagStub();

            var gacsService = GacsClientService.SharedService();
            var uiDialogService = settingsHelperServicesFactory.CreateUIDialogService();

            _hiddenSettingsProvider = new HiddenSettingsProvider(gacsService);

            // Resolves to ICAClient\APPSRV.INI under the user's roaming application data folder.
            // Only the keyboard provider uses this path.
            var appSrvIniPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "ICAClient",
                "APPSRV.INI");

            // Order matters: get and set use the first provider whose SupportsKey matches, so a
            // key claimed by two providers is always served by the earlier one.
            _endPointSettingProviders =
            [
                new KeyboardSettingsProvider(gacsService, appSrvIniPath, null),
                new ShortcutSettingsProvider(gacsService, null),
                new SessionReconnectSettingsProvider(gacsService, null),
                new FileDownloadSettingsProvider(gacsService, uiDialogService),
                new MiscellaneousSettingsProvider(gacsService),
                new AutoUpdateSettingsProvider(new AutoUpdateHelper(), new NativeUpdaterHelperStub(), gacsService, new AutoUpdateChannelingConfig())

                // All the endpoint setting providers (in the EndpointSettingsProviders folder)
                // should be added in the same pattern as ShortcutSettingsProvider
            ];
        }

        /// <summary>
        /// Constructor for testing purposes - allows dependency injection
        /// </summary>
        public EndpointSettingsProvider(
            IGacsClientService gacsClientService,
            IHiddenSettingsProvider hiddenSettingsProvider,
            IAutoUpdateHelper? autoUpdateHelper,
            INativeUpdaterHelperStub? nativeUpdaterHelperStub,
            IUIDialogService? uiDialogService)
        {
            // uiDialogService is not checked and may reach FileDownloadSettingsProvider as null.
            _ = gacsClientService ?? throw new ArgumentNullException(nameof(gacsClientService));
            _ = hiddenSettingsProvider ?? throw new ArgumentNullException(nameof(hiddenSettingsProvider));
            _ = autoUpdateHelper ?? throw new ArgumentNullException(nameof(autoUpdateHelper));
            _ = nativeUpdaterHelperStub ?? throw new ArgumentNullException(nameof(nativeUpdaterHelperStub));

            _hiddenSettingsProvider = hiddenSettingsProvider;

            var appSrvIniPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "ICAClient",
                "APPSRV.INI");

            // Keep this list in the same order as the other constructor so both resolve shared
            // keys the same way.
            _endPointSettingProviders =
            [
                new KeyboardSettingsProvider(gacsClientService, appSrvIniPath, null),
                new ShortcutSettingsProvider(gacsClientService, null),
                new SessionReconnectSettingsProvider(gacsClientService, null),
                new FileDownloadSettingsProvider(gacsClientService, uiDialogService),
                new MiscellaneousSettingsProvider(gacsClientService),
                new AutoUpdateSettingsProvider(autoUpdateHelper, nativeUpdaterHelperStub, gacsClientService, new AutoUpdateChannelingConfig())

                // All the endpoint setting providers (in the EndpointSettingsProviders folder)
                // should be added in the same pattern as ShortcutSettingsProvider
            ];
        }

        public SettingResponse GetSetting(string key)
        {
            // This method never throws. Not-found and failure both return Status 1 with null Data
            // and differ only in Message.
            try
            {
                var result = GetSettingInternal(key);
                if (result != null)
                {
                    // Hidden is set from the hidden-settings provider on every read, so whatever
                    // the endpoint provider put there is replaced.
                    result.Hidden = _hiddenSettingsProvider.IsSettingHidden(key);
                    return new SettingResponse
                    {
                        Status = 0,
                        Message = "Setting retrieved successfully",
                        Data = result
                    };
                }
                else
                {
                    return new SettingResponse
                    {
                        Status = 1,
                        Message = $"Setting '{key}' not found",
                        Data = null
                    };
                }
            }
            catch (Exception ex)
            {
                return new SettingResponse
                {
                    Status = 1,
                    Message = $"Error retrieving setting '{key}': {ex.Message}",
                    Data = null
                };
            }
        }

        public SettingResponse SetSetting(string key, object value)
        {
            // As with GetSetting, exceptions from the provider become Status 1 responses instead
            // of propagating.
            try
            {
                var result = SetSettingInternal(key, value);

                if (result == null)
                {
                    return new SettingResponse
                    {
                        Status = 1,
                        Message = $"Setting '{key}' not found",
                        Data = null
                    };
                }

                // Hidden is set only after a write that returned data, so a rejected key never
                // reaches the hidden-settings lookup.
                result.Hidden = _hiddenSettingsProvider.IsSettingHidden(key);
                return new SettingResponse
                {
                    Status = 0,
                    Message = "Setting saved successfully",
                    Data = result
                };
            }
            catch (Exception ex)
            {
                return new SettingResponse
                {
                    Status = 1,
                    Message = $"Error setting '{key}': {ex.Message}",
                    Data = null
                };
            }
        }

        /// <summary>
        /// Gets setting data for the specified key. 
        /// Setting data contains the metadata about the setting (key, userfriendlyKey, etc). 
        /// To be used internally within the provider
        /// </summary>
        /// <param name="key">The setting key to retrieve.</param>
        /// <returns>Setting data or null if not found.</returns>
        private SettingData? GetSettingInternal(string key)
        {
            // Iterate through all IEndpointSettingsProvider instances and call their GetSetting method to gather results
            foreach (var settingProvider in _endPointSettingProviders)
            {
                // The first match returns at once; later providers are never asked, even if the
                // result is null.
                if (settingProvider.SupportsKey(key))
                {
                    return settingProvider.GetSetting(key);
                }
            }
            // No provider claimed the key; GetSetting and SetSetting turn this null into a Status
            // 1 "not found" response.
            return null;
        }

        /// <summary>
        /// Sets the specified setting key to the given value. 
        /// To be used internally within the provider.
        /// </summary>
        /// <param name="key">The setting key to set.</param>
        /// <param name="value">The value to set for the setting.</param>
        /// <returns>Setting data or null if not found.</returns>
        private SettingData? SetSettingInternal(string key, object value)
        {
            // Iterate through all IEndpointSettingsProvider instances and call their SetSetting method to set the value
            foreach (var settingProvider in _endPointSettingProviders)
            {
                if (settingProvider.SupportsKey(key))
                {
                    return settingProvider.SetSetting(key, value);
                }
            }
            return null;
        }

        /// <summary>
        /// Checks if a setting with the specified key is supported by this endpoint settings provider.
        /// </summary>
        /// <param name="key">The setting key to check.</param>
        /// <returns>True if the setting is supported, false otherwise.</returns>
        public bool SupportsSetting(string key)
        {
            // This returns true exactly when GetSettingInternal would find a provider for the key.
            return _endPointSettingProviders.Any(settingProvider => settingProvider.SupportsKey(key));
        }

        /// <summary>
        /// Gets a collection of all supported setting keys by this provider.
        /// </summary>
        /// <returns>Collection of supported setting keys.</returns>
        public IEnumerable<string> GetSupportedSettingKeys()
        {
            // Distinct lists a key once even when several providers report it, although only the
            // first of them handles it.
            return _endPointSettingProviders
                .SelectMany(settingProvider => settingProvider.GetSupportedKeys())
                .Distinct();
        }
    }
}
