/*
 * Defines the shared event-argument types, RegistrySettingConfig (which describes where a setting
 * lives in the policy, user and system registry and in the shared GACS settings), and a factory
 * for generic handlers together with predefined configs. Each handler takes one config through its
 * constructor. Every predefined config is an expression-bodied property, so each access builds a
 * fresh instance, and a handler changing its copy cannot affect another handler.
 */
using System;
using Microsoft.Win32;

namespace Obrotro.Settings.EndpointSettingsProvider.SettingHandlers
{
    /// <summary>
    /// Event arguments for setting change notifications.
    /// </summary>
    public class SettingChangedEventArgs : EventArgs
    {
        public string SettingName { get; }
        /// <summary>
        /// Boxed as object, and each specialised handler converts it its own way: the SSO handler
        /// turns non-bool values into false, the DPI handler uses "as int?", and the download
        /// handler uses "as string".
        /// </summary>
        public object OldValue { get; }
        public object NewValue { get; }
        public bool IsUserModifiable { get; }

        /// <summary>
        /// isUserModifiable defaults to true when a caller omits it.
        /// </summary>
        public SettingChangedEventArgs(string settingName, object oldValue, object newValue, bool isUserModifiable = true)
        {
            SettingName = settingName;
            OldValue = oldValue;
            NewValue = newValue;
            IsUserModifiable = isUserModifiable;
        }
    }
    
