using System.Runtime.InteropServices;

namespace UpdaterServiceUtility.ProcessLaunch
{
    /// <summary>
    /// Identifies the Desktop and Winsta for a process
    /// WTS_SESSION_INFO in WtsApi32.h.
    /// </summary>
    public struct WtsSessionInfo
    {
        /// <summary>
        /// Gets or sets value for w custom Session Identity.
        /// </summary>
        public int SessionID;

        /// <summary>
        /// Gets or sets value for session name.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string pWinStationName;

        /// <summary>
        /// Gets or sets value for current status of session.
        /// </summary>
        public WtsConnectState State;
    }
}
