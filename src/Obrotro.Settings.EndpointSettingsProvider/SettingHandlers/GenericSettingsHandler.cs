using System.Globalization;
using LibGacsClientService.Net;
using Microsoft.Win32;
using QuaveLio.CLI;
using Obrotro.Settings.EndpointSettingsProvider.Helpers;
using Obrotro.Settings.EndpointSettingsProvider.Logging;

namespace Obrotro.Settings.EndpointSettingsProvider.SettingHandlers
{
    /// <summary>
    /// Reads a setting described by a <see cref="RegistrySettingConfig"/>, highest precedence first:
    /// policy (HKLM), GACS (when the config manager is enabled), HKLM, HKCU, then the default.
    /// Policy and HKLM values are not modifiable; a GACS value is modifiable when its category is overridable.
    /// Writes go to HKCU, and to the GACS user override when the config manager is enabled.
    /// </summary>
    public class GenericSettingsHandler<T> : IGenericSettingsHandler<T>
    {
        private readonly IGacsClientService _gacsClientService;
        private T _currentValue;
        private bool _isCurrentlyModifiable = true;

        public event EventHandler<SettingChangedEventArgs> SettingChanged;

        public GenericSettingsHandler(IGacsClientService gacsClientService, RegistrySettingConfig config)
        {
            _gacsClientService = gacsClientService ?? throw new ArgumentNullException(nameof(gacsClientService));
            Config = config ?? throw new ArgumentNullException(nameof(config));
            // Until Initialize runs, GetSetting returns the converted default, or default(T), with
            // modifiable true.
            _currentValue = TryConvert(config.DefaultValue, out T defaultValue) ? defaultValue : default;
        }

        protected RegistrySettingConfig Config { get; }

        public virtual void Initialize()
        {
            LoadCurrentSettings();
        }

        protected virtual void LoadCurrentSettings()
        {
            // The first source that both exists and converts wins. A value that fails conversion
            // falls through to the next source rather than failing the load.
            if (TryReadRegistry(Registry.LocalMachine, Config.PolicyRegistryPath, out T policyValue))
                SetResolvedState(policyValue, false);
            else if (GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager() && TryReadGacs(out T sharedValue))
                SetResolvedState(sharedValue, IsGacsCategoryOverridable());
            else if (TryReadRegistry(Registry.LocalMachine, Config.SystemRegistryPath, out T machineValue))
                SetResolvedState(machineValue, false);
            else if (TryReadRegistry(Registry.CurrentUser, Config.UserRegistryPath, out T userValue))
                SetResolvedState(userValue, true);
            else
                SetResolvedState(TryConvert(Config.DefaultValue, out T defaultValue) ? defaultValue : default, true);

            Logger.Instance?.Info($"{Config.SettingName}: value={_currentValue}, modifiable={_isCurrentlyModifiable}");
        }

        protected void SetResolvedState(T value, bool isModifiable)
        {
            _currentValue = value;
            _isCurrentlyModifiable = isModifiable;
        }

        public (T Value, bool IsModifiable) GetSetting()
        {
            return (_currentValue, _isCurrentlyModifiable);
        }

