/*
 * Reads and writes a three-way DPI scaling choice held as an int, where 0, 1 and 2 map to Disable,
 * Enable and OSResolution and -1 means nothing was found. Initialize runs LoadDPISettings. It
 * reads the HKLM policy key, then the shared feature setting through GACS when there is no policy
 * and the config-manager flag is on, then the HKCU key. It takes the first value present and
 * stores it, with its modifiability, in the base class fields by reflection. SetDPISetting writes
 * the choice to a GACS user override when the flag is on, and always to HKCU. Base change
 * notifications are re-raised as enum-typed DPISettingChanged events.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Reflection;
using Obrotro.Settings.EndpointSettingsProvider.Logging;
using Obrotro.Settings.EndpointSettingsProvider.Helpers;
using LibGacsClientService.Net;
using MeldeTo.CLI;
using QuaveLio.CLI;
using Obrotro.Settings.Common.GACS;

namespace Obrotro.Settings.EndpointSettingsProvider.SettingHandlers
{
    // Custom EventArgs for DPI setting changes
    public class DPISettingChangedEventArgs : EventArgs
    {
        public DPIScalingOption OldValue { get; set; }
        public DPIScalingOption NewValue { get; set; }
        /// <summary>
        /// Copied from the base event's IsUserModifiable flag.
        /// </summary>
        public bool IsModifiable { get; set; }
    }

    /// <summary>
    /// Stores the setting as int rather than bool so that the third state, OS resolution (2), and
    /// the not-found marker (-1) fit in the same value.
    /// </summary>
    public class DPISettingsHandler : GenericSettingsHandler<int>, IDPISettingsHandler
    {
        /// <summary>
        /// Raised from OnBaseSettingChanged with old and new values already converted to
        /// DPIScalingOption.
        /// </summary>
        public event EventHandler<DPISettingChangedEventArgs> DPISettingChanged;

        private readonly IGacsClientService _gacsClientService;
        /// <summary>
        /// Passed as the default to RegistryKey.GetValue, so an absent value comes back as 99; a
        /// stored value of 99 therefore reads the same as an absent one.
        /// </summary>
        private const uint NAValue = 99; // Sentinel value for "Not Available"

        public DPISettingsHandler(IGacsClientService gacsClientService) 
            : base(gacsClientService, SettingsHandlerFactory.DPIConfig)
        {
            // A null service throws here, after the base constructor has already been called with
            // the same argument.
            _gacsClientService = gacsClientService ?? throw new ArgumentNullException(nameof(gacsClientService));
            // Bubble up notifications from the base class
            this.SettingChanged += OnBaseSettingChanged;
        }

        /// <summary>
        /// Unboxes with "as int?", so a boxed int converts normally and null or any non-int becomes
        /// Disable; for example OldValue 2 gives OSResolution, while null or -1 gives Disable.
        /// </summary>
        private void OnBaseSettingChanged(object sender, SettingChangedEventArgs e)
        {
            var oldInt = e.OldValue as int?;
            var newInt = e.NewValue as int?;

            var eventArgs = new DPISettingChangedEventArgs 
            { 
                OldValue = oldInt.HasValue ? ConvertToDPIOption(oldInt.Value) : DPIScalingOption.Disable, 
                NewValue = newInt.HasValue ? ConvertToDPIOption(newInt.Value) : DPIScalingOption.Disable, 
                IsModifiable = e.IsUserModifiable 
            };
            DPISettingChanged?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// -1 (nothing found) is mapped to Disable, so a caller cannot tell an unset DPI from an
        /// explicit disable through this method.
        /// </summary>
        public (DPIScalingOption Option, bool IsModifiable) GetDPISetting()
        {
            var (value, isModifiable) = GetSetting();
            var dpiOption = ConvertToDPIOption(value);
            return (dpiOption, isModifiable);
        }

        /// <summary>
        /// Relies on the enum's numeric values lining up with 0, 1 and 2 as in ConvertToDPIOption.
        /// It always returns true, and a registry failure surfaces as a rethrown exception instead.
        /// Nothing here updates the cached value that SetInternalState wrote, so GetDPISetting
        /// keeps returning the old value until Initialize runs again.
        /// </summary>
        public bool SetDPISetting(DPIScalingOption option)
        {
            int value = (int)option;
            ApplyDPIChange(value);
            return true;
        }

        /// <summary>
        /// Applies the DPI change to the shared settings and the user registry.
        /// </summary>
        private void ApplyDPIChange(int value)
        {
            // The GACS branch runs only when the config-manager flag is on. Values outside 0 to 2
            // change nothing in GACS or in the registry.
            if (GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager())
            {
                Obrotro.Settings.Common.GACS.GacsOpenSettingsResult result;
                // Filled by the helper's out parameter; it may stay null, which is why the error
                // logs read error?.Code.
                ICtxErrorCLI error = null;
                if (value == 0 || value == 1)
                {
                    // Enable/disable -> User override
                    bool enable = value == 1;
                    // Uses the same category and name as SettingsHandlerFactory.DPIConfig and
                    // stores a bool, so OS resolution (2) cannot be expressed as an override and
                    // is handled by removing the override instead.
                    result = GacsSettingHelper.SetUserOverride(_gacsClientService, "ICA Client\\DPI", "enable_DPI", enable, out error);
                    // Success is judged by an empty ErrorMessage rather than by an exception. A
                    // failure is only logged, and the registry write below still runs.
                    if (String.IsNullOrEmpty(result.ErrorMessage))
                    {
                        Logger.Instance.Info($"[DPI Handler] ApplyDPIChange: User override set for DPI. Value: {value}");
                    }
                    else
                    {
                        Logger.Instance.Error(String.Format("[DPI Handler] ApplyDPIChange: Failed to set user override using GACS. ErrorMsg: {0}, ErrorCode: {1}", result.ErrorMessage, error?.Code));
                    }
                }
                else if (value == 2)
                {
                    // OS Resolution -> Remove User override
                    result = GacsSettingHelper.RemoveUserOverride(_gacsClientService, "ICA Client\\DPI", "enable_DPI", out error);
                    // Removing the override lets the shared or default value apply again for the
                    // OS-resolution choice.
                    if (String.IsNullOrEmpty(result.ErrorMessage))
                    {
                        Logger.Instance.Info($"[DPI Handler] ApplyDPIChange: Removing user override settings for DPI. Value: {value}");
                    }
                    else
                    {
                        Logger.Instance.Error(String.Format("[DPI Handler] ApplyDPIChange: Failed to remove user override using GACS. ErrorMsg: {0}, ErrorCode: {1}", result.ErrorMessage, error?.Code));
                    }
                }
            }


            // The HKCU write runs whether or not the GACS call succeeded.
            try
            {
                // CreateSubKey creates the key when it is missing and opens it writable.
                using (var currentUser = Registry.CurrentUser.CreateSubKey(@"Software\Obrotro\ICA Client\DPI", true))
                {
                    if (currentUser != null)
                    {
                        // Only one of the two values is kept, because the loader reads Enable_DPI
                        // first and falls back to DpiAware. For example, switching from 1 to 2
                        // deletes Enable_DPI=1 and writes DpiAware=2, so the next load finds
                        // Enable_DPI absent and uses 2.
                        if (value == 0 || value == 1)
                        {
                            // Passing false makes DeleteValue skip a missing value instead of
                            // throwing.
                            currentUser.DeleteValue("DpiAware", false);
                            currentUser.SetValue("Enable_DPI", value, RegistryValueKind.DWord);
                        }
                        else if (value == 2)
                        {
                            currentUser.DeleteValue("Enable_DPI", false);
                            currentUser.SetValue("DpiAware", value, RegistryValueKind.DWord);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown, so it reaches the caller of SetDPISetting.
                Logger.Instance?.Error($"[DPI Handler] ApplyDPIChange: Failed to write DPI value {value} to the user registry", ex);
                throw;
            }
        }

        /// <summary>
        /// Converts integer DPI value to DPIScalingOption enum.
        /// </summary>
        private DPIScalingOption ConvertToDPIOption(int value)
        {
            // -1 (no value found) and any unknown number fall through to Disable.
            switch (value)
            {
                case 0: return DPIScalingOption.Disable;
                case 1: return DPIScalingOption.Enable;
                case 2: return DPIScalingOption.OSResolution;
                case -1: // N/A - no policy set
                default: return DPIScalingOption.Disable; // Default to Disable
            }
        }

        /// <summary>
        /// Looks up the enum member's DescriptionAttribute by reflection. It falls back to ToString
        /// when the member has no attribute or the value is not a named member, for example an
        /// undefined value 7 gives "7".
        /// </summary>
        public string GetDPIOptionDescription(DPIScalingOption option)
        {
            FieldInfo field = option.GetType().GetField(option.ToString());
            DescriptionAttribute attribute = field != null 
                ? Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute 
                : null;
            return attribute != null ? attribute.Description : option.ToString();
        }

        // Override Initialize to handle specialized DPI loading
        public override void Initialize()
        {
            // Replaces the base Initialize entirely; the base implementation is not called.
            LoadDPISettings();
        }

        private void LoadDPISettings()
        {
            // NAValue in each source means that source was not found.
            uint policyValue = NAValue;
            uint sharedValue = NAValue;
            uint userValue = NAValue;
            // Starts modifiable and is cleared only by a policy value or a non-overridable shared
            // category.
            bool isPolicyModifiable = true;
            // Read once so the gate on the GACS read uses a single flag value.
            bool isConfigManagerEnabled = GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager();

            // Read settings from Registry (Policy + User).
            try
            {
                // HKLM policy — highest precedence.
                using (var policyKey = Registry.LocalMachine.OpenSubKey(@"Software\Policies\Obrotro\ICA Client\DPI"))
                {
                    // OpenSubKey returns null when the policy key does not exist, leaving every
                    // policy value at NAValue.
                    if (policyKey != null)
                    {
                        var v = policyKey.GetValue("Enable_DPI", NAValue);
                        // A DWORD comes back boxed as an int and a string value as a string, so
                        // both go through ToString before parsing. A negative or non-numeric value
                        // makes uint.Parse throw; the empty catch then leaves policyValue at
                        // NAValue, which treats the policy as absent.
                        policyValue = v != null ? uint.Parse(v.ToString()) : NAValue;
                        if (policyValue == NAValue)
                        {
                            // Fall back to DpiAware
                            var v2 = policyKey.GetValue("DpiAware", NAValue);
                            policyValue = v2 != null ? uint.Parse(v2.ToString()) : NAValue;
                        }
                        // Any policy value, including 2, locks the setting against user changes.
                        if (policyValue != NAValue) isPolicyModifiable = false;
                    }
                }
            }
            catch (Exception)
            {
            }

            // Shared feature settings — second precedence.
            if (policyValue == NAValue && isConfigManagerEnabled)
            {
                try
                {
                    // Reads a bool, so the shared source can only yield 0 or 1, never OS
                    // resolution. A null result or a service exception falls into the empty catch
                    // and leaves sharedValue at NAValue.
                    var result = _gacsClientService.GetBoolSettingAttribute("ICA Client", "DPI", "enable_DPI");
                    if (result.IsSuccess)
                    {
                        // Shared is Bool, map to Enable/Disable (Disable=0, Enable=1)
                        sharedValue = (uint)(result.SettingValue.Value ? 1 : 0);
                        
                        // Check overridability
                        var overrideResult = _gacsClientService.AreSettingsOverridableForCategory("ICA Client");
                        // Overridable unless the service explicitly reports otherwise; a failed or
                        // null overridability query keeps the setting modifiable.
                        bool canOverride = true;
                        if (overrideResult != null && overrideResult.IsSuccess)
                        {
                            canOverride = overrideResult.SettingValue.Value;
                        }
                        if (!canOverride) isPolicyModifiable = false;
                    }
                }
                catch (Exception)
                {
                }
            }

            // HKCU user preference — third precedence.
            try
            {
                // The user key is always read, even when a policy or shared value exists, but it
                // never affects modifiability.
                using (var userKey = Registry.CurrentUser.OpenSubKey(@"Software\Obrotro\ICA Client\DPI"))
                {
                    if (userKey != null)
                    {
                        var v = userKey.GetValue("Enable_DPI", NAValue);
                        userValue = v != null ? uint.Parse(v.ToString()) : NAValue;
                        if (userValue == NAValue)
                        {
                            var v2 = userKey.GetValue("DpiAware", NAValue);
                            userValue = v2 != null ? uint.Parse(v2.ToString()) : NAValue;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // Precedence: policy, then shared, then user, then -1. For example, with no policy,
            // shared true in a non-overridable category and HKCU DpiAware=2, the final value is 1
            // and it is not modifiable. With only HKCU DpiAware=2, the final value is 2 and it is
            // modifiable.
            int finalValue = -1;
            if (policyValue != NAValue)
            {
                finalValue = (int)policyValue;
            }
            else if (sharedValue != NAValue)
            {
                finalValue = (int)sharedValue;
            }
            else if (userValue != NAValue)
            {
                finalValue = (int)userValue;
            }
            
            SetInternalState(finalValue, isPolicyModifiable);
        }

        private void SetInternalState(int value, bool isModifiable)
        {
            // Sets the base class state fields by name, since Initialize bypasses the generic loading.
            var baseType = typeof(GenericSettingsHandler<int>);
            // Looks up the base class's private fields by name. If either name does not match,
            // GetField returns null and the ?. below silently skips that assignment, so renaming
            // those fields in the base class would stop DPI loading without any error.
            var valueField = baseType.GetField("_currentValue", BindingFlags.NonPublic | BindingFlags.Instance);
            var modifyField = baseType.GetField("_isCurrentlyModifiable", BindingFlags.NonPublic | BindingFlags.Instance);
            
            valueField?.SetValue(this, value);
            modifyField?.SetValue(this, isModifiable);
        }
    }
}
