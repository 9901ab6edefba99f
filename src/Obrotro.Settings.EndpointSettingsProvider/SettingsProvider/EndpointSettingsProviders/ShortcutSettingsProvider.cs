/*
 * Exposes the Shortcuts section settings (start-menu and desktop shortcut switches, their folders
 * and category organisation) as keyed SettingData for the endpoint settings layer. GetSetting and
 * SetSetting dispatch each supported key to a private getter, or for writable keys a setter
 * followed by its getter, so the caller receives the freshly resolved value. Reads go through
 * ResolveBool or ResolveString, which try GACS policy in the Dazzle category, then per-store
 * registry properties, then HKCU and HKLM Dazzle values, then a default. Writes go to a GACS user
 * override when the config manager feature is on, and to the HKCU Dazzle key in every case. The
 * Enabled flag of each result reports whether the value is locked by policy or store
 * configuration.
 */
using Obrotro.Settings.Common.Models.Common;
using Obrotro.Settings.Common.Models.Responses;
using Obrotro.Settings.EndpointSettingsProvider.Helpers;
using Obrotro.Settings.EndpointSettingsProvider.SettingsProvider.Interfaces;
using Obrotro.Settings.EndpointSettingsProvider.SettingsProvider.Utils;
using Obrotro.Settings.EndpointSettingsProvider.Logging;
using QuaveLio.CLI;
using LibGacsClientService.Net;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obrotro.Settings.EndpointSettingsProvider.SettingsProvider.EndpointSettingsProviders
{
    /// <summary>
    /// Setting provider implementation for Shortcuts section functionality
    /// </summary>
    public class ShortcutSettingsProvider : IEndpointSettingsProvider
    {
        #region Constants

        /// <summary>
        /// Used both to detect policy management and to read and write the Dazzle category values;
        /// it is required, so the constructor rejects null.
        /// </summary>
        private readonly IGacsClientService _gacsClientService;
        /// <summary>
        /// Every registry read and write goes through this helper, which lets a caller pass a
        /// substitute; when none is given, a RegistryHelper is created.
        /// </summary>
        private readonly IRegistryHelper _registryHelper;

        // GACS category
        private const string DAZZLE_CATEGORY = "Dazzle";

        // Registry path constants
        private const string DAZZLE_SUBKEY = @"Software\Obrotro\Dazzle";
        /// <summary>
        /// Each subkey under Sites is one store; it carries the type and serviceRecordId values
        /// and, for PNA stores, a Properties subkey.
        /// </summary>
        private const string DAZZLE_SITES_SUBKEY = @"Software\Obrotro\Dazzle\Sites";
        /// <summary>
        /// Holds a Properties subkey per serviceRecordId, read for stores of type DS or Store.
        /// </summary>
        private const string RECEIVER_SR_STORE_SUBKEY = @"Software\Obrotro\Receiver\SR\Store";
        /// <summary>
        /// Each subkey is an account id with an IsPrimary value and one subkey per serviceRecordId
        /// of that account's stores.
        /// </summary>
        private const string CTX_ACCOUNT_SUBKEY = @"Software\Obrotro\Receiver\CtxAccount";

        // GACS key names
        private const string GACS_PUT_SHORTCUTS_IN_START_MENU = "putShortcutsInStartMenu";
        /// <summary>
        /// These camelCase names are also the value names looked up in per-store Properties
        /// subkeys, because ResolveBool and ResolveString pass the GACS key, not the REG_ name, to
        /// GetPerStoreValue.
        /// </summary>
        private const string GACS_PUT_SHORTCUTS_ON_DESKTOP = "putShortcutsOnDesktop";
        private const string GACS_USE_CATEGORY_AS_START_MENU_PATH = "useCategoryAsStartMenuPath";
        private const string GACS_USE_CATEGORY_AS_DESKTOP_PATH = "useCategoryAsDesktopPath";
        private const string GACS_USE_DIFFERENT_PATHS = "useDifferentPathsforStartMenuAndDesktop";
        private const string GACS_START_MENU_DIR = "startMenuDir";
        private const string GACS_DESKTOP_DIR = "desktopDir";

        // Registry value names (CurrentUser then LocalMachine)
        private const string REG_PUT_SHORTCUTS_IN_START_MENU = "PutShortcutsInStartMenu";
        /// <summary>
        /// These PascalCase names are used only for the HKCU and HKLM Dazzle tiers and for the HKCU
        /// write-back.
        /// </summary>
        private const string REG_PUT_SHORTCUTS_ON_DESKTOP = "PutShortcutsOnDesktop";
        private const string REG_USE_CATEGORY_AS_START_MENU_PATH = "UseCategoryAsStartMenuPath";
        private const string REG_USE_CATEGORY_AS_DESKTOP_PATH = "UseCategoryAsDesktopPath";
        private const string REG_START_MENU_DIR = "StartMenuDir";
        private const string REG_DESKTOP_DIR = "DesktopDir";

        // Default values
        private const bool DEFAULT_SHOW_APPS_IN_START_MENU = true;
        /// <summary>
        /// Used as the fallback when no tier yields a value; the two category-organisation settings
        /// pass a literal false default instead.
        /// </summary>
        private const bool DEFAULT_SHOW_APPS_ON_DESKTOP = false;

        // Shortcut-related GACS keys used to detect a managed section
        private static readonly string[] GacsBoolShortcutKeys = new[]
        {
            GACS_PUT_SHORTCUTS_IN_START_MENU,
            GACS_PUT_SHORTCUTS_ON_DESKTOP,
            GACS_USE_CATEGORY_AS_START_MENU_PATH,
            GACS_USE_CATEGORY_AS_DESKTOP_PATH,
            GACS_USE_DIFFERENT_PATHS
        };

        /// <summary>
        /// Only these two string keys count toward the managed check, and only when they resolve to
        /// a non-empty string.
        /// </summary>
        private static readonly string[] GacsStringShortcutKeys = new[]
        {
            GACS_START_MENU_DIR,
            GACS_DESKTOP_DIR
        };

        #endregion

        /// <summary> 
        /// Initializes a new instance of the ShortcutSettingProvider class.
        /// </summary> 
        public ShortcutSettingsProvider(IGacsClientService gacsClientService, IRegistryHelper registryHelper = null)
        {
            _gacsClientService = gacsClientService ?? throw new ArgumentNullException(nameof(gacsClientService));

            _registryHelper = registryHelper ?? new RegistryHelper();
        }

        #region IEndpointSettingsProvider Implementation

        /// <summary>
        /// Matches by exact, case-sensitive string equality, so "Shortcuts" is not supported; this
        /// list must stay in step with GetSupportedKeys and the GetSetting dispatch.
        /// </summary>
        public bool SupportsKey(string key)
        {
            return key switch
            {
                "shortcuts" => true,

                "shortcut-start-menu-directory-setting" => true,
                "shortcut-start-menu-folder" => true,
                "shortcut-desktop-directory-setting" => true,
                "shortcut-desktop-folder" => true,
                "shortcut-organize-by-categories" => true,
                "organize-start-menu-categories" => true,
                "organize-desktop-categories" => true,

                _ => false
            };
        }

        /// <summary>
        /// Returns a new array on each call, listing the same eight keys SupportsKey accepts.
        /// </summary>
        public IEnumerable<string> GetSupportedKeys()
        {
            return new[]
            {
                "shortcuts",
                "shortcut-start-menu-directory-setting",
                "shortcut-start-menu-folder",
                "shortcut-desktop-directory-setting",
                "shortcut-desktop-folder",
                "shortcut-organize-by-categories",
                "organize-start-menu-categories",
                "organize-desktop-categories"
            };
        }

        public SettingData GetSetting(string key)
        {
            // Unsupported keys yield null here, whereas SetSetting answers them with a Disabled
            // SettingData.
            return key switch
            {
                "shortcuts" => GetShortcutsNavigationSetting(),

                "shortcut-start-menu-directory-setting" => GetStartMenuDirectorySetting(),
                "shortcut-start-menu-folder" => GetStartMenuFolder(),
                "shortcut-desktop-directory-setting" => GetDesktopDirectorySetting(),
                "shortcut-desktop-folder" => GetDesktopFolder(),
                "shortcut-organize-by-categories" => GetOrganizeByCategoriesSetting(),
                "organize-start-menu-categories" => GetOrganizeStartMenuCategoriesSetting(),
                "organize-desktop-categories" => GetOrganizeDesktopCategoriesSetting(),

                _ => null
            };
        }

        public SettingData SetSetting(string key, object value)
        {
            switch (key)
            {
                // The navigation entry holds no value, so a write just returns its fixed Enabled
                // descriptor.
                case "shortcuts":
                    return GetShortcutsNavigationSetting();

                case "shortcut-start-menu-directory-setting":
                    // Each setter catches and logs its own failures, so the following getter
                    // reports whatever is stored after the attempt, not necessarily the requested
                    // value.
                    SetStartMenuDirectorySetting(value);
                    return GetStartMenuDirectorySetting();

                case "shortcut-start-menu-folder":
                    SetStartMenuFolder(value);
                    return GetStartMenuFolder();

                case "shortcut-desktop-directory-setting":
                    SetDesktopDirectorySetting(value);
                    return GetDesktopDirectorySetting();

                case "shortcut-desktop-folder":
                    SetDesktopFolder(value);
                    return GetDesktopFolder();

                // Organising by categories has no stored value of its own; the incoming value is
                // ignored and the current read-only state is returned.
                case "shortcut-organize-by-categories":
                    return GetOrganizeByCategoriesSetting();

                case "organize-start-menu-categories":
                    SetOrganizeStartMenuCategoriesSetting(value);
                    return GetOrganizeStartMenuCategoriesSetting();

                case "organize-desktop-categories":
                    SetOrganizeDesktopCategoriesSetting(value);
                    return GetOrganizeDesktopCategoriesSetting();

                default:
                    // Echoes the key and value back unchanged with Disabled, without writing
                    // anything.
                    return new SettingData
                    {
                        SettingKey = key,
                        SettingValue = value,
                        Enabled = EnabledState.Disabled
                    };
            }
        }

        #endregion

        #region GACS Policy Check

        /// <summary>
        /// Checks if the Shortcut section is managed by GACS policy.
        ///
        /// Returns false when the config manager feature is disabled.
        /// Otherwise, if the Dazzle category is reported as overridable the section is
        /// not managed; if not, the section is managed when any shortcut-named GACS key
        /// resolves successfully.
        /// </summary>
        private bool IsShortcutSectionManaged()
        {
            // With the feature off, no GACS call is made at all and the section always counts as
            // unmanaged.
            if (!GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager())
                return false;

            var categoryResult = _gacsClientService.AreSettingsOverridableForCategory(DAZZLE_CATEGORY, null);
            // A missing result, a failed call, or a success carrying false all leave
            // categoryEnabled false; a success with a null value counts as overridable. Example:
            // IsSuccess true with Value false leads on to the per-key check.
            bool categoryEnabled = categoryResult?.IsSuccess == true
                                   && (categoryResult.SettingValue?.Value ?? true);
            if (categoryEnabled)
                return false;

            // Reached only when the category is not reported overridable; the section is then
            // managed only if at least one shortcut key has a value.
            return HasAnyGacsShortcutValueConfigured();
        }

        /// <summary>
        /// Walks all shortcut-named bool/string GACS keys and returns true if any of them
        /// successfully resolves (string keys must also be non-empty).
        /// </summary>
        private bool HasAnyGacsShortcutValueConfigured()
        {
            // Bool keys count as configured on IsSuccess alone, whatever value they carry, even
            // false or null.
            foreach (var gacsKey in GacsBoolShortcutKeys)
            {
                var boolResult = _gacsClientService.GetBoolSetting(DAZZLE_CATEGORY, gacsKey, null);
                if (boolResult?.IsSuccess == true)
                    return true;
            }
            foreach (var gacsKey in GacsStringShortcutKeys)
            {
                var strResult = _gacsClientService.GetStringSetting(DAZZLE_CATEGORY, gacsKey, null);
                // A successful but empty string setting is treated as unset.
                if (strResult?.IsSuccess == true && !string.IsNullOrEmpty(strResult.SettingValue?.Value))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the value from the first tier that yields one, plus a flag telling the caller
        /// whether to lock the setting. The flag comes from the whole-section check, except that a
        /// per-store hit forces it to true. Example: no GACS value and current store Properties
        /// holding putShortcutsOnDesktop = "TRUE" gives (true, true).
        /// </summary>
        private (bool value, bool isManaged) ResolveBool(string gacsKey, string regValueName, bool defaultValue)
        {
            // Computed up front on every call, so each resolve runs the category and key GACS
            // queries before the tiers are tried.
            bool isManaged = IsShortcutSectionManaged();

            // Tier 1: GACS managed policy
            if (GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager())
            {
                var gacsResult = _gacsClientService.GetBoolSetting(DAZZLE_CATEGORY, gacsKey, null);
                // A GACS value wins even when the section is not managed; the result then stays
                // editable.
                if (gacsResult?.IsSuccess == true && gacsResult.SettingValue != null)
                    return (gacsResult.SettingValue.Value, isManaged);
            }

            // Tier 1.5: per-store values (current store, then primary store)
            var perStoreValue = GetPerStoreValue(gacsKey);
            // Any text other than "true" in any letter case reads as false here, and a
            // store-supplied value always locks the setting.
            if (!string.IsNullOrEmpty(perStoreValue))
                return (perStoreValue.Equals("true", StringComparison.OrdinalIgnoreCase), true);

            // Tier 2: HKCU Dazzle registry
            var currentUserValue = _registryHelper.GetRegistryValue(Registry.CurrentUser, DAZZLE_SUBKEY, regValueName);
            // Empty and missing registry values both fall through to the next tier; a present
            // value such as "yes" or "1" is read as false, not skipped.
            if (!string.IsNullOrEmpty(currentUserValue))
                return (currentUserValue.Equals("true", StringComparison.OrdinalIgnoreCase), isManaged);

            // Tier 3: HKLM Dazzle registry
            var localMachineValue = _registryHelper.GetRegistryValue(Registry.LocalMachine, DAZZLE_SUBKEY, regValueName);
            // HKLM is consulted only when HKCU has nothing, so a per-user value overrides the
            // machine-wide one.
            if (!string.IsNullOrEmpty(localMachineValue))
                return (localMachineValue.Equals("true", StringComparison.OrdinalIgnoreCase), isManaged);

            // No tier produced a value, so the caller's default is reported with the section-level
            // flag.
            return (defaultValue, isManaged);
        }

        /// <summary>
        /// Mirrors ResolveBool for folder strings, but an empty GACS string is skipped rather than
        /// returned, and the final fallback is an empty string rather than a caller default.
        /// </summary>
        private (string value, bool isManaged) ResolveString(string gacsKey, string regValueName)
        {
            bool isManaged = IsShortcutSectionManaged();

            if (GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager())
            {
                var gacsResult = _gacsClientService.GetStringSetting(DAZZLE_CATEGORY, gacsKey, null);
                if (gacsResult?.IsSuccess == true && !string.IsNullOrEmpty(gacsResult.SettingValue?.Value))
                    return (gacsResult.SettingValue.Value, isManaged);
            }

            var perStoreValue = GetPerStoreValue(gacsKey);
            if (!string.IsNullOrEmpty(perStoreValue))
                return (perStoreValue, true);

            var currentUserValue = _registryHelper.GetRegistryValue(Registry.CurrentUser, DAZZLE_SUBKEY, regValueName);
            if (!string.IsNullOrEmpty(currentUserValue))
                return (currentUserValue, isManaged);

            var localMachineValue = _registryHelper.GetRegistryValue(Registry.LocalMachine, DAZZLE_SUBKEY, regValueName);
            if (!string.IsNullOrEmpty(localMachineValue))
                return (localMachineValue, isManaged);

            return ("", isManaged);
        }

        #endregion

        #region Write Helpers (GACS + Dazzle registry dual-write)

        /// <summary>
        /// Dual write keeps the GACS user override and the HKCU Dazzle value in step; any GACS
        /// error reported through the ref parameter is not inspected, so the registry write happens
        /// either way.
        /// </summary>
        private void WriteBool(string gacsKey, string regValueName, bool value)
        {
            if (GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager())
            {
                ICtxErrorCLI error = null;
                _gacsClientService.SetUserOverrideBool(DAZZLE_CATEGORY, gacsKey, value, null, ref error);
            }
             // Written as lowercase "true" or "false", matching what ResolveBool compares against.
             // This HKCU value ranks below GACS and per-store values in the read order, so a
             // read-back can still return one of those instead.
             _registryHelper.SetRegistryValue(Registry.CurrentUser, DAZZLE_SUBKEY, regValueName, value ? "true" : "false");
        }

        /// <summary>
        /// Same pattern as WriteBool; the string is written verbatim, and an empty string makes the
        /// HKCU tier fall through on the next read.
        /// </summary>
        private void WriteString(string gacsKey, string regValueName, string value)
        {
            if (GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager())
            {
                ICtxErrorCLI error = null;
                _gacsClientService.SetUserOverrideString(DAZZLE_CATEGORY, gacsKey, value, null, ref error);
            }
            _registryHelper.SetRegistryValue(Registry.CurrentUser, DAZZLE_SUBKEY, regValueName, value);
        }

        #endregion

        #region Per-Store Registry Helpers

        /// <summary>
        /// Returns the per-store value for a shortcut-related property:
        ///   1. If the current store sets the value → return it.
        ///   2. Else → return the primary store's value.
        /// </summary>
        private string GetPerStoreValue(string valueName)
        {
            // 1. Current store local override
            var current = GetCurrentStoreValue(valueName);
            // Null means the current store gave nothing, including on error; an empty string
            // cannot come back because ReadStorePropertyValue maps it to null.
            if (current != null) return current;

            // 2. Primary store value
            return GetPrimaryStoreValue(valueName);
        }

        /// <summary>
        /// Reads a value within the current store's Dazzle\Sites\{name}\Properties subtree.
        /// Resolves the active account via Dazzle\CurrentAccount → Dazzle\Sites\{account}\type
        /// then reads the value from the appropriate per-type Properties path.
        /// Returns null if no current account, no local override, or any registry read fails.
        /// </summary>
        private string GetCurrentStoreValue(string valueName)
        {
            try
            {
                // CurrentAccount names a subkey under Dazzle\Sites, which is why it is appended to
                // the Sites path below.
                var accountName = _registryHelper.GetRegistryValue(Registry.CurrentUser, DAZZLE_SUBKEY, "CurrentAccount");
                if (string.IsNullOrEmpty(accountName))
                    return null;  // no current store

                var accountType = _registryHelper.GetRegistryValue(Registry.CurrentUser,
                    DAZZLE_SITES_SUBKEY + @"\" + accountName, "type");
                // Only a missing type stops here; an empty or unrecognised type passes on, and
                // ReadStorePropertyValue returns null for it.
                if (accountType == null)
                    return null;  // current account not found

                return ReadStorePropertyValue(accountName, accountType, valueName);
            }
            catch (Exception ex)
            {
                // Logged with the message only; GetPerStoreValue then falls back to the primary
                // store.
                Obrotro.Settings.EndpointSettingsProvider.Logging.Logger.Instance?.Error(
                    $"GetCurrentStoreValue: exception — {ex.Message}");
                return null;
            }
        }

        /// <summary>
        /// Walks Receiver\CtxAccount\ to find the account marked IsPrimary=true, matches each
        /// of its stores to a Dazzle site by serviceRecordId, and returns the first non-empty
        /// property value read from that site's per-type Properties subtree.
        /// Returns null if no primary store exists or no value is set for it.
        /// </summary>
        private string GetPrimaryStoreValue(string valueName)
        {
            try
            {
                // Accounts are visited in the order the helper returns them; a later primary
                // account is consulted only if earlier ones supply nothing.
                foreach (var accountId in _registryHelper.GetSubKeyNames(Registry.CurrentUser, CTX_ACCOUNT_SUBKEY))
                {
                    var accountSubkey = CTX_ACCOUNT_SUBKEY + @"\" + accountId;
                    var isPrimary = _registryHelper.GetRegistryValue(Registry.CurrentUser, accountSubkey, "IsPrimary");
                    // Compared case-sensitively, so "True" does not mark an account as primary.
                    if (isPrimary != "true")
                        continue;

                    foreach (var serviceRecordId in _registryHelper.GetSubKeyNames(Registry.CurrentUser, accountSubkey))
                    {
                        var storeSubkey = accountSubkey + @"\" + serviceRecordId;
                        // The type comes from the CtxAccount store subkey rather than the Dazzle
                        // site; a missing type becomes empty and yields no value.
                        var accountType = _registryHelper.GetRegistryValue(Registry.CurrentUser, storeSubkey, "type") ?? "";

                        // Every Dazzle site is scanned for each store, matching sites whose
                        // serviceRecordId equals the store subkey name; a site without that value
                        // never matches.
                        foreach (var siteName in _registryHelper.GetSubKeyNames(Registry.CurrentUser, DAZZLE_SITES_SUBKEY))
                        {
                            var siteServiceRecordId = _registryHelper.GetRegistryValue(Registry.CurrentUser,
                                DAZZLE_SITES_SUBKEY + @"\" + siteName, "serviceRecordId");
                            if (siteServiceRecordId != serviceRecordId)
                                continue;

                            var value = ReadStorePropertyValue(siteName, accountType, valueName);
                            // A matching site with no value keeps the scan going, so another site
                            // or store can still supply it.
                            if (!string.IsNullOrEmpty(value)) return value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere ends the whole walk, even after partial progress, and null
                // is returned.
                Obrotro.Settings.EndpointSettingsProvider.Logging.Logger.Instance?.Error(
                    $"GetPrimaryStoreValue: exception — {ex.Message}");
            }
            return null;
        }

        /// <summary>
        /// Reads a property value from a store's Properties subtree.
        /// Picks the subkey based on account type (PNA → Dazzle\Sites\{name}; DS/Store → SR\Store\{sr}).
        /// Returns null when the value is not set or any step fails.
        /// </summary>
        private string ReadStorePropertyValue(string accountName, string accountType, string valueName)
        {
            try
            {
                // Type comparisons are exact and case-sensitive; any other type, including empty,
                // falls through to null.
                if (accountType == "PNA")
                {
                    var pnaSubkey = DAZZLE_SITES_SUBKEY + @"\" + accountName + @"\Properties";
                    var value = _registryHelper.GetRegistryValue(Registry.CurrentUser, pnaSubkey, valueName);
                    return string.IsNullOrEmpty(value) ? null : value;
                }

                if (accountType == "DS" || accountType == "Store")
                {
                    // For DS and Store the site's own serviceRecordId is read again to locate the
                    // Receiver SR Store Properties subkey.
                    var serviceRecordId = _registryHelper.GetRegistryValue(Registry.CurrentUser,
                        DAZZLE_SITES_SUBKEY + @"\" + accountName, "serviceRecordId");
                    if (string.IsNullOrEmpty(serviceRecordId)) return null;

                    var srSubkey = RECEIVER_SR_STORE_SUBKEY + @"\" + serviceRecordId + @"\Properties";
                    var value = _registryHelper.GetRegistryValue(Registry.CurrentUser, srSubkey, valueName);
                    return string.IsNullOrEmpty(value) ? null : value;
                }
            }
            catch (Exception ex)
            {
                Obrotro.Settings.EndpointSettingsProvider.Logging.Logger.Instance?.Error(
                    $"ReadStorePropertyValue: exception — {ex.Message}");
            }
            return null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A fixed navigation entry that is always Enabled with no value, independent of policy.
        /// </summary>
        private SettingData GetShortcutsNavigationSetting()
        {
            return new SettingData
            {
                SettingKey = "shortcuts",
                SettingValue = null,
                Enabled = EnabledState.Enabled
            };
        }

        private SettingData GetStartMenuDirectorySetting()
        {
            // Starts at the start-menu default, so a failed resolve still reports true and
            // editable.
            var value = true;
            var isManaged = false;
            try
            {
                (value, isManaged) = ResolveBool(GACS_PUT_SHORTCUTS_IN_START_MENU, REG_PUT_SHORTCUTS_IN_START_MENU, DEFAULT_SHOW_APPS_IN_START_MENU);
            }
            catch (Exception ex)
            {
                Obrotro.Settings.EndpointSettingsProvider.Logging.Logger.Instance?.Error(
                    $"GetStartMenuDirectorySetting: exception — {ex.Message}{Environment.NewLine}{ex.StackTrace}");
            }
            return new SettingData
            {
                SettingKey = "shortcut-start-menu-directory-setting",
                SettingValue = value,
                Enabled = isManaged ? EnabledState.Disabled : EnabledState.Enabled
            };
        }

        private void SetStartMenuDirectorySetting(object value)
        {
            // A null value leaves the stored setting untouched.
            if (value == null) return;
            try
            {
                // A bool is used as is; other values go through bool.Parse, which accepts only
                // "true" or "false" in any letter case, so "yes" throws, is logged, and nothing is
                // written.
                bool boolValue = value is bool bv ? bv : bool.Parse(value.ToString() ?? "true");
                WriteBool(GACS_PUT_SHORTCUTS_IN_START_MENU, REG_PUT_SHORTCUTS_IN_START_MENU, boolValue);
            }
            catch (Exception ex)
            {
                Obrotro.Settings.EndpointSettingsProvider.Logging.Logger.Instance?.Error(
                    $"SetStartMenuDirectorySetting: exception — {ex.Message}{Environment.NewLine}{ex.StackTrace}");
            }
        }

        private SettingData GetStartMenuFolder()
        {
            // An empty, editable folder is reported if resolving throws.
            string value = "";
            var isManaged = false;
            try
            {
                (value, isManaged) = ResolveString(GACS_START_MENU_DIR, REG_START_MENU_DIR);
            }
            catch (Exception ex)
            {
                Obrotro.Settings.EndpointSettingsProvider.Logging.Logger.Instance?.Error(
                    $"GetStartMenuFolder: exception — {ex.Message}{Environment.NewLine}{ex.StackTrace}");
            }
            return new SettingData
            {
                SettingKey = "shortcut-start-menu-folder",
                SettingValue = value,
                Enabled = isManaged ? EnabledState.Disabled : EnabledState.Enabled
            };
        }

        private void SetStartMenuFolder(object value)
        {
            if (value == null) return;
            try
            {
                // Any non-null value is stored through its ToString text, so a non-string object
                // is written in its string form.
                WriteString(GACS_START_MENU_DIR, REG_START_MENU_DIR, value.ToString() ?? "");
            }
            catch (Exception ex)
            {
                Obrotro.Settings.EndpointSettingsProvider.Logging.Logger.Instance?.Error(
                    $"SetStartMenuFolder: exception — {ex.Message}{Environment.NewLine}{ex.StackTrace}");
            }
        }

        private SettingData GetDesktopDirectorySetting()
        {
            // Starts at false, matching the desktop default, for the case where resolving throws.
            var value = false;
            var isManaged = false;
            try
            {
                (value, isManaged) = ResolveBool(GACS_PUT_SHORTCUTS_ON_DESKTOP, REG_PUT_SHORTCUTS_ON_DESKTOP, DEFAULT_SHOW_APPS_ON_DESKTOP);
            }
            catch (Exception ex)
            {
                Obrotro.Settings.EndpointSettingsProvider.Logging.Logger.Instance?.Error(
                    $"GetDesktopDirectorySetting: exception — {ex.Message}{Environment.NewLine}{ex.StackTrace}");
            }
            return new SettingData
            {
                SettingKey = "shortcut-desktop-directory-setting",
                SettingValue = value,
                Enabled = isManaged ? EnabledState.Disabled : EnabledState.Enabled
            };
        }

        private void SetDesktopDirectorySetting(object value)
        {
            if (value == null) return;
            try
            {
                // Same parsing rules as the start-menu setter: a string that is not "true" or
                // "false" in some letter case is logged and not written.
                bool boolValue = value is bool bv ? bv : bool.Parse(value.ToString() ?? "false");
                WriteBool(GACS_PUT_SHORTCUTS_ON_DESKTOP, REG_PUT_SHORTCUTS_ON_DESKTOP, boolValue);
            }
            catch (Exception ex)
            {
                Obrotro.Settings.EndpointSettingsProvider.Logging.Logger.Instance?.Error(
                    $"SetDesktopDirectorySetting: exception — {ex.Message}{Environment.NewLine}{ex.StackTrace}");
            }
        }

        private SettingData GetDesktopFolder()
        {
            string value = "";
            var isManaged = false;
            try
            {
                (value, isManaged) = ResolveString(GACS_DESKTOP_DIR, REG_DESKTOP_DIR);
            }
            catch (Exception ex)
            {
                Obrotro.Settings.EndpointSettingsProvider.Logging.Logger.Instance?.Error(
                    $"GetDesktopFolder: exception — {ex.Message}{Environment.NewLine}{ex.StackTrace}");
            }
            return new SettingData
            {
                SettingKey = "shortcut-desktop-folder",
                SettingValue = value,
                Enabled = isManaged ? EnabledState.Disabled : EnabledState.Enabled
            };
        }

        private void SetDesktopFolder(object value)
        {
            if (value == null) return;
            try
            {
                // An empty string is stored as given; the next read then falls through to HKLM or
                // the empty fallback.
                WriteString(GACS_DESKTOP_DIR, REG_DESKTOP_DIR, value.ToString() ?? "");
            }
            catch (Exception ex)
            {
                Obrotro.Settings.EndpointSettingsProvider.Logging.Logger.Instance?.Error(
                    $"SetDesktopFolder: exception — {ex.Message}{Environment.NewLine}{ex.StackTrace}");
            }
        }

        private SettingData GetOrganizeByCategoriesSetting()
        {
            var isManaged = false;
            try
            {
                // Only the managed flag is computed; the reported value is fixed.
                isManaged = IsShortcutSectionManaged();
            }
            catch (Exception ex)
            {
                Obrotro.Settings.EndpointSettingsProvider.Logging.Logger.Instance?.Error(
                    $"GetOrganizeByCategoriesSetting: exception — {ex.Message}{Environment.NewLine}{ex.StackTrace}");
            }
            // The value is always true, so this entry tells the caller whether category
            // organisation can be edited, not whether it is on.
            return new SettingData
            {
                SettingKey = "shortcut-organize-by-categories",
                SettingValue = true,
                Enabled = isManaged ? EnabledState.Disabled : EnabledState.Enabled
            };
        }

        private SettingData GetOrganizeStartMenuCategoriesSetting()
        {
            var value = false;
            var isManaged = false;
            try
            {
                (value, isManaged) = ResolveBool(GACS_USE_CATEGORY_AS_START_MENU_PATH, REG_USE_CATEGORY_AS_START_MENU_PATH, defaultValue: false);
            }
            catch (Exception ex)
            {
                Obrotro.Settings.EndpointSettingsProvider.Logging.Logger.Instance?.Error(
                    $"GetOrganizeStartMenuCategoriesSetting: exception — {ex.Message}{Environment.NewLine}{ex.StackTrace}");
            }
            return new SettingData
            {
                SettingKey = "organize-start-menu-categories",
                SettingValue = value ? "true" : "false",
                Enabled = isManaged ? EnabledState.Disabled : EnabledState.Enabled
            };
        }

        private void SetOrganizeStartMenuCategoriesSetting(object value)
        {
            if (value == null) return;
            try
            {
                // Unlike the directory setters this never throws on odd input: anything whose
                // lowercase text is not "true", such as "yes", is written as false. Example: bool
                // true gives "True", lowercased to "true", so true is written.
                var boolValue = (value.ToString()?.ToLower() ?? "true") == "true";
                WriteBool(GACS_USE_CATEGORY_AS_START_MENU_PATH, REG_USE_CATEGORY_AS_START_MENU_PATH, boolValue);
            }
            catch (Exception ex)
            {
                Obrotro.Settings.EndpointSettingsProvider.Logging.Logger.Instance?.Error(
                    $"SetOrganizeStartMenuCategoriesSetting: exception — {ex.Message}{Environment.NewLine}{ex.StackTrace}");
            }
        }

        private SettingData GetOrganizeDesktopCategoriesSetting()
        {
            var value = false;
            var isManaged = false;
            try
            {
                (value, isManaged) = ResolveBool(GACS_USE_CATEGORY_AS_DESKTOP_PATH, REG_USE_CATEGORY_AS_DESKTOP_PATH, defaultValue: false);
            }
            catch (Exception ex)
            {
                Obrotro.Settings.EndpointSettingsProvider.Logging.Logger.Instance?.Error(
                    $"GetOrganizeDesktopCategoriesSetting: exception — {ex.Message}{Environment.NewLine}{ex.StackTrace}");
            }
            return new SettingData
            {
                SettingKey = "organize-desktop-categories",
                SettingValue = value ? "true" : "false",
                Enabled = isManaged ? EnabledState.Disabled : EnabledState.Enabled
            };
        }

        private void SetOrganizeDesktopCategoriesSetting(object value)
        {
            if (value == null) return;
            try
            {
                // Same lenient parsing as the start-menu counterpart; the fallback after ??
                // applies only if ToString returns null.
                var boolValue = (value.ToString()?.ToLower() ?? "false") == "true";
                WriteBool(GACS_USE_CATEGORY_AS_DESKTOP_PATH, REG_USE_CATEGORY_AS_DESKTOP_PATH, boolValue);
            }
            catch (Exception ex)
            {
                Obrotro.Settings.EndpointSettingsProvider.Logging.Logger.Instance?.Error(
                    $"SetOrganizeDesktopCategoriesSetting: exception — {ex.Message}{Environment.NewLine}{ex.StackTrace}");
            }
        }

        #endregion
    }
}
