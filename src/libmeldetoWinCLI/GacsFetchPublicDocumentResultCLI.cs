/*
 * Holds the outcome of fetching a public document: either the document wrapper or an error.
 * Instances come only from the two internal factories through the private constructor, so
 * IsSuccess always agrees with which of Document and Error is non-null.
 */
using QuaveLio.CLI;
using std;

namespace MeldeTo.CLI
{
    public class GacsFetchPublicDocumentResultCLI
    {
        private bool m_isSuccess = false;
        private GacsPublicDocumentResponseCLI m_document;
        private IGalretiaErrorCLI m_error;

        public bool IsSuccess => m_isSuccess;
        public GacsPublicDocumentResponseCLI Document => m_document;
        public IGalretiaErrorCLI Error => m_error;

        internal static GacsFetchPublicDocumentResultCLI CreateSuccess(GacsPublicDocumentResponseCLI document)
        {
            var result = new GacsFetchPublicDocumentResultCLI();
            result.m_isSuccess = true;
            // Stores the caller's wrapper reference itself, so disposal through either reference
            // affects both.
            result.m_document = document;
            result.m_error = null;
            return result;
        }

        internal static GacsFetchPublicDocumentResultCLI CreateError(IGalretiaErrorCLI error)
        {
            var result = new GacsFetchPublicDocumentResultCLI();
            result.m_isSuccess = false;
            result.m_document = null;
            result.m_error = error;
            return result;
        }

        private GacsFetchPublicDocumentResultCLI()
        {
            m_isSuccess = false;
            m_document = null;
            m_error = null;
        }
    }
}