        /// <summary>
        /// Only this method writes, whether or not the setting is modifiable; RequestSettingChange
        /// is the guarded entry point.
        /// </summary>
        public bool SetSetting(T value)
        {
            var oldValue = _currentValue;
            try
            {
                if (GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager() && !string.IsNullOrEmpty(Config.CtxSettingsCategory))
                    WriteGacsUserOverride(value);

                // The GACS override is written first. If this registry write throws, that override
                // stays set and the method returns false.
                using (var key = Registry.CurrentUser.CreateSubKey(Config.UserRegistryPath, true))
                {
                    key.SetValue(Config.RegistryValueName, ToRegistryValue(value), Config.RegistryValueKind);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance?.Error($"{Config.SettingName}: writing {value} failed", ex);
                return false;
            }

            // Reloads through the virtual Initialize, so the event carries the resolved value.
            // When policy or GACS outranks HKCU, that can differ from the value written.
            Initialize();
            SettingChanged?.Invoke(this, new SettingChangedEventArgs(Config.SettingName, oldValue, _currentValue, _isCurrentlyModifiable));
            return true;
        }

        public void RequestSettingChange(T value)
        {
            if (!_isCurrentlyModifiable)
            {
                Logger.Instance?.Info($"{Config.SettingName}: not modifiable, change to {value} ignored");
                return;
            }
            SetSetting(value);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        private bool TryReadRegistry(RegistryKey root, string subKey, out T value)
        {
            value = default;
            if (string.IsNullOrEmpty(subKey))
                return false;
            try
            {
                using (var key = root.OpenSubKey(subKey))
                {
                    // A missing key or value yields null, which TryConvert rejects.
                    return TryConvert(key?.GetValue(Config.RegistryValueName), out value);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool TryReadGacs(out T value)
        {
            value = default;
            if (string.IsNullOrEmpty(Config.CtxSettingsCategory) || string.IsNullOrEmpty(Config.CtxSettingsName))
                return false;

            object raw = null;
            // Only bool and int have typed GACS getters. Any other T is read as a string and left
            // to TryConvert.
            if (typeof(T) == typeof(bool))
            {
                var result = _gacsClientService.GetBoolSetting(Config.CtxSettingsCategory, Config.CtxSettingsName);
                if (result.IsSuccess) raw = result.SettingValue.Value;
            }
            else if (typeof(T) == typeof(int))
            {
                var result = _gacsClientService.GetIntSetting(Config.CtxSettingsCategory, Config.CtxSettingsName);
                if (result.IsSuccess) raw = result.SettingValue.Value;
            }
            else
            {
                var result = _gacsClientService.GetStringSetting(Config.CtxSettingsCategory, Config.CtxSettingsName);
                if (result.IsSuccess) raw = result.SettingValue.Value;
            }
            return TryConvert(raw, out value);
        }

        private bool IsGacsCategoryOverridable()
        {
            var result = _gacsClientService.AreSettingsOverridableForCategory(Config.CtxSettingsCategory);
            return result == null || !result.IsSuccess || result.SettingValue.Value;
        }

        private void WriteGacsUserOverride(T value)
        {
            ICtxErrorCLI error = null;
            switch (value)
            {
                case bool boolValue:
                    _gacsClientService.SetUserOverrideBool(Config.CtxSettingsCategory, Config.CtxSettingsName, boolValue, null, ref error);
                    break;
                case int intValue:
                    // The int call takes no error argument, so only bool and string failures reach
                    // the log below.
                    _gacsClientService.SetUserOverrideInt(Config.CtxSettingsCategory, Config.CtxSettingsName, intValue);
                    break;
                default:
                    _gacsClientService.SetUserOverrideString(Config.CtxSettingsCategory, Config.CtxSettingsName, value?.ToString() ?? string.Empty, null, ref error);
                    break;
            }
            if (error != null)
                Logger.Instance?.Error($"{Config.SettingName}: GACS user override failed: {error.Description}");
        }

        private object ToRegistryValue(T value)
        {
            if (value is bool boolValue)
                return Config.RegistryValueKind == RegistryValueKind.DWord ? (boolValue ? 1 : 0) : (boolValue ? "true" : "false");
            return (object)value ?? string.Empty;
        }

        /// <summary>Converts a registry or GACS value: booleans also come as 0/1 DWORDs or strings.</summary>
        private static bool TryConvert(object raw, out T value)
        {
            value = default;
            if (raw == null)
                return false;
            try
            {
                var text = Convert.ToString(raw, CultureInfo.InvariantCulture) ?? string.Empty;
                // For bool, numeric text means nonzero ("0" → false, "2" → true); other text goes
                // to bool.Parse, which ignores case. Invariant culture keeps numeric parsing
                // independent of the user's locale.
                object converted = typeof(T) == typeof(bool)
                    ? int.TryParse(text, out int number) ? number != 0 : bool.Parse(text)
                    : Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
                value = (T)converted;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
