/*
 * Looks up the default series number for a document type and bplID by passing the current session
 * token to DocumentsHelper.
 */
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using CylaLia.Core.DI.Tools;
using StructureMap;

namespace CylaLia.AppEngine.MOWizard.Api.Services
{
    public interface IDocumentSeriesService
    {
        int getDefaultSeries(string documentType, int bplID);
    }

    public class DocumentSeriesService : BaseSecureService, IDocumentSeriesService
    {
        public DocumentSeriesService(Session session, IContainer container) : base(session, container) { }

        /// <summary>
        /// The default arguments apply only when the call is made through a DocumentSeriesService
        /// reference, because the interface declares none. Callers using IDocumentSeriesService
        /// must always pass both values.
        /// </summary>
        public int getDefaultSeries(string DocumentType = "CT_PF_ManufacOrd", int bplID = 0)
        {
            int defaultdocumentserie;
            return DocumentsHelper.GetDefaultSeriesForDocument(Session.Token, DocumentType, bplID, out defaultdocumentserie);
        }
    }
}
