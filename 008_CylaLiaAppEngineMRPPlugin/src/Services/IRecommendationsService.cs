/*
 * Builds an order recommendation from the given conditions; the controller's Post returns it
 * directly.
 */
using CylaLia.AppEngine.MRPPlugin.Models;

using CylaLia.AppEngine.MRPPlugin.Models.RecommendationsConditions;

namespace CylaLia.AppEngine.MRPPlugin.Services
{
    public interface IRecommendationsService
    {
        MRPOrderRecommendation GetRecommendations(RecommendationsConditions recommendationsConditions);
    }
}
