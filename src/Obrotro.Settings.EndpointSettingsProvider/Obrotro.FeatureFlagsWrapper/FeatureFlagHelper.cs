/*
 * Loads a native feature-flag library once, resolves one export for each member of
 * FeatureFlagHelperMethods, and exposes static wrappers that call those exports through marshalled
 * delegates. The static constructor runs Init before any member is used. Init tries the main
 * module's folder first, then a file path read from the registry for the process architecture, and
 * fills _functions by looking up each export by name. Every wrapper follows the same path: check
 * _isInitialized, look up the pointer, build a StdCall delegate and invoke it. Any missing piece,
 * null delegate or exception is traced, and the wrapper returns a fixed default instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Text;

namespace Obrotro.FeatureFlagsWrapper
{
    internal static class FeatureFlagHelper
    {
        public const string GALRIZORegistryLocation = @"Software\Obrotro\Install\ICA Client";
        public const string GALRIZOLaunchLocation = @"InstallFolder";
        public const string Receiver = "Receiver";
        /// <summary>
        /// File name of the native library. Init joins it to candidate directories, and the trace
        /// messages use it to say which library was searched.
        /// </summary>
        public const string FeatureFlagHelperDLL = "FeatureFlagHelper.dll";

        /// <summary>
        /// Registry subkey that GetModulePath opens, first under HKLM and then under HKCU. Its
        /// value names are the architecture strings from GetModulePathName, and each value is
        /// passed straight to LoadLibrary, so it must hold a full file path rather than a folder.
        /// </summary>
        public const string FeatureFlagHelperPath = @"Software\Obrotro\Receiver\Modules\FeatureFlagHelper.dll";

        /// <summary>
        /// Module handle returned by LoadLibrary. Zero means nothing has loaded yet. Each fallback
        /// in Init checks it, so the first candidate that loads wins and later ones are skipped.
        /// </summary>
        private static nint _moduleHandle;
        /// <summary>
        /// Set to true only after the library loads and the export loop completes. Every wrapper
        /// checks it first and returns its default while it is false. It stays true even when some
        /// exports were not found, because missing exports are handled per call through _functions.
        /// </summary>
        private static bool _isInitialized;
        /// <summary>
        /// Maps each enum member to its export address. Only Init writes to it, and a member has no
        /// entry when GetProcAddress returned zero for it. The wrappers rely on TryGetValue failing
        /// in that case.
        /// </summary>
        private static readonly Dictionary<FeatureFlagHelperMethods, nint> _functions;

        /// <summary>
        /// The file name is marshalled as an ANSI string. The search-path attribute controls where
        /// kernel32 itself is resolved. The call returns zero on failure, which is the signal Init
        /// tests after each attempt.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32 | DllImportSearchPath.AssemblyDirectory)]
        private static extern nint LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpFileName);

        /// <summary>
        /// Export names are ANSI only. ExactSpelling stops the runtime from probing for A or W
        /// suffixed variants of GetProcAddress. A zero result means the named export is absent.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32 | DllImportSearchPath.AssemblyDirectory)]
        private static extern nint GetProcAddress(nint hModule, string procName);


        /// <summary>
        /// Runs once, before the first access to any member. The result of Init is discarded, so a
        /// failed load is never retried. _isInitialized then stays false, and every wrapper returns
        /// its default for the life of the process.
        /// </summary>
        static FeatureFlagHelper()
        {
            _moduleHandle = IntPtr.Zero;
            // The dictionary must exist before Init runs, because Init writes resolved pointers
            // into it. That is why this assignment comes before the call.
            _functions = new Dictionary<FeatureFlagHelperMethods, nint>();
            Init();
        }

        /// <summary>
        /// Reads the string value named by modulePath from the subkey. HKCU is tried only when the
        /// HKLM key itself is absent; a present HKLM key with a missing value does not fall back.
        /// Returns an empty string when the key or value is missing or reading throws. For example,
        /// a 64-bit x64 process reads the value named "X64".
        /// </summary>
        private static string GetModulePath(string modulePath)
        {
            string moduleFilePath = string.Empty;
            string path = string.Empty;
            RegistryKey? key = null;
            try
            {
                // Always read FeatureFlagHelper path from HKLM
                key = Registry.LocalMachine.OpenSubKey(FeatureFlagHelperPath);
                // If FeatureFlagHelper path was not found in HKLM , read from HKCU
                if (key == null)
                {
                    key = Registry.CurrentUser.OpenSubKey((FeatureFlagHelperPath));
                }
                // The missing-value default is an empty string. If the value exists but is not a
                // string, such as a DWORD, the cast throws InvalidCastException. The catch block
                // then turns that into an empty path.
                path = (string?)key?.GetValue(modulePath, moduleFilePath) ?? moduleFilePath;
                if (string.IsNullOrEmpty(path))
                {
                    Trace.WriteLine("ERROR: Couldn't read FeatureFlagHelper dll registry path");
                }
            }
            catch
            {
                path = moduleFilePath;
                Trace.WriteLine("ERROR: Couldn't read FeatureFlagHelper dll registry path due to exception");
            }
            finally
            {
                // Runs whether or not the read succeeded, so the key handle opened in either hive
                // is released on every path.
                key?.Close();
            }
            return path;
        }

        /// <summary>
        /// Uses the architecture of the running process, not of the operating system. So a 32-bit
        /// process on 64-bit Windows gets "X86". Every architecture other than X64 and Arm64,
        /// including 32-bit Arm, also maps to "X86".
        /// </summary>
        private static string GetModulePathName()
        {
            return RuntimeInformation.ProcessArchitecture switch
            {
                Architecture.X64 =>"X64",
                Architecture.Arm64 => "ARM64",
                _ => "X86",
            };
        }

        /// <summary>
        /// Tries up to three sources in order: an explicit directory, the main module's directory,
        /// then the registry path. Once a handle exists, it resolves every export. It returns true
        /// when already initialized or when loading succeeds, and false when no candidate loads or
        /// an exception occurs before initialization finishes.
        /// </summary>
        private static bool Init(string path = "")
        {
            try
            {
                // Makes repeated calls cheap and keeps an earlier successful load from being
                // replaced.
                if (_isInitialized)
                {
                    return true;
                }

                // An explicit directory takes precedence. The static constructor passes nothing,
                // so on that path this branch is skipped.
                if (!string.IsNullOrEmpty(path))
                {
                    _moduleHandle = LoadLibrary(Path.Combine(path, FeatureFlagHelperDLL));
                }

                // Second source: the folder of the executable that started the process. This can
                // differ from this assembly's folder when a separate host executable runs the
                // code.
                if (_moduleHandle == IntPtr.Zero)
                {
                    using var currentProcess = Process.GetCurrentProcess();
                    // MainModule can be null, or reading it can throw. A null result becomes an
                    // empty string, so both following steps are skipped. A throw goes to the catch
                    // block below.
                    string dllLoader = currentProcess.MainModule?.FileName ?? string.Empty;
                    if (!string.IsNullOrEmpty(dllLoader))
                    {
                        // Replaces the executable's full path with its directory. For example, a
                        // folder path ending in App.exe becomes that folder, and the next step
                        // appends the library's file name.
                        dllLoader = Path.GetDirectoryName(dllLoader) ?? string.Empty;
                    }
                    if (!string.IsNullOrEmpty(dllLoader))
                    {
                        dllLoader = Path.Combine(dllLoader, FeatureFlagHelperDLL);
                        _moduleHandle = LoadLibrary(dllLoader);
                    }
                }

                // Third source: the registry. The value read is passed to LoadLibrary unchanged,
                // so it names the library file itself, not a folder.
                if (_moduleHandle == IntPtr.Zero)
                {
                    string winArch = GetModulePathName();
                    string modulePath = GetModulePath(winArch);
                    if (!string.IsNullOrEmpty(modulePath))
                    {
                        _moduleHandle = LoadLibrary(modulePath);
                    }
                }

                // Reached when all sources failed. _isInitialized stays false, so every wrapper
                // falls back to its default.
                if (_moduleHandle == IntPtr.Zero)
                {
                    Trace.WriteLine("ERROR: FeatureFlagHelper.dll could not be loaded.");
                    return false;
                }

                if (_moduleHandle != IntPtr.Zero)
                {
                    // Each enum member's name is used as the export name, so member names must
                    // match the native exports exactly, including case. A missing export is only
                    // traced. Initialization still succeeds, and wrappers for that member return
                    // their defaults.
                    foreach (FeatureFlagHelperMethods method in Enum.GetValues(typeof(FeatureFlagHelperMethods)))
                    {
                        nint functionHandle = GetProcAddress(_moduleHandle, method.ToString());
                        if (functionHandle == IntPtr.Zero)
                        {
                            Trace.WriteLine($"ERROR: Function {method} not found in {FeatureFlagHelperDLL}.");
                        }
                        else
                        {
                            _functions[method] = functionHandle;
                        }
                    }
                    // Set only after the loop, so a wrapper never sees _isInitialized true while
                    // _functions is still being filled.
                    _isInitialized = true;
                    return true;
                }
            }
            catch (Exception ex)
            {
                // An exception here leaves _isInitialized at its previous value. If it happened
                // after LoadLibrary succeeded, the handle is kept but the class still reports
                // itself as uninitialized.
                Trace.WriteLine($"ERROR: Exception occurred while loading feature flag handlers: {ex.Message}");
            }

            return _isInitialized;
        }

        /// <summary>
        /// Shared path for every parameterless export that returns bool. The default value is used
        /// only when the call cannot be made, meaning not initialized, export missing, null
        /// delegate, or an exception. Once the native function runs, its own result is returned
        /// whatever the default is.
        /// </summary>
        private static bool StandardCallHelper(FeatureFlagHelperMethods method, bool defaultValue = false)
        {
            try
            {
                if (!_isInitialized)
                {
                    Trace.TraceError("FeatureFlagHelper is not initialized.");
                    return defaultValue;
                }

                if (!_functions.TryGetValue(method, out IntPtr functionHandle))
                {
                    Trace.TraceError($"Function pointer for {method} was not found.");
                    return defaultValue;
                }

                // A new delegate is created on every call. The delegate type fixes StdCall, and
                // the bool return is marshalled as a 4-byte Win32 BOOL, where any nonzero value
                // reads as true.
                var getStandardDelegate = Marshal.GetDelegateForFunctionPointer<StandardDelegate>(functionHandle);
                if (getStandardDelegate == null)
                {
                    Trace.TraceError($"Failed to get delegate for {method}.");
                    return defaultValue;
                }

                return getStandardDelegate();
            }
            catch (Exception e)
            {
                Trace.TraceError($"Exception while trying to execute function {method}: {e}");
            }

            return defaultValue;
        }

        public static bool isAuthmanLiteEnabled()
        {
            // With a default of true, this flag reads as enabled whenever the library or this
            // export is unavailable. Every wrapper below that passes true behaves the same way.
            return StandardCallHelper(FeatureFlagHelperMethods.isAuthmanLiteEnabled, true);
        }

        public static bool isLongLivedTokenEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isLongLivedTokenEnabled, true);
        }

        public static bool isConnectionLeaseEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isConnectionLeaseEnabled, true);
        }

        public static bool isIcaFileInMemoryEnabled()
        {
            // No default is passed, so the helper's false applies, and the flag reads as disabled
            // when the native call cannot be made.
            return StandardCallHelper(FeatureFlagHelperMethods.isIcaFileInMemoryEnabled);
        }

        public static bool isSendNetworkInfoToCASEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isSendNetworkInfoToCASEnabled);
        }

        public static bool isDevicePostureEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isDevicePostureEnabled);
        }
        public static bool isSeamlessZtnaSsoEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isSeamlessZtnaSsoEnabled);
        }

        public static bool isGalrizoToSraIpcEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isGalrizoToSraIpcEnabled);
        }

        public static bool isGalrizoToSraCloudStoreEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isGalrizoToSraCloudStoreEnabled);
        }

        public static bool isCommonGacsLibraryFlowEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isCommonGacsLibraryFlowEnabled);
        }

        public static bool isHTTPRedirectionEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isHTTPRedirectionEnabled, true);
        }

        public static bool isUserAgentControllerEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isUserAgentControllerEnabled, true);
        }

        public static bool isTokenStoringEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isTokenStoringEnabled, true);
        }
        public static bool isConfigAccountFromSelfServiceEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isConfigAccountFromSelfServiceEnabled, true);
        }

        public static bool isSoftwareRenderingEnabledforSelfService()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isSoftwareRenderingEnabledforSelfService);
        }

        //AnalyticsBufferingFlow
        public static bool isAnalyticsBufferingEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isAnalyticsBufferingEnabled, true);
        }

        public static bool isAccountMigrationEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isAccountMigrationEnabled);
        }

        public static bool isEdgeWebviewEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isEdgeWebviewEnabled, true);
        }

        public static bool isOverLayGreyScreenRemovalEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isOverLayGreyScreenRemovalEnabled, true);
        }

        public static bool isJumpListSupportEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isJumpListSupportEnabled);
        }

        public static bool isStartMenuActionsSupportEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isStartMenuActionsSupportEnabled);
        }

        public static bool isReconnectionPromptEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isReconnectionPromptEnabled);
        }

        public static bool isNewLaunchExpEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isNewLaunchExpEnabled);
        }

        public static bool isPerformanceInstrumentationEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isPerformanceInstrumentationEnabled);
        }

        public static bool isAppProtectionAntiDllInjectionEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isAppProtectionAntiDllInjectionEnabled);
        }

        public static bool isAppProtectionHealthCheckerEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isAppProtectionHealthCheckerEnabled, true);
        }

        public static bool isAppProtectionEventsToDirectorEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isAppProtectionEventsToDirectorEnabled, true);
        }

        public static bool isQuickDesktopLaunchEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isQuickDesktopLaunchEnabled);
        }

        public static bool isLaunchCEBFromWSUIEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isLaunchCEBFromWSUIEnabled);
        }

        public static bool isDesktopViewerPowerSavingEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isDesktopViewerPowerSavingEnabled);
        }

        public static bool isNewLaunchExperienceForSFEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isNewLaunchExperienceForSFEnabled);
        }

        public static bool isCompressedGroupsEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isCompressedGroupsEnabled);
        }

        public static bool isDesktopShortcutsViaWSUIEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isDesktopShortcutsViaWSUIEnabled);
        }

        public static bool isQuickDesktopLaunchForSFEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isQuickDesktopLaunchForSFEnabled);
        }

        public static bool isUnifiedAuthenticationEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isUnifiedAuthenticationEnabled);
        }

        public static bool isAADSSOEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isAADSSOEnabled);
        }

        public static bool isAuthenticatedGACSSupportEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isAuthenticatedGACSSupportEnabled);
        }

        public static bool isAuthenticatedGACSSupportForOnPremPostAuthEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isAuthenticatedGACSSupportForOnPremPostAuthEnabled);
        }

        public static bool isSelfServicePerfImprovementEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isSelfServicePerfImprovementEnabled);
        }

        public static bool isBrowserModeForCloudEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isBrowserModeForCloudEnabled);
        }

        public static bool isOnPremFTUPerfImprovementEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isOnPremFTUPerfImprovementEnabled);
        }

        public static bool isStaLeaseFallbackEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isStaLeaseFallbackEnabled);
        }

        public static bool isLocalAppProtectionEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isLocalAppProtectionEnabled);
        }

        public static bool isChromiumTabStyleEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isChromiumTabStyleEnabled);
        }

        public static bool isGoNativeForCloudEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isGoNativeForCloudEnabled, true);
        }

        public static bool isResumableDownloadEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isResumableDownloadEnabled, true);
        }

        public static bool isMultiStoreGACSSupportEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isMultiStoreGACSSupportEnabled);
        }

        public static bool isSingleStoreHybridGACSSupportEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isSingleStoreHybridGACSSupportEnabled);
        }

        public static bool isGacsHybridForBeEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isGacsHybridForBeEnabled);
        }

        public static bool isBatchingFilesForShieldEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isBatchingFilesForShieldEnabled);
        }

        public static bool isVisuallyReadyNotificationsEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isVisuallyReadyNotificationsEnabled);
        }

        public static bool isSimplifyBeaconLogicEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isSimplifyBeaconLogicEnabled);
        }

        public static bool isWorkspaceRestarterEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isWorkspaceRestarterEnabled, true);
        }

        public static bool isConnectionStrengthIndicatorEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isConnectionStrengthIndicatorEnabled, true);
        }

        public static bool isOfflineAvailabilityIndicatorEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isOfflineAvailabilityIndicatorEnabled, true);
        }

        public static bool isSentryForLaunchFailureEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isSentryForLaunchFailureEnabled,true);
        }

        public static bool isSentryForAmEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isSentryForAmEnabled,true);
        }

        public static bool isScheduledAutoUpdateEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isScheduledAutoUpdateEnabled);
        }

        public static bool isDiagnosticToolAsAdminEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isDiagnosticToolAsAdminEnabled);
        }

        public static bool isDSAuthResiliencyEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isDSAuthResiliencyEnabled);
        }

        public static bool isGatewayDNSCachingEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isGatewayDNSCachingEnabled, true);
        }
        public static bool isActiveUserUpdateFeatureEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isActiveUserUpdateFeatureEnabled,true);
        }
        public static bool isSentryForKernelCrashEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isSentryForKernelCrashEnabled,true);
        }

        public static bool isSentryForClientEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isSentryForClientEnabled,true);
        }

        public static bool isUdtRetryThreadEnabled()
        {
            return StandardCallHelper(FeatureFlagHelperMethods.isUdtRetryThreadEnabled, true);
        }

        public static bool isAudioPLCEnabled()
        {
           return StandardCallHelper(FeatureFlagHelperMethods.isAudioPLCEnabled, true);
        }

        public static bool isResetSSLContextOnLogonEnabled()
        {
           // The explicit false here gives the same result as omitting the argument, as in the
           // wrappers above.
           return StandardCallHelper(FeatureFlagHelperMethods.isResetSSLContextOnLogonEnabled, false);
        }

        public static bool isPrinterMonitoringForClientEnabled()
        {
           return StandardCallHelper(FeatureFlagHelperMethods.isPrinterMonitoringForClientEnabled, true);
        }

        public static bool isInSessionReconnectEnabled()
        {
           return StandardCallHelper(FeatureFlagHelperMethods.isInSessionReconnectEnabled, false);
        }

        public static bool isPopSurveyEnabled()
        {
           return StandardCallHelper(FeatureFlagHelperMethods.isPopSurveyEnabled, false);
        }

        public static bool isWebLogOffSupportEnabled()
        {
           return StandardCallHelper(FeatureFlagHelperMethods.isWebLogOffSupportEnabled, true);
        }

        public static bool isUsbRestartDeviceV2Enabled()
        {
           return StandardCallHelper(FeatureFlagHelperMethods.isUsbRestartDeviceV2Enabled, false);
        }

        public static bool isNewEndPointSettingsUIEnabled()
        {
           return StandardCallHelper(FeatureFlagHelperMethods.isNewEndPointSettingsUIEnabled, false);
        }

        public static bool isNewInSessionSettingsUIEnabled()
        {
           return StandardCallHelper(FeatureFlagHelperMethods.isNewInSessionSettingsUIEnabled, false);
        }

        public static bool isNewSettingsUIEnabled()
        {
           return StandardCallHelper(FeatureFlagHelperMethods.isNewSettingsUIEnabled, false);
        }

        public static bool isHdxDirectIntelligentRoutingEnabled()
        {
           return StandardCallHelper(FeatureFlagHelperMethods.isHdxDirectIntelligentRoutingEnabled, false);
        }

        public static bool isVdgusbnV2Enabled()
        {
           return StandardCallHelper(FeatureFlagHelperMethods.isVdgusbnV2Enabled, false);
        }

        /// <summary>
        /// Looks up an arbitrary flag by key and reports two separate things. The return value is
        /// the native enabled result, and found tells whether the key exists. found is cleared
        /// first, so it is false on every failure path. A return of false with found false can mean
        /// a missing flag or a failed call.
        /// </summary>
        public static bool isFeatureEnabled(string strFeatureKey, ref bool found)
        {
            var method = FeatureFlagHelperMethods.isFeatureEnabled;
            bool defaultValue = false;
            found = false;
            try
            {
                if (!_isInitialized)
                {
                    Trace.TraceError("FeatureFlagHelper is not initialized.");
                    return defaultValue;
                }

                if (!_functions.TryGetValue(method, out IntPtr functionHandle))
                {
                    Trace.TraceError($"Function pointer for {method} was not found.");
                    return defaultValue;
                }

                var getStatusDelegate = Marshal.GetDelegateForFunctionPointer<Delegate_isFeatureEnabled>(functionHandle);
                if (getStatusDelegate == null)
                {
                    Trace.TraceError($"Failed to get delegate for {method}.");
                    return defaultValue;
                }

                FEATURE_FLAG_STATUS featureFlagStatus = FEATURE_FLAG_STATUS.FLAG_NOTFOUND;
                // The status starts as FLAG_NOTFOUND, so if the native side never writes it, found
                // stays false. The key goes through a StringBuilder marshalled as an input wide
                // string.
                bool exitCode = getStatusDelegate(new StringBuilder(strFeatureKey), ref featureFlagStatus);
                // Only FLAG_FOUND (0) counts as found. FLAG_NOTFOUND and any other integer the
                // native side writes give false.
                found = (featureFlagStatus == FEATURE_FLAG_STATUS.FLAG_FOUND) ? true : false;
                return exitCode;
            }
            catch (Exception e)
            {
                Trace.TraceError($"Exception while trying to execute function {method}: {e}");
            }

            return defaultValue;
         }

        /// <summary>
        /// Unlike most typed wrappers, this one defaults to true, so crash reporting reads as
        /// enabled when the call cannot be made. The impersonation flag is passed as a 4-byte BOOL.
        /// </summary>
        public static bool isSentryCrashReportingEnabled(bool isProcessImpersonationNeeded = false)
        {
            var method = FeatureFlagHelperMethods.isSentryCrashReportingEnabled;
            bool defaultValue = true;
            try
            {
                if (!_isInitialized)
                {
                    Trace.TraceError("FeatureFlagHelper is not initialized.");
                    return defaultValue;
                }

                if (!_functions.TryGetValue(method, out IntPtr functionHandle))
                {
                    Trace.TraceError($"Function pointer for {method} was not found.");
                    return defaultValue;
                }

                var getStatusDelegate = Marshal.GetDelegateForFunctionPointer<Delegate_isSentryCrashReportingEnabled>(functionHandle);
                if (getStatusDelegate == null)
                {
                    Trace.TraceError($"Failed to get delegate for {method}.");
                    return defaultValue;
                }

                return getStatusDelegate(isProcessImpersonationNeeded);
            }
            catch (Exception e)
            {
                Trace.TraceError($"Exception while trying to execute function {method}: {e}");
            }

            return defaultValue;
        }

        /// <summary>
        /// Reads a flag's string value into a 256-character buffer, and sets found from the status
        /// the native function returns. The buffer's contents are returned whether or not the flag
        /// was found, so callers must check found before trusting the text.
        /// </summary>
        public static string getFeatureFlagStringValue(string strFeatureKey, ref bool found)
        {
            var method = FeatureFlagHelperMethods.getFeatureFlagStringValue;
            string defaultValue = String.Empty;
            found = false;
            try
            {
                if (!_isInitialized)
                {
                    Trace.TraceError("FeatureFlagHelper is not initialized.");
                    return defaultValue;
                }

                if (!_functions.TryGetValue(method, out IntPtr functionHandle))
                {
                    Trace.TraceError($"Function pointer for {method} was not found.");
                    return defaultValue;
                }

                var getStatusDelegate = Marshal.GetDelegateForFunctionPointer<Delegate_getFeatureFlagStringValue>(functionHandle);
                if (getStatusDelegate == null)
                {
                    Trace.TraceError($"Failed to get delegate for {method}.");
                    return defaultValue;
                }

                // The same size is used for the buffer capacity and the length argument. Keeping
                // them equal means the native side is never told it has more room than was
                // allocated.
                int buffSize = 256;
                var strFlagKey = new StringBuilder(strFeatureKey);
                var strFlagValue = new StringBuilder(buffSize);
                found = getStatusDelegate(strFlagKey, strFlagValue, buffSize) == FEATURE_FLAG_STATUS.FLAG_FOUND ? true : false;
                return strFlagValue.ToString();
            }
            catch (Exception e)
            {
                Trace.TraceError($"Exception while trying to execute function {method}: {e}");
            }

            return defaultValue;
        }

        /// <summary>
        /// Returns a flag's 32-bit value as a signed int and sets found from the status written
        /// back. Because the return type is int, a stored value of 4294967295 comes back as -1. The
        /// session token defaults to IntPtr.Zero.
        /// </summary>
        public static int getFeatureFlagDwordValue(string strFeatureKey, ref bool found, bool isProcessImpersonationNeeded = false, IntPtr hSessionToken = default)
        {
            var method = FeatureFlagHelperMethods.getFeatureFlagDwordValue;
            int defaultValue = 0;
            found = false;
            try
            {
                if (!_isInitialized)
                {
                    Trace.TraceError("FeatureFlagHelper is not initialized.");
                    return defaultValue;
                }

                if (!_functions.TryGetValue(method, out IntPtr functionHandle))
                {
                    Trace.TraceError($"Function pointer for {method} was not found.");
                    return defaultValue;
                }

                var getStatusDelegate = Marshal.GetDelegateForFunctionPointer<Delegate_getFeatureFlagDwordValue>(functionHandle);
                if (getStatusDelegate == null)
                {
                    Trace.TraceError($"Failed to get delegate for {method}.");
                    return defaultValue;
                }

                var strFlagKey = new StringBuilder(strFeatureKey);
                FEATURE_FLAG_STATUS featureFlagStatus = FEATURE_FLAG_STATUS.FLAG_NOTFOUND;
                int exitCode = getStatusDelegate(strFlagKey, ref featureFlagStatus, isProcessImpersonationNeeded, hSessionToken);
                // The exit code is returned even when found is false, so a zero result cannot by
                // itself tell an absent flag from a stored zero.
                found = (featureFlagStatus == FEATURE_FLAG_STATUS.FLAG_FOUND) ? true : false;
                return exitCode;
            }
            catch (Exception e)
            {
                Trace.TraceError($"Exception while trying to execute function {method}: {e}");
            }

            return defaultValue;
        }

        /// <summary>
        /// Returns the native integer unchanged, or 0 whenever the call cannot be made.
        /// </summary>
        public static int GetUpdaterChannelingConfig(bool isProcessImpersonationNeeded = false)
        {
            var method = FeatureFlagHelperMethods.GetUpdaterChannelingConfig;
            int defaultValue = 0;
            try
            {
                if (!_isInitialized)
                {
                    Trace.TraceError("FeatureFlagHelper is not initialized.");
                    return defaultValue;
                }

                if (!_functions.TryGetValue(method, out IntPtr functionHandle))
                {
                    Trace.TraceError($"Function pointer for {method} was not found.");
                    return defaultValue;
                }

                var getUpdaterChannelingConfigDelegate = Marshal.GetDelegateForFunctionPointer<Delegate_GetUpdaterChannelingConfig>(functionHandle);
                if (getUpdaterChannelingConfigDelegate == null)
                {
                    Trace.TraceError($"Failed to get delegate for {method}.");
                    return defaultValue;
                }

                return getUpdaterChannelingConfigDelegate(isProcessImpersonationNeeded);
            }
            catch (Exception e)
            {
                Trace.TraceError($"Exception while trying to execute function {method}: {e}");
            }

            return defaultValue;
        }
        /// <summary>
        /// Defaults to false, so silent updating reads as off whenever the library or this export
        /// is unavailable.
        /// </summary>
        public static bool isSilentAutoUpdateEnabled(bool isProcessImpersonationNeeded = false)
        {
            var method = FeatureFlagHelperMethods.isSilentAutoUpdateEnabled;
            bool defaultValue = false;
            try
            {
                if (!_isInitialized)
                {
                    Trace.TraceError("FeatureFlagHelper is not initialized.");
                    return defaultValue;
                }

                if (!_functions.TryGetValue(method, out IntPtr functionHandle))
                {
                    Trace.TraceError($"Function pointer for {method} was not found.");
                    return defaultValue;
                }

                var issilentautoupdatedelegate = Marshal.GetDelegateForFunctionPointer<Delegate_isSilentAutoUpdateEnabled>(functionHandle);
                if (issilentautoupdatedelegate == null)
                {
                    Trace.TraceError($"Failed to get delegate for {method}.");
                    return defaultValue;
                }

                return issilentautoupdatedelegate(isProcessImpersonationNeeded);
            }
            catch (Exception e)
            {
                Trace.TraceError($"Exception while trying to execute function {method}: {e}");
            }

            return defaultValue;
        }

        /// <summary>
        /// Fills dictOfPlugins with one enabled state per plugin id. A null or empty list yields a
        /// new empty dictionary. Otherwise every id starts as true, so any later failure leaves all
        /// plugins enabled. The impersonation flag defaults to true here, unlike the other
        /// wrappers.
        /// </summary>
        public static void GetPluginsFeatureFlagStatus(List<string> pluginIds, ref Dictionary<string, bool> dictOfPlugins, bool isProcessImpersonationNeeded = true)
        {
            if (pluginIds == null || pluginIds.Count == 0)
            {
                var method = FeatureFlagHelperMethods.getPluginsFeatureFlagStatusForCsharp;
                Trace.TraceError($"No plugin Ids were provided to {method}.");
                dictOfPlugins = new Dictionary<string, bool>();
                return;
            }

            // Runs outside the try block. A duplicate id or a null id makes ToDictionary throw,
            // and that exception reaches the caller instead of being traced.
            var defaultPlugins = pluginIds.ToDictionary(keySelector: pluginId => pluginId,
                                                   elementSelector: pluginId => true);
            // dictOfPlugins and defaultPlugins are the same dictionary object. The loop below
            // therefore changes the defaults in place, and resetting to defaultPlugins in the
            // catch block keeps any entries already updated.
            dictOfPlugins = defaultPlugins;
            try
            {
                var method = FeatureFlagHelperMethods.getPluginsFeatureFlagStatusForCsharp;
                if (!_isInitialized)
                {
                    Trace.TraceError("FeatureFlagHelper is not initialized.");
                    return;
                }

                if (!_functions.TryGetValue(method, out IntPtr functionHandle))
                {
                    Trace.TraceError($"Function pointer for {method} was not found.");
                    return;
                }

                var getPluginsFeatureFlagsStatus = Marshal.GetDelegateForFunctionPointer<Delegate_getPluginsFeatureFlagStatusForCsharp>(functionHandle);
                if (getPluginsFeatureFlagsStatus == null)
                {
                    Trace.TraceError($"Failed to get delegate for {method}.");
                    return;
                }

                int pluginCount = pluginIds.Count;
                var pluginStatus = new bool[pluginCount];
                // The native function fills pluginStatus position by position, so entry i
                // corresponds to pluginIds[i]. For example, ids A and B with results true and
                // false become A true and B false in the dictionary.
                getPluginsFeatureFlagsStatus(pluginCount, pluginIds.ToArray(), pluginStatus, isProcessImpersonationNeeded);
                for (int i = 0; i < pluginCount; i++)
                {
                    var pluginId = pluginIds[i];
                    var isPluginEnabled = pluginStatus[i];
                    dictOfPlugins[pluginId] = isPluginEnabled;
                }
            }
            catch (Exception e)
            {
                var method = FeatureFlagHelperMethods.getPluginsFeatureFlagStatusForCsharp;
                Trace.TraceError($"Exception while trying to execute function {method}: {e}");
                dictOfPlugins = defaultPlugins;
            }
        }

        /// <summary>
        /// Returns the native channel number, or 1 whenever the call cannot be made. This differs
        /// from the 0 returned by GetUpdaterChannelingConfig.
        /// </summary>
        public static int GetSelectedUpdaterChannelFromLD(bool isProcessImpersonationNeeded = false)
        {
            var method = FeatureFlagHelperMethods.GetSelectedUpdaterChannelFromLD;
            int defaultValue = 1;
            try
            {
                if (!_isInitialized)
                {
                    Trace.TraceError("FeatureFlagHelper is not initialized.");
                    return defaultValue;
                }

                if (!_functions.TryGetValue(method, out IntPtr functionHandle))
                {
                    Trace.TraceError($"Function pointer for {method} was not found.");
                    return defaultValue;
                }

                var getSelectedUpdaterchannelDelegate = Marshal.GetDelegateForFunctionPointer<Delegate_GetSelectedUpdaterChannelFromLD>(functionHandle);
                if (getSelectedUpdaterchannelDelegate == null)
                {
                    Trace.TraceError($"Failed to get delegate for {method}.");
                    return defaultValue;
                }

                return getSelectedUpdaterchannelDelegate(isProcessImpersonationNeeded);
            }
            catch (Exception e)
            {
                Trace.TraceError($"Exception while trying to execute function {method}: {e}");
            }

            return defaultValue;
        }

        /// <summary>
        /// Invokes a native export that takes and returns nothing. Failures are only traced, so the
        /// caller cannot tell whether the call ran.
        /// </summary>
        public static void useCEBFeatureFlags()
        {
            var method = FeatureFlagHelperMethods.useCEBFeatureFlags;
            try
            {
                if (!_isInitialized)
                {
                    Trace.TraceError("FeatureFlagHelper is not initialized.");
                    return;
                }

                if (!_functions.TryGetValue(method, out IntPtr functionHandle))
                {
                    Trace.TraceError($"Function pointer for {method} was not found.");
                    return;
                }

                var getusecebflags = Marshal.GetDelegateForFunctionPointer<Delegate_useCEBFeatureFlags>(functionHandle);
                if (getusecebflags == null)
                {
                    Trace.TraceError($"Failed to get delegate for {method}.");
                    return;
                }

                getusecebflags();
            }
            catch (Exception e)
            {
                Trace.TraceError($"Exception while trying to execute function {method}: {e}");
            }
        }

        /// <summary>
        /// Defaults to false and passes the impersonation flag through as a 4-byte BOOL.
        /// </summary>
        public static bool isAutoUpdateV2Enabled(bool isProcessImpersonationNeeded = false)
        {
            var method = FeatureFlagHelperMethods.isAutoUpdateV2Enabled;
            bool defaultValue = false;
            try
            {
                if (!_isInitialized)
                {
                    Trace.TraceError("FeatureFlagHelper is not initialized.");
                    return defaultValue;
                }

                if (!_functions.TryGetValue(method, out IntPtr functionHandle))
                {
                    Trace.TraceError($"Function pointer for {method} was not found.");
                    return defaultValue;
                }

                var isautoupdatev2enableddelegate = Marshal.GetDelegateForFunctionPointer<Delegate_isAutoUpdateV2Enabled>(functionHandle);
                if (isautoupdatev2enableddelegate == null)
                {
                    Trace.TraceError($"Failed to get delegate for {method}.");
                    return defaultValue;
                }

                return isautoupdatev2enableddelegate(isProcessImpersonationNeeded);
            }
            catch (Exception e)
            {
                Trace.TraceError($"Exception while trying to execute function {method}: {e}");
            }

            return defaultValue;
        }

        /// <summary>
        /// Passes both the impersonation flag and an optional session token; the token defaults to
        /// IntPtr.Zero. Returns false whenever the call cannot be made.
        /// </summary>
        public static bool isAotLogCollectionEnabled(bool isProcessImpersonationNeeded = false, IntPtr hSessionToken = default)
        {
            var method = FeatureFlagHelperMethods.isAotLogCollectionEnabled;
            bool defaultValue = false;
            try
            {
                if (!_isInitialized)
                {
                    Trace.TraceError("FeatureFlagHelper is not initialized.");
                    return defaultValue;
                }

                if (!_functions.TryGetValue(method, out IntPtr functionHandle))
                {
                    Trace.TraceError($"Function pointer for {method} was not found.");
                    return defaultValue;
                }

                var isaotlogcollectionenableddelegate = Marshal.GetDelegateForFunctionPointer<Delegate_isAotLogCollectionEnabled>(functionHandle);
                if (isaotlogcollectionenableddelegate == null)
                {
                    Trace.TraceError($"Failed to get delegate for {method}.");
                    return defaultValue;
                }

                return isaotlogcollectionenableddelegate(isProcessImpersonationNeeded, hSessionToken);
            }
            catch (Exception e)
            {
                Trace.TraceError($"Exception while trying to execute function {method}: {e}");
            }

            return defaultValue;
        }

        /// <summary>
        /// Takes the flag name as a plain string marshalled as a wide string. There is no found
        /// output, so a disabled flag, a missing flag and a failed call all come back as false.
        /// </summary>
        public static bool IsFeatureFlagEnabled(string flagName, bool bIsProcessImpersonationNeeded = false, IntPtr hSessionToken = default)
        {
            var method = FeatureFlagHelperMethods.IsFeatureFlagEnabled;
            bool defaultValue = false;
            try
            {
                if (!_isInitialized)
                {
                    Trace.TraceError("FeatureFlagHelper is not initialized.");
                    return defaultValue;
                }

                if (!_functions.TryGetValue(method, out IntPtr functionHandle))
                {
                    Trace.TraceError($"Function pointer for {method} was not found.");
                    return defaultValue;
                }

                var isfeatureflagenableddelegate = Marshal.GetDelegateForFunctionPointer<Delegate_IsFeatureFlagEnabled>(functionHandle);
                if (isfeatureflagenableddelegate == null)
                {
                    Trace.TraceError($"Failed to get delegate for {method}.");
                    return defaultValue;
                }

                return isfeatureflagenableddelegate(flagName, bIsProcessImpersonationNeeded, hSessionToken);
            }
            catch (Exception e)
            {
                Trace.TraceError($"Exception while trying to execute function {method}: {e}");
            }

            return defaultValue;
        }

        /// <summary>
        /// The return type is uint, so the full 32-bit range arrives unchanged, unlike
        /// getFeatureFlagDwordValue. It returns 0 when the call cannot be made, so zero also stands
        /// for failure.
        /// </summary>
        public static uint GetFeatureFlagDword(string flagName, bool bIsProcessImpersonationNeeded = false, IntPtr hSessionToken = default)
        {
            var method = FeatureFlagHelperMethods.GetFeatureFlagDword;
            uint defaultValue = 0;
            try
            {
                if (!_isInitialized)
                {
                    Trace.TraceError("FeatureFlagHelper is not initialized.");
                    return defaultValue;
                }

                if (!_functions.TryGetValue(method, out IntPtr functionHandle))
                {
                    Trace.TraceError($"Function pointer for {method} was not found.");
                    return defaultValue;
                }

                var getfeatureflagdworddelegate = Marshal.GetDelegateForFunctionPointer<Delegate_GetFeatureFlagDword>(functionHandle);
                if (getfeatureflagdworddelegate == null)
                {
                    Trace.TraceError($"Failed to get delegate for {method}.");
                    return defaultValue;
                }

                return getfeatureflagdworddelegate(flagName, bIsProcessImpersonationNeeded, hSessionToken);
            }
            catch (Exception e)
            {
                Trace.TraceError($"Exception while trying to execute function {method}: {e}");
            }

            return defaultValue;
        }

        /// <summary>
        /// Reads a flag's string into a buffer of bufferSize characters and uses it only when the
        /// native exit code is 0. Any other code gives an empty string. A negative bufferSize makes
        /// the StringBuilder constructor throw, which is caught, so the result is also empty.
        /// </summary>
        public static string GetFeatureFlagString(string flagName, int bufferSize = 260, bool isProcessImpersonationNeeded = false, IntPtr hSessionToken = default)
        {
            var method = FeatureFlagHelperMethods.GetFeatureFlagString;
            string defaultValue = string.Empty;
            try
            {
                if (!_isInitialized)
                {
                    Trace.TraceError("FeatureFlagHelper is not initialized.");
                    return defaultValue;
                }

                if (!_functions.TryGetValue(method, out IntPtr functionHandle))
                {
                    Trace.TraceError($"Function pointer for {method} was not found.");
                    return defaultValue;
                }

                var getfeatureflagstringdelegate = Marshal.GetDelegateForFunctionPointer<Delegate_GetFeatureFlagString>(functionHandle);
                if (getfeatureflagstringdelegate == null)
                {
                    Trace.TraceError($"Failed to get delegate for {method}.");
                    return defaultValue;
                }

                // The same bufferSize is used for the capacity and the length argument, so the
                // native side is told the real size of the buffer.
                var strFlagValue = new StringBuilder(bufferSize);
                int exitCode = getfeatureflagstringdelegate(flagName, strFlagValue, bufferSize, isProcessImpersonationNeeded, hSessionToken);
                return (exitCode == 0) ? strFlagValue.ToString() : defaultValue;
            }
            catch (Exception e)
            {
                Trace.TraceError($"Exception while trying to execute function {method}: {e}");
            }

            return defaultValue;
        }

        /// <summary>
        /// Mirrors the native status codes and is marshalled as a 4-byte integer. FLAG_FOUND must
        /// stay 0 and FLAG_NOTFOUND 1 for the comparisons above to mean anything.
        /// </summary>
        private enum FEATURE_FLAG_STATUS
        {
            FLAG_FOUND = 0,
            FLAG_NOTFOUND
        }
        
        /// <summary>
        /// Each member name is passed to GetProcAddress, so it must match a native export exactly.
        /// Adding a member makes Init look it up too. Renaming one breaks resolution, and its
        /// wrapper falls back to the default. Declaration order does not matter, because lookups go
        /// by key.
        /// </summary>
        private enum FeatureFlagHelperMethods
        {
            isAuthmanLiteEnabled,
            isLongLivedTokenEnabled,
            isConnectionLeaseEnabled,
            isIcaFileInMemoryEnabled,
            isSendNetworkInfoToCASEnabled,
            isDevicePostureEnabled,
            isSeamlessZtnaSsoEnabled,
            isGalrizoToSraIpcEnabled,
            isGalrizoToSraCloudStoreEnabled,
            isCommonGacsLibraryFlowEnabled,
            isHTTPRedirectionEnabled,
            isUserAgentControllerEnabled,
            isTokenStoringEnabled,
            isConfigAccountFromSelfServiceEnabled,
            isSoftwareRenderingEnabledforSelfService,
            isAnalyticsBufferingEnabled,
            isAccountMigrationEnabled,
            isEdgeWebviewEnabled,
            isOverLayGreyScreenRemovalEnabled,
            isJumpListSupportEnabled,
            isStartMenuActionsSupportEnabled,
            isReconnectionPromptEnabled,
            isNewLaunchExpEnabled,
            isPerformanceInstrumentationEnabled,
            isAppProtectionAntiDllInjectionEnabled,
            isAppProtectionHealthCheckerEnabled,
            isAppProtectionEventsToDirectorEnabled,
            isQuickDesktopLaunchEnabled,
            isLaunchCEBFromWSUIEnabled,
            isDesktopViewerPowerSavingEnabled,
            isNewLaunchExperienceForSFEnabled,
            isCompressedGroupsEnabled,
            isDesktopShortcutsViaWSUIEnabled,
            isQuickDesktopLaunchForSFEnabled,
            isUnifiedAuthenticationEnabled,
            isAADSSOEnabled,
            isAuthenticatedGACSSupportEnabled,
            isAuthenticatedGACSSupportForOnPremPostAuthEnabled,
            isSelfServicePerfImprovementEnabled,
            isBrowserModeForCloudEnabled,
            isOnPremFTUPerfImprovementEnabled,
            isStaLeaseFallbackEnabled,
            isLocalAppProtectionEnabled,
            isChromiumTabStyleEnabled,
            isGoNativeForCloudEnabled,
            isResumableDownloadEnabled,
            isMultiStoreGACSSupportEnabled,
            isSingleStoreHybridGACSSupportEnabled,
            isGacsHybridForBeEnabled,
            isBatchingFilesForShieldEnabled,
            isVisuallyReadyNotificationsEnabled,
            isSimplifyBeaconLogicEnabled,
            isWorkspaceRestarterEnabled,
            isConnectionStrengthIndicatorEnabled,
            isOfflineAvailabilityIndicatorEnabled,
            isSentryForLaunchFailureEnabled,
            isSentryForAmEnabled,
            isScheduledAutoUpdateEnabled,
            isDiagnosticToolAsAdminEnabled,
            isDSAuthResiliencyEnabled,
            isGatewayDNSCachingEnabled,
            isActiveUserUpdateFeatureEnabled,
            isSentryForKernelCrashEnabled,
            isSentryForClientEnabled,
            isUdtRetryThreadEnabled,
            isAudioPLCEnabled,
            isResetSSLContextOnLogonEnabled,
            isPrinterMonitoringForClientEnabled,
            isInSessionReconnectEnabled,
            isPopSurveyEnabled,
            isWebLogOffSupportEnabled,
            isUsbRestartDeviceV2Enabled,
            isNewEndPointSettingsUIEnabled,
            isNewInSessionSettingsUIEnabled,
            isNewSettingsUIEnabled,
            isHdxDirectIntelligentRoutingEnabled,
            isVdgusbnV2Enabled,
            isFeatureEnabled,
            isSentryCrashReportingEnabled,
            getFeatureFlagStringValue,
            getFeatureFlagDwordValue,
            GetUpdaterChannelingConfig,
            isSilentAutoUpdateEnabled,
            getPluginsFeatureFlagStatusForCsharp,
            GetSelectedUpdaterChannelFromLD,
            useCEBFeatureFlags,
            isAutoUpdateV2Enabled,
            isAotLogCollectionEnabled,
            IsFeatureFlagEnabled,
            GetFeatureFlagDword,
            GetFeatureFlagString
        };

        /// <summary>
        /// Signature shared by every parameterless flag export. With no MarshalAs, the bool return
        /// is read as a 4-byte BOOL.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool StandardDelegate();

        /// <summary>
        /// Unicode charset with a wide-string flag name. The uint return keeps values above
        /// int.MaxValue positive.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate uint Delegate_GetFeatureFlagDword(
            [MarshalAs(UnmanagedType.LPWStr)][In] string flagName,
            bool bIsProcessImpersonationNeeded,
            IntPtr hSessionToken
        );

        /// <summary>
        /// The StringBuilder's capacity sets the size of the native buffer, and its contents are
        /// copied back after the call. iFlagValueBuffSize must not exceed that capacity.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate int Delegate_GetFeatureFlagString(
            [MarshalAs(UnmanagedType.LPWStr)][In] string flagName,
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder pstrFlagValue,
            int iFlagValueBuffSize,
            bool bIsProcessImpersonationNeeded,
            IntPtr hSessionToken
        );

        /// <summary>
        /// The int return is passed through to callers unchanged.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int Delegate_GetSelectedUpdaterChannelFromLD([In][MarshalAs(UnmanagedType.Bool)] bool isProcessImpersonationNeeded);

        /// <summary>
        /// Same shape as the channel delegate above: one BOOL argument and an int return.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int Delegate_GetUpdaterChannelingConfig([In][MarshalAs(UnmanagedType.Bool)] bool isProcessImpersonationNeeded);

        /// <summary>
        /// Unicode charset with the flag name as a wide string. The bool return is read as a 4-byte
        /// BOOL.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool Delegate_IsFeatureFlagEnabled(
            [MarshalAs(UnmanagedType.LPWStr)][In] string flagName,
            bool bIsProcessImpersonationNeeded,
            IntPtr hSessionToken
        );

        /// <summary>
        /// The status is passed by reference as a pointer to a 4-byte integer, which the native
        /// side writes to report found or not found.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate int Delegate_getFeatureFlagDwordValue([MarshalAs(UnmanagedType.LPWStr)][In] StringBuilder strFlagKey,
                                                               ref FEATURE_FLAG_STATUS FeatureFlagStatus,
                                                               [MarshalAs(UnmanagedType.Bool)] [In] bool isProcessImpersonationNeeded, IntPtr hSessionToken);

        /// <summary>
        /// Same key and status marshalling as the DWORD variant, but with no impersonation
        /// arguments.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool Delegate_isFeatureEnabled([MarshalAs(UnmanagedType.LPWStr)][In] StringBuilder strFlagKey,
                                                ref FEATURE_FLAG_STATUS FeatureFlagStatus);

        /// <summary>
        /// Takes one BOOL and returns a bool read as a 4-byte BOOL.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool Delegate_isSentryCrashReportingEnabled([MarshalAs(UnmanagedType.Bool)] [In] bool isProcessImpersonationNeeded);

        /// <summary>
        /// Returns the status directly instead of through a reference. The value buffer is marked
        /// Out, so only the native result is copied back into the StringBuilder.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate FEATURE_FLAG_STATUS Delegate_getFeatureFlagStringValue(
            [MarshalAs(UnmanagedType.LPWStr)][In] StringBuilder strFlagKey,
            [MarshalAs(UnmanagedType.LPWStr)][Out] StringBuilder strFlagVal,
            int FlagValSize);

        /// <summary>
        /// The ids are marshalled as an array of wide-string pointers. The Out bool array of 4-byte
        /// BOOLs is copied back after the call, which is how the caller receives per-plugin
        /// results.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void Delegate_getPluginsFeatureFlagStatusForCsharp(int pluginCount,
                                                                            [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] string[] pluginIds,
                                                                            [Out][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Bool)] bool[] pluginStatus,
                                                                            [In][MarshalAs(UnmanagedType.Bool)] bool isProcessImpersonationNeeded);

        /// <summary>
        /// The session token is passed as a raw pointer-sized handle alongside the BOOL
        /// impersonation flag.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool Delegate_isAotLogCollectionEnabled([MarshalAs(UnmanagedType.Bool)] bool isProcessImpersonationNeeded, IntPtr hSessionToken);

        /// <summary>
        /// Takes one BOOL and returns a bool read as a 4-byte BOOL.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool Delegate_isAutoUpdateV2Enabled([In][MarshalAs(UnmanagedType.Bool)] bool isProcessImpersonationNeeded);

        /// <summary>
        /// Same one-BOOL shape as the auto-update V2 delegate.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool Delegate_isSilentAutoUpdateEnabled([In][MarshalAs(UnmanagedType.Bool)] bool isProcessImpersonationNeeded);

        /// <summary>
        /// Takes no arguments and returns nothing. Its wrapper can only detect failure before the
        /// call, or through an exception.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void Delegate_useCEBFeatureFlags();

    }
}
