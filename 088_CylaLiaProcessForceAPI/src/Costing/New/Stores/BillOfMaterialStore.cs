/*
 * Holds bill-of-material data keyed by item, filled all at once by Collect from the injected cost
 * data provider.
 */
using CylaLia.ProcessForce.API.Costing.New.DataProviders;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using StructureMap;

namespace CylaLia.ProcessForce.API.Costing.New.Stores
{
    /// <summary>
    /// Store for BillOfMaterial lines
    /// </summary>
    public class BillOfMaterialStore : BaseStore<ItemKey, IBillOfMaterial>
    {
        private readonly BillOfMaterialCostdataProvider provider;

        public BillOfMaterialStore(IContainer container, BillOfMaterialCostdataProvider provider)
            : base(container)
        {
            this.provider = provider;
        }

        internal void Collect()
        {
            // The assignment replaces whatever the store held, so each call discards the earlier
            // contents.
            _store = provider.CollectData(_container);
        }
    }
}
