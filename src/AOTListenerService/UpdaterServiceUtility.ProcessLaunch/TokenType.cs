using System;

namespace UpdaterServiceUtility.ProcessLaunch
{
    /// <summary>
    /// TOKEN_TYPE - System Type.
    /// Token Type Values
    /// </summary>
    public enum TokenType
    {
        /// <summary>
        /// TokenPrimary.
        /// </summary>
        TokenPrimary = 1,

        /// <summary>
        /// TokenImpersonation.
        /// </summary>
        TokenImpersonation,
    }
}
