namespace UpdaterServiceUtility.Models
{
    /// <summary>Messages exchanged with the Updater Service over its named pipe.</summary>
    public enum MessageType
    {
        /// <summary>
        /// Values are implicit by position, starting with Error at 0. Inserting or reordering a
        /// member shifts the value of every member after it.
        /// </summary>
        Error,
        Disconnect,
        CheckForUpdates,
        InstallationTriggerStatus,
        StartAppProtectionSvc,
        UpdateShellForDesktopLock,
        StartDataProtectionSvc,
        StopDataProtectionSvc,
        InstallPlugins,
        AdpInfoFromCeb,
        AdpHealthCheck,
        InstallSpecifiedPluginsOnly,
        InstallDataProtectionDrivers,
        LaunchCDFCollector,
        StopCDFCollector,
        RepairAuthManagerCOMRegistration
    }

    /// <summary>Result of an update check triggered through the Updater Service.</summary>
    public enum ExitCode : uint
    {
        SUCCESS = 0,
        UPDATE_ERROR = 1
    }

    /// <summary>Auto-update state, as the updater's native helper reports it.</summary>
    public enum AUTOUPDATE_STATE
    {
        /// <summary>
        /// The numbers are written out so they match what the native helper reports. They must not
        /// be renumbered.
        /// </summary>
        NOT_CONFIGURED = 0,
        AUTO_ENABLED = 1,
        MANUAL_ENABLED = 2,
        DISABLED = 3
    }

    /// <summary>Who set the auto-update policy, as the updater's native helper reports it.</summary>
    public enum AUTOUPADTE_POLICY_OWNER
    {
        NONE = 0,
        ADMIN = 1,
        COMMAND_LINE = 2,
        SHARED_CONFIG = 3,
        USER = 4
    }
}
