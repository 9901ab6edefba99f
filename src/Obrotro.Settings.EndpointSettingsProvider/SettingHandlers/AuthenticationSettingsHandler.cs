using System;
using System.Linq;
using MeldeTo.CLI;
using LibGacsClientService.Net;
using Microsoft.Win32;
using Obrotro.Settings.EndpointSettingsProvider.Logging;
using Obrotro.Settings.EndpointSettingsProvider.Helpers;

namespace Obrotro.Settings.EndpointSettingsProvider.SettingHandlers
{
    /// <summary>
    /// Specialized handler for SSO Mode settings that manages both policy and user registry locations.
    /// Handles the logic of policy vs user preference precedence for SSO authentication.
    /// </summary>
    public class AuthenticationSettingsHandler : GenericSettingsHandler<bool>, IAuthenticationSettingsHandler
    {
        private readonly IGacsClientService _gacsClientService;

        public event EventHandler<SSOSettingChangedEventArgs> SSOSettingChanged;

        /// <summary>
        /// The base reads SSOConfig. Subscribing here forwards every base change as an
        /// SSOSettingChanged event.
        /// </summary>
        public AuthenticationSettingsHandler(IGacsClientService gacsClientService) 
            : base(gacsClientService, SettingsHandlerFactory.SSOConfig)
        {
            _gacsClientService = gacsClientService;
            // Bubble up notifications from the base class
            this.SettingChanged += OnBaseSettingChanged;
        }


        public void RequestSSOChange(bool enabled)
        {
            RequestSettingChange(enabled);
        }

        /// <summary>
        /// Legacy method for backward compatibility. Use RequestSSOChange instead.
        /// </summary>
        /// <param name="enabled">True to enable SSO, false to disable SSO.</param>
        /// <returns>The result of the base SetSetting call.</returns>
        public bool SetSSOSetting(bool enabled)
        {
            return SetSetting(enabled);
        }

        public (bool Enabled, bool IsModifiable) GetSSOSetting()
        {
            return GetSetting();
        }

        /// <summary>
        /// Gathers every source first and resolves precedence only in ResolveSso, so the rules stay
        /// testable apart from I/O.
        /// </summary>
        protected override void LoadCurrentSettings()
        {
            var cfg = Config;
            // A missing or non-bool DefaultValue falls back to true.
            var defaultValue = cfg.DefaultValue is bool b ? b : true;

            // ------------------------------------------------------------------ //
            //  Read every source independently — no inline precedence logic here //
            // ------------------------------------------------------------------ //

            // Source 1: Registry Group Policy  (HKLM\Software\Policies\Obrotro\AuthManager)
            // Admin-enforced — highest precedence, always non-overridable.
            bool? policyValue = ReadHklmBool(cfg.PolicyRegistryPath, cfg.RegistryValueName);

            // Source 2: Shared feature settings via GACS  (AuthManager / allowSSOForEdgeWebview)
            // Overridable as reported for its category; overridable when not reported.
            bool?  sharedValue       = null;
            // Stays true when the override query is skipped or fails. It only matters once
            // sharedValue is set.
            bool   sharedOverridable = true;

            // GACS is queried only when no policy value exists, the config-manager flag is on and
            // both names are set. When policy wins, no service call is made.
            if (!policyValue.HasValue
                && GALRIZOPlatformHelper.IsEnabledLdFeatureConfigManager()
                && !string.IsNullOrEmpty(cfg.CtxSettingsCategory)
                && !string.IsNullOrEmpty(cfg.CtxSettingsName))
            {
                GacsGetSettingResultCLI<bool> result =
                    _gacsClientService.GetBoolSetting(cfg.CtxSettingsCategory, cfg.CtxSettingsName);

                if (result != null && result.IsSuccess)
                {
                    sharedValue   = result.SettingValue.Value;

                    // Overridability is asked only after the value read succeeds, so a failed read
                    // leaves sharedValue null.
                    var overrideResult = _gacsClientService.AreSettingsOverridableForCategory(cfg.CtxSettingsCategory);
                    if (overrideResult != null && overrideResult.IsSuccess)
                        sharedOverridable = overrideResult.SettingValue.Value;
                }
            }

            // Source 3: HKLM registry  (HKLM\Software\Obrotro\AuthManager)
            // Visible to all users.
            bool? hklmValue = ReadHklmBool(cfg.SystemRegistryPath, cfg.RegistryValueName);

            // Source 4: HKCU registry  (HKCU\Software\Obrotro\AuthManager)
            // Visible only to the current user.
            bool? hkcuValue = ReadHkcuBool(cfg.UserRegistryPath, cfg.RegistryValueName);

            // Detect whether HKLM write is available (elevation check).
            bool canWriteHklm = CanWriteHklm(cfg.SystemRegistryPath);

            // ------------------------------------------------------------------ //
            //  Precedence resolution (highest → lowest)                           //
            //                                                                      //
            //  1. Policy (HKLM policy path)                                       //
            //     Admin-enforced; always wins; always non-overridable.            //
            //                                                                      //
            //  2. Shared feature settings                                         //
            //     Modifiable only when its category is overridable.              //
            //                                                                      //
            //  3. HKLM  (HKLM\Software\Obrotro\…)                                 //
            //     False is a hard off, modifiable only when HKLM is writable.     //
            //     True yields to an explicit HKCU false and stays modifiable.     //
            //                                                                      //
            //  4. HKCU  (HKCU\Software\Obrotro\…)                                 //
            //     User's own preference; modifiable.                              //
            //                                                                      //
            //  5. Compile-time default; modifiable.                               //
            // ------------------------------------------------------------------ //
            var (finalValue, isModifiable) = ResolveSso(
                policyValue, sharedValue, sharedOverridable,
                hklmValue, hkcuValue, canWriteHklm, defaultValue);

            // Hands the resolved pair to the base class, which owns the stored state.
            SetResolvedState(finalValue, isModifiable);
        }

