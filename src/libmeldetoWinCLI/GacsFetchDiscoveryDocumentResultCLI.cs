/*
 * Holds the result of fetching a discovery document. On success it holds the document wrapper
 * together with the client handle, and on failure only an error. The two internal factories start
 * from the parameterless private constructor and then set every field. This keeps IsSuccess,
 * Document, ClientHandle and Error consistent with each other.
 */
using QuaveLio.CLI;
using std;

namespace MeldeTo.CLI
{
    public class GacsFetchDiscoveryDocumentResultCLI
    {
        private bool m_isSuccess = false;
        private GacsDiscoveryDocumentResponseCLI m_document;
        private IGacsClientHandleCLI m_clientHandle;
        private IGalretiaErrorCLI m_error;

        public bool IsSuccess => m_isSuccess;
        public GacsDiscoveryDocumentResponseCLI Document => m_document;
        public IGacsClientHandleCLI ClientHandle => m_clientHandle;
        public IGalretiaErrorCLI Error => m_error;

        internal static GacsFetchDiscoveryDocumentResultCLI CreateSuccess(
            GacsDiscoveryDocumentResponseCLI document,
            IGacsClientHandleCLI clientHandle)
        {
            // The stored document is the same reference the caller passed, so disposing it through
            // either holder ends the native response for both.
            var result = new GacsFetchDiscoveryDocumentResultCLI();
            result.m_isSuccess = true;
            result.m_document = document;
            result.m_clientHandle = clientHandle;
            result.m_error = null;
            return result;
        }

        internal static GacsFetchDiscoveryDocumentResultCLI CreateError(IGalretiaErrorCLI error)
        {
            // An error result leaves Document and ClientHandle null, so callers must test
            // IsSuccess before using them.
            var result = new GacsFetchDiscoveryDocumentResultCLI();
            result.m_isSuccess = false;
            result.m_document = null;
            result.m_clientHandle = null;
            result.m_error = error;
            return result;
        }

        private GacsFetchDiscoveryDocumentResultCLI(
            bool isSuccess,
            GacsDiscoveryDocumentResponseCLI document,
            IGacsClientHandleCLI clientHandle,
            IGalretiaErrorCLI error)
        {
            m_isSuccess = isSuccess;
            m_document = document;
            m_clientHandle = clientHandle;
            m_error = error;
        }

        private GacsFetchDiscoveryDocumentResultCLI()
        {
            m_isSuccess = false;
            m_document = null;
            m_clientHandle = null;
            m_error = null;
        }
    }
}
