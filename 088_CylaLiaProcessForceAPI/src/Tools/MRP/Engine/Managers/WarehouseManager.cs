/*
 * Holds the warehouse and branch data for an MRP run and links each path item to its warehouse
 * record. Load resolves a loader named "WareHouses" from the owning manager's container and stores
 * what it returns. Every read-only property reads through that stored data, so each one throws
 * until Load has run. Initialize calls Load with the manager's configuration before SetWarehouses,
 * because SetWarehouses looks up codes in Warehouses.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers
{
    using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
    using CylaLia.ProcessForce.API.Tools.MRP.Data;
    using CylaLia.ProcessForce.API.Tools.MRP.Data.Implementations;
    using CylaLia.ProcessForce.API.Tools.MRP.Obj;
    using PostSharp.Patterns.Diagnostics;
    using System.Collections.Generic;
    using System.Linq;

    [Log]
    public class WarehouseManager
    {
        /// <summary>
        /// Null until Load runs, and replaced by each later call to Load.
        /// </summary>
        private IWarehousesData Data;

        public List<WhsInfo> Warehouses
        {
            get
            {
                return Data.Warehouses;
            }
        }

        public List<Branch> Branches
        {
            get
            {
                return Data.Branches;
            }
        }

        public bool BranchEnabled
        {
            get
            {
                return Data.BranchEnabled;
            }
        }

        public string DfltWhs
        {
            get
            {
                return Data.DfltWhs;
            }
        }

        public void Load(IScenario scenario)
        {
            var baseDataLoader = MrpManager.Container.GetInstance<ProcessForce.API.Tools.MRP.Data.Initializators.IBaseLoader>("WareHouses");
            // The named loader must also implement the typed loader for WarehousesData; otherwise
            // the `as` cast gives null and this call throws.
            this.Data = (baseDataLoader as ProcessForce.API.Tools.MRP.Data.Initializators.ITypedBaseLoader<WarehousesData>).Load(scenario);
        }

        private MRPManager MrpManager;

        public WarehouseManager(MRPManager manager)
        {
            MrpManager = manager;
        }

        public void SetWarehouses(List<IPathItem> allPaths)
        {
            foreach (var path in allPaths)
            {
                // Paths with a null or empty code keep their current Warehouse. A code with no
                // match sets Warehouse to null. If the code appears twice in the list, the first
                // warehouse listed wins.
                if (!string.IsNullOrEmpty(path.WhsCode))
                    path.Warehouse = Warehouses.FirstOrDefault(p => p.WhsCode == path.WhsCode);
            }
        }

        public void Initialize(MRPManager mrpManager)
        {
            Load(mrpManager.Configuration);
            SetWarehouses(mrpManager.AllPaths);
        }
    }
}
