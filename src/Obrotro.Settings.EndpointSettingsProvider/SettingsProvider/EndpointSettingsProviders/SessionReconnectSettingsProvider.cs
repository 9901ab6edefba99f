/*
 * Maps six reconnect keys onto string values in the registry, plus a GACS integer when the
 * platform feature flag is on. Two keys are plain booleans stored as "true" or "false", read from
 * HKCU first and then HKLM, and written only to HKCU. The four reconnect-on-* keys share one
 * integer bitmask: GetReconnectModeValue resolves the mask and a lock flag, each getter tests one
 * bit, and each setter reads the whole mask, changes its own bit and writes it back through
 * SetReconnectModeValue. Every set is followed by a get, so the response shows the value the
 * precedence rules now give, which may differ from the one sent.
 */
using Obrotro.Settings.Common.Models.Responses;
using Obrotro.Settings.EndpointSettingsProvider.Helpers;
using MeldeTo.CLI;
using LibGacsClientService.Net;
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace Obrotro.Settings.EndpointSettingsProvider.SettingsProvider.EndpointSettingsProviders
{
    /// <summary>
    /// Provider for Session Reconnect settings.
    ///
    /// The reconnect mode is read in this order: GACS (when GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager()
    /// is true), the WSCReconnectMode policy, the user value (HKCU), then the machine value (HKLM).
    /// A GACS value that is not overridable, or a policy value, makes this provider return
    /// Enabled = not_supported on the four reconnect-on-* checkboxes, so the UI can grey them out.
    /// SetReconnectModeValue writes the user's value (HKCU, and GACS when enabled). `session-reconnect`
    /// and `session-reconnect-to` are NOT covered by the policy and remain fully overridable.
    /// </summary>
    public class SessionReconnectSettingsProvider : IEndpointSettingsProvider
    {
        /// <summary>
        /// Used only when reading and writing the reconnect mode mask.
        /// </summary>
        private readonly IGacsClientService _gacsClientService;
        /// <summary>
        /// All registry access goes through this helper; a caller may pass one in, otherwise the
        /// constructor creates a default instance.
        /// </summary>
        private readonly RegistryHelper _registryHelper;

        /// <summary>
        /// The same subkey path is read under both HKCU and HKLM; the value name picks the setting.
        /// </summary>
        private const string DAZZLE_SUBKEY = @"Software\Obrotro\Dazzle";
        /// <summary>
        /// Read only under HKLM and only for WSCReconnectMode, the value that locks the four
        /// reconnect-on-* checkboxes.
        /// </summary>
        private const string DAZZLE_POLICY_SUBKEY = @"Software\Policies\Obrotro\Dazzle";

        // Reconnect mode bitmask values
        private const int RECONNECT_ON_LAUNCH = 0x1;
        /// <summary>
        /// Each flag, together with RECONNECT_ON_LAUNCH above, takes its own bit so they combine,
        /// e.g. 0x1 | 0x4 = 5 means reconnect on launch and on receiver open.
        /// </summary>
        private const int RECONNECT_ON_REFRESH = 0x2;
        private const int RECONNECT_ON_RECEIVER_OPEN = 0x4;
        private const int RECONNECT_ON_WINDOWS_LOGON = 0x8;

        public SessionReconnectSettingsProvider(IGacsClientService gacsClientService, RegistryHelper registryHelper = null)
        {
            _gacsClientService = gacsClientService ?? throw new ArgumentNullException(nameof(gacsClientService));
            // With no helper passed in, a new default RegistryHelper is created.
            _registryHelper = registryHelper ?? new RegistryHelper();
        }

        /// <summary>
        /// Matching is exact and case-sensitive; this list has to stay in step with
        /// GetSupportedKeys, GetSetting and SetSetting.
        /// </summary>
        public bool SupportsKey(string key)
        {
            return key switch
            {
                "session-reconnect" => true,
                "session-reconnect-to" => true,
                "reconnect-on-app-desktop" => true,
                "reconnect-on-workspace-refresh" => true,
                "reconnect-on-workspace-login" => true,
                "reconnect-on-windows-login" => true,
                _ => false
            };
        }

        public IEnumerable<string> GetSupportedKeys()
        {
            return new[]
            {
                "session-reconnect",
                "session-reconnect-to",
                "reconnect-on-app-desktop",
                "reconnect-on-workspace-refresh",
                "reconnect-on-workspace-login",
                "reconnect-on-windows-login"
            };
        }

        public SettingData GetSetting(string key)
        {
            // Unknown keys yield null here, whereas SetSetting returns a not_supported SettingData
            // for them.
            return key switch
            {
                "session-reconnect" => GetSessionReconnectSetting(),
                "session-reconnect-to" => GetSessionReconnectToSetting(),
                "reconnect-on-app-desktop" => GetReconnectOnAppDesktopSetting(),
                "reconnect-on-workspace-refresh" => GetReconnectOnWorkspaceRefreshSetting(),
                "reconnect-on-workspace-login" => GetReconnectOnWorkspaceLoginSetting(),
                "reconnect-on-windows-login" => GetReconnectOnWindowsLoginSetting(),
                _ => null
            };
        }

        /// <summary>
        /// Each case writes and then reads back, so when a higher-priority source overrides the
        /// user value the response shows the value in effect rather than the one sent.
        /// </summary>
        public SettingData SetSetting(string key, object value)
        {
            switch (key)
            {
                case "session-reconnect":
                    SetSessionReconnectSetting(value);
                    return GetSessionReconnectSetting();
                case "session-reconnect-to":
                    SetSessionReconnectToSetting(value);
                    return GetSessionReconnectToSetting();
                case "reconnect-on-app-desktop":
                    SetReconnectOnAppDesktopSetting(value);
                    return GetReconnectOnAppDesktopSetting();
                case "reconnect-on-workspace-refresh":
                    SetReconnectOnWorkspaceRefreshSetting(value);
                    return GetReconnectOnWorkspaceRefreshSetting();
                case "reconnect-on-workspace-login":
                    SetReconnectOnWorkspaceLoginSetting(value);
                    return GetReconnectOnWorkspaceLoginSetting();
                case "reconnect-on-windows-login":
                    SetReconnectOnWindowsLoginSetting(value);
                    return GetReconnectOnWindowsLoginSetting();
                default:
                    return new SettingData { SettingKey = key, SettingValue = value, Enabled = EnabledState.not_supported };
            }
        }

        // ===== GET Methods =====

        private SettingData GetSessionReconnectSetting()
        {
            // Stays false when neither hive has a non-empty WSCSupported value.
            bool value = false;

            try
            {
                // Check user protocol value first
                bool userValueFound = false;
                string userValue = _registryHelper.GetRegistryValue(
                    Registry.CurrentUser, DAZZLE_SUBKEY, "WSCSupported");

                if (!string.IsNullOrEmpty(userValue))
                {
                    // Only a case-insensitive "true" counts as on; any other non-empty text such
                    // as "1" reads as false and still stops the HKLM fallback.
                    value = userValue.Equals("true", StringComparison.OrdinalIgnoreCase);
                    userValueFound = true;
                }

                // If user value not found, check machine protocol (read-only at user mode)
                if (!userValueFound)
                {
                    string machineValue = _registryHelper.GetRegistryValue(
                        Registry.LocalMachine, DAZZLE_SUBKEY, "WSCSupported");

                    if (!string.IsNullOrEmpty(machineValue))
                    {
                        value = machineValue.Equals("true", StringComparison.OrdinalIgnoreCase);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            // This key has no lock and always reports supported.
            var isEnabled = EnabledState.supported;
            return new SettingData
            {
                SettingKey = "session-reconnect",
                SettingValue = value,
                Enabled = isEnabled
            };
        }

        private void SetSessionReconnectSetting(object value)
        {
            if (value == null) return;

            try
            {
                // Convert.ToBoolean takes a bool, a number (non-zero is true) or "true"/"false" in
                // any case; other strings such as "yes" throw a FormatException that reaches the
                // caller.
                string regValue = Convert.ToBoolean(value) ? "true" : "false";

                // Always write to user protocol (HKCU) so admin locks are respected
                _registryHelper.SetRegistryValue(Registry.CurrentUser, DAZZLE_SUBKEY, "WSCSupported", regValue);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private SettingData GetSessionReconnectToSetting()
        {
            // Default used when neither hive has a non-empty WSCReconnectAll value.
            string value = "active-and-disconnected";

            try
            {
                // Check user protocol value first
                bool userValueFound = false;
                string userValue = _registryHelper.GetRegistryValue(
                    Registry.CurrentUser, DAZZLE_SUBKEY, "WSCReconnectAll");

                if (!string.IsNullOrEmpty(userValue))
                {
                    // Registry "true" maps to "active-and-disconnected"; any other non-empty text
                    // maps to "disconnected-only".
                    value = userValue.Equals("true", StringComparison.OrdinalIgnoreCase)
                        ? "active-and-disconnected" : "disconnected-only";
                    userValueFound = true;
                }

                // If user value not found, check machine protocol (read-only at user mode)
                if (!userValueFound)
                {
                    string machineValue = _registryHelper.GetRegistryValue(
                        Registry.LocalMachine, DAZZLE_SUBKEY, "WSCReconnectAll");

                    if (!string.IsNullOrEmpty(machineValue))
                    {
                        value = machineValue.Equals("true", StringComparison.OrdinalIgnoreCase)
                            ? "active-and-disconnected" : "disconnected-only";
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            var isEnabled = EnabledState.supported;
            return new SettingData
            {
                SettingKey = "session-reconnect-to",
                SettingValue = value,
                Enabled = isEnabled
            };
        }

        private void SetSessionReconnectToSetting(object value)
        {
            if (value == null) return;

            try
            {
                string v = value.ToString() ?? "active-and-disconnected";
                // Only the exact, case-sensitive "disconnected-only" writes "false"; anything
                // else, "Disconnected-Only" included, writes "true".
                string regValue = v == "disconnected-only" ? "false" : "true";

                // Always write to user protocol (HKCU) so admin locks are respected
                _registryHelper.SetRegistryValue(Registry.CurrentUser, DAZZLE_SUBKEY, "WSCReconnectAll", regValue);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads reconnect mode value with precedence logic.
        /// Returns (modeValue, enabledLocked).
        /// </summary>
        private (int modeValue, bool enabledLocked) GetReconnectModeValue()
        {
            // If no source supplies a number, the mask stays 0, so all four checkboxes read as
            // unchecked and unlocked.
            int modeValue = 0;
            bool enabledLocked = false;
            bool valueFound = false;

            try
            {
                // 1. Check GACS Registry (Priority 1 - Third Party Management)
                bool isGacsLdEnabled = GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager();
                // GACS is consulted only when the feature flag is on; otherwise reading starts at
                // the policy value.
                if (isGacsLdEnabled)
                {
                    var gacsValueResult = _gacsClientService.GetIntSetting("Dazzle", "wscReconnectModeUser");
                    // A successful GACS read wins and the policy key is not read, so the lock then
                    // comes only from the category's overridable flag; if that query fails, the
                    // setting stays unlocked.
                    if (gacsValueResult.IsSuccess)
                    {
                        modeValue = gacsValueResult.SettingValue.Value;
                        valueFound = true;

                        // Check IsOverridable
                        var gacsOverridableResult = _gacsClientService.AreSettingsOverridableForCategory("Dazzle");
                        if (gacsOverridableResult.IsSuccess && !gacsOverridableResult.SettingValue.Value)
                        {
                            enabledLocked = true;
                        }
                    }
                }

                // 2. Check policy (Priority 2 - a policy value locks the setting)
                if (!valueFound)
                {
                    string policyValue = _registryHelper.GetRegistryValue(
                        Registry.LocalMachine, DAZZLE_POLICY_SUBKEY, "WSCReconnectMode");

                    // Policy text that does not parse as an integer is ignored, and reading falls
                    // through to the user value.
                    if (policyValue != null && int.TryParse(policyValue, out int pValue))
                    {
                        modeValue = pValue;
                        enabledLocked = true;
                        valueFound = true;
                    }
                }

                // 3. Check user registry (Priority 3)
                if (!valueFound)
                {
                    string userValue = _registryHelper.GetRegistryValue(
                        Registry.CurrentUser, DAZZLE_SUBKEY, "WSCReconnectModeUser");

                    // A user value locks nothing, so the checkboxes stay editable.
                    if (!string.IsNullOrEmpty(userValue) && int.TryParse(userValue, out int uValue))
                    {
                        modeValue = uValue;
                        valueFound = true;
                    }
                }

                // 4. Check machine registry (Priority 4/Default)
                if (!valueFound)
                {
                    string machineValue = _registryHelper.GetRegistryValue(
                        Registry.LocalMachine, DAZZLE_SUBKEY, "WSCReconnectMode");

                    // The machine value comes last and never locks; missing or non-numeric text
                    // leaves the mask at 0.
                    if (!string.IsNullOrEmpty(machineValue) && int.TryParse(machineValue, out int mValue))
                    {
                        modeValue = mValue;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return (modeValue, enabledLocked);
        }

        /// <summary>
        /// Writes reconnect mode value to user registry and GACS.
        /// </summary>
        private void SetReconnectModeValue(int modeValue)
        {
            try
            {
                // Write to GACS if feature enabled
                bool isGacsLdEnabled = GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager();
                // The GACS user override is written first and only when the feature flag is on; if
                // that call throws, the HKCU write below does not happen.
                if (isGacsLdEnabled)
                {
                    _gacsClientService.SetUserOverrideInt("Dazzle", "wscReconnectModeUser", modeValue);
                }

                // Always write to user protocol (HKCU) so admin locks are respected
                _registryHelper.SetRegistryValue(Registry.CurrentUser, DAZZLE_SUBKEY, "WSCReconnectModeUser", modeValue.ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }

        private SettingData GetReconnectOnAppDesktopSetting()
        {
            var (modeValue, enabledLocked) = GetReconnectModeValue();
            // Tests bit 0x1, e.g. mode 6 (0x2 | 0x4) gives false and mode 5 gives true.
            bool isChecked = (modeValue & RECONNECT_ON_LAUNCH) != 0;

            return new SettingData
            {
                SettingKey = "reconnect-on-app-desktop",
                SettingValue = isChecked,
                Enabled = enabledLocked ? EnabledState.not_supported : EnabledState.supported
            };
        }

        private void SetReconnectOnAppDesktopSetting(object value)
        {
            if (value == null) return;

            try
            {
                bool isEnabled = Convert.ToBoolean(value);
                // Starts from the mask in effect, whatever source it came from, so the other three
                // bits are written back as currently seen. With mode 5, turning this on writes 5 |
                // 1 = 5 and turning it off writes 5 & ~1 = 4. The lock flag is dropped here: when
                // a policy value exists it still wins on the next read, so the response shows the
                // locked value.
                var (currentMode, _) = GetReconnectModeValue();

                // Bit mask: Set bit 1 for On, Clear bit 1 for Off, preserve others
                if (isEnabled)
                    currentMode |= RECONNECT_ON_LAUNCH;
                else
                    currentMode &= ~RECONNECT_ON_LAUNCH;

                SetReconnectModeValue(currentMode);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private SettingData GetReconnectOnWorkspaceRefreshSetting()
        {
            var (modeValue, enabledLocked) = GetReconnectModeValue();
            // Tests bit 0x2, e.g. mode 3 gives true and mode 5 gives false.
            bool isChecked = (modeValue & RECONNECT_ON_REFRESH) != 0;

            return new SettingData
            {
                SettingKey = "reconnect-on-workspace-refresh",
                SettingValue = isChecked,
                Enabled = enabledLocked ? EnabledState.not_supported : EnabledState.supported
            };
        }

        private void SetReconnectOnWorkspaceRefreshSetting(object value)
        {
            if (value == null) return;

            try
            {
                bool isEnabled = Convert.ToBoolean(value);
                // Same read, change and write as the launch bit, e.g. mode 5 turned on writes 5 |
                // 2 = 7, and mode 7 turned off writes 7 & ~2 = 5.
                var (currentMode, _) = GetReconnectModeValue();

                // Bit mask: Set bit 2 for On, Clear bit 2 for Off, preserve others
                if (isEnabled)
                    currentMode |= RECONNECT_ON_REFRESH;
                else
                    currentMode &= ~RECONNECT_ON_REFRESH;

                SetReconnectModeValue(currentMode);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private SettingData GetReconnectOnWorkspaceLoginSetting()
        {
            var (modeValue, enabledLocked) = GetReconnectModeValue();
            // Tests bit 0x4, e.g. mode 5 gives true.
            bool isChecked = (modeValue & RECONNECT_ON_RECEIVER_OPEN) != 0;

            return new SettingData
            {
                SettingKey = "reconnect-on-workspace-login",
                SettingValue = isChecked,
                Enabled = enabledLocked ? EnabledState.not_supported : EnabledState.supported
            };
        }

        private void SetReconnectOnWorkspaceLoginSetting(object value)
        {
            if (value == null) return;

            try
            {
                bool isEnabled = Convert.ToBoolean(value);
                // Same pattern on bit 0x4, e.g. mode 1 turned on writes 1 | 4 = 5.
                var (currentMode, _) = GetReconnectModeValue();

                // Bit mask: Set bit 3 for On, Clear bit 3 for Off, preserve others
                if (isEnabled)
                    currentMode |= RECONNECT_ON_RECEIVER_OPEN;
                else
                    currentMode &= ~RECONNECT_ON_RECEIVER_OPEN;

                SetReconnectModeValue(currentMode);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private SettingData GetReconnectOnWindowsLoginSetting()
        {
            var (modeValue, enabledLocked) = GetReconnectModeValue();
            // Tests bit 0x8, e.g. mode 7 gives false and mode 9 gives true.
            bool isChecked = (modeValue & RECONNECT_ON_WINDOWS_LOGON) != 0;

            return new SettingData
            {
                SettingKey = "reconnect-on-windows-login",
                SettingValue = isChecked,
                Enabled = enabledLocked ? EnabledState.not_supported : EnabledState.supported
            };
        }

        private void SetReconnectOnWindowsLoginSetting(object value)
        {
            if (value == null) return;

            try
            {
                bool isEnabled = Convert.ToBoolean(value);
                // Same pattern on bit 0x8, e.g. mode 3 turned on writes 3 | 8 = 11, and mode 11
                // turned off writes 11 & ~8 = 3.
                var (currentMode, _) = GetReconnectModeValue();

                // Bit mask: Set bit 4 for On, Clear bit 4 for Off, preserve others
                if (isEnabled)
                    currentMode |= RECONNECT_ON_WINDOWS_LOGON;
                else
                    currentMode &= ~RECONNECT_ON_WINDOWS_LOGON;

                SetReconnectModeValue(currentMode);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
