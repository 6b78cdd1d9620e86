/*
 * Reads a scenario's warehouse and branch setup from the database and wraps it in a cache entry
 * keyed by DocType. LoadData first finds out whether branches are enabled and reads the default
 * warehouse from OADM. It then passes that flag to LoadWhs and LoadBranches, so both queries
 * follow the same branch setting. Transform just hands back the cached value.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Implementations;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    public class WhsDataLoader : BaseLoader<WarehousesData>
    {
        public WhsDataLoader(MRPManager manager)
            : base(manager)
        {
        }
        /// <summary>
        /// LoadData passes this key to the cache entry it builds.
        /// </summary>
        public override string DocType => "WareHouses";
        private List<WhsInfo> LoadWhs(IScenario scenario, bool branchEnabled )
        {
            var result = new List<WhsInfo>();
            using (var qm = new QueryManager() { SimpleTableName = "OWHS" })
            {
                // BPLid is always fetched, but it is copied into WhsInfo only when branches are
                // enabled.
                qm.SetSimpleResultFields(new string[] { "WhsCode", "BPLid" , "U_ILeadTime" });
                using (var recordset = qm.ExecuteSimpleParameters(scenario.Token))
                {
                    // The counter only bounds the loop; rows are reached through MoveNext, so each
                    // record is read once, in recordset order.
                    for (int i = 0; i < recordset.RecordCount; i++)
                    {
                        WhsInfo whsInfo = new WhsInfo();
                        whsInfo.WhsCode = recordset.Fields.Item("WhsCode").Value;
                        // The raw U_ILeadTime value goes through the shared conversion helper to
                        // become the warehouse's internal lead time.
                        whsInfo.InternalLeadTime = DateAndTimeConversionsToolClass.ConvertLeadTimeToTimeSpan(recordset.Fields.Item("U_ILeadTime").Value);
                        // With branches off, BPLId is left unset.
                        if (branchEnabled)
                            whsInfo.BPLId = recordset.Fields.Item("BPLid").Value;
                        result.Add(whsInfo);
                        recordset.MoveNext();
                    }
                }
            }
            return result;
        }
        private List<Branch> LoadBranches(IScenario scenario, bool branchEnabled)
        {
            var result = new List<Branch>();
            // With branches off this returns an empty list rather than null, so Branches can still
            // be enumerated.
            if (!branchEnabled)
                return result;
            using (var qm = new QueryManager() { SimpleTableName = "OBPL" })
            {
                qm.SetSimpleResultFields(new string[] { "BPLId", "BPLName", "DflWhs" });
                using (var recordset = qm.ExecuteSimpleParameters(scenario.Token))
                {
                    for (int i = 0; i < recordset.RecordCount; i++)
                    {
                        Branch branch = new Branch();
                        // BranchCode takes the branch name, while the numeric id goes to BPLID.
                        branch.BranchCode = recordset.Fields.Item("BPLName").Value;
                        branch.BPLID = recordset.Fields.Item("BPLId").Value;
                        branch.DfltWhs = recordset.Fields.Item("DflWhs").Value;

                        result.Add(branch);
                        recordset.MoveNext();
                    }
                }
            }
            return result;
        }

        public override LoaderCachedData<WarehousesData> LoadData(IScenario configuration)
        {

            var data = new WarehousesData();
            // The flag must be set before the two loaders run, because both take it as input.
            data.BranchEnabled = ItemUtils.BrancheEnabled(configuration.Token);
            data.DfltWhs = QueryManager.ExecuteSimpleQuery<string>(configuration.Token, "OADM", "DfltWhs");
            data.Warehouses = LoadWhs(configuration, data.BranchEnabled);
            data.Branches = LoadBranches(configuration, data.BranchEnabled);

            return new LoaderCachedData<WarehousesData>(DocType)
            {
                Value = data
            };
        }
        /// <summary>
        /// The cached WarehousesData instance itself is returned, so changes made by callers also
        /// change the cached value.
        /// </summary>
        public override WarehousesData Transform(IScenario configuration, LoaderCachedData<WarehousesData> cache)
        {
            return cache.Value;
        }
    }
}
