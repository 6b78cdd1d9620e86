/*
 * Loads the bills of materials needed for an MRP run and keys them by item code and revision. BOM
 * codes come from the items on every path, plus the coproduct BOM codes read by a query, and are
 * de-duplicated before one bulk read. LoadData wraps the result in a cache entry named by DocType,
 * and Transform hands that dictionary back unchanged. On a connected data layer, the two private
 * callbacks choose and scenario-filter the child tables loaded.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    public class ProductionDataLoader : BaseLoader<Dictionary<ItemRev, IBillOfMaterial>>
    {
        public ProductionDataLoader(MRPManager manager) : base(manager)
        {
        }

        public override string DocType
        {
            get { return "ProductionData"; }
        }

        public Dictionary<ItemRev, IBillOfMaterial> GetBillOfMaterials()
        {
            string token = MrpManager.Token;
            Dictionary<ItemRev, IBillOfMaterial> gotBillOfMaterials = new Dictionary<ItemRev, IBillOfMaterial>();
            // Paths whose item has a null or empty BomCode add nothing. The final Distinct drops
            // coproduct codes already found on paths: for example, paths A, A, B plus coproducts
            // B, C give A, B, C.
            var bomsCode = MrpManager.AllPaths.Where(p => !string.IsNullOrEmpty(p.Item.BomCode)).Select(p => p.Item.BomCode).Distinct()
                                            .Concat(GetCoproductsBOMsCode(token)).Distinct();
            IEnumerable<IBillOfMaterial> gotBoMs = null;          
            // A connected data layer uses the quick loader, which filters child tables through the
            // callbacks below. Otherwise bills are loaded whole, with no scenario filter.
            if (CylaLia.Core.DI.Database.DataLayer.GetLayerState(MrpManager.Configuration.Token) == DataLayerState.Connected)
                gotBoMs = BulkUdoConverter.GetBulkObjectsReadOnlyQuick<IBillOfMaterial, string>(MrpManager.Configuration.Token, ObjectTypes.BillOfMaterial, bomsCode, canGenerateBOMChild, getCommandTextForBOMTables);
            else
                gotBoMs = BulkUdoConverter.GetBulkObjectsReadOnly<IBillOfMaterial, string>(MrpManager.Configuration.Token, ObjectTypes.BillOfMaterial, bomsCode);
            foreach (IBillOfMaterial bom in gotBoMs)
            {
                // Dictionary.Add throws if two returned bills share the same item code and
                // revision.
                gotBillOfMaterials.Add(new ItemRev(bom.U_ItemCode, bom.U_Revision), bom);
            }
            return gotBillOfMaterials;
        }

        private List<string> GetCoproductsBOMsCode(string Token)
        {
            List<string> response = new List<string>();
            using (CTRecordset rst = Query.MRPQueries.CoproductsBOMList(Token))
            {
                // Only the first column of each record is taken, and MoveNext advances the cursor.
                // An empty result gives an empty list.
                for(int i =0; i < rst.RecordCount; i++)
                {
                    response.Add(rst.Fields.Item(0).Value);
                    rst.MoveNext();
                }
            }
            return response;
        }

        public override LoaderCachedData<Dictionary<ItemRev, IBillOfMaterial>> LoadData(IScenario configuration)
        {
            // The scenario argument is not used here; scenario filtering goes through
            // MrpManager._GUID in the SQL callbacks.
            var bom = new LoaderCachedData<Dictionary<ItemRev, IBillOfMaterial>>(DocType) { Value = GetBillOfMaterials() };
            return bom;
        }

        public override Dictionary<ItemRev, IBillOfMaterial> Transform(IScenario configuration,
                                                                       LoaderCachedData<Dictionary<ItemRev, IBillOfMaterial>> cache)
        {
            // No transformation is done, so every caller gets the same cached dictionary instance.
            return cache.Value;
        }

        private bool canGenerateBOMChild(string udoCode, string tableName)
        {
            // Only these three child table names return true; every other name returns false.
            if (tableName == "CT_PF_BOM1"
                || tableName == "CT_PF_BOM3"
                || tableName == "CT_PF_BOM4")
            { return true; }
            else
            {
                return false;
            }
        }

        private string getCommandTextForBOMTables(string udoCode, string tableName, string key)
        {
            if(tableName == "CT_PF_OBOM")
            {
                // Header rows are filtered only by the requested keys, with no scenario condition.
                return $"Select * from \"@{tableName}\" where \"{key}\" in (@Collection) order by \"{key}\"";
            }    
            else if(tableName == "CT_PF_BOM1")
            {
                // Besides the scenario's rows, every requested row flagged U_SubRecepitItem = 'Y' is kept,
                // whatever its scenario. The left join keeps these rows even when the item
                // has no CT_PF_OMRB entry.
                return $"Select t0.* from \"@{tableName}\" t0 left outer join (SELECT DISTINCT \"U_ItemCode\", \"U_ScenarioGuid\" " +
                                                                                    $"FROM \"@CT_PF_OMRB\") t1 on t0.\"U_ItemCode\" = t1.\"U_ItemCode\" AND t1.\"U_ScenarioGuid\" = '{Convert.ToString(MrpManager._GUID)?.Replace("'", "''")}' " +
                                                                                    $"where t0.\"{key}\" in (@Collection) AND (t0.\"U_SubRecepitItem\" = 'Y' OR t1.\"U_ScenarioGuid\" IS NOT NULL) order by \"{key}\"";
            }
            else
            {
                // Other child tables keep only rows whose item has a CT_PF_OMRB entry for the
                // current scenario GUID. The DISTINCT subquery stops an item listed several times
                // for that scenario from duplicating rows. Single quotes in the GUID text are
                // doubled before it is embedded in the SQL.
                return $"Select t0.* from \"@{tableName}\" t0 inner join (SELECT DISTINCT \"U_ItemCode\", \"U_ScenarioGuid\" " +
                                                                          $"FROM \"@CT_PF_OMRB\") t1 on t0.\"U_ItemCode\" = t1.\"U_ItemCode\" where t1.\"U_ScenarioGuid\" = '{Convert.ToString(MrpManager._GUID)?.Replace("'", "''")}' AND t0.\"{key}\" in (@Collection) order by \"{key}\"";
            }
        }

    }
}
