/*
 * Loads a document type's raw data of type T and turns it into a result of type K. Load resolves
 * the package, takes the data from its cache or from LoadData, saves it when asked, then hands it
 * to Transform.
 */
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators
{
    public interface IBaseLoader
    {
        string DocType { get; }
    }
    public interface ITypedBaseLoader<out K> : IBaseLoader
    {
        K Load(IScenario configuration);
    }
    public abstract class BaseLoader<T, K> : IBaseLoader, ITypedBaseLoader<K>
    {
        public abstract string DocType { get;}

        public abstract LoaderCachedData<T> LoadData(IScenario configuration);

        public abstract K Transform(IScenario configuration, LoaderCachedData<T> cache);

        public BaseLoader(MRPManager manager)
        {
            MrpManager = manager;
        }

        internal MRPManager MrpManager { get; private set; }

        public virtual K Load(IScenario configuration)
        {
            MrpPackage package = MrpManager.Container.GetInstance<MrpPackage>();
            LoaderCachedData<T> cache = null;
            if (package.LoadFromCache)
            {
                // The cache is looked up by DocType, so each loader's DocType names its stored
                // data.
                cache = package.GetCachedData<T>(DocType);
            }
            else
            {
                cache = LoadData(configuration);
            }
            // Saving runs for both sources, including data just read from the cache.
            if (package.SaveConfiguration)
            {
                package.SaveChachedData(cache);
            }
            return Transform(configuration, cache);
        }
    }
}
