using System;
using msclr.interop;

namespace WelmeNex
{
    public class InstallerInitilizationData : IDisposable
    {
        private object m_LockMsiState;
        private object m_LockProgress;
        private bool m_bUserAdmin;
        private bool m_bCleanBeforeInstall;
        private bool m_bIsRTMEPackaged;
        private bool m_bInstallCEFBinary;
        private bool m_bIsUpgrade;
        private string m_strOldInstallProductName = "";
        private string m_strBrandName;
        private bool m_bIsWin32StoreApp;
        private bool m_bInstallEPAClient;
        private bool m_DisableAutoAppShutdownPolicyChanged;
        private int m_DisableAppKey;
        private int m_InitialDisableAutoRestartValue;
        private int m_Exit_Code = 0;
        private bool m_PreInstall_RebootRequire;
        private bool m_bAddInstallHelperInShortcut;
        private int m_ProgressPercentage;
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
        private marshal_context context;
        private string m_FailedInstallerKey = "";
        private int m_FailedInstallerExitCode;
        private string m_installedGalrizoVersion = "";
        private bool m_bIsWaitingForMsiCompletion;
        private bool m_bDTInstallationNeeded;
        private string m_CommandLineParamsCleanInstall = "";
        private string m_installingComponent = "";
        private int m_LastFailedInstallerExitCode;
        private string m_FailedMSILogFilePath = "";
        private bool m_bIsMigrationFrom32To64;
        private bool m_bRetryInstallAfterReboot;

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

        public void SetSystemInDomain(bool A_0)
        {
            m_bSystemInDomain = A_0;
        }

        public void SetUserAdmin(bool A_0)
        {
            m_bUserAdmin = A_0;
        }

        public void SetCleanBeforeInstall(bool A_0)
        {
            m_bCleanBeforeInstall = A_0;
        }

        public void SetRTMEPackaged(bool A_0)
        {
            m_bIsRTMEPackaged = A_0;
        }

        public void SetInstallCEFBinary(bool A_0)
        {
            m_bInstallCEFBinary = A_0;
        }

        public void SetInstallEPAClient(bool A_0)
        {
            m_bInstallEPAClient = A_0;
        }

        public void SetUpgrade(bool A_0)
        {
            m_bIsUpgrade = A_0;
        }

        public void SetOldInstallProductName(string A_0)
        {
            m_strOldInstallProductName = A_0;
        }

        public void SetBrandName(string A_0)
        {
            if (!string.IsNullOrEmpty(A_0))
            {
                m_strBrandName = A_0;
            }
        }

        public void SetWin32StoreApp(bool A_0)
        {
            m_bIsWin32StoreApp = A_0;
        }

        public void SetDiabledAppKey(int A_0)
        {
            m_DisableAppKey = A_0;
        }

        public void SetInitialDisableAutoRestartValue(int A_0)
        {
            m_InitialDisableAutoRestartValue = A_0;
        }

        public void SetAutoAppShutdownPolicyChange(bool A_0)
        {
            m_DisableAutoAppShutdownPolicyChanged = A_0;
        }

        public void SetExitCode(int A_0)
        {
            m_Exit_Code = A_0;
            if (A_0 > 0)
            {
                lock (m_LockProgress)
                {
                    m_ProgressPercentage = -1;
                }
            }
        }

        public void SetPreInstallRebootRequired(bool A_0)
        {
            m_PreInstall_RebootRequire = A_0;
        }

        public void SetAddInstallHelperInShortcut(bool A_0)
        {
            m_bAddInstallHelperInShortcut = A_0;
        }

        public void SetProgressPercentage(int A_0)
        {
            lock (m_LockProgress)
            {
                m_ProgressPercentage = A_0;
            }
        }

        public void SetAppPDormantInstall(bool A_0)
        {
            m_bIsAppPDormantInstall = A_0;
        }

        public void SetAppDataProtectionDormantInstall(bool A_0)
        {
            m_bIsAppDataProtectionDormantInstall = A_0;
        }

        public void SetAppPActiveInstallCheckBoxSelected(bool A_0)
        {
            m_bIsAppPActiveInstallCheckBoxSelected = A_0;
        }

        public void SetSsonInstallCheckBoxSelected(bool A_0)
        {
            m_bIsSsonInstallCheckBoxSelected = A_0;
        }

        public void SetMsTeamsPluginInstallCheckBoxSelected(bool A_0)
        {
            m_bIsMsTeamsPluginInstallCheckBoxSelected = A_0;
        }

        public void SetZoomVDIPluginInstallCheckBoxSelected(bool A_0)
        {
            m_bIsZoomVDIPluginInstallCheckBoxSelected = A_0;
        }

        public void SetCiscoWebexVDIPluginInstallCheckBoxSelected(bool A_0)
        {
            m_bIsCiscoWebexVDIPluginInstallCheckBoxSelected = A_0;
        }

        public void SetFailedInstallerExitCode(int A_0)
        {
            m_FailedInstallerExitCode = A_0;
        }

        public void SetInstalledGalrizoVersion(string A_0)
        {
            m_installedGalrizoVersion = A_0;
        }

        public void SetMsiWaitingState(bool A_0)
        {
            lock (m_LockMsiState)
            {
                m_bIsWaitingForMsiCompletion = A_0;
            }
        }

        public void SetInstallDT(bool A_0)
        {
            m_bDTInstallationNeeded = A_0;
        }

        public void SetCommandlineParamsForCleanInstall(string A_0)
        {
            m_CommandLineParamsCleanInstall = A_0;
        }

        public void SetLastFailedInstallerExitCode(int A_0)
        {
            m_LastFailedInstallerExitCode = A_0;
        }

        public void SetMigrationFrom32To64(bool A_0)
        {
            m_bIsMigrationFrom32To64 = A_0;
        }

        public void SetRetryInstallAfterReboot(bool A_0)
        {
            m_bRetryInstallAfterReboot = A_0;
        }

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
    };
}
