/*
 * Declares the kernel32 functions that RunUnmanagedCheckers uses: LoadLibrary maps a native plugin
 * DLL, GetProcAddress finds an export by its ANSI name, and FreeLibrary releases the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Obrotro.Settings.TroubleshootSettingsProvider.Services
{
    internal static class NativeMethods
    {
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr GetProcAddress(
            IntPtr hModule,
            [MarshalAs(UnmanagedType.LPStr)] string procName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);
    }
}
