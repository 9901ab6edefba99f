using System.Runtime.InteropServices;
using System.Text;
using UpdaterServiceUtility.Models;

namespace NativeReceiverUpdaterHelper
{
    /// <summary>Triggers update checks through the Updater Service or the updater.</summary>
    public interface IAutoUpdateHelper
    {
        /// <summary>
        /// Chooses between the service and the direct updater itself, and reports no result.
        /// </summary>
        void CheckForUpdatesUtil();

        uint CheckForUpdates();

        void AdminCheckForUpdates(string tempLocPath);
    }

    /// <summary>The updater's native helper functions, for injection.</summary>
    public interface INativeUpdaterHelperStub
    {
        AUTOUPADTE_POLICY_OWNER GetAutoUpdatePolicyOwner();

        bool IsPreviousAdminInstall();

        /// <summary>
        /// Returns 0 on success and fills the builder with the temp folder path. The caller must
        /// size the builder for that path.
        /// </summary>
        int CopyAUBinariesToTempLoc(StringBuilder tempLocPath);
    }

    /// <summary>P/Invoke into the updater's native helper (ObrotroReceiverUpdaterHelper.dll).</summary>
    public static class NativeUpdaterHelper
    {
        private const string UpdaterHelperDll = "ObrotroReceiverUpdaterHelper.dll";

        [DllImport(UpdaterHelperDll)]
        public static extern AUTOUPDATE_STATE GetAutoUpdateState(IntPtr hSessionToken, int sessionId, int reserved);

        [DllImport(UpdaterHelperDll)]
        public static extern AUTOUPADTE_POLICY_OWNER GetAutoUpdatePolicyOwner();

        [DllImport(UpdaterHelperDll)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool IsPreviousAdminInstall();

        /// <summary>
        /// Ansi marshalling: the path comes back as narrow characters in the builder.
        /// </summary>
        [DllImport(UpdaterHelperDll, CharSet = CharSet.Ansi)]
        public static extern int CopyAUBinariesToTempLoc(StringBuilder tempLocPath);

        [DllImport(UpdaterHelperDll, CharSet = CharSet.Ansi)]
        public static extern void WriteUILog(string message);

        /// <summary>
        /// Each size argument tells the native side how much it may write into the matching
        /// builder, so pass each builder's capacity.
        /// </summary>
        [DllImport(UpdaterHelperDll, CharSet = CharSet.Ansi)]
        public static extern int GetPrimaryStorefrontInfo(StringBuilder primaryUrl, int urlSize, StringBuilder storeName, int storeNameSize);
    }
}
