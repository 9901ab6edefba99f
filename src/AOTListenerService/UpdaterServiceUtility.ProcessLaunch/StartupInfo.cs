using System;
using System.Runtime.InteropServices;

namespace UpdaterServiceUtility.ProcessLaunch
{
    /// <summary>
    /// Specifies the window station, desktop, standard handles,
    /// and appearance of the main window for a process at creation time.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct StartupInfo
    {
        /// <summary>
        /// Gets or sets the size of the structure, in bytes.
        /// </summary>
        public int cb;

        /// <summary>
        /// Reserved.
        /// </summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpReserved;

        /// <summary>
        /// Gets or sets the string to desktop to use.
        /// </summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpDesktop;

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpTitle;

        /// <summary>
        /// Gets or sets the x-coordinate.
        /// </summary>
        public int dwX;

        /// <summary>
        /// Gets or sets the y-coordinate.
        /// </summary>
        public int dwY;

        /// <summary>
        /// Gets or sets the x-size.
        /// </summary>
        public int dwXSize;

        /// <summary>
        /// Gets or sets the y-size.
        /// </summary>
        public int dwYSize;

        /// <summary>
        /// Gets or sets the X count characters.
        /// </summary>
        public int dwXCountChars;

        /// <summary>
        /// Gets or sets the Y count characters.
        /// </summary>
        public int dwYCountChars;

        /// <summary>
        /// Gets or sets the fill attribute.
        /// </summary>
        public int dwFillAttribute;

        /// <summary>
        /// Gets or sets the flags.
        /// </summary>
        public int dwFlags;

        /// <summary>
        /// Gets or sets a value indicating whether to show windows.
        /// </summary>
        public short wShowWindow;

        /// <summary>
        /// Reserved.
        /// </summary>
        public short cbReserved2;

        /// <summary>
        /// Reserved.
        /// </summary>
        public IntPtr lpReserved2;

        /// <summary>
        /// Gets or sets the handle to standard input.
        /// </summary>
        public IntPtr hStdInput;

        /// <summary>
        /// Gets or sets the handle to standard output.
        /// </summary>
        public IntPtr hStdOutput;

        /// <summary>
        /// Gets or sets the handle to standard error.
        /// </summary>
        public IntPtr hStdError;
    }
}
