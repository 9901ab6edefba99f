/*
 * Carries installer state between steps: option flags, check-box choices, upgrade and failure
 * details, the exit code and progress. Most members are plain unlocked get/set pairs. Progress and
 * the MSI-waiting flag are read and written only under their own lock objects, so they can be
 * polled from another thread while installation runs. SetExitCode links the exit code to progress
 * by forcing progress to -1 on any positive code. The constructor sets defaults, several of them
 * true, and creates a marshal_context that Dispose or the finalizer releases.
 */
using System;
using msclr.interop;

namespace WelmeNex
{
    public class InstallerInitilizationData : IDisposable
    {
        /// <summary>
        /// Guards m_bIsWaitingForMsiCompletion in both SetMsiWaitingState and GetMsiWaitingState.
        /// </summary>
        private object m_LockMsiState;
        /// <summary>
        /// Guards m_ProgressPercentage in GetProgressPercentage, SetProgressPercentage and the
        /// progress reset inside SetExitCode.
        /// </summary>
        private object m_LockProgress;
        private bool m_bUserAdmin;
        private bool m_bCleanBeforeInstall;
        private bool m_bIsRTMEPackaged;
        private bool m_bInstallCEFBinary;
        private bool m_bIsUpgrade;
        /// <summary>
        /// Starts as an empty string rather than null, like the other initialised string fields, so
        /// its getter returns "" until a setter runs.
        /// </summary>
        private string m_strOldInstallProductName = "";
        /// <summary>
        /// Given a fixed default in the constructor, and SetBrandName overwrites it only with a
        /// non-empty value, so it is never null or empty.
        /// </summary>
        private string m_strBrandName;
        private bool m_bIsWin32StoreApp;
        private bool m_bInstallEPAClient;
        private bool m_DisableAutoAppShutdownPolicyChanged;
        private int m_DisableAppKey;
        private int m_InitialDisableAutoRestartValue;
        /// <summary>
        /// Stays 0 until SetExitCode, which is the only writer and the only place where progress is
        /// tied to the exit code.
        /// </summary>
        private int m_Exit_Code = 0;
        private bool m_PreInstall_RebootRequire;
        private bool m_bAddInstallHelperInShortcut;
        /// <summary>
        /// Starts at 0 and is set to -1 after a positive exit code; any other value comes from
        /// SetProgressPercentage without a range check.
        /// </summary>
        private int m_ProgressPercentage;
        /// <summary>
        /// Defaults to "en" in the constructor; SetLanguageName does not exist, so GetLanguageName
        /// always returns that default.
        /// </summary>
        private string m_LanguageName;
        private bool m_bIsAppPDormantInstall;
        private bool m_bIsAppDataProtectionDormantInstall;
        private bool m_bIsAppPActiveInstallCheckBoxSelected;
        private bool m_bIsSsonInstallCheckBoxSelected;
        private bool m_bIsMsTeamsPluginInstallCheckBoxSelected;
        private bool m_bIsZoomVDIPluginInstallCheckBoxSelected;
        private bool m_bIsCiscoWebexVDIPluginInstallCheckBoxSelected;
        private string m_StrdriverName = "";
        private bool m_bSystemInDomain;
        private bool m_bIsBrowserInstaller;
        /// <summary>
        /// Created in the constructor and released by Dispose(bool); no other member of this class
        /// touches it.
        /// </summary>
        private marshal_context context;
        private string m_FailedInstallerKey = "";
        /// <summary>
        /// Set independently of m_LastFailedInstallerExitCode, and neither setter updates the
        /// other.
        /// </summary>
        private int m_FailedInstallerExitCode;
        private string m_installedGalrizoVersion = "";
        /// <summary>
        /// Read and written only inside lock (m_LockMsiState).
        /// </summary>
        private bool m_bIsWaitingForMsiCompletion;
        private bool m_bDTInstallationNeeded;
        private string m_CommandLineParamsCleanInstall = "";
        private string m_installingComponent = "";
        private int m_LastFailedInstallerExitCode;
        private string m_FailedMSILogFilePath = "";
        private bool m_bIsMigrationFrom32To64;
        private bool m_bRetryInstallAfterReboot;

