namespace UpdaterServiceUtility.ProcessLaunch
{
    /// <summary>
    /// Server session state flags.
    /// </summary>
    public enum WtsConnectState
    {
        /// <summary>
        /// Session active.
        /// </summary>
        WTSActive,

        /// <summary>
        /// Session is connected to client.
        /// </summary>
        WTSConnected,

        /// <summary>
        /// Session is in the process of connecting to a client.
        /// </summary>
        WTSConnectQuery,

        /// <summary>
        /// Session is shadowing another session.
        /// </summary>
        WTSShadow,

        /// <summary>
        /// Session is active, but the client has disconnected from it.
        /// </summary>
        WTSDisconnected,

        /// <summary>
        /// Session waiting for a client to connect.
        /// </summary>
        WTSIdle,

        /// <summary>
        /// Session is listening for a connection.
        /// </summary>
        WTSListen,

        /// <summary>
        /// Session is being reset.
        /// </summary>
        WTSReset,

        /// <summary>
        /// Session is down due to an error.
        /// </summary>
        WTSDown,

        /// <summary>
        /// Session is initializing.
        /// </summary>
        WTSInit,
    }
}
