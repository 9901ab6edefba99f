using System;
using System.Runtime.InteropServices;

namespace UpdaterServiceUtility.ProcessLaunch
{
    /// <summary>
    /// Returns information about the newly created process and its primary thread
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ProcessInformation
    {
        /// <summary>
        /// Gets the handle.
        /// </summary>
        public IntPtr hProcess;

        /// <summary>
        /// Gets the thread handle.
        /// </summary>
        public IntPtr hThread;

        /// <summary>
        /// Gets the ID of the process.
        /// </summary>
        public int dwProcessId;

        /// <summary>
        /// Gets the ID of the thread.
        /// </summary>
        public int dwThreadId;
    }
}
