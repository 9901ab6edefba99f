/*
 * Holds shared names, paths, timeouts and lookup sets for the updater, its service and the pipe
 * protocol between them. Most members are compile-time constants; the sets, dictionaries, lists
 * and UserInitExePath are static fields built when the type is initialized, and
 * ProcessArchitecture runs at that point to build the architecture-specific keys of
 * AutoUpdateOptionalBinaries. Many of these static collections are public and mutable, so a change
 * made by one caller is seen by every other caller in the process.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace UpdaterServiceUtility.Models
{
    public class Constants
    {

        /// <summary>
        /// X64 gives "x64", Arm64 gives "ARM64", and every other value, X86 and Arm included, falls
        /// back to "x86". It reads the process architecture, not the operating system's, so a
        /// 32-bit process on a 64-bit machine gets "x86".
        /// </summary>
        private static string ProcessArchitecture()
        {
            var architecture = "x86";

            if (RuntimeInformation.ProcessArchitecture == Architecture.X64)
            {
                architecture = "x64";
            }
            else if (RuntimeInformation.ProcessArchitecture == Architecture.Arm64)
            {
                architecture = "ARM64";
            }

            return architecture;
        }
        /// <summary>
        /// As a pipe server name, "." means the local machine; AutoUpdateHelper passes it this way.
        /// </summary>
        public const string NamedPipeServerName = ".";
        public const string CDF_COLLECTOR_DIAGNOSTIC_TOOL = @"DiagnosticTools\CdfCollector.exe";

        /// <summary>
        /// Entries are lower-cased and the set uses the default case-sensitive comparer, so a
        /// candidate must be lower-cased before the lookup: ObrotroReceiverUpdater matches only as
        /// obrotroreceiverupdater.
        /// </summary>
        public static HashSet<string> ProcessesRunningDuringAutoUpdate = new HashSet<string>()
        {
            ObrotroReceiverUpdaterName.ToLowerInvariant(), "bootstrapperhelper" , "prerequisiteinstaller" , GalrizoInstallerExe.ToLowerInvariant()
        };

        public static HashSet<string> InstallerProcesses = new HashSet<string>()
        {
            GalrizoInstallerExe.ToLowerInvariant()
        };
        /// <summary>
        /// Unlike the two sets above, these names keep their mixed case (SelfService, explorer), so
        /// a lookup must use exactly that case.
        /// </summary>
        public static HashSet<string> PossibleShellProcesses = new HashSet<string>()
        {
            SelfServiceProcessName, ExplorerProcessName
        };

        /// <summary>
        /// Thirteen request types; InstallationTriggerStatus, Error and Disconnect, which
        /// AutoUpdateHelper reads or sends, are not among them.
        /// </summary>
        public static HashSet<MessageType> AllowedMsgTypesForUpdaterServiceIpc = new HashSet<MessageType>()
        {
            MessageType.CheckForUpdates,
            MessageType.StartAppProtectionSvc,
            MessageType.UpdateShellForDesktopLock,
            MessageType.StartDataProtectionSvc,
            MessageType.StopDataProtectionSvc,
            MessageType.InstallPlugins,
            MessageType.AdpInfoFromCeb,
            MessageType.AdpHealthCheck,
            MessageType.InstallSpecifiedPluginsOnly,
            MessageType.InstallDataProtectionDrivers,
            MessageType.LaunchCDFCollector,
            MessageType.StopCDFCollector,
            MessageType.RepairAuthManagerCOMRegistration
        };

        /// <summary>
        /// Every key equals its value, and the localized resource entries carry a culture subfolder
        /// such as de\. The collection initializer calls Add, so a duplicate key throws during type
        /// initialization and leaves the static members of Constants unusable.
        /// </summary>
        public static Dictionary<string, string> AutoUpdateBinaries = new Dictionary<string, string>()
        {
            { "ObrotroReceiverUpdater.exe", "ObrotroReceiverUpdater.exe"},
            { "ObrotroReceiverUpdater.dll", "ObrotroReceiverUpdater.dll"},
            { "ObrotroReceiverUpdaterHelper.dll", "ObrotroReceiverUpdaterHelper.dll"},
            { "ObrotroReceiverUpdater.runtimeconfig.json", "ObrotroReceiverUpdater.runtimeconfig.json"},
            { "ObrotroReceiverUpdater_UI.dll", "ObrotroReceiverUpdater_UI.dll"},
            { "UpdaterServiceUtility.dll", "UpdaterServiceUtility.dll"},
            { @"de\ObrotroReceiverUpdater_UI.resources.dll", @"de\ObrotroReceiverUpdater_UI.resources.dll"},
            { @"es\ObrotroReceiverUpdater_UI.resources.dll", @"es\ObrotroReceiverUpdater_UI.resources.dll"},
            { @"fr\ObrotroReceiverUpdater_UI.resources.dll", @"fr\ObrotroReceiverUpdater_UI.resources.dll"},
            { @"it\ObrotroReceiverUpdater_UI.resources.dll", @"it\ObrotroReceiverUpdater_UI.resources.dll"},
            { @"ja\ObrotroReceiverUpdater_UI.resources.dll", @"ja\ObrotroReceiverUpdater_UI.resources.dll"},
            { @"ko\ObrotroReceiverUpdater_UI.resources.dll", @"ko\ObrotroReceiverUpdater_UI.resources.dll"},
            { @"ru\ObrotroReceiverUpdater_UI.resources.dll", @"ru\ObrotroReceiverUpdater_UI.resources.dll"},
            { @"pt-BR\ObrotroReceiverUpdater_UI.resources.dll", @"pt-BR\ObrotroReceiverUpdater_UI.resources.dll"},
            { @"zh-CN\ObrotroReceiverUpdater_UI.resources.dll", @"zh-CN\ObrotroReceiverUpdater_UI.resources.dll"},
            { @"zh-TW\ObrotroReceiverUpdater_UI.resources.dll", @"zh-TW\ObrotroReceiverUpdater_UI.resources.dll"},
            { @"nl\ObrotroReceiverUpdater_UI.resources.dll", @"nl\ObrotroReceiverUpdater_UI.resources.dll"},
            { "ObrotroBrandingHelper.dll", "ObrotroBrandingHelper.dll"},
            { "UtilityDotNet.dll", "UtilityDotNet.dll"},
            { "Ijwhost.dll", "Ijwhost.dll"},
            { "libmeldetoWinCLI.dll", "libmeldetoWinCLI.dll"},
            { "GacsClientService.Net.dll", "GacsClientService.Net.dll"},
            { "GalrizoWindowsCommonLogger.dll", "GalrizoWindowsCommonLogger.dll"},
            { "Newtonsoft.Json.dll", "Newtonsoft.Json.dll"},
        };

        /// <summary>
        /// Here keys and values differ: each key adds an architecture folder or a parent-folder
        /// step, and each value is the bare file name. In an x64 process the first entry maps
        /// x64\SettingsInterface.dll to SettingsInterface.dll; in an Arm64 process the key starts
        /// with ARM64\.
        /// </summary>
        public static Dictionary<string, string> AutoUpdateOptionalBinaries = new Dictionary<string, string>()
        {
            { $"{ProcessArchitecture()}\\SettingsInterface.dll", "SettingsInterface.dll"  },
            { $"{ProcessArchitecture()}\\cpprest143_2_10.dll", "cpprest143_2_10.dll"},
            { @"..\cck.dll", "cck.dll"},
            { @"..\fips.dll", "fips.dll"}
        };

        /// <summary>
        /// Static but neither const nor readonly, so any code can reassign it at run time.
        /// </summary>
        public static string DownloadedBinariesFolder = "ObrotroReceiver";
        /// <summary>
        /// The three updater arguments begin with a space, unlike CmdLineArgsForRTMEUpdateInstall;
        /// AdminCheckForUpdates assigns CmdLineArgsFromSystray to the process arguments as it
        /// stands.
        /// </summary>
        public const string CmdLineArgsFromSystray = " fromsystray";
        public const string CmdLineArgsPeriodicUpdateCheck = " fromappreceiver";
        public const string CmdLineArgsPluginInstall = " fromssp";
        public const string CmdLineArgsForRTMEUpdateInstall = "/quiet";
        public const string MsiExec = "msiexec.exe";
        public const string UpdaterExe = "ObrotroReceiverUpdater.exe";
        public const string AutoUpdateRegistryKeyPath = @"Software\Obrotro\Ica Client\AutoUpdate";
        public const string SchedulerDeferCount = "SchedulerDeferCount";
        public const string UpdaterServiceLogFileName = "UpdaterService.log";
        public const string InstallerMutexName = "CtxPluginInstallMutex";
        public const string UpdaterMutexName = "ObrotroReceiverUpdater";
        /// <summary>
        /// The Local\ prefix puts the named event in the session-local namespace, so only processes
        /// in the same session share it.
        /// </summary>
        public const string HangOnUIEventName = "Local\\UpdaterToSelfService-7FEF7431-DFD7-4723-8F9D-3CECC167D018";
        public const string ExplorerProcessName = "explorer";
        public const string ObrotroReceiverUpdaterName = "ObrotroReceiverUpdater";
        public const string GalrizoInstallerExe = "cwainstaller";
        public const string SilentUpdateStatusWindowName = "SilentUpdateStatus";
        public const string IcaClientRegistry = @"SOFTWARE\Obrotro\ICA Client";
        public const string ReceiverFolderName = "Receiver";
        public const string IcaClientFolderName = @"ICA Client\";
        public const int UpdaterToSelfServiceEventTimeoutIntervalInMS = 60000;
        public const string UpdaterServicePipeName = "UpdaterServicePipe-800fad42-1d0f-4f66-8e18-8a0938cdc721";
        public const int NamedPipeBufferSize = 0;
        /// <summary>
        /// NamedPipeClientStream.Connect reads this value as milliseconds.
        /// </summary>
        public const int UpdaterToServiceTimeoutPeriod = 5000; //5 Seconds
        public const int ReceiverToSspTimeoutPeriod = 5000;
        public const string AutoUpdateCommandLinePolicyRegistry = "Software\\Obrotro\\ICA Client\\AutoUpdate\\Commandline Policy";
        public const string ReceiverExe = "Receiver.exe";
        public const string PrefPanelExe = "PrefPanel.exe";
        public const string AuthManSvrExe = "AuthManSvr.exe";
        public const string PrimaryAuthModuleExe = "PrimaryAuthModule.exe";
        public const string PrimaryAuthInterfacesDll = "PrimaryAuthInterfaces.dll";
        public const string EnterpriseBrowserExe = "ObrotroEnterpriseBrowser.exe";
        public const string GALRIZOSettingsExe = "GALRIZOSettings.exe";
        public const string ReceiverToSspNamedPipeName = "ReceiverToSspNamedPipe-B975DEC8-A3B8-442F-B9BF-78A827ADDAAC";
        public const string AutoUpdateUserPolicyRegistry = "Software\\Obrotro\\ICA Client\\AutoUpdate\\User Policy";
        public const string APPPROTECTIONSRVNAME = "appprotectionsvc";
        public const string APPPROTECTIONFILEPATH = "appprotection.exe";
        /// <summary>
        /// Evaluates to the double 86,400,000; the int poll periods below use the same millisecond
        /// unit.
        /// </summary>
        public const double DefaultUpdaterCheckInterval = 24.0 * 60 * 60 * 1000; // 1 Day = 24 hours * 60 minutes * 60 seconds * 1000 milliseconds
        /// <summary>
        /// Equals uint.MaxValue, the value that Win32 wait functions treat as no timeout.
        /// </summary>
        public const uint InfiniteTimeout = 0xFFFFFFFF;
        public const uint ProcessWaitTimeout = 180000; // 3 minutes
        /// <summary>
        /// The T is not a custom format specifier and is copied literally; seconds are the finest
        /// unit, and no time-zone offset is written.
        /// </summary>
        public const string DateTimeFormat = "yyyy-MM-ddTHH:mm:ss";
        public const int DefaultPollPeriod = 43200000; // 12 hours in milli-seconds
        public const int DefaultPollPeriodForCanary = 21600000; // 6 hours in milli-seconds

        /// <summary>
        /// Registry key names are case-insensitive, so this joined to AutoUpdateRegistryPath with a
        /// backslash names the same key as AutoUpdateRegistryKeyPath, even though one writes ICA
        /// and the other Ica.
        /// </summary>
        public const string ObrotroRegistryPath = "SOFTWARE\\Obrotro";
        public const string AutoUpdateRegistryPath = "ICA Client\\AutoUpdate";
        public const string IntervalInSecForUpdateInstall = "IntervalInSecForSilentUpdate";
        public const string PollingTimeElapsed = "PollingTimeElapsed";

        public const string SelfServiceProcessName = "SelfService";
        public const int PollIntervalToNotifySilentAU = 5 * 60 * 1000; //5 minutes
        public const string GALRIZOProductName = "Obrotro Workspace";
        public const string ObrotroBaseFolderName = "Obrotro";

        public const string ActionKey = "action";
        public const string ShutdownCmd = "shutdown";
        public const string RebootArguments = "/r /t 0";

        public const char CommaDelimiter = ',';
        public const string SelfServicePath = "SelfServicePlugin\\SelfService.exe";
        public const string SettingsCategoryPolicy = "Software\\Policies\\Obrotro";

        public const string DesktopLockRegistryPath = @"Software\Obrotro\XenDesktop";
        public const string EnableDesktopLockForUser = "EnableDesktopLockForUser";
        public const string EnableDesktopLockForAllStandardUsers = "EnableDesktopLockForAllStandardUsers";
        public const string AllowDesktopLockKey = "AllowDesktopLockOnMachine";
        public const string FsoModeKey = "FSOMode";
        public const string WinLogonRegPath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon";
        public const string ShellValue = "shell";
        public const string BackupShellValue = "CtxBackupShell";
        public const string BackupUserInitValue = "CtxBackupUserInit";
        public const string IcaClientInstallRegistryPath = @"Software\Obrotro\Install\ICA Client";
        public const string InstallFolderKey = "InstallFolder";
        public const string SelfServiceArguments = "-showAppPicker";

        public const string ObrotroWorkspaceNotificationExe = "ObrotroWorkspaceNotification.exe";
        public const string ExplorerExe = "explorer.exe";
        public const string UserInitExe = "userinit.exe";
        public const string ObrotroUserInitExe = "ObrotroUserInit.exe";
        public const string ObrotroReceiverFolder = @"Obrotro\Receiver";
        public const string ObrotroWorkspacePluginInfoExe = "ObrotroWorkspacePluginInfo.exe";

        public const string ObrotroWorkspaceNotificationLogFileName = "ObrotroWorkspaceNotification.log";
        public const string ObrotroUserInitLogFileName = "ObrotroUserInit.log";
        public const string ObrotroPluginInstallInfoJsonFileName = "ObrotroPluginInstallInfo.json";
        public const string ToastActivatedArgument = "-ToastActivated";
        /// <summary>
        /// Process names without the .exe extension, in mixed case; readonly fixes only the
        /// reference, so the list contents can still be changed.
        /// </summary>
        public static readonly List<string> GALRIZOProcessList = new List<string>() { SelfServiceProcessName,"SelfServicePlugin", "WebHelper", "concentr", "PrefPanel", "wfica32" };

        public static string UserInitExePath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.System), UserInitExe);

        public const string LogsFolderName = "Logs";

        /// <summary>
        /// Repeats the literals of RECEIVER_WINDOW_CLASS and RECEIVER_WINDOW_MESSAGE instead of
        /// referencing them, so changing either constant leaves this map as it is.
        /// </summary>
        public static Dictionary<string, string> defaultWin32Window = new Dictionary<string, string>()
        {
            {"ReceiverMessageClass","ReceiverMessageWindow" }
        };

        public const int REGISTER_OBSERVER = 100;
        public const int UPDATEFROMSYSTRAY = 0;
        public const int SENDMESSAGE_TIMEOUT = 1000; //hwnd.SendMessage Timeout in ms
        public const string RECEIVER_WINDOW_CLASS = "ReceiverMessageClass";
        public const string RECEIVER_WINDOW_MESSAGE = "ReceiverMessageWindow";
        public const string LASTDOWNLOADTIMEINMIN = "LastDownloadTimeInMin";

        /// <summary>
        /// These two timeouts are in seconds, unlike the millisecond values elsewhere in this
        /// class.
        /// </summary>
        public const int APPPSRVTIMEOUTINSECOND = 20;
        public const int DATAPSRVTIMEOUTINSECOND = 20;
        /// <summary>
        /// Separate from CommaDelimiter, so a list joined with ';' is not split by ',' and the
        /// reverse.
        /// </summary>
        public const char DelimiterForAppList = ';';

        /// <summary>
        /// ZTNARegPath and EPARegPath hold the same key, as do ZTNAInstallKey and EPAInstallKey;
        /// each is its own literal, so editing one leaves its twin unchanged.
        /// </summary>
        public const string ZTNARegPath = @"SOFTWARE\Obrotro\Secure Access Client";
        public const string EPARegPath = @"SOFTWARE\Obrotro\Secure Access Client";
        public const string DisableIconHideValue = "DisableIconHide";
        public const string EPAInstallKey = "InstallDir";
        public const string ZTNAInstallKey = "InstallDir";
        public const string DATAPROTECTIONSRVNAME = "CtxPkm";
        public const string DATAPROTECTIONPOLICYSRVNAME = "CtxAdpPolicy";
        public const string DATAPROTECTIONFILEPATH = "CtxPkm.exe";
        /// <summary>
        /// A name built with this prefix, such as ctx_delete_msvcp140.dll, matches the leading-star
        /// patterns in VcRedistBinariesForDeletion but not the plain names in
        /// VcRedistBinariesWatchList.
        /// </summary>
        public const string VcRedistRenameFilePrefix = "ctx_delete_";
        public static readonly List<string> VcRedistBinariesWatchList = new List<string>() { "msvcp140.dll", "vcruntime140.dll", "api-ms-win-core*.dll", "api-ms-win-crt*.dll", "ucrtbase.dll" };
        public static readonly List<string> VcRedistBinariesForDeletion = new List<string>() { "*msvcp140.dll", "*vcruntime140.dll", "*api-ms-win-core*.dll", "*api-ms-win-crt*.dll", "*ucrtbase.dll" };
        /// <summary>
        /// As .NET custom formats, "09:05" fits HH:mm and "9:5" fits H:m; none includes an AM/PM
        /// marker, so all describe 24-hour times. readonly fixes only the array reference, not its
        /// elements.
        /// </summary>
        public static readonly string[] schedulerTimeFormat = { "HH", "HH:mm", "HH:mm:ss", "H:m", "HH:m", "H:mm" };
    }
}
