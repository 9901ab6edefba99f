/*
 * Answers get and set requests for five unrelated keys by sending each key to its own private
 * method. The SSO, usage-statistics and session-resolution keys each build a new handler over the
 * shared GACS client and call Initialize on it. They then read or write through that handler, and
 * a set on them is followed by a new read so the caller gets the value as the handler now holds
 * it. The about and delete-passwords keys store nothing: reading them gives a null value marked
 * supported. Setting the delete-passwords key runs a credential-clearing action instead of storing
 * a value.
 */
using Obrotro.Settings.Common.Models.Responses;
using Obrotro.Settings.EndpointSettingsProvider.Converters;
using Obrotro.Settings.EndpointSettingsProvider.Helpers;
using Obrotro.Settings.EndpointSettingsProvider.SettingHandlers;
using LibGacsClientService.Net;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Obrotro.Settings.EndpointSettingsProvider.SettingsProvider.EndpointSettingsProviders
{
    /// <summary>
    /// Provider for miscellaneous settings that don't belong to specific categories.
    /// Handles individual settings: privacy-send-usage-statistics, auth-sso-entra-id, about, session-resolution, trigger-delete-passwords.
    /// </summary>
    public class MiscellaneousSettingsProvider : IEndpointSettingsProvider
    {
        /// <summary>
        /// Every handler this provider creates uses this client; it is required, so the constructor
        /// throws ArgumentNullException on null.
        /// </summary>
        private readonly IGacsClientService _gacsClientService;
        /// <summary>
        /// One converter instance serves both directions of the session-resolution value: the
        /// handler's option becomes a string on read, and the incoming string becomes an option on
        /// write.
        /// </summary>
        private readonly DpiScalingSettingValueConverter _dpiScalingConverter;

        public MiscellaneousSettingsProvider(IGacsClientService gacsClientService)
        {
            _gacsClientService = gacsClientService ?? throw new ArgumentNullException(nameof(gacsClientService));
            _dpiScalingConverter = new DpiScalingSettingValueConverter();
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "About" is not supported; this list has to stay
        /// in step with GetSupportedKeys and the switches in GetSetting and SetSetting.
        /// </summary>
        public bool SupportsKey(string key)
        {
            // Currently handles the miscellaneous settings we identified
            return key switch
            {
                "about" => true,
                "auth-sso-entra-id" => true,
                "privacy-send-usage-statistics" => true,
                "session-resolution" => true,
                "trigger-delete-passwords" => true,
                _ => false
            };
        }

        public IEnumerable<string> GetSupportedKeys()
        {
            return ["about", "auth-sso-entra-id", "privacy-send-usage-statistics",
                   "session-resolution", "trigger-delete-passwords"];
        }

        /// <summary>
        /// Unknown keys yield null here, whereas SetSetting answers an unknown key with a
        /// not_supported SettingData that echoes the given value.
        /// </summary>
        public SettingData GetSetting(string key)
        {
            return key switch
            {
                "about" => GetAboutNavigationSetting(),
                "auth-sso-entra-id" => GetSSOSetting(),
                "privacy-send-usage-statistics" => GetCEIPSetting(),
                "session-resolution" => GetDPISetting(),
                "trigger-delete-passwords" => GetDeletePasswordsSetting(),
                _ => null
            };
        }

        public SettingData SetSetting(string key, object value)
        {
            switch (key)
            {
                // The about entry has nothing to store, so the value is ignored and the read
                // result is returned.
                case "about":
                    return GetAboutNavigationSetting();
                case "auth-sso-entra-id":
                    SetSSOSetting(value);
                    return GetSSOSetting();
                case "privacy-send-usage-statistics":
                    SetCEIPSetting(value);
                    return GetCEIPSetting();
                case "session-resolution":
                    SetDPISetting(value);
                    return GetDPISetting();
                // Setting this key runs the deletion; the supplied value is ignored and the result
                // carries whether credential clearing got through.
                case "trigger-delete-passwords":
                    return TriggerDeletePasswords();
                default:
                    return new SettingData { SettingKey = key, SettingValue = value, Enabled = EnabledState.not_supported };
            }
        }

        // ===== Individual setting implementations =====

        private SettingData GetAboutNavigationSetting()
        {
            // About is a simple navigation button - always supported, returns empty value
            return new SettingData
            {
                SettingKey = "about",
                SettingValue = null,
                Enabled = EnabledState.supported
            };
        }

        private SettingData GetSSOSetting()
        {
            try
            {
                // The handler is new on every call, so Initialize has to run before each read;
                // exceptions from either step reach the caller.
                var authHandler = new AuthenticationSettingsHandler(_gacsClientService);
                authHandler.Initialize();

                var (isSSOEnabled, isEnabled) = authHandler.GetSSOSetting();

                // The handler's second flag decides supported or not_supported, while the SSO flag
                // itself becomes the value.
                return new SettingData
                {
                    SettingKey = "auth-sso-entra-id",
                    SettingValue = isSSOEnabled,
                    Enabled = isEnabled ? EnabledState.supported : EnabledState.not_supported
                };
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void SetSSOSetting(object value)
        {
            // A null value writes nothing, and SetSetting then just returns the current state.
            if (value == null) return;

            try
            {
                // A bool is used as is; any other value is turned to text and parsed, so "True" or
                // "false" work but "1" or "yes" make bool.Parse throw a FormatException that
                // reaches the caller.
                var boolValue = value is bool ? (bool)value : bool.Parse(value.ToString() ?? "true");

                var authHandler = new AuthenticationSettingsHandler(_gacsClientService);
                authHandler.Initialize();
                authHandler.SetSSOSetting(boolValue);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private SettingData GetCEIPSetting()
        {
            try
            {
                var ceipHandler = new CEIPSettingsHandler(_gacsClientService);
                ceipHandler.Initialize();

                var (isCeipEnabled, isEnabled) = ceipHandler.GetCEIPSetting();

                return new SettingData
                {
                    SettingKey = "privacy-send-usage-statistics",
                    SettingValue = isCeipEnabled,
                    Enabled = isEnabled ? EnabledState.supported : EnabledState.not_supported
                };
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void SetCEIPSetting(object value)
        {
            if (value == null) return;

            try
            {
                // Parsed the same way as the SSO value, so non-boolean text throws here too.
                var boolValue = value is bool ? (bool)value : bool.Parse(value.ToString() ?? "false");

                var ceipHandler = new CEIPSettingsHandler(_gacsClientService);
                ceipHandler.Initialize();
                ceipHandler.RequestCEIPChange(boolValue);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private SettingData GetDPISetting()
        {
            try
            {
                var dpiHandler = new DPISettingsHandler(_gacsClientService);
                dpiHandler.Initialize();

                var (dpiScalingOption, isEnabled) = dpiHandler.GetDPISetting();
                // The handler's scaling option is turned into the string the caller sees, the same
                // form SetDPISetting later converts back.
                var dpiString = _dpiScalingConverter.Convert(dpiScalingOption);

                return new SettingData
                {
                    SettingKey = "session-resolution",
                    SettingValue = dpiString,
                    Enabled = isEnabled ? EnabledState.supported : EnabledState.not_supported
                };
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void SetDPISetting(object value)
        {
            if (value == null) return;

            try
            {
                // Lowercasing makes the incoming text case-insensitive, e.g. "Match-Device"
                // becomes "match-device" before ConvertBack; the fallback string applies only when
                // ToString returns null.
                var dpiString = value.ToString()?.ToLower() ?? "match-device";
                var dpiOption = _dpiScalingConverter.ConvertBack(dpiString);

                var dpiHandler = new DPISettingsHandler(_gacsClientService);
                dpiHandler.Initialize();
                dpiHandler.SetDPISetting(dpiOption);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs two steps in order, each in its own try block so a failure in the first does not
        /// stop the second; only the second step decides the success flag.
        /// </summary>
        private SettingData TriggerDeletePasswords()
        {
            bool success = false;

            try
            {
                // The first step passes a fixed identifier string to a native helper; any
                // exception from it is swallowed.
                NativeHelper.IconItemSelected(new StringBuilder("{A9852000-047D-11DD-95FF-0800200C9A66}+106"));
            }
            catch (Exception)
            {
                // Continue even if this fails
            }

            // Clear credentials via ConnectionManager API
            try
            {
                // Initialize is paired with Uninitialize in the finally block, so the connection
                // manager is shut down even when CreateConnection or ClearAllCredentials throws.
                Obrotro.DeliveryServices.Clients.AuthManager.ConnectionManager.Initialize();
                try
                {
                    var connection = Obrotro.DeliveryServices.Clients.AuthManager.ConnectionManager
                        .CreateConnection("Receiver.ControlPanel");
                    connection.ClearAllCredentials();
                    // Set only after ClearAllCredentials returns without throwing.
                    success = true;
                }
                finally
                {
                    Obrotro.DeliveryServices.Clients.AuthManager.ConnectionManager.Uninitialize();
                }
            }
            catch (Exception)
            {
                // Continue even if credential clearing fails
            }

            // Enabled is supported whatever happened, so callers must read SettingValue to learn
            // whether the clearing worked.
            return new SettingData
            {
                SettingKey = "trigger-delete-passwords",
                SettingValue = success,
                Enabled = EnabledState.supported
            };
        }

        /// <summary>
        /// Reading this key never deletes anything; deletion runs only through SetSetting.
        /// </summary>
        private SettingData GetDeletePasswordsSetting()
        {
            // Trigger-delete-passwords is an action button - always supported, returns empty value
            return new SettingData
            {
                SettingKey = "trigger-delete-passwords",
                SettingValue = null,
                Enabled = EnabledState.supported
            };
        }
    }
}
