/*
 * Holds the outcome of getting a client handle: either the handle or an error. IsSuccess tells
 * which one is set, because the factories pass null for the other.
 */
using QuaveLio.CLI;

namespace MeldeTo.CLI
{
    public class GacsGetHandleResultCLI
    {
        private bool m_isSuccess = false;
        private IGacsClientHandleCLI m_handle;
        private IGalretiaErrorCLI m_error;

        public bool IsSuccess => m_isSuccess;

        public IGacsClientHandleCLI Handle => m_handle;
        public IGalretiaErrorCLI Error => m_error;
        internal static GacsGetHandleResultCLI CreateSuccess(IGacsClientHandleCLI handle)
        {
            return new GacsGetHandleResultCLI(true, handle, null); //m_isSuccess, m_handle, m_error
        }

        internal static GacsGetHandleResultCLI CreateError(IGalretiaErrorCLI error)
        {
            // The handle is null here, so reading Handle without checking IsSuccess yields null.
            return new GacsGetHandleResultCLI(false, null, error);
        }

        private GacsGetHandleResultCLI(bool isSuccess, IGacsClientHandleCLI handle, IGalretiaErrorCLI error)
        {
            m_isSuccess = isSuccess;
            m_handle = handle;
            m_error = error;
        }
    }
}
