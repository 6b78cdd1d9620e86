/*
 * StructureMap registry that binds each MRP service interface to its concrete implementation, so
 * resolving the interface yields that class.
 */
using CylaLia.AppEngine.MRPPlugin.Services;
using StructureMap;

namespace CylaLia.AppEngine.MRPPlugin
{
    public class MRPPluginRegistry : Registry
    {
        public MRPPluginRegistry()
        {
            For<ICreateDocumentsService>().Use<CreateDocumentsService>();
            For<IGetPriceService>().Use<GetPriceService>();
            For<IRecommendationsService>().Use<RecommendationsService>();
        }
    }
}
