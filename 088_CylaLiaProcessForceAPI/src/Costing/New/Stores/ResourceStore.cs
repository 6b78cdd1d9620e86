/*
 * Four stores each keep the data provider passed in at construction. On Collect, each replaces the
 * inherited _store with whatever that provider's CollectData returns for the inherited container.
 * Three stores map strings to strings, and ResourceCostStore maps a ResourceCosingKey to an
 * IResourceCost. A store holds provider data only after Collect has run.
 */
using CylaLia.ProcessForce.API.Costing.New.DataProviders;
using StructureMap;

namespace CylaLia.ProcessForce.API.Costing.New.Stores
{
    public class RoutingNameStore : BaseStore<string, string>
    {
        private RtgNameDataProvider itemNameDataProvider;

        public RoutingNameStore(IContainer container, RtgNameDataProvider provider)
            : base(container)
        {
            this.itemNameDataProvider = provider;
        }

        internal void Collect()
        {
            // Assigns rather than merges, so each call drops the earlier contents and keeps only
            // the latest provider result.
            _store = itemNameDataProvider.CollectData(_container);
        }
    }

    public class OperationNameStore : BaseStore<string, string>
    {
        private OprNameDataProvider itemNameDataProvider;

        public OperationNameStore(IContainer container, OprNameDataProvider provider)
            : base(container)
        {
            this.itemNameDataProvider = provider;
        }

        internal void Collect()
        {
            _store = itemNameDataProvider.CollectData(_container);
        }
    }

    public class ResourceNameStore : BaseStore<string, string>
    {
        private RscNameDataProvider itemNameDataProvider;

        public ResourceNameStore(IContainer container, RscNameDataProvider provider)
            : base(container)
        {
            this.itemNameDataProvider = provider;
        }

        internal void Collect()
        {
            _store = itemNameDataProvider.CollectData(_container);
        }
    }
    /// <summary>
    /// ResourceCosingKey compares by its two codes, so a key built anew for the same resource and
    /// category equals the one used when storing.
    /// </summary>
    public class ResourceCostStore : BaseStore<Calculator.ResourceCosingKey,Calculator.IResourceCost>{
        
        DataProviders.ResourceCostsDataProvider _dataProvider;

        public ResourceCostStore(IContainer container,DataProviders.ResourceCostsDataProvider provider):base(container)
        {
            _dataProvider = provider;
        }

        internal void Collect()
        {
            // Replaces the whole store on every call, as the name stores do.
            _store = _dataProvider.CollectData(_container);
        }
    }

    
}
