namespace UpdaterServiceUtility.ProcessLaunch
{
    /// <summary>
    /// Session Info Class - WTSQuerySessionInformation - WTSINFOCLASS.
    /// </summary>
    public enum WtsInfoClass
    {
        /// <summary>
        /// WTSUserName.
        /// </summary>
        WTSUserName = 5,

        /// <summary>
        /// WTSDomainName.
        /// </summary>
        WTSDomainName = 7,
    }
}
