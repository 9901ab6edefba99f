using System;

namespace UpdaterServiceUtility.ProcessLaunch
{
    /// <summary>
    /// SID_AND_ATTRIBUTES - System Type.
    /// </summary>
    public struct SID_AND_ATTRIBUTES
    {
        /// <summary>
        /// Gets or sets the pointer to the security identifier.
        /// </summary>
        public IntPtr Sid;

        /// <summary>
        /// Gets or sets the attributes of the security identifier.
        /// </summary>
        public int Attributes;
    }
}
