/*
 * Contract for saving a recommendation and creating its documents, returning a result describing
 * what was created.
 */
using CylaLia.AppEngine.MRPPlugin.Models;
using CylaLia.AppEngine.MRPPlugin.Models.CreatedDocuments;
using CylaLia.AppEngine.MRPPlugin.Models.RecommendationsConditions;

namespace CylaLia.AppEngine.MRPPlugin.Services
{
    public interface ICreateDocumentsService
    {
        DocumentsCreationResults SaveAndCreateRecommendations(MRPOrderRecommendation orderRecommendation);
    }
}
