using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Obrotro.Settings.EndpointSettingsProvider.Helpers
{
    /// <summary>
    /// Native functions of the client: the connection manager (CCM) SDK's session functions and the control panel's icon items.
    /// </summary>
    public static class NativeHelper
    {
        private const string CcmSdkDll = "CCMSDK.dll";
        private const string ReceiverCplDll = "ReceiverCPL.dll";

        /// <summary>
        /// Sequential layout keeps the field order the native side expects: SessionID, then
        /// SeamlessMode.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CCM_ICASession
        {
            public int SessionID;
            public int SeamlessMode;
        }

        /// <summary>Loads the CCM SDK; false when it is not installed.</summary>
        public static bool EnsureCcmSdkAvailable()
        {
            // Call this before any CCM import. A missing DLL would otherwise surface as
            // DllNotFoundException on the first call. Only success matters; the handle is
            // discarded.
            return NativeLibrary.TryLoad(CcmSdkDll, Assembly.GetExecutingAssembly(), null, out _);
        }

        [DllImport(CcmSdkDll, CharSet = CharSet.Unicode)]
        public static extern int CCMInitialize(string clientName);

        [DllImport(CcmSdkDll)]
        public static extern int CCMEnumerateSessions(out uint count, out IntPtr sessions);

        [DllImport(CcmSdkDll)]
        public static extern int CCMUninitialize();

        [DllImport(CcmSdkDll)]
        public static extern int CCMWindowSE_GetEngineMainWindow(uint sessionId, out IntPtr mainWindow);

        /// <summary>
        /// A Unicode StringBuilder is marshalled as a writable UTF-16 buffer of the builder's
        /// capacity.
        /// </summary>
        [DllImport(ReceiverCplDll, CharSet = CharSet.Unicode)]
        public static extern void IconItemSelected(StringBuilder iconItem);
    }
}
