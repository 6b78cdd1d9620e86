/*
 * Looks up the default series of a document type for the current session by passing the session's
 * token to DocumentsHelper and returning what it returns.
 */
using StructureMap;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.Core.DI.Tools;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Services
{
    public class DocumentSeriesService : BaseSecureService, IDocumentSeriesService
    {
        public DocumentSeriesService(Session session, IContainer container) : base(session, container)
        {
        }

        public int getDefaultSeries(string DocumentType = "CT_PF_ManufacOrd")
        {
            int prodSeries;
            // The out value prodSeries is not used; only the helper's return value reaches the
            // caller.
            return DocumentsHelper.GetDefaultSeriesForDocumentFromSapService(this.Session.Token, DocumentType, out prodSeries);
        }
    }
}
