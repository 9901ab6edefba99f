/*
 * Exposes auto-update settings through the IEndpointSettingsProvider contract for five keys:
 * GetSetting dispatches reads, and SetSetting handles three writable keys and re-reads after each
 * write so the caller sees the effective state. Update-channel reads and writes first consult GACS
 * when the config-manager feature flag is on; a recognized GACS value pins the channel, disables
 * editing and blocks writes, otherwise the injected channeling config is used. The notify-updates
 * toggle is derived from native updater state, policy owner and storefront presence, and is
 * written both to a GACS user override and to a per-user registry value. Read failures are logged
 * and mapped to fallback SettingData, while trigger failures are rethrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using Newtonsoft.Json;
using LibGacsClientService.Net;
using MeldeTo.CLI;
using QuaveLio.CLI;
using UpdaterServiceUtility.Models;
using Obrotro.Settings.Common.Abstractions.Interfaces;
using Obrotro.Settings.Common.Models.Responses;
using Obrotro.Settings.EndpointSettingsProvider.Helpers;
using Obrotro.Settings.EndpointSettingsProvider.Config;
using Obrotro.Settings.EndpointSettingsProvider.Logging;
using Obrotro.Settings.EndpointSettingsProvider.Converters;

namespace Obrotro.Settings.EndpointSettingsProvider.SettingsProvider.EndpointSettingsProviders
{
    /// <summary>
    /// Provider for auto-update related settings.
    /// Handles the "check for updates for workspace" and "automatically install Workspace updates" settings.
    /// </summary>
    public class AutoUpdateSettingsProvider : IEndpointSettingsProvider
    {
        /// <summary>
        /// Wrapper interface for native functions related to auto updater
        /// </summary>
        private readonly NativeReceiverUpdaterHelper.IAutoUpdateHelper _autoUpdateHelper;

        /// <summary>
        /// Wrapper interface for native functions related to updater stub
        /// </summary>
        private readonly NativeReceiverUpdaterHelper.INativeUpdaterHelperStub _nativeUpdaterHelperStub;

        /// <summary>
        /// GACS client service
        /// </summary>
        private IGacsClientService _gacsClientService;

        /// <summary>
        /// AutoUpdate channeling config
        /// </summary>
        private IAutoUpdateChannelingConfig _autoUpdateChannelingConfig;

        /// <summary>
        /// Converts between update channels and their string values.
        /// </summary>
        private readonly UpdateChannelConverter _updateChannelConverter;

        private const string AUTO_UPDATE_REG = "Software\\Obrotro\\ICA Client\\AutoUpdate";
        private const string AUTO_UPDATE_CHANNEL_VALUE = "GALRIZOAutoUpdateChannel";
        private const string AUTO_UPDATE_USER_POLICY_REG = "Software\\Obrotro\\ICA Client\\AutoUpdate\\User Policy";

        /// <summary>
        /// All four dependencies are required and a null argument throws ArgumentNullException; the
        /// channel converter is created here rather than injected.
        /// </summary>
        public AutoUpdateSettingsProvider(
            NativeReceiverUpdaterHelper.IAutoUpdateHelper autoUpdateHelper,
            NativeReceiverUpdaterHelper.INativeUpdaterHelperStub nativeUpdaterHelperStub,
            IGacsClientService gacsClientService,
            IAutoUpdateChannelingConfig autoUpdateChannelingConfig)
        {
            _autoUpdateHelper = autoUpdateHelper ?? throw new ArgumentNullException(nameof(autoUpdateHelper));
            _nativeUpdaterHelperStub = nativeUpdaterHelperStub ?? throw new ArgumentNullException(nameof(nativeUpdaterHelperStub));
            _gacsClientService = gacsClientService ?? throw new ArgumentNullException(nameof(gacsClientService));
            _autoUpdateChannelingConfig = autoUpdateChannelingConfig ?? throw new ArgumentNullException(nameof(autoUpdateChannelingConfig));
            _updateChannelConverter = new UpdateChannelConverter();
        }

        /// <summary>
        /// Exact, case-sensitive match on the same five keys listed by GetSupportedKeys and
        /// dispatched by GetSetting; adding a key means updating all three members together.
        /// </summary>
        public bool SupportsKey(string key) =>
            key switch
            {
                "workspace-update" => true,
                "trigger-check-for-updates" => true,
                "notify-updates" => true,
                "update-channel" => true,
                "update-channel-config" => true,
                _ => false
            };

        public IEnumerable<string> GetSupportedKeys() =>
            new[] { "workspace-update", "trigger-check-for-updates", "notify-updates", "update-channel", "update-channel-config" };

        /// <summary>
        /// Both "workspace-update" and "trigger-check-for-updates" read the same check-for-updates
        /// state, and the requested key is passed through so the returned SettingKey matches the
        /// request. An unknown key yields null rather than a SettingData.
        /// </summary>
        public SettingData? GetSetting(string key) => key switch
        {
            "workspace-update" => GetCheckForUpdatesSetting(key),
            "trigger-check-for-updates" => GetCheckForUpdatesSetting(key),
            "notify-updates" => GetAutomaticallyInstallUpdatesSetting(),
            "update-channel" => GetUpdateChannelSetting(),
            "update-channel-config" => GetUpdaterChannelConfigSetting(),
            _ => null
        };

        /// <summary>
        /// Only three keys are writable. After a write, the matching getter runs again so the
        /// result shows the effective value; for example, a GACS-pinned channel comes back as the
        /// pinned string with Enabled=false even though the write was ignored. Any other key,
        /// including "workspace-update" and "update-channel-config", writes nothing and echoes the
        /// value with Enabled=false.
        /// </summary>
        public SettingData SetSetting(string key, object value)
        {
            switch (key)
            {
                case "trigger-check-for-updates":
                    return TriggerUpdateDownload(value);
                case "notify-updates":
                    SetAutomaticallyInstallUpdatesSetting(value);
                    return GetAutomaticallyInstallUpdatesSetting();
                case "update-channel":
                    SetUpdateChannelSetting(value);
                    return GetUpdateChannelSetting();
                default:
                    return new SettingData { SettingKey = key, SettingValue = value, Enabled = false };
            }
        }

        /// <summary>
        /// Triggers a fresh update check:
        /// - Admin install  → IAutoUpdateHelper.CheckForUpdates()
        /// - User install   → NativeUpdaterHelper.CopyAUBinariesToTempLoc() →
        ///                    IAutoUpdateHelper.AdminCheckForUpdates(tempLocPath)
        /// </summary>
        private SettingData TriggerUpdateDownload(object value)
        {
            Logger.Instance?.Info($"TriggerUpdateDownload: invoked with value={value}");
            try
            {
                // Only a boxed bool true starts a check; null, false or a string such as "true"
                // returns triggered=false. Every result carries its outcome as a JSON string in
                // SettingValue with Enabled=true.
                if (value is not bool trigger || !trigger)
                {
                    Logger.Instance?.Info("TriggerUpdateDownload: skipped — value is not true");
                    return new SettingData { SettingKey = "trigger-check-for-updates", SettingValue = JsonConvert.SerializeObject(new { triggered = false, reason = "Value not true" }), Enabled = true };
                }

                // The native stub's install-type answer picks the path: admin installs check
                // directly, user installs first copy the updater binaries to a temporary location.
                bool isAdminInstall = _nativeUpdaterHelperStub.IsPreviousAdminInstall();
                Logger.Instance?.Info($"TriggerUpdateDownload: IsPreviousAdminInstall={isAdminInstall}");

                if (isAdminInstall)
                {
                    Logger.Instance?.Info("TriggerUpdateDownload: admin install path — calling CheckForUpdates");
                    // The exit code from CheckForUpdates is passed back unchanged in the JSON as
                    // exitCode.
                    uint adminResult = _autoUpdateHelper.CheckForUpdates();
                    Logger.Instance?.Info($"TriggerUpdateDownload: CheckForUpdates returned exitCode={adminResult}");
                    return new SettingData { SettingKey = "trigger-check-for-updates", SettingValue = JsonConvert.SerializeObject(new { triggered = true, isAdminInstall = true, exitCode = adminResult }), Enabled = true };
                }

                Logger.Instance?.Info("TriggerUpdateDownload: user install path — copying AU binaries to temp");
                // Buffer that the native copy call fills with the temporary path; its capacity of
                // 260 characters bounds the path it can write.
                StringBuilder tempLocPath = new StringBuilder(string.Empty, 260);
                // A nonzero return means the copy failed, so the updater is not started and the
                // JSON reports triggered=false.
                if (_nativeUpdaterHelperStub.CopyAUBinariesToTempLoc(tempLocPath) != 0)
                {
                    Logger.Instance?.Error("TriggerUpdateDownload: copying AU binaries to temp failed — updater not started");
                    return new SettingData { SettingKey = "trigger-check-for-updates", SettingValue = JsonConvert.SerializeObject(new { triggered = false, isAdminInstall = false, reason = "Copying the updater failed" }), Enabled = true };
                }
                Logger.Instance?.Info($"TriggerUpdateDownload: tempLocPath='{tempLocPath}' — calling AdminCheckForUpdates");
                // The call's result, if any, is not captured, so the JSON for this path reports
                // triggered=true without an exit code.
                _autoUpdateHelper.AdminCheckForUpdates(tempLocPath.ToString());
                Logger.Instance?.Info("TriggerUpdateDownload: AdminCheckForUpdates returned");
                return new SettingData { SettingKey = "trigger-check-for-updates", SettingValue = JsonConvert.SerializeObject(new { triggered = true, isAdminInstall = false }), Enabled = true };
            }
            catch (Exception ex)
            {
                // Unlike the getters, exceptions here are logged and rethrown, so the SetSetting
                // caller sees the failure instead of a fallback value.
                Logger.Instance?.Error("TriggerUpdateDownload: exception — " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Retrieves the setting value for CheckForUpdatesSetting
        /// </summary>
        /// <returns>SettingData with CheckForUpdates setting</returns>
        private SettingData GetCheckForUpdatesSetting(string settingKey)
        {
            try
            {
                // Queried with the same arguments as in GetAutomaticallyInstallUpdatesSetting, so
                // both settings read one consistent native state.
                AUTOUPDATE_STATE state = NativeReceiverUpdaterHelper.NativeUpdaterHelper.GetAutoUpdateState(IntPtr.Zero, -1, 0);
                Logger.Instance?.Info($"GetCheckForUpdatesSetting: state={state}");

                // Three states count as enabled: AUTO_ENABLED, MANUAL_ENABLED and NOT_CONFIGURED;
                // any other state gives false. SettingValue stays null, so Enabled is the only
                // information returned.
                bool enabled = state == AUTOUPDATE_STATE.AUTO_ENABLED ||
                               state == AUTOUPDATE_STATE.MANUAL_ENABLED ||
                               state == AUTOUPDATE_STATE.NOT_CONFIGURED;
                Logger.Instance?.Info($"GetCheckForUpdatesSetting: enabled={enabled}");

                return new SettingData
                {
                    SettingKey = settingKey,
                    SettingValue = null,
                    Enabled = enabled
                };
            }
            catch (Exception ex)
            {
                // On any exception the setting is reported as enabled, keeping the
                // check-for-updates option available when the native query fails.
                Logger.Instance?.Error("GetCheckForUpdatesSetting: exception — " + ex.Message + Environment.NewLine + ex.StackTrace);
                return new SettingData
                {
                    SettingKey = settingKey,
                    SettingValue = null,
                    Enabled = true
                };
            }
        }

        /// <summary>
        /// Retrieves the setting value for NotifyUpdates
        /// </summary>
        /// <returns>SettingData with NotifyUpdates setting</returns>
        private SettingData GetAutomaticallyInstallUpdatesSetting()
        {
            try
            {
                AUTOUPDATE_STATE state = NativeReceiverUpdaterHelper.NativeUpdaterHelper.GetAutoUpdateState(IntPtr.Zero, -1, 0);
                AUTOUPADTE_POLICY_OWNER policyOwner = NativeReceiverUpdaterHelper.NativeUpdaterHelper.GetAutoUpdatePolicyOwner();
                Logger.Instance?.Info($"GetNotifyUpdatesSetting: state={state}, policyOwner={policyOwner}");

                // Every state except MANUAL_ENABLED counts as notify-on, including NOT_CONFIGURED;
                // for example AUTO_ENABLED gives true and MANUAL_ENABLED gives false.
                bool notifyEnabled = state != AUTOUPDATE_STATE.MANUAL_ENABLED;
                Logger.Instance?.Info($"GetNotifyUpdatesSetting: notifyEnabled={notifyEnabled} (state={state}, policyOwner={policyOwner})");

                // Check if a Store is added before the toggle can be modified by the user
                StringBuilder primaryUrl = new StringBuilder(string.Empty, 256);
                StringBuilder storeName = new StringBuilder(string.Empty, 256);
                // A return of 0 means a primary storefront was found; both buffers are allocated
                // with 256 characters and that same size is passed to the native call.
                bool isStoreAdded = NativeReceiverUpdaterHelper.NativeUpdaterHelper.GetPrimaryStorefrontInfo(primaryUrl, 256, storeName, 256) == 0;
                Logger.Instance?.Info($"GetNotifyUpdatesSetting: isStoreAdded={isStoreAdded}");

                bool isModifiable;
                // An ADMIN or COMMAND_LINE policy owner locks the toggle regardless of whether a
                // store is added.
                if (policyOwner == AUTOUPADTE_POLICY_OWNER.ADMIN || policyOwner == AUTOUPADTE_POLICY_OWNER.COMMAND_LINE)
                {
                    isModifiable = false;
                    Logger.Instance?.Info($"GetNotifyUpdatesSetting: isModifiable=false (locked by {policyOwner})");
                }
                else if (policyOwner == AUTOUPADTE_POLICY_OWNER.SHARED_CONFIG)
                {
                    // Defaults to overridable, so it stays true when the feature flag is off or
                    // the GACS call fails.
                    bool userOverride = true;
                    bool isConfigManagerOn = GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager();
                    Logger.Instance?.Info($"GetNotifyUpdatesSetting: SHARED_CONFIG - IsEnabledLdFeatureConfigManager={isConfigManagerOn}");
                    if (isConfigManagerOn)
                    {
                        GacsAreSettingsOverridableResultCLI result = _gacsClientService.AreSettingsOverridableForCategory("ICA Client", null);
                        Logger.Instance?.Info($"GetNotifyUpdatesSetting: AreSettingsOverridableForCategory IsSuccess={result.IsSuccess}, value={result.SettingValue?.Value}");
                        // On success the GACS answer replaces the default; SettingValue is read
                        // without a null check.
                        if (result.IsSuccess) userOverride = result.SettingValue.Value;
                        else Logger.Instance?.Info("GetNotifyUpdatesSetting: GACS call failed, defaulting userOverride=true");
                    }
                    // Both conditions are required; for example, a store that is added while GACS
                    // reports the category as not overridable gives isModifiable=false.
                    isModifiable = isStoreAdded && userOverride;
                    Logger.Instance?.Info($"GetNotifyUpdatesSetting: isModifiable={isModifiable} (SHARED_CONFIG, isStoreAdded={isStoreAdded}, userOverride={userOverride})");
                }
                else
                {
                    // Any other policy owner makes the toggle editable exactly when a storefront
                    // is added.
                    isModifiable = isStoreAdded;
                    Logger.Instance?.Info($"GetNotifyUpdatesSetting: isModifiable={isModifiable} ({policyOwner}, isStoreAdded={isStoreAdded})");
                }

                Logger.Instance?.Info($"GetNotifyUpdatesSetting: returning notifyEnabled={notifyEnabled}, isModifiable={isModifiable}");
                return new SettingData
                {
                    SettingKey = "notify-updates",
                    SettingValue = notifyEnabled,
                    Enabled = isModifiable
                };
            }
            catch (Exception ex)
            {
                // On any exception the toggle is reported as on but locked (SettingValue=true,
                // Enabled=false).
                Logger.Instance?.Error("GetNotifyUpdatesSetting: exception - " + ex.Message + Environment.NewLine + ex.StackTrace);
                return new SettingData
                {
                    SettingKey = "notify-updates",
                    SettingValue = true,
                    Enabled = false
                };
            }
        }

        private SettingData GetUpdaterChannelConfigSetting()
        {
            try
            {
                // The integer is returned unchanged as SettingValue; on exception the fallback is
                // 0 with Enabled=false.
                int channelsConfig = GALRIZOPlatformHelper.GetAutoUpdateChannelsConfig();
                Logger.Instance?.Info($"GetUpdaterChannelConfigSetting: channelsConfig={channelsConfig}");
                return new SettingData { SettingKey = "update-channel-config", SettingValue = channelsConfig, Enabled = true };
            }
            catch (Exception ex)
            {
                Logger.Instance?.Error("GetUpdaterChannelConfigSetting: exception — " + ex.Message + Environment.NewLine + ex.StackTrace);
                return new SettingData { SettingKey = "update-channel-config", SettingValue = 0, Enabled = false };
            }
        }

        /// <summary>
        /// Precedence is GACS pin first, then the configured channel; a pinned value is returned
        /// with Enabled=false so the UI cannot change it, and the configured value with
        /// Enabled=true.
        /// </summary>
        private SettingData GetUpdateChannelSetting()
        {
            try
            {
                // GACS admin policy takes precedence and forces a specific channel.
                if (TryGetGacsUpdateChannel(out UpdateChannel gacsChannel, out string rawValue))
                {
                    string gacsChannelString = _updateChannelConverter.Convert(gacsChannel);
                    Logger.Instance?.Info($"GetUpdateChannelSetting: returning GACS-pinned channel '{gacsChannelString}' (Id={(int)gacsChannel}, raw='{rawValue}') with Enabled=false.");
                    return new SettingData { SettingKey = "update-channel", SettingValue = gacsChannelString, Enabled = false };
                }

                // The stored integer is cast straight to UpdateChannel before conversion; the cast
                // itself does not check that the number is a defined member.
                int autoUpdateChannel = _autoUpdateChannelingConfig.GetConfiguredAutoUpdateChannel();
                Logger.Instance?.Info($"GetUpdateChannelSetting: no GACS override; raw channel={autoUpdateChannel}");
                string channelString = _updateChannelConverter.Convert((UpdateChannel)autoUpdateChannel);
                Logger.Instance?.Info($"GetUpdateChannelSetting: channelString='{channelString}'");
                return new SettingData { SettingKey = "update-channel", SettingValue = channelString, Enabled = true };
            }
            catch (Exception ex)
            {
                Logger.Instance?.Error("GetUpdateChannelSetting: exception — " + ex.Message + Environment.NewLine + ex.StackTrace);
                // Any exception falls back to the PROD channel string with editing disabled.
                return new SettingData { SettingKey = "update-channel", SettingValue = _updateChannelConverter.Convert(UpdateChannel.PROD), Enabled = false };
            }
        }

        /// <summary>
        /// Reads the (possibly-locked) update channel value from GACS admin policy.
        /// Hive:<c>ICA Client</c>, Category:<c>autoUpdate</c>, Attribute:<c>autoUpdateChannel</c>.
        /// </summary>
        /// <param name="channel">When this method returns true, the parsed channel.</param>
        /// <param name="rawValue">When this method returns true, the raw string stored in GACS (e.g. "release", "beta").</param>
        /// <returns>True if a recognized value was found in GACS; false in all other cases.</returns>
        private bool TryGetGacsUpdateChannel(out UpdateChannel channel, out string rawValue)
        {
            // Out values are assigned up front so every false return, including the exception
            // path, leaves channel=PROD and rawValue empty unless set later.
            channel = UpdateChannel.PROD;
            rawValue = string.Empty;

            Logger.Instance?.Info("TryGetGacsUpdateChannel: attempting to read GACS 'ICA Client / autoUpdate / autoUpdateChannel'.");

            try
            {
                // With the feature flag off, GACS is never called and the caller falls back to its
                // non-GACS source.
                if (!GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager())
                {
                    Logger.Instance?.Info("TryGetGacsUpdateChannel: LD feature flag IsEnabledLdFeatureConfigManager is OFF; skipping GACS read.");
                    return false;
                }

                Logger.Instance?.Info("TryGetGacsUpdateChannel: LD feature flag IsEnabledLdFeatureConfigManager is ON; calling GACS GetStringSettingAttribute.");

                GacsGetSettingResultCLI<string> result = _gacsClientService.GetStringSettingAttribute(
                    "ICA Client", "autoUpdate", "autoUpdateChannel", null);

                // A null result, a failed read, an empty value and an unrecognized value are all
                // reported the same way: false, meaning no pin.
                if (result == null)
                {
                    Logger.Instance?.Info("TryGetGacsUpdateChannel: GACS GetStringSettingAttribute returned null result; treating as NOT FOUND.");
                    return false;
                }

                if (!result.IsSuccess)
                {
                    if (result.Error != null)
                    {
                        Logger.Instance?.Info($"TryGetGacsUpdateChannel: GACS read FAILED. Code={result.Error.Code}, Description={result.Error.Description ?? "Unknown error"}. Treating as NOT FOUND.");
                    }
                    else
                    {
                        Logger.Instance?.Info("TryGetGacsUpdateChannel: GACS read reported failure with no error detail. Treating as NOT FOUND.");
                    }
                    return false;
                }

                string? value = result.SettingValue?.Value;
                if (string.IsNullOrEmpty(value))
                {
                    Logger.Instance?.Info("TryGetGacsUpdateChannel: GACS returned success but SettingValue is null/empty; treating as NOT FOUND.");
                    return false;
                }

                Logger.Instance?.Info($"TryGetGacsUpdateChannel: GACS autoUpdateChannel FOUND with raw value '{value}'.");
                // rawValue is assigned before conversion, so when the value is not recognized the
                // method returns false while rawValue still holds the GACS string.
                rawValue = value;

                // Only values the converter accepts pin the channel; anything else is logged and
                // ignored so the configured channel applies.
                if (!UpdateChannelConverter.TryConvertGacsToUpdateChannel(value, out channel))
                {
                    Logger.Instance?.Info($"TryGetGacsUpdateChannel: value '{value}' is NOT RECOGNISED (expected 'release' or 'beta'); ignoring.");
                    return false;
                }

                Logger.Instance?.Info($"TryGetGacsUpdateChannel: mapped GACS '{value}' -> UpdateChannel.{channel} (Id={(int)channel}).");
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are swallowed as "not found", so reads fall back to the configured
                // channel and writes are no longer blocked.
                Logger.Instance?.Error($"TryGetGacsUpdateChannel: EXCEPTION — {ex}");
                return false;
            }
        }

        /// <summary>
        /// Writes the notify-updates choice to the GACS user override when the feature flag is on,
        /// and always to the per-user registry policy key; a null value writes nothing.
        /// </summary>
        private void SetAutomaticallyInstallUpdatesSetting(object value)
        {
            if (value is null)
            {
                Logger.Instance?.Info("SetNotifyUpdatesSetting: skipped — value is null");
                return;
            }

            try
            {
                // A boxed bool is used as is; anything else is parsed from its ToString text, so
                // "false" or "False" gives false, while text such as "yes" throws and is caught
                // below with nothing written. A null ToString result is treated as "true".
                bool boolValue = value as bool? ?? bool.Parse(value.ToString() ?? "true");
                // The registry stores the choice as the string "True" or "False", not as a DWORD.
                string strValue = boolValue ? "True" : "False";
                Logger.Instance?.Info($"SetNotifyUpdatesSetting: boolValue={boolValue}");

                bool configManagerOn = GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager();
                Logger.Instance?.Info($"SetNotifyUpdatesSetting: IsEnabledLdFeatureConfigManager={configManagerOn}");
                if (configManagerOn)
                {
                    ICtxErrorCLI? error = null;
                    // The GACS write comes before the registry write; any error it reports is only
                    // logged and does not stop the registry update.
                    _gacsClientService.SetUserOverrideBool("ICA Client\\autoUpdate", "enable", boolValue, null, ref error);
                    Logger.Instance?.Info($"SetNotifyUpdatesSetting: GACS SetUserOverrideBool called, error={error}");
                }

                // CreateSubKey opens the per-user key writable, creating it if absent; a null key
                // is logged as a warning instead of throwing.
                using (var key = Registry.CurrentUser.CreateSubKey(AUTO_UPDATE_USER_POLICY_REG, true))
                {
                    if (key is not null)
                    {
                        key.SetValue("Enable", strValue, RegistryValueKind.String);
                        Logger.Instance?.Info($"SetNotifyUpdatesSetting: registry '{AUTO_UPDATE_USER_POLICY_REG}\\Enable' set to '{strValue}'");
                    }
                    else
                    {
                        Logger.Instance?.Warning($"SetNotifyUpdatesSetting: could not open/create registry key '{AUTO_UPDATE_USER_POLICY_REG}'");
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed; SetSetting still re-reads the setting and
                // returns the current state.
                Logger.Instance?.Error("SetNotifyUpdatesSetting: exception — " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Saves a new update channel unless GACS pins one; a null value, a pinned channel or a
        /// conversion failure leaves the stored channel unchanged.
        /// </summary>
        private void SetUpdateChannelSetting(object value)
        {
            if (value is null)
            {
                Logger.Instance?.Info("SetUpdateChannelSetting: skipped — value is null");
                return;
            }

            try
            {
                // Refuse to overwrite the channel when GACS admin policy has it locked.
                if (TryGetGacsUpdateChannel(out UpdateChannel lockedChannel, out string lockedRawValue))
                {
                    Logger.Instance?.Info($"SetUpdateChannelSetting: BLOCKED - GACS admin policy pins channel to '{_updateChannelConverter.Convert(lockedChannel)}' (raw='{lockedRawValue}'); ignoring incoming value '{value}'.");
                    return;
                }

                // A null ToString result falls back to "release".
                string stringValue = value.ToString() ?? "release";
                Logger.Instance?.Info($"SetUpdateChannelSetting: strValue='{stringValue}'");

                // The incoming string is mapped back to an UpdateChannel; an exception thrown here
                // is caught below and nothing is saved.
                UpdateChannel channelValue = _updateChannelConverter.ConvertBack(stringValue);
                Logger.Instance?.Info($"SetUpdateChannelSetting: converted to channel={channelValue}");

                // The channel is persisted as its integer value, the same form
                // GetUpdateChannelSetting reads back and casts.
                _autoUpdateChannelingConfig.SaveAutoUpdateChannel((int)channelValue);
                Logger.Instance?.Info($"SetUpdateChannelSetting: SaveAutoUpdateChannel({(int)channelValue}) completed");
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so SetSetting's re-read returns whatever
                // channel remains stored.
                Logger.Instance?.Error("SetUpdateChannelSetting: exception — " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
    }
}