    // Custom EventArgs for SSO setting changes
    public class SSOSettingChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The SSO handler sets these to false whenever the base event carries a non-bool value.
        /// </summary>
        public bool OldValue { get; set; }
        public bool NewValue { get; set; }
        public bool IsModifiable { get; set; }
    }
    
    // Custom EventArgs for Download Path changes
    public class DownloadPathChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Null whenever the base event's value is not a string.
        /// </summary>
        public string OldPath { get; set; }
        public string NewPath { get; set; }
        public bool IsModifiable { get; set; }
    }

    /// <summary>
    /// Configuration class that defines how a setting should be read and written.
    /// </summary>
    public class RegistrySettingConfig
    {
        /// <summary>
        /// Every string defaults to empty. The SSO handler treats an empty path as absent: reads
        /// return null and the HKLM write check returns false.
        /// </summary>
        public string SettingName { get; set; } = string.Empty;
        public string PolicyRegistryPath { get; set; } = string.Empty;
        public string UserRegistryPath { get; set; } = string.Empty;
        /// <summary>
        /// Can equal UserRegistryPath, as in SSOConfig, because the hive (HKLM versus HKCU) is what
        /// separates the system value from the user value.
        /// </summary>
        public string SystemRegistryPath { get; set; } = string.Empty;
        public string RegistryValueName { get; set; } = string.Empty;
        /// <summary>
        /// The SSO handler skips the shared-settings read when either the category or the name is
        /// empty.
        /// </summary>
        public string CtxSettingsCategory { get; set; } = string.Empty;
        public string CtxSettingsName { get; set; } = string.Empty;
        /// <summary>
        /// Describes the value's type; the factory methods choose the handler's type argument
        /// independently of it.
        /// </summary>
        public Type ValueType { get; set; } = typeof(bool);
        /// <summary>
        /// Left null unless set. The SSO handler uses true whenever this is not a bool, and
        /// DPIConfig sets -1 to match the not-found value.
        /// </summary>
        public object DefaultValue { get; set; }
        /// <summary>
        /// Defaults to String; CEIPConfig and DPIConfig use DWord.
        /// </summary>
        public RegistryValueKind RegistryValueKind { get; set; } = RegistryValueKind.String;
    }

    /// <summary>
    /// Factory for creating typed settings handlers.
    /// </summary>
    public static class SettingsHandlerFactory
    {
        /// <summary>
        /// Each call builds a new handler, so two calls with the same config give two independent
        /// instances.
        /// </summary>
        public static IGenericSettingsHandler<bool> CreateBooleanHandler(LibGacsClientService.Net.IGacsClientService gacsClientService, RegistrySettingConfig config)
        {
            return new GenericSettingsHandler<bool>(gacsClientService, config);
        }

        /// <summary>
        /// Builds a string-typed handler; DownloadPreferencesConfig is the predefined config of
        /// that shape.
        /// </summary>
        public static IGenericSettingsHandler<string> CreateStringHandler(LibGacsClientService.Net.IGacsClientService gacsClientService, RegistrySettingConfig config)
        {
            return new GenericSettingsHandler<string>(gacsClientService, config);
        }

        /// <summary>
        /// Builds an int-typed handler, as DPIConfig expects from its ValueType and its -1 default.
        /// </summary>
        public static IGenericSettingsHandler<int> CreateIntegerHandler(LibGacsClientService.Net.IGacsClientService gacsClientService, RegistrySettingConfig config)
        {
            return new GenericSettingsHandler<int>(gacsClientService, config);
        }

        /// <summary>
        /// Predefined configuration for SSO setting.
        /// </summary>
        // This describes the registry locations of the setting.
        public static RegistrySettingConfig SSOConfig => new RegistrySettingConfig
        {
            SettingName = "SSOEnabled",
            PolicyRegistryPath = "Software\\Policies\\Obrotro\\AuthManager",
            UserRegistryPath = "Software\\Obrotro\\AuthManager",
            SystemRegistryPath = "Software\\Obrotro\\AuthManager",
            RegistryValueName = "AllowSSOForEdgeWebview",
            CtxSettingsCategory = "AuthManager",
            CtxSettingsName = "allowSSOForEdgeWebview",
            ValueType = typeof(bool),
            DefaultValue = true,
            RegistryValueKind = RegistryValueKind.String
        };

        /// <summary>
        /// Predefined configuration for CEIP setting.
        /// </summary>
        // This describes the registry locations of the setting.
        public static RegistrySettingConfig CEIPConfig => new RegistrySettingConfig
        {
            SettingName = "CEIPEnabled",
            PolicyRegistryPath = "Software\\Policies\\Obrotro\\ICA Client\\CEIP",
            UserRegistryPath = "Software\\Obrotro\\ICA Client\\CEIP",
            SystemRegistryPath = "Software\\Obrotro\\ICA Client\\CEIP",
            RegistryValueName = "Enable_CEIP",
            CtxSettingsCategory = "ICA Client\\CEIP",
            CtxSettingsName = "enable_CEIP",
            ValueType = typeof(bool),
            DefaultValue = false,
            RegistryValueKind = RegistryValueKind.DWord
        };

        /// <summary>
        /// Predefined configuration for Auto-Update setting.
        /// </summary>
        // This describes the registry locations of the setting.
        public static RegistrySettingConfig AutoUpdateConfig => new RegistrySettingConfig
        {
            SettingName = "AutoUpdateEnabled",
            PolicyRegistryPath = "Software\\Policies\\Obrotro\\ICA Client\\autoUpdate",
            UserRegistryPath = "Software\\Obrotro\\ICA Client\\autoUpdate",
            SystemRegistryPath = "Software\\Obrotro\\ICA Client\\autoUpdate",
            RegistryValueName = "enable",
            CtxSettingsCategory = "ICA Client\\autoUpdate",
            CtxSettingsName = "enable",
            ValueType = typeof(bool),
            DefaultValue = true,
            RegistryValueKind = RegistryValueKind.String
        };

        /// <summary>
        /// Predefined configuration for DPI setting.
        /// </summary>
        // This describes the registry locations of the setting.
        public static RegistrySettingConfig DPIConfig => new RegistrySettingConfig
        {
            SettingName = "DPIEnabled",
            PolicyRegistryPath = "Software\\Policies\\Obrotro\\ICA Client\\DPI",
            UserRegistryPath = "Software\\Obrotro\\ICA Client\\DPI",
            SystemRegistryPath = "Software\\Obrotro\\ICA Client\\DPI",
            RegistryValueName = "Enable_DPI",
            CtxSettingsCategory = "ICA Client\\DPI",
            CtxSettingsName = "enable_DPI",
            ValueType = typeof(int),
            DefaultValue = -1,
            RegistryValueKind = RegistryValueKind.DWord
        };
        /// <summary>
        /// Predefined configuration for Download Path setting.
        /// </summary>
        public static RegistrySettingConfig DownloadPreferencesConfig => new RegistrySettingConfig
        {
            SettingName = "DownloadPath",
            PolicyRegistryPath = "Software\\Policies\\Obrotro\\Dazzle",
            UserRegistryPath = "Software\\Obrotro\\Dazzle",
            SystemRegistryPath = "Software\\Obrotro\\Dazzle",
            RegistryValueName = "DownloadPreference",
            CtxSettingsCategory = "Dazzle",
            CtxSettingsName = "DownloadPreference",
            ValueType = typeof(string),
            DefaultValue = "*",
            RegistryValueKind = RegistryValueKind.String
        };
    }
}
