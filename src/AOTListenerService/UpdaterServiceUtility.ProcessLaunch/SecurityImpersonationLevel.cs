using System;

namespace UpdaterServiceUtility.ProcessLaunch
{
    /// <summary>
    /// SecurityImpersonationLevel - System Type.
    /// Security impersonation level - information passed to the security support provider
    /// </summary>
    public enum SecurityImpersonationLevel
    {
        /// <summary>
        /// SecurityAnonymous.
        /// </summary>
        SecurityAnonymous,

        /// <summary>
        /// SecurityIdentification.
        /// </summary>
        SecurityIdentification,

        /// <summary>
        /// Allows the server to impersonate the client.
        /// </summary>
        SecurityImpersonation,

        /// <summary>
        /// Allows the server object to open a new context on the same machine or on another system.
        /// </summary>
        SecurityDelegation,
    }
}
