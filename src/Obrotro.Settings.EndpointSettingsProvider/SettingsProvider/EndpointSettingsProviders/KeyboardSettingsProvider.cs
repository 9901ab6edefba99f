/*
 * Reads and writes four keyboard settings for a web settings UI, each keyed by a string such as
 * "keyboard-ime". Every read walks a fixed priority chain over policy registry keys, the GACS
 * service, local lockdown registry keys, user preferences or the INI file at _iniFilePath. Each
 * getter returns a SettingData whose Enabled flag is Disabled when the winning source is managed,
 * so the UI can lock the control. SetSetting writes only to HKCU or the INI file and then calls
 * the matching getter, so the value it returns is whatever wins after the write. Shortcut and
 * language bar writes are also pushed to running sessions through window messages, and GACS
 * lookups are skipped whenever GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager returns
 * false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using MeldeTo.CLI;
using LibGacsClientService.Net;
using Obrotro.Settings.Common.Logging;
using Obrotro.Settings.Common.Models.Responses;
using Obrotro.Settings.EndpointSettingsProvider.Converters;
using Obrotro.Settings.EndpointSettingsProvider.Helpers;
using Obrotro.Settings.EndpointSettingsProvider.Logging;
using Microsoft.Win32;

namespace Obrotro.Settings.EndpointSettingsProvider.SettingsProvider.EndpointSettingsProviders
{
    public class KeyboardSettingsProvider : IEndpointSettingsProvider
    {
        /// <summary>
        /// Optional constructor argument; a new RegistryHelper is created when none is passed.
        /// </summary>
        private readonly RegistryHelper _registryHelper;
        private readonly IGacsClientService _gacsClientService;
        /// <summary>
        /// Path of the INI file read and written for keyboard layout sync; the constructor stores
        /// it without checking it.
        /// </summary>
        private readonly string _iniFilePath;
        /// <summary>
        /// Message id from RegisterWindowMessage, posted to session display windows when keyboard
        /// shortcuts change; every process registering the same string gets the same id, and zero
        /// means registration failed.
        /// </summary>
        private readonly uint _ctxIMEMessage;

        private readonly KeyboardShortcutsSettingValueConverter _keyboardShortcutsConverter;
        private readonly KeyboardLayoutSyncSettingValueConverter _keyboardLayoutSyncConverter;
        private readonly KeyboardImeSettingValueConverter _keyboardImeConverter;

        // Registry paths
        private const string GP_KBD_SUBKEY = @"Software\Policies\Obrotro\Ica Client\Engine\Lockdown Profiles\All Regions\Lockdown\Virtual Channels\Keyboard";
        /// <summary>
        /// Identical to the local-machine lockdown path; the hive passed to the registry helper
        /// decides which one is read.
        /// </summary>
        private const string TRANSPARENT_KEY_PASSTHROUGH_CURRENT_USER_SUBKEY = @"Software\Obrotro\ICA Client\Engine\Lockdown Profiles\All Regions\Lockdown\Virtual Channels\Keyboard";
        private const string TRANSPARENT_KEY_PASSTHROUGH_CURRENT_USER_PREFERENCES_SUBKEY = @"Software\Obrotro\ICA Client\Engine\Lockdown Profiles\All Regions\Preferences";
        private const string TRANSPARENT_KEY_PASSTHROUGH_LOCAL_MACHINE_SUBKEY = @"Software\Obrotro\ICA Client\Engine\Lockdown Profiles\All Regions\Lockdown\Virtual Channels\Keyboard";
        private const string LANGUAGEBAR_LOCAL_SUBKEY = @"Software\Obrotro\ICA Client\Engine\Configuration\Advanced\Modules\LocalIME";
        /// <summary>
        /// Any value under this key forces a managed result in the layout sync and language bar
        /// getters, whatever the value is.
        /// </summary>
        private const string GP_DISABLE_KBD_SUBKEY = @"Software\Policies\Obrotro\Ica Client\Engine\Lockdown Profiles\All Regions\Lockdown\GPO Disable\Keyboard";
        private const string CURRENT_USER_PREFERENCES_SUBKEY = @"Software\Obrotro\ICA Client\Engine\Lockdown Profiles\All Regions\Preferences";

        // INI file section/key names
        private const string WFCLIENT_SECTION_NAME = "WFClient";
        /// <summary>
        /// Name shared by the INI WFClient section and the policy registry keys.
        /// </summary>
        private const string LOCAL_IME_NAME = "LocalIME";
        /// <summary>
        /// Layout sync is stored under KeyboardLayout in the INI file but read as KeyboardSyncMode
        /// from policy.
        /// </summary>
        private const string KEYBOARD_LAYOUT_NAME = "KeyboardLayout";
        private const string KEYBOARD_SYNC_MODE_NAME = "KeyboardSyncMode";
        /// <summary>
        /// Display strings stored as the sync mode; "(User Profile)" is also the default when the
        /// key is absent.
        /// </summary>
        private const string KEYBOARD_SYNC_MODE_VALUE_USER_PROFILE = "(User Profile)";
        private const string KEYBOARD_SYNC_MODE_VALUE_SERVER_DEFAULT = "(Server Default)";

        // GACS setting object and attribute names
        private const string GACS_KEYBOARD_OBJECT = "keyboard";
        private const string GACS_KEYBOARD_LAYOUT_SYNC_NAME = "keyboardLayoutSynchronization";
        private const string GACS_KEYBOARD_LAYOUT_SYNC_DYNAMIC = "DynamicSync";
        private const string GACS_KEYBOARD_LAYOUT_SYNC_ONCE = "SyncOnce";
        private const string GACS_KEYBOARD_LAYOUT_SYNC_NOT = "NotSync";
        private const string GACS_IME_NAME = "inputMethodEditor";
        private const string GACS_IME_MODERN = "ModernClientIME";
        private const string GACS_IME_LEGACY = "LegacyClientIME";
        private const string GACS_LANGUAGE_BAR_NAME = "showLanguageBar";
        /// <summary>
        /// Also the registry value name under the policy, lockdown and preference keys, so one name
        /// serves both GACS and registry lookups.
        /// </summary>
        private const string GACS_KEYBOARD_SHORTCUTS_NAME = "TransparentKeyPassthrough";
        private const string GACS_KEYBOARD_SHORTCUTS_FULLSCREEN = "FullScreenOnly";
        private const string GACS_KEYBOARD_SHORTCUTS_REMOTE = "Remote";
        private const string GACS_KEYBOARD_SHORTCUTS_LOCAL = "Local";

        // Constants for window message constructions
        private const uint WM_COPYDATA = 0x004A;
        /// <summary>
        /// wParam of the posted registered message; the lParam carries one of the three model
        /// values below.
        /// </summary>
        private const uint CTXIME_SUBMESSAGE_TRANSPARENTKEY_SETTING = 13;
        /// <summary>
        /// Chosen in SetKeyboardShortcutsSetting from the native value: "local" gives 1, "remote"
        /// gives 2, anything else gives 3.
        /// </summary>
        private const uint TRANSPARENTKEY_SETTING_LOCAL_MODEL = 1;
        private const uint TRANSPARENTKEY_SETTING_REMOTE_MODEL = 2;
        private const uint TRANSPARENTKEY_SETTING_FULLSCREENONLY_MODEL = 3;
        /// <summary>
        /// dwData of the WM_COPYDATA sent to "TWI Link" windows; the message carries no payload
        /// bytes.
        /// </summary>
        private const uint TWI_LANGUAGEBAR_SETTING_CHANGED = 100;
        /// <summary>
        /// SendMessageTimeout wait, in milliseconds, for each window.
        /// </summary>
        private const uint TIME_OUT_VALUE = 1000;
        private const string TWI_LINK_CLASS_NAME = "TWI Link";

        // GACS category name for GALRIZO Settings compliance check
        private const string GACS_CATEGORY = "ICA Client";

        // P/Invoke declarations for registry and window messaging
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string defaultValue,
            StringBuilder returnValue, int size, string filePath);

        /// <summary>
        /// Returns zero on failure, which SetKeyboardLayoutSyncSetting turns into an exception; a
        /// null string deletes the key.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern uint WritePrivateProfileString(string lpAppName, string lpKeyName, string? lpString, string lpFileName);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern uint RegisterWindowMessage(string lpString);

        /// <summary>
        /// Visits every top-level window and calls the callback for each until the callback returns
        /// false.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool EnumWindows(EnumWindowsProc callback, nint extraData);

        /// <summary>
        /// Visits descendants of the parent window; the callback returning false stops the walk.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool EnumChildWindows(nint hWndParent, EnumWindowsProc callback, nint lParam);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern int GetWindowThreadProcessId(HandleRef handle, out int processId);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern long GetClassName(nint hwnd, StringBuilder lpClassName, long nMaxCount);

        /// <summary>
        /// Used with SMTO_ABORTIFHUNG, so the call returns without waiting when the target is
        /// considered hung and otherwise waits at most the timeout.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern int SendMessageTimeout(nint windowHandle, uint Msg, nint wParam, nint lParam,
            SendMessageTimeoutFlags flags, uint timeout, out int result);

        /// <summary>
        /// Queues the message and returns without waiting for the target to process it.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool PostMessage(nint hWnd, uint Msg, nuint wParam, nint lParam);

        [Flags]
        private enum SendMessageTimeoutFlags : uint
        {
            SMTO_NORMAL = 0x0,
            SMTO_BLOCK = 0x1,
            SMTO_ABORTIFHUNG = 0x2,
            SMTO_NOTIMEOUTIFNOTHUNG = 0x8,
            SMTO_ERRORONEXIT = 0x20
        }

        /// <summary>
        /// Marshaled in declared field order into unmanaged memory whose address becomes the lParam
        /// of WM_COPYDATA.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public uint dwData;
            public int cbData;
            public nint lpData;
        }

        /// <summary>
        /// Callback for both enumerations; returning true continues and returning false stops.
        /// </summary>
        private delegate bool EnumWindowsProc(nint hWnd, nint lParam);

        /// <summary>
        /// A null gacsClientService throws at once. The registered message id is obtained once here
        /// and reused for all later notifications.
        /// </summary>
        public KeyboardSettingsProvider(IGacsClientService gacsClientService,
            string iniFilePath,
            RegistryHelper? registryHelper = null)
        {
            _gacsClientService = gacsClientService ?? throw new ArgumentNullException(nameof(gacsClientService));
            _iniFilePath = iniFilePath;
            _registryHelper = registryHelper ?? new RegistryHelper();
            // The string must match the receiver's exactly for both sides to get the same id.
            _ctxIMEMessage = RegisterWindowMessage("WM_CTXIME_733B75EA_E059_426A_84CF_1757AD0BE406");

            // Initialize converters
            _keyboardShortcutsConverter = new KeyboardShortcutsSettingValueConverter();
            _keyboardLayoutSyncConverter = new KeyboardLayoutSyncSettingValueConverter();
            _keyboardImeConverter = new KeyboardImeSettingValueConverter();
        }

        /// <inheritdoc />
        public bool SupportsKey(string key)
        {
            // Must list the same keys as GetSupportedKeys, GetSetting and SetSetting; matching is
            // exact and case-sensitive.
            return key switch
            {
                "keyboard-system-shortcuts" => true,
                "keyboard-layout-sync" => true,
                "keyboard-ime" => true,
                "keyboard-show-language-bar" => true,
                _ => false
            };
        }

        /// <inheritdoc />
        public IEnumerable<string> GetSupportedKeys()
        {
            return new[]
            {
                "keyboard-system-shortcuts",
                "keyboard-layout-sync",
                "keyboard-ime",
                "keyboard-show-language-bar"
            };
        }

        /// <inheritdoc />
        public SettingData? GetSetting(string key)
        {
            // Unknown keys return null rather than throwing.
            return key switch
            {
                "keyboard-system-shortcuts" => GetKeyboardShortcutsSetting(),
                "keyboard-layout-sync" => GetKeyboardLayoutSyncSetting(),
                "keyboard-ime" => GetKeyboardImeSetting(),
                "keyboard-show-language-bar" => GetLanguageBarSetting(),
                _ => null
            };
        }

        /// <inheritdoc />
        public SettingData SetSetting(string key, object value)
        {
            // Each case writes and then re-reads through the getter, so the caller sees the
            // effective value. If a group policy value exists for shortcuts, for example, the
            // returned value is the policy's and not the one just written.
            switch (key)
            {
                case "keyboard-system-shortcuts":
                    SetKeyboardShortcutsSetting(value);
                    return GetKeyboardShortcutsSetting();
                case "keyboard-layout-sync":
                    SetKeyboardLayoutSyncSetting(value);
                    return GetKeyboardLayoutSyncSetting();
                case "keyboard-ime":
                    SetKeyboardImeSetting(value);
                    return GetKeyboardImeSetting();
                case "keyboard-show-language-bar":
                    SetLanguageBarSetting(value);
                    return GetLanguageBarSetting();
                default:
                    // An unknown key writes nothing and echoes the input back with Enabled set to
                    // Disabled.
                    return new SettingData { SettingKey = key, SettingValue = value, Enabled = EnabledState.Disabled };
            }
        }

        #region Keyboard Shortcuts

        /// <summary>
        /// Resolves the shortcut mode from five sources in order and stops at the first one that
        /// has a value. Only group policy, a locked GACS category and the HKLM lockdown value mark
        /// the result managed.
        /// </summary>
        private SettingData GetKeyboardShortcutsSetting()
        {
            // Native default used when no source supplies a value; it still passes through the
            // converter.
            string nativeValue = "fullscreenSessiononly";
            bool isManaged = false;

            // Priority 1: Check Registry for group policy (GPO locked)
            var gpValue = _registryHelper.GetRegistryValueFromBothScopes(GP_KBD_SUBKEY, GACS_KEYBOARD_SHORTCUTS_NAME);

            if (gpValue != null)
            {
                Logger.Instance?.Info($"GetKeyboardShortcutsSetting: Group Policy value found: {gpValue}");
                nativeValue = gpValue;
                isManaged = true; // Group policy means it's GPO locked/managed
            }
            // Priority 2: Check GACS for category lockdown and setting value
            else if (TryGetGacsKeyboardShortcuts(out var gacsValue, out var gacsManaged))
            {
                nativeValue = gacsValue;
                isManaged = gacsManaged;
            }
            // Priority 3: Check Local Lockdown Profiles (Admin level - HKLM preferred)
            else
            {
                var lockdownHklmValue = _registryHelper.GetRegistryValue(Registry.LocalMachine, TRANSPARENT_KEY_PASSTHROUGH_LOCAL_MACHINE_SUBKEY, GACS_KEYBOARD_SHORTCUTS_NAME);
                // Empty strings are treated like absent values here and in the two fallbacks
                // below, so they fall through to the next source.
                if (lockdownHklmValue != null && !string.IsNullOrEmpty(lockdownHklmValue))
                {
                    Logger.Instance?.Info($"GetKeyboardShortcutsSetting: Admin lockdown (HKLM) value found: {lockdownHklmValue}");
                    nativeValue = lockdownHklmValue;
                    isManaged = true; // Lockdown profile (Admin level) means it's locked/managed
                }
                // Priority 4: Check Local Lockdown Profiles (User level - HKCU fallback)
                else
                {
                    // A value found here is used but not marked managed, so the UI stays editable.
                    var lockdownHkcuValue = _registryHelper.GetRegistryValue(Registry.CurrentUser, TRANSPARENT_KEY_PASSTHROUGH_CURRENT_USER_SUBKEY, GACS_KEYBOARD_SHORTCUTS_NAME);
                    if (lockdownHkcuValue != null && !string.IsNullOrEmpty(lockdownHkcuValue))
                    {
                        Logger.Instance?.Info($"GetKeyboardShortcutsSetting: Current user lockdown (HKCU) value found: {lockdownHkcuValue}");
                        nativeValue = lockdownHkcuValue;
                    }
                    // Priority 5: Check User preferences (overridable)
                    else
                    {
                        // Only reached when both lockdown values are null or empty, which is the
                        // state SetKeyboardShortcutsSetting leaves the HKCU lockdown value in.
                        var prefValue = _registryHelper.GetRegistryValue(Registry.CurrentUser,
                            TRANSPARENT_KEY_PASSTHROUGH_CURRENT_USER_PREFERENCES_SUBKEY, GACS_KEYBOARD_SHORTCUTS_NAME);
                        if (prefValue != null && !string.IsNullOrEmpty(prefValue))
                        {
                            nativeValue = prefValue;
                            // User preferences means it's not managed (can be overridden)
                        }
                    }
                }
            }

            // Convert native value to web UI format
            var webValue = _keyboardShortcutsConverter.Convert(nativeValue);
            Logger.Instance?.Info($"GetKeyboardShortcutsSetting: result={webValue}, isManaged={isManaged}");

            // Managed sources disable the control; every other path leaves it enabled.
            return new SettingData
            {
                SettingKey = "keyboard-system-shortcuts",
                SettingValue = webValue,
                Enabled = isManaged ? EnabledState.Disabled : EnabledState.Enabled
            };
        }

        /// <summary>
        /// Writes the mode as a user preference and then notifies running sessions; a null value
        /// returns before any write.
        /// </summary>
        private void SetKeyboardShortcutsSetting(object? value)
        {
            if (value == null) return;

            // A null ToString result becomes an empty string before it is converted back to the
            // native form.
            var nativeValue = _keyboardShortcutsConverter.ConvertBack(value.ToString() ?? "");

            // The model number is what sessions receive. For example, "remote" gives 2, and any
            // value that is not exactly "local" or "remote" gives 3.
            var settingType = nativeValue switch
            {
                "local" => TRANSPARENTKEY_SETTING_LOCAL_MODEL,
                "remote" => TRANSPARENTKEY_SETTING_REMOTE_MODEL,
                _ => TRANSPARENTKEY_SETTING_FULLSCREENONLY_MODEL // Default to FullScreen Only
            };

            try
            {
                // Save to Local Lockdown Profiles (not GPO Lockdown)
                // Format: string value (REG_SZ) to match native code expectations
                _registryHelper.SetRegistryValue(Registry.CurrentUser, TRANSPARENT_KEY_PASSTHROUGH_CURRENT_USER_SUBKEY, GACS_KEYBOARD_SHORTCUTS_NAME, string.Empty);
                _registryHelper.SetRegistryValue(Registry.CurrentUser, TRANSPARENT_KEY_PASSTHROUGH_CURRENT_USER_PREFERENCES_SUBKEY, GACS_KEYBOARD_SHORTCUTS_NAME, nativeValue);

                Logger.Instance?.Info($"SetKeyboardShortcutsSetting: saved TransparentKeyPassthrough={nativeValue}, notifying (settingType={settingType})");
                // Called only after both writes succeed; failures inside it are logged there and
                // never reach this catch.
                NotifyKeyboardShortcutsChanged(settingType);
            }
            catch (Exception ex)
            {
                Logger.Instance?.Error($"SetKeyboardShortcutsSetting: exception occurred: {ex}");
                // Rethrows so SetSetting's caller sees the failure, and the getter is not called
                // in that case.
                throw;
            }
        }

        #endregion

        #region Keyboard Layout Sync

        /// <summary>
        /// Resolves layout sync from group policy, then GACS, then the INI file; the GACS and INI
        /// steps are skipped once a managed value has been found.
        /// </summary>
        private SettingData GetKeyboardLayoutSyncSetting()
        {
            var nativeValue = "syncOnceSessionStart";
            var isManaged = false;

            // Priority 1: GPO Disable key forces syncOnceSessionStart
            var disableIme = _registryHelper.GetRegistryValueFromBothScopes(GP_DISABLE_KBD_SUBKEY, LOCAL_IME_NAME);
            if (disableIme != null)
            {
                Logger.Instance?.Info($"GetKeyboardLayoutSyncSetting: GPO Disable key found (LocalIME={disableIme}), defaulting to syncOnceSessionStart");
                nativeValue = "syncOnceSessionStart";
                isManaged = true;
            }
            else
            {
                // Priority 2: GPO Group Policy
                var gpIme = _registryHelper.GetRegistryValueFromBothScopes(GP_KBD_SUBKEY, LOCAL_IME_NAME);
                if (gpIme != null)
                {
                    isManaged = true;
                    // When policy sets LocalIME but not KeyboardSyncMode, the sync mode defaults
                    // to "(User Profile)".
                    var syncMode = _registryHelper.GetRegistryValueFromBothScopes(GP_KBD_SUBKEY, KEYBOARD_SYNC_MODE_NAME)
                        ?? KEYBOARD_SYNC_MODE_VALUE_USER_PROFILE;

                    // The converter maps the (LocalIME, sync mode) pair to the web value returned
                    // to the UI.
                    nativeValue = _keyboardLayoutSyncConverter.Convert((gpIme, syncMode));
                    Logger.Instance?.Info($"GetKeyboardLayoutSyncSetting: GPO LocalIME={gpIme}, KeyboardSyncMode={syncMode} → {nativeValue}");
                }
                else
                {
                    // GPO may have only KeyboardSyncMode without LocalIME
                    var gpSyncMode = _registryHelper.GetRegistryValueFromBothScopes(GP_KBD_SUBKEY, KEYBOARD_SYNC_MODE_NAME);
                    if (gpSyncMode != null)
                    {
                        isManaged = true;
                        // Policy that sets only KeyboardSyncMode uses LocalIME "0" as the first
                        // element of the pair.
                        nativeValue = _keyboardLayoutSyncConverter.Convert(("0", gpSyncMode));
                        Logger.Instance?.Info($"GetKeyboardLayoutSyncSetting: GPO KeyboardSyncMode={gpSyncMode} → {nativeValue}");
                    }
                }
            }

            // Priority 3: GACS category lockdown and setting value
            var fromGacs = false;
            // GACS is consulted only when policy set nothing. An unlocked GACS value is still used
            // but leaves the control enabled, and fromGacs then keeps the INI file from overriding
            // it.
            if (!isManaged && TryGetGacsKeyboardLayoutSync(out var gacsNative, out var gacsManaged))
            {
                fromGacs = true;
                // For example, GACS "NotSync" arrives here as ("0", "(Server Default)") and is
                // converted in the same way as an INI pair.
                nativeValue = _keyboardLayoutSyncConverter.Convert(gacsNative);
                isManaged = gacsManaged;
                Logger.Instance?.Info($"GetKeyboardLayoutSyncSetting: GACS LocalIME={gacsNative.localIme}, KeyboardLayout={gacsNative.keyboardLayout} → {nativeValue}");
            }

            // Priority 4: INI file (preferences, not managed)
            if (!isManaged && !fromGacs)
            {
                // Reached only when neither policy nor GACS supplied a value, so INI preferences
                // never override either of them.
                try
                {
                    var localIme = new StringBuilder(256);
                    // Missing keys read as "0" and "(User Profile)" respectively; values longer
                    // than the 256-character buffers come back truncated.
                    GetPrivateProfileString(WFCLIENT_SECTION_NAME, LOCAL_IME_NAME, "0", localIme, localIme.Capacity, _iniFilePath);

                    var keyboardLayout = new StringBuilder(256);
                    GetPrivateProfileString(WFCLIENT_SECTION_NAME, KEYBOARD_LAYOUT_NAME, KEYBOARD_SYNC_MODE_VALUE_USER_PROFILE, keyboardLayout, keyboardLayout.Capacity, _iniFilePath);

                    nativeValue = _keyboardLayoutSyncConverter.Convert((localIme.ToString(), keyboardLayout.ToString()));
                    Logger.Instance?.Info($"GetKeyboardLayoutSyncSetting: INI LocalIME={localIme.ToString()}, KeyboardLayout={keyboardLayout.ToString()} → {nativeValue}");
                }
                catch (Exception ex)
                {
                    Logger.Instance?.Error($"GetKeyboardLayoutSyncSetting: exception reading INI file: {ex}");
                    // The rethrow propagates through GetSetting or SetSetting to the caller.
                    throw;
                }
            }

            Logger.Instance?.Info($"GetKeyboardLayoutSyncSetting: result={nativeValue}, isManaged={isManaged}");

            return new SettingData
            {
                SettingKey = "keyboard-layout-sync",
                SettingValue = nativeValue,
                Enabled = isManaged ? EnabledState.Disabled : EnabledState.Enabled
            };
        }

        /// <summary>
        /// Writes both INI keys from the converter's pair; unlike the shortcut and language bar
        /// setters, it sends no session notification.
        /// </summary>
        private void SetKeyboardLayoutSyncSetting(object? value)
        {
            if (value == null) return;

            try
            {
                // A null ToString result falls back to the syncOnceSessionStart web value.
                var syncValue = value.ToString() ?? "syncOnceSessionStart";

                var (localIme, keyboardLayout) = _keyboardLayoutSyncConverter.ConvertBack(syncValue);

                Logger.Instance?.Info($"SetKeyboardLayoutSyncSetting: writing INI LocalIME={localIme}, KeyboardLayout={keyboardLayout}");
                // The || short-circuits, so if the LocalIME write fails the KeyboardLayout write
                // is not attempted. Either failure raises an IOException that is logged and
                // rethrown below.
                if (WritePrivateProfileString(WFCLIENT_SECTION_NAME, LOCAL_IME_NAME, localIme, _iniFilePath) == 0 ||
                    WritePrivateProfileString(WFCLIENT_SECTION_NAME, KEYBOARD_LAYOUT_NAME, keyboardLayout, _iniFilePath) == 0)
                    throw new IOException($"Writing {_iniFilePath} failed");
            }
            catch (Exception ex)
            {
                Logger.Instance?.Error($"SetKeyboardLayoutSyncSetting: exception occurred: {ex}");
                throw;
            }
        }

        #endregion

        #region Keyboard IME

        /// <summary>
        /// GACS is the only managed source for the IME; no policy registry key is read.
        /// </summary>
        private SettingData GetKeyboardImeSetting()
        {
            var isManaged = false;
            string webValue;

            // Priority 1: GACS
            if (TryGetGacsKeyboardIme(out var gacsWebValue, out var gacsManaged))
            {
                webValue = gacsWebValue;
                isManaged = gacsManaged;
            }
            // Priority 2: User preferences registry (not managed, can be overridden)
            else
            {
                // The raw value, which is null when unset, goes straight to the converter, and the
                // converter decides the web value for that case.
                var prefValue = _registryHelper.GetRegistryValue(Registry.CurrentUser, CURRENT_USER_PREFERENCES_SUBKEY, "DisableNewIme");

                webValue = _keyboardImeConverter.Convert(prefValue);
            }

            Logger.Instance?.Info($"GetKeyboardImeSetting: result={webValue}, isManaged={isManaged}");

            return new SettingData
            {
                SettingKey = "keyboard-ime",
                SettingValue = webValue,
                Enabled = isManaged ? EnabledState.Disabled : EnabledState.Enabled
            };
        }

        /// <summary>
        /// Writes the converted value to the user preferences key; a null value is ignored, and no
        /// session is notified.
        /// </summary>
        private void SetKeyboardImeSetting(object? value)
        {
            if (value == null) return;

            // Conversion runs outside the try, so its exceptions are not logged here.
            var nativeValue = _keyboardImeConverter.ConvertBack(value.ToString() ?? "");

            try
            {
                _registryHelper.SetRegistryValue(Registry.CurrentUser, CURRENT_USER_PREFERENCES_SUBKEY, "DisableNewIme", nativeValue);
            }
            catch (Exception ex)
            {
                Logger.Instance?.Error($"SetKeyboardImeSetting: exception occurred: {ex}");
                throw;
            }
        }

        #endregion

        #region Language Bar

        /// <summary>
        /// Produces a show/hide boolean from a DisableLanguageBar number. The number comes from the
        /// first source that has one: the GPO Disable key, group policy, GACS, then the local HKCU
        /// value.
        /// </summary>
        private SettingData GetLanguageBarSetting()
        {
            var isManaged = false;
            // Zero means show; it stays zero, and so shows the bar, when no source has a value.
            int disableLanguageBar = 0; 

            // Priority 1: GPO Disable key
            var gpDisableValue = _registryHelper.GetRegistryValueFromBothScopes(GP_DISABLE_KBD_SUBKEY, "DisableLanguageBar");
            if (gpDisableValue != null)
            {
                // A value that does not parse leaves disableLanguageBar at 0, because TryParse
                // writes 0 on failure. So "abc" shows the bar while still locking the control.
                int.TryParse(gpDisableValue, out disableLanguageBar);
                isManaged = true;
                Logger.Instance?.Info($"GetLanguageBarSetting: GPO Disable key found, DisableLanguageBar={gpDisableValue}");
            }
            // Priority 2: GPO Group Policy
            else if (_registryHelper.GetRegistryValueFromBothScopes(GP_KBD_SUBKEY, "DisableLanguageBar") is string gpValue)
            {
                int.TryParse(gpValue, out disableLanguageBar);
                isManaged = true;
                Logger.Instance?.Info($"GetLanguageBarSetting: GPO KBD key found, DisableLanguageBar={gpValue}");
            }
            // Priority 3: GACS
            else if (TryGetGacsLanguageBar(out var gacsShowLanguageBar, out var gacsManaged))
            {
                // GACS gives us showLanguageBar as boolean.
                // The old code: disableLanguageBar == 0 → show, disableLanguageBar == 1 → hide.
                // So showLanguageBar = true → DisableLanguageBar = 0, showLanguageBar = false → DisableLanguageBar = 1
                disableLanguageBar = gacsShowLanguageBar ? 0 : 1;
                // A GACS value whose category is not locked is still used but leaves the control
                // enabled.
                isManaged = gacsManaged;
                Logger.Instance?.Info($"GetLanguageBarSetting: GACS showLanguageBar={gacsShowLanguageBar}, isManaged={isManaged}");
            }
            // Priority 4: Local Lockdown Profiles (not managed, can be overridden)
            else
            {

                // Read from the same HKCU path that SetLanguageBarSetting writes, so a saved
                // choice is seen here unless a higher source has a value.
                var localValue = _registryHelper.GetRegistryValue(Registry.CurrentUser, LANGUAGEBAR_LOCAL_SUBKEY, "DisableLanguageBar");

                if( localValue != null)
                {
                    int.TryParse(localValue, out disableLanguageBar);
                }

                Logger.Instance?.Info($"GetLanguageBarSetting: Local registry DisableLanguageBar={localValue ?? "(not set)"}");
            }

            // disableLanguageBar == 0 → show (true), disableLanguageBar == 1 → hide (false)
            Logger.Instance?.Info($"GetLanguageBarSetting: result showLanguageBar={disableLanguageBar == 0}, isManaged={isManaged}");

            // Any non-zero number hides the bar: "1" or "2" gives SettingValue false, while "0"
            // gives true.
            return new SettingData
            {
                SettingKey = "keyboard-show-language-bar",
                SettingValue = disableLanguageBar == 0,
                Enabled = isManaged ? EnabledState.Disabled : EnabledState.Enabled
            };
        }

        /// <summary>
        /// Writes the DWORD and then notifies running sessions; a null value returns before either
        /// step.
        /// </summary>
        private void SetLanguageBarSetting(object? value)
        {
            if (value == null) return;

            // value is a boolean: true = show language bar, false = hide language bar
            // Convert back to DWORD: true → 0, false → 1
            int nativeValue = (value is bool showBar) ? (showBar ? 0 : 1) : 0;

            // Only an actual bool false maps to 1; a string such as "false" is not a bool, so it
            // writes 0 and shows the bar.
            Logger.Instance?.Info($"SetLanguageBarSetting: writing DisableLanguageBar={nativeValue} (DWORD)");
            try
            {
                _registryHelper.SetRegistryDwordValue(
                    Registry.CurrentUser,
                    LANGUAGEBAR_LOCAL_SUBKEY,
                    "DisableLanguageBar",
                    nativeValue);

                // Runs only after the registry write succeeds; its own failures are swallowed, so
                // they never reach this catch.
                NotifyLanguageBarChanged(nativeValue);
            }
            catch (Exception ex)
            {
                Logger.Instance?.Error($"SetLanguageBarSetting: exception occurred: {ex}");
                throw;
            }
        }

        #endregion

        #region Session Notification

        /// <summary>
        /// Pushes the new shortcut model to every session that NativeHelper enumerates. Every
        /// failure is logged or ignored, so SetKeyboardShortcutsSetting never fails because of
        /// notification.
        /// </summary>
        private void NotifyKeyboardShortcutsChanged(uint settingType)
        {
            try
            {
                // Ensure CCM SDK is loaded
                if (!NativeHelper.EnsureCcmSdkAvailable())
                {
                    Logger.Instance?.Info("NotifyKeyboardShortcutsChanged: CCM SDK not available, skipping session notification");
                    return;
                }

                // A non-zero result ends the notification early, so CCMUninitialize is only paired
                // with a successful initialize.
                var result = NativeHelper.CCMInitialize("GALRIZOSettings.KeyboardShortcuts");
                if (result != 0)
                {
                    Logger.Instance?.Info($"NotifyKeyboardShortcutsChanged: CCMInitialize failed with result={result}");
                    return;
                }

                try
                {
                    uint count = 0;
                    IntPtr sessionsPtr = IntPtr.Zero;

                    var enumResult = NativeHelper.CCMEnumerateSessions(out count, out sessionsPtr);
                    // Sessions are notified only on a zero result with at least one entry and a
                    // non-null array.
                    if (enumResult == 0 && count > 0 && sessionsPtr != IntPtr.Zero)
                    {
                        NotifyAllSessions(sessionsPtr, count, settingType);
                    }
                }
                finally
                {
                    try
                    {
                        // Runs even if enumeration or notification throws, and its own exceptions
                        // are discarded so they cannot replace the outer flow.
                        NativeHelper.CCMUninitialize();
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance?.Error($"NotifyKeyboardShortcutsChanged: exception occurred: {ex}");
            }
        }

        /// <summary>
        /// Walks the unmanaged array of sessionCount session structs one element at a time; each
        /// element has its own catch.
        /// </summary>
        private void NotifyAllSessions(IntPtr sessionsPtr, uint sessionCount, uint settingType)
        {
            try
            {
                // The element stride is the marshaled struct size. For example, with a 24-byte
                // struct, index 2 is read from sessionsPtr + 48.
                var size = Marshal.SizeOf<NativeHelper.CCM_ICASession>();
                // One buffer is reused across all sessions and child windows; NotifySessionWindow
                // clears it before each use.
                var className = new StringBuilder(1024);

                for (uint i = 0; i < sessionCount; i++)
                {
                    try
                    {
                        var sessionPtr = new IntPtr(sessionsPtr.ToInt64() + i * size);
                        var session = Marshal.PtrToStructure<NativeHelper.CCM_ICASession>(sessionPtr);

                        var winResult = NativeHelper.CCMWindowSE_GetEngineMainWindow((uint)session.SessionID, out var parentWindow);
                        if (winResult != 0)
                            continue;

                        // Sessions without a main window, or with SeamlessMode 1, are skipped.
                        if (parentWindow == IntPtr.Zero || session.SeamlessMode == 1)
                            continue;

                        NotifySessionWindow(parentWindow, settingType, className);
                    }
                    catch (Exception ex)
                    {
                        // Per-session catch, so one bad entry does not stop the remaining
                        // sessions.
                        Logger.Instance?.Error($"NotifyAllSessions: exception occurred while processing session index {i}: {ex}");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance?.Error($"NotifyAllSessions: exception occurred: {ex}");
            }
        }

        /// <summary>
        /// Finds the first descendant of the session's main window whose class is "CtxICADisp" and
        /// posts the registered message to it, so each session receives at most one notification.
        /// </summary>
        private void NotifySessionWindow(IntPtr parentWindow, uint settingType, StringBuilder classNameBuffer)
        {
            EnumChildWindows(parentWindow, (childWnd, lParam) =>
            {
                try
                {
                    classNameBuffer.Clear();
                    // GetClassName returns 0 on failure, and the Capacity passed is the buffer
                    // size in characters.
                    var result = GetClassName(childWnd, classNameBuffer, classNameBuffer.Capacity);
                    if (result != 0 && classNameBuffer.ToString() == "CtxICADisp")
                    {
                        // Send WM_CTXIME_733B75EA_E059_426A_84CF_1757AD0BE406 message
                        PostMessage(childWnd, _ctxIMEMessage, CTXIME_SUBMESSAGE_TRANSPARENTKEY_SETTING, (nint)settingType);
                        return false; // Stop enumeration
                    }
                }
                catch (Exception ex)
                {
                    Logger.Instance?.Error($"NotifySessionWindow: exception occurred while processing child window {childWnd}: {ex}");
                }
                return true; // Continue enumeration
            }, IntPtr.Zero);
        }

        /// <summary>
        /// For each process named wfica32, scans all top-level windows. It sends a payload-free
        /// WM_COPYDATA with dwData 100 to that process's windows of class "TWI Link", and swallows
        /// every error.
        /// </summary>
        private void NotifyLanguageBarChanged(int disableLanguageBar)
        {
            try
            {
                var wfIcaProcesses = Process.GetProcessesByName("wfica32");
                foreach (var process in wfIcaProcesses)
                {
                    try
                    {
                        int processId = process.Id;

                        // EnumWindows runs once per matching process; the callback always returns
                        // true, so every top-level window is checked each time.
                        EnumWindows((wnd, param) =>
                        {
                            try
                            {
                                int windowProcessId;
                                // Compares the owning process id of each window with the process
                                // being handled.
                                GetWindowThreadProcessId(new HandleRef(null, wnd), out windowProcessId);
                                if (windowProcessId == processId)
                                {
                                    // Check whether the window class name is "TWI Link"
                                    var className = new StringBuilder(1024);
                                    var result = GetClassName(wnd, className, className.Capacity);
                                    if (result != 0 && className.ToString() == TWI_LINK_CLASS_NAME)
                                    {
                                        // cbData 0 and a null lpData mean the message carries only
                                        // the dwData code.
                                        var copyData = new COPYDATASTRUCT();
                                        copyData.dwData = TWI_LANGUAGEBAR_SETTING_CHANGED;
                                        copyData.cbData = 0;
                                        copyData.lpData = IntPtr.Zero;

                                        var size = Marshal.SizeOf(copyData);
                                        // WM_COPYDATA needs the struct's address, so the struct is
                                        // copied to unmanaged memory first; freeing in finally
                                        // releases the memory even if the send throws.
                                        var ptr = Marshal.AllocHGlobal(size);
                                        try
                                        {
                                            Marshal.StructureToPtr(copyData, ptr, false);
                                            // Waits up to 1000 ms for each window, skips hung
                                            // windows, and ignores the result.
                                            SendMessageTimeout(wnd, WM_COPYDATA, IntPtr.Zero, ptr,
                                                SendMessageTimeoutFlags.SMTO_ABORTIFHUNG, TIME_OUT_VALUE, out _);
                                        }
                                        finally
                                        {
                                            Marshal.FreeHGlobal(ptr);
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                            return true;
                        }, IntPtr.Zero);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        #region GACS Helpers

        /// <summary>
        /// Checks if the ICA Client GACS category is locked (not overridable).
        /// When locked, settings under this category are managed by admin policy.
        /// </summary>
        private bool IsGacsCategoryLocked()
        {
            // The category counts as locked only on a successful call whose overridable value is
            // false; a failed call counts as unlocked, so the control stays editable.
            var result = _gacsClientService.AreSettingsOverridableForCategory(GACS_CATEGORY);
            var isLocked = result.IsSuccess && result.SettingValue.Value == false;
            Logger.Instance?.Info($"IsGacsCategoryLocked: IsSuccess={result.IsSuccess}, Overridable={result.SettingValue?.Value}, isLocked={isLocked}");
            return isLocked;
        }

        /// <summary>
        /// Attempts to read the keyboard shortcuts (TransparentKeyPassthrough) value from GACS.
        /// Returns the native string value and whether the setting is managed by admin.
        /// Guarded by GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager().
        /// </summary>
        private bool TryGetGacsKeyboardShortcuts(out string nativeValue, out bool isManaged)
        {
            // Outputs are set first, so every false return leaves an empty value and an unmanaged
            // state.
            nativeValue = "";
            isManaged = false;

            if (!GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager())
            {
                Logger.Instance?.Info("TryGetGacsKeyboardShortcuts: Feature flag for Config Manager is not enabled, skipping GACS check");
                return false;
            }

            var gacsResult = _gacsClientService.GetStringSettingAttribute(GACS_CATEGORY, GACS_KEYBOARD_OBJECT, GACS_KEYBOARD_SHORTCUTS_NAME);
            // An empty string from GACS counts as no value, which lets the caller fall through to
            // the local lockdown and preference sources.
            if (!gacsResult.IsSuccess || string.IsNullOrEmpty(gacsResult.SettingValue?.Value))
            {
                Logger.Instance?.Info($"TryGetGacsKeyboardShortcuts: GACS call failed with Error code: {gacsResult.Error?.Code ?? 0}");
                return false;
            }

            nativeValue = gacsResult.SettingValue.Value;
            // Managed status comes from the category-wide lock, not from this attribute.
            isManaged = IsGacsCategoryLocked();
            Logger.Instance?.Info($"TryGetGacsKeyboardShortcuts: GACS value={nativeValue}, isManaged={isManaged}");
            return true;
        }

        /// <summary>
        /// Attempts to read the keyboard layout sync value from GACS.
        /// Returns the native (LocalIME value, KeyboardLayout display string) tuple and whether the setting is managed.
        /// GACS mapping: DynamicSync → (1, User Profile), SyncOnce → (0, User Profile), NotSync → (0, Server Default).
        /// Guarded by GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager().
        /// </summary>
        private bool TryGetGacsKeyboardLayoutSync(out (string localIme, string keyboardLayout) nativeValue, out bool isManaged)
        {
            // The default matches SyncOnce, the same pair returned for any unrecognised GACS
            // value.
            nativeValue = ("0", KEYBOARD_SYNC_MODE_VALUE_USER_PROFILE);
            isManaged = false;

            if (!GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager())
            {
                Logger.Instance?.Info("TryGetGacsKeyboardLayoutSync: Feature flag for Config Manager is not enabled, skipping GACS check");
                return false;
            }

            var gacsResult = _gacsClientService.GetStringSettingAttribute(GACS_CATEGORY, GACS_KEYBOARD_OBJECT, GACS_KEYBOARD_LAYOUT_SYNC_NAME);
            if (!gacsResult.IsSuccess || string.IsNullOrEmpty(gacsResult.SettingValue?.Value))
            {
                Logger.Instance?.Info($"TryGetGacsKeyboardLayoutSync: GACS call failed with Error code: {gacsResult.Error?.Code ?? 0}");
                return false;
            }

            var gacsValue = gacsResult.SettingValue.Value;
            // Matching is exact and case-sensitive; for example, "dynamicsync" falls to the
            // default pair ("0", "(User Profile)").
            nativeValue = gacsValue switch
            {
                GACS_KEYBOARD_LAYOUT_SYNC_DYNAMIC => ("1", KEYBOARD_SYNC_MODE_VALUE_USER_PROFILE),
                GACS_KEYBOARD_LAYOUT_SYNC_NOT => ("0", KEYBOARD_SYNC_MODE_VALUE_SERVER_DEFAULT),
                _ => ("0", KEYBOARD_SYNC_MODE_VALUE_USER_PROFILE) // Default to SyncOnce
            };

            isManaged = IsGacsCategoryLocked();
            Logger.Instance?.Info($"TryGetGacsKeyboardLayoutSync: GACS value={gacsValue}, isManaged={isManaged}");
            return true;
        }

        /// <summary>
        /// Attempts to read the keyboard IME value from GACS.
        /// Returns the web format value and whether the setting is managed.
        /// GACS uses "ModernClientIME"/"LegacyClientIME".
        /// Guarded by GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager().
        /// </summary>
        private bool TryGetGacsKeyboardIme(out string webValue, out bool isManaged)
        {
            webValue = "";
            isManaged = false;

            if (!GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager())
            {
                Logger.Instance?.Info("TryGetGacsKeyboardIme: Feature flag for Config Manager is not enabled, skipping GACS check");
                return false;
            }

            var gacsResult = _gacsClientService.GetStringSettingAttribute(GACS_CATEGORY, GACS_KEYBOARD_OBJECT, GACS_IME_NAME);
            if (!gacsResult.IsSuccess || string.IsNullOrEmpty(gacsResult.SettingValue?.Value))
            {
                Logger.Instance?.Info($"TryGetGacsKeyboardIme: GACS call failed with Error code: {gacsResult.Error?.Code ?? 0}");
                return false;
            }

            var gacsValue = gacsResult.SettingValue.Value;
            // The match ignores case, so "modernclientime" gives DisableNewIme "0"; every other
            // non-empty value, including "LegacyClientIME", gives "1".
            var disableNewIme = string.Equals(gacsValue, GACS_IME_MODERN, StringComparison.OrdinalIgnoreCase) ? "0" : "1";
            // Uses the same converter as the registry path, so both sources give the same web
            // value for the same DisableNewIme.
            webValue = _keyboardImeConverter.Convert(disableNewIme);
            isManaged = IsGacsCategoryLocked();
            Logger.Instance?.Info($"TryGetGacsKeyboardIme: GACS value={gacsValue} → DisableNewIme={disableNewIme} → {webValue}, isManaged={isManaged}");
            return true;
        }

        /// <summary>
        /// Attempts to read the language bar value from GACS.
        /// GACS returns showLanguageBar (bool). The caller maps this to DisableLanguageBar DWORD.
        /// GACS authority: showLanguageBar = true → DisableLanguageBar = 0, showLanguageBar = false → DisableLanguageBar = 1.
        /// Guarded by GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager().
        /// </summary>
        private bool TryGetGacsLanguageBar(out bool showLanguageBar, out bool isManaged)
        {
            // Defaults to showing the bar, but the caller ignores the outputs when false is
            // returned.
            showLanguageBar = true;
            isManaged = false;

            if (!GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager())
            {
                Logger.Instance?.Info("TryGetGacsLanguageBar: Feature flag for Config Manager is not enabled, skipping GACS check");
                return false;
            }

            var gacsResult = _gacsClientService.GetBoolSettingAttribute(GACS_CATEGORY, GACS_KEYBOARD_OBJECT, GACS_LANGUAGE_BAR_NAME);
            // Here a null SettingValue, not an empty string, means no value.
            if (!gacsResult.IsSuccess || gacsResult.SettingValue == null)
            {
                Logger.Instance?.Info($"TryGetGacsLanguageBar: GACS call failed with Error code: {gacsResult.Error?.Code ?? 0}");
                return false;
            }

            showLanguageBar = gacsResult.SettingValue.Value;
            isManaged = IsGacsCategoryLocked();
            Logger.Instance?.Info($"TryGetGacsLanguageBar: GACS showLanguageBar={showLanguageBar}, isManaged={isManaged}");
            return true;
        }

        #endregion
    }
}
