/*
 * Reports whether a document sync succeeded. When it did not, it holds the error, and the internal
 * factories set the flag and the error together.
 */
using QuaveLio.CLI;
using std;

namespace MeldeTo.CLI
{
    public class GacsSyncDocumentsResultCLI
    {
        private bool m_isSuccess = false;
        private IGalretiaErrorCLI m_error;

        public bool IsSuccess => m_isSuccess;
        public IGalretiaErrorCLI Error => m_error;

        // Static factory methods

        internal static GacsSyncDocumentsResultCLI CreateSuccess()
        {
            // A success always has a null Error.
            return new GacsSyncDocumentsResultCLI(true, null);
        }

        internal static GacsSyncDocumentsResultCLI CreateError(IGalretiaErrorCLI error)
        {
            return new GacsSyncDocumentsResultCLI(false, error);
        }

        // Private constructor
        private GacsSyncDocumentsResultCLI(bool isSuccess, IGalretiaErrorCLI error)
        {
            m_isSuccess = isSuccess;
            m_error = error;
        }
    }
}
