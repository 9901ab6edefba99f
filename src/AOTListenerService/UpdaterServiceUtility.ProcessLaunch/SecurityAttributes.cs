using System;

namespace UpdaterServiceUtility.ProcessLaunch
{
    /// <summary>
    /// Contains the security descriptor for an object
    /// </summary>
    public struct SecurityAttributes
    {
        /// <summary>
        /// Gets or sets the length.
        /// </summary>
        public int length;

        /// <summary>
        /// Gets or sets the security descriptor.
        /// </summary>
        public IntPtr securityDescriptor;

        /// <summary>
        /// Gets or sets a value indicating whether the handle to the object is to be inherited by new processes created by calling processes.
        /// </summary>
        public bool inheritHandle;
    }
}
