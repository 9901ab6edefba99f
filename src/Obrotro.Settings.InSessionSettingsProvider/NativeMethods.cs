/*
 * Declares P/Invoke entry points into one native shim library for listing audio device and webcam
 * names. Each device kind has a Start function returning an int, a GetName function taking an int
 * index, and an End function. The declarations add no state or checks of their own.
 */
using System;
using System.Runtime.InteropServices;

namespace Obrotro.Settings.InSessionSettingsProvider
{
    internal static class NativeMethods
    {
        /// <summary>
        /// All six imports share this library name, and DefaultDllImportSearchPaths loads it only
        /// from this assembly's directory.
        /// </summary>
        private const string AppRLibShim = "AppRLibShim.dll";

        [DllImport(AppRLibShim, EntryPoint = "EnumerateAudioDevices_End")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern void EnumerateAudioDevices_End();

        [DllImport(AppRLibShim, EntryPoint = "EnumerateAudioDevices_GetName")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern IntPtr EnumerateAudioDevices_GetName(int index, bool bInput);

        [DllImport(AppRLibShim, EntryPoint = "EnumerateAudioDevices_Start")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern int EnumerateAudioDevices_Start(bool bInput);

        [DllImport(AppRLibShim, EntryPoint = "EnumerateWebCams_End")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern void EnumerateWebCams_End();

        [DllImport(AppRLibShim, EntryPoint = "EnumerateWebCams_GetName")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern IntPtr EnumerateWebCams_GetName(int index);

        [DllImport(AppRLibShim, EntryPoint = "EnumerateWebCams_Start")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern int EnumerateWebCams_Start();
    }
}