        /// <summary>
        /// Pure precedence resolution — no I/O, no state.
        /// Exposed as a static method so it can be unit-tested without Windows,
        /// gacsClientService, or the filesystem.
        /// </summary>
        public static (bool value, bool isModifiable) ResolveSso(
            bool? policy,
            bool? shared,   bool sharedOverridable,
            bool? hklm,
            bool? hkcu,     bool canWriteHklm,
            bool  defaultValue)
        {
            // 1. Group Policy — admin-enforced, always wins
            if (policy.HasValue)
                return (policy.Value, false);

            // 2. Shared feature settings — overridable only when enabled
            if (shared.HasValue)
                return (shared.Value, sharedOverridable);

            // 3. HKLM registry — third precedence
            if (hklm.HasValue)
                return (
                    // A false HKLM value is a hard off; a true one yields to an explicit HKCU false
                    hklm.Value && hkcu != false,
                    // A true HKLM value stays modifiable; a false one only when HKLM is writable
                    hklm.Value || canWriteHklm
                );

            // 4. HKCU registry — user's own preference (writable)
            if (hkcu.HasValue)
                return (hkcu.Value, true);

            // 5. Default (modifiable)
            return (defaultValue, true);
        }

        // ------------------------------------------------------------------ private helpers

        /// <summary>
        /// Reads the HKLM registry hive and returns the bool value, or null when absent.
        /// Never throws.
        /// </summary>
        private static bool? ReadHklmBool(string subPath, string valueName)
        {
            // An empty path counts as an absent source rather than an error.
            if (string.IsNullOrEmpty(subPath)) return null;
            try
            {
                // Uses the 32-bit registry view, so on 64-bit Windows HKLM\Software paths resolve
                // under the redirected view. CanWriteHklm probes the same view.
                using (var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                using (var key  = hklm.OpenSubKey(subPath))
                {
                    var raw = key?.GetValue(valueName);
                    // bool.Parse accepts only "True"/"False" (any case, surrounding whitespace
                    // allowed). A DWORD such as 1 becomes "1", throws, and reads as absent.
                    return raw != null ? (bool?)bool.Parse(raw.ToString()) : null;
                }
            }
            catch
            {
                // Missing access, a closed key or an unparsable value all read as absent, so the
                // next source in precedence applies.
                return null;
            }
        }

        /// <summary>
        /// Reads the HKCU registry branch and returns the bool value, or null when absent.
        /// Never throws.
        /// </summary>
        private static bool? ReadHkcuBool(string subPath, string valueName)
        {
            if (string.IsNullOrEmpty(subPath)) return null;
            try
            {
                using (var key = Registry.CurrentUser.OpenSubKey(subPath))
                {
                    var raw = key?.GetValue(valueName);
                    // Same parsing rule as the HKLM read. Non-"true"/"false" data reads as absent.
                    return raw != null ? (bool?)bool.Parse(raw.ToString()) : null;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true when the current process can open the HKLM key for writing.
        /// </summary>
        private static bool CanWriteHklm(string subPath)
        {
            // With no path, HKLM counts as not writable, so a false HKLM value would be locked.
            if (string.IsNullOrEmpty(subPath)) return false;
            try
            {
                using (var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                using (var key  = hklm.OpenSubKey(subPath, writable: true))
                {
                    // A missing key also yields false, even in an elevated process.
                    return key != null; // null when the key does not exist
                }
            }
            catch
            {
                // Access-denied and security exceptions count as not writable.
                return false;
            }
        }


        /// <summary>
        /// Event handler that forwards base class notifications to SSO-specific subscribers.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments with generic type information.</param>
        private void OnBaseSettingChanged(object sender, SettingChangedEventArgs e)
        {
            // Any non-bool old or new value is reported as false.
            var oldBool = e.OldValue is bool b1 ? b1 : false;
        var newBool = e.NewValue is bool b2 ? b2 : false;

            var ssoEventArgs = new SSOSettingChangedEventArgs 
            { 
                OldValue = oldBool, 
                NewValue = newBool,
                IsModifiable = e.IsUserModifiable 
            };
            // Raised synchronously on whichever thread raised the base event.
            SSOSettingChanged?.Invoke(this, ssoEventArgs);
        }

        /// <summary>
        /// Detaches the forwarding handler before base disposal so no SSO event is raised
        /// afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribe from base class events to prevent memory leaks
                this.SettingChanged -= OnBaseSettingChanged;
            }
            base.Dispose(disposing);
        }
    }
}
