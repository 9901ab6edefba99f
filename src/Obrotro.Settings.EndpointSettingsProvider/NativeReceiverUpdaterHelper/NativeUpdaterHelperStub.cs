/*
 * Forwards three static NativeUpdaterHelper calls behind INativeUpdaterHelperStub, passing
 * arguments and results through unchanged, including the caller's StringBuilder for the temporary
 * path.
 */
using UpdaterServiceUtility.Models;
using System.Text;

namespace NativeReceiverUpdaterHelper
{
    /// <summary>
    /// Class to access native methods from dotnet context
    /// </summary>

    public class NativeUpdaterHelperStub : INativeUpdaterHelperStub
    {

        public AUTOUPADTE_POLICY_OWNER GetAutoUpdatePolicyOwner() => NativeUpdaterHelper.GetAutoUpdatePolicyOwner();
        public bool IsPreviousAdminInstall() => NativeUpdaterHelper.IsPreviousAdminInstall();
        public int CopyAUBinariesToTempLoc(StringBuilder tempLocPath) => NativeUpdaterHelper.CopyAUBinariesToTempLoc(tempLocPath);

    }
}
