/*
 * Carries three values for a draft document, set by the constructor and freely replaceable through
 * properties without validation.
 */
namespace CylaLia.ProcessForce.API.Documents.DraftDocumentAuthorization.Manager
{
    public class DraftDocument
    {
        int docEntry;
        int docType;
        /// <summary>
        /// Kept as a string rather than a bool, so any text, including null, is stored and returned
        /// unchanged.
        /// </summary>
        string isAuthorized;

        public DraftDocument(int
            docEntry, int docType, string isAuthorized)
        {
            this.docEntry = docEntry;
            this.docType = docType;
            this.isAuthorized = isAuthorized;
        }

        public int DocumentEntry
        {
            get => docEntry;
            set => docEntry = value;
        }

        public int DocumentType
        {
            get => docType;
            set => docType = value;
        }

        public string IsAuthorized
        {
            get => isAuthorized;
            set => isAuthorized = value;
        }
    }
}