        /// <summary>
        /// Defaults that differ from plain field defaults: the CEF binary and both dormant-install
        /// flags start true, and the brand and language get fixed strings. Flags not assigned here,
        /// such as the admin, upgrade and domain flags, stay false.
        /// </summary>
        public InstallerInitilizationData()
        {
            m_LockMsiState = new object();
            m_LockProgress = new object();
            m_strBrandName = "Obrotro Workspace App";
            m_LanguageName = "en";
            context = new marshal_context();
            m_bInstallCEFBinary = true;
            m_bInstallEPAClient = false;
            m_ProgressPercentage = 0;
            m_bIsAppPDormantInstall = true;
            m_bIsAppDataProtectionDormantInstall = true;
            m_bIsAppPActiveInstallCheckBoxSelected = false;
            m_bIsSsonInstallCheckBoxSelected = false;
            m_bIsMsTeamsPluginInstallCheckBoxSelected = false;
            m_bIsZoomVDIPluginInstallCheckBoxSelected = false;
            m_bIsCiscoWebexVDIPluginInstallCheckBoxSelected = false;
            m_bIsBrowserInstaller = false;
            m_bIsWaitingForMsiCompletion = false;
            m_bDTInstallationNeeded = false;
            m_LastFailedInstallerExitCode = 0;
            m_bIsMigrationFrom32To64 = false;
            m_bRetryInstallAfterReboot = false;
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose calls GC.SuppressFinalize.
        /// </summary>
        ~InstallerInitilizationData()
        {
            Dispose(false);
        }

        public bool IsSystemInDomain() { return m_bSystemInDomain; }
        public bool IsUserAdmin() { return m_bUserAdmin; }
        public bool IsCleanBeforeInstall() { return m_bCleanBeforeInstall; }
        public bool IsRTMEPackaged() { return m_bIsRTMEPackaged; }
        public bool IsInstallCEFBinary() { return m_bInstallCEFBinary; }
        public bool IsUpgrade() { return m_bIsUpgrade; }
        public string GetInstalledGalrizoVersion() { return m_installedGalrizoVersion; }

        public string GetOldInstallProductNameString()
        {
            return m_strOldInstallProductName;
        }

        public bool IsWin32StoreApp() { return m_bIsWin32StoreApp; }
        public bool IsInstallEPAClient() { return m_bInstallEPAClient; }
        public bool IsAutoAppShutdownPolicyChanged()
        {
            return m_DisableAutoAppShutdownPolicyChanged;
        }

        public int GetDisabledAppKey() { return m_DisableAppKey; }
        public int GetInitialDisableAutoRestartValue()
        {
            return m_InitialDisableAutoRestartValue;
        }

        public int GetExitCode() { return m_Exit_Code; }

        public bool IsPreInstallRebootRequired()
        {
            return m_PreInstall_RebootRequire;
        }

        public bool GetAddInstallHelperInShortcut()
        {
            return m_bAddInstallHelperInShortcut;
        }

        /// <summary>
        /// Reads under m_LockProgress so that a caller on another thread sees values written by
        /// SetProgressPercentage or SetExitCode.
        /// </summary>
        public int GetProgressPercentage()
        {
            lock (m_LockProgress)
            {
                return m_ProgressPercentage;
            }
        }

        public bool IsAppPDormantInstall()
        {
            return m_bIsAppPDormantInstall;
        }

        public bool IsAppDataProtectionDormantInstall()
        {
            return m_bIsAppDataProtectionDormantInstall;
        }

        public bool IsAppPActiveInstallCheckBoxSelected()
        {
            return m_bIsAppPActiveInstallCheckBoxSelected;
        }

        public bool IsSsonInstallCheckBoxSelected()
        {
            return m_bIsSsonInstallCheckBoxSelected;
        }

        public bool IsMSTeamsPluginInstallCheckBoxSelected()
        {
            return m_bIsMsTeamsPluginInstallCheckBoxSelected;
        }

        public bool IsZoomVDIPluginInstallCheckBoxSelected()
        {
            return m_bIsZoomVDIPluginInstallCheckBoxSelected;
        }

        public bool IsCiscoWebexVDIPluginInstallCheckBoxSelected()
        {
            return m_bIsCiscoWebexVDIPluginInstallCheckBoxSelected;
        }

        /// <summary>
        /// True when any of the three plug-in check-box flags (MsTeams, ZoomVDI, CiscoWebexVDI) is
        /// set; the AppP active and Sson check boxes do not count.
        /// </summary>
        public bool IsAnyThirdPartyAddOnSelected()
        {
            return m_bIsMsTeamsPluginInstallCheckBoxSelected || m_bIsZoomVDIPluginInstallCheckBoxSelected
                || m_bIsCiscoWebexVDIPluginInstallCheckBoxSelected;
        }

        public string GetLanguageName()
        {
            return m_LanguageName;
        }

        public string GetDriverName()
        {
            return m_StrdriverName;
        }

        public bool IsBrowserInstaller()
        {
            return m_bIsBrowserInstaller;
        }

        public int GetFailedInstallerExitCode()
        {
            return m_FailedInstallerExitCode;
        }

        /// <summary>
        /// Reads under m_LockMsiState, and GC.KeepAlive keeps this instance reachable until the
        /// read, so the object cannot be finalized mid-call.
        /// </summary>
        public bool GetMsiWaitingState()
        {
            lock (m_LockMsiState)
            {
                GC.KeepAlive(this);
                return m_bIsWaitingForMsiCompletion;
            }
        }

        public bool IsDTInstallationNeeded()
        {
            return m_bDTInstallationNeeded;
        }

        public string GetComponentName()
        {
            return m_installingComponent;
        }

        public int GetLastFailedInstallerExitCode()
        {
            return m_LastFailedInstallerExitCode;
        }

        public string GetFailedMSILogFilePath()
        {
            return m_FailedMSILogFilePath;
        }

        public bool IsMigrationFrom32To64()
        {
            return m_bIsMigrationFrom32To64;
        }

        public bool IsRetryInstallAfterReboot()
        {
            return m_bRetryInstallAfterReboot;
        }

        public void SetSystemInDomain(bool value)
        {
            m_bSystemInDomain = value;
        }

        public void SetUserAdmin(bool value)
        {
            m_bUserAdmin = value;
        }

        public void SetCleanBeforeInstall(bool value)
        {
            m_bCleanBeforeInstall = value;
        }

        public void SetRTMEPackaged(bool value)
        {
            m_bIsRTMEPackaged = value;
        }

        public void SetInstallCEFBinary(bool value)
        {
            m_bInstallCEFBinary = value;
        }

        public void SetInstallEPAClient(bool value)
        {
            m_bInstallEPAClient = value;
        }

        public void SetUpgrade(bool value)
        {
            m_bIsUpgrade = value;
        }

        public void SetOldInstallProductName(string value)
        {
            m_strOldInstallProductName = value;
        }

        public void SetBrandName(string value)
        {
            // Null or empty input is ignored and the previous brand name is kept; any other value
            // replaces it.
            if (!string.IsNullOrEmpty(value))
            {
                m_strBrandName = value;
            }
        }

        public void SetWin32StoreApp(bool value)
        {
            m_bIsWin32StoreApp = value;
        }

        public void SetDiabledAppKey(int value)
        {
            m_DisableAppKey = value;
        }

        public void SetInitialDisableAutoRestartValue(int value)
        {
            m_InitialDisableAutoRestartValue = value;
        }

        public void SetAutoAppShutdownPolicyChange(bool value)
        {
            m_DisableAutoAppShutdownPolicyChanged = value;
        }

        /// <summary>
        /// Example: SetExitCode(3) stores 3 and sets progress to -1, while SetExitCode(0) or a
        /// negative code leaves progress unchanged.
        /// </summary>
        public void SetExitCode(int value)
        {
            m_Exit_Code = value;
            if (value > 0)
            {
                // Progress is changed under the same lock its getter uses, while m_Exit_Code
                // itself is written without a lock.
                lock (m_LockProgress)
                {
                    m_ProgressPercentage = -1;
                }
            }
        }

        public void SetPreInstallRebootRequired(bool value)
        {
            m_PreInstall_RebootRequire = value;
        }

        public void SetAddInstallHelperInShortcut(bool value)
        {
            m_bAddInstallHelperInShortcut = value;
        }

        /// <summary>
        /// No range check is made, so any int, including -1 or a value over 100, is stored, and a
        /// later positive exit code overrides it with -1.
        /// </summary>
        public void SetProgressPercentage(int value)
        {
            lock (m_LockProgress)
            {
                m_ProgressPercentage = value;
            }
        }

        public void SetAppPDormantInstall(bool value)
        {
            m_bIsAppPDormantInstall = value;
        }

        public void SetAppDataProtectionDormantInstall(bool value)
        {
            m_bIsAppDataProtectionDormantInstall = value;
        }

        public void SetAppPActiveInstallCheckBoxSelected(bool value)
        {
            m_bIsAppPActiveInstallCheckBoxSelected = value;
        }

        public void SetSsonInstallCheckBoxSelected(bool value)
        {
            m_bIsSsonInstallCheckBoxSelected = value;
        }

        public void SetMsTeamsPluginInstallCheckBoxSelected(bool value)
        {
            m_bIsMsTeamsPluginInstallCheckBoxSelected = value;
        }

        public void SetZoomVDIPluginInstallCheckBoxSelected(bool value)
        {
            m_bIsZoomVDIPluginInstallCheckBoxSelected = value;
        }

        public void SetCiscoWebexVDIPluginInstallCheckBoxSelected(bool value)
        {
            m_bIsCiscoWebexVDIPluginInstallCheckBoxSelected = value;
        }

        public void SetFailedInstallerExitCode(int value)
        {
            m_FailedInstallerExitCode = value;
        }

        public void SetInstalledGalrizoVersion(string value)
        {
            m_installedGalrizoVersion = value;
        }

        /// <summary>
        /// Writes under m_LockMsiState to pair with the locked read in GetMsiWaitingState.
        /// </summary>
        public void SetMsiWaitingState(bool value)
        {
            lock (m_LockMsiState)
            {
                m_bIsWaitingForMsiCompletion = value;
            }
        }

        public void SetInstallDT(bool value)
        {
            m_bDTInstallationNeeded = value;
        }

        public void SetCommandlineParamsForCleanInstall(string value)
        {
            m_CommandLineParamsCleanInstall = value;
        }

        public void SetLastFailedInstallerExitCode(int value)
        {
            m_LastFailedInstallerExitCode = value;
        }

        public void SetMigrationFrom32To64(bool value)
        {
            m_bIsMigrationFrom32To64 = value;
        }

        public void SetRetryInstallAfterReboot(bool value)
        {
            m_bRetryInstallAfterReboot = value;
        }

        /// <summary>
        /// Disposes only the marshal context, whatever disposing is, so Dispose and the finalizer
        /// do the same work.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (context != null)
                context.Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
