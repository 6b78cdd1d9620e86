/*
 * Runs planning and costing lookups against the database. Every method fetches a named query text
 * from PlanningDetailsQueryResourceManager, wraps it in a new QueryManager, binds its arguments as
 * named parameters and executes it with the caller's token, returning the raw CTRecordset. No
 * state is kept between calls, because each call builds its own QueryManager, so the methods can
 * be called in any order.
 */
using CylaLia.ProcessForce.API.Resources.PlanningCostingDetails;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Queries.PlanningCostingDetails
{
    public class PlanningCostingDetailsQueries
    {
        /// <summary>
        /// Takes the revision before the warehouse, unlike GetItemCost, which takes the warehouse
        /// before the revision, so callers must match each signature's order.
        /// </summary>
        public CTRecordset GetCaTotalCosts(string token, string itemCode, string revCode, string whsCode)
        {
           string query = PlanningDetailsQueryResourceManager.GetResurce("GetCaTotalCosts");
           QueryManager qm = new QueryManager { CommandText = query };
           // Parameter names are bound as written and differ between queries (RevisionCode here,
           // RevCode and Rev elsewhere), so each name must be kept as its own query text uses it.
           qm.AddParameter("ItemCode",itemCode);
            qm.AddParameter("RevisionCode",revCode);
            qm.AddParameter("WarehouseCode",whsCode);
            return qm.Execute(token);
        }
    
        /// <summary>
        /// The series number is bound as an int, not as a string.
        /// </summary>
        public CTRecordset GetSeriesName(string token, int series)
        {
            string query = PlanningDetailsQueryResourceManager.GetResurce("GetSeriesName");
            QueryManager qm = new QueryManager { CommandText = query };
            qm.AddParameter("Series", series);
            return qm.Execute(token);
        }

        public CTRecordset GetItemCost(string token, string itemCode,string whsCode, string revCode)
        {
            string query = PlanningDetailsQueryResourceManager.GetResurce("GetItemCost");
            QueryManager qm = new QueryManager { CommandText = query };
            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("WhsCode",whsCode);
            qm.AddParameter("RevCode",revCode);
            return qm.Execute(token);
        }

        /// <summary>
        /// Binds the document entry as an int alongside the item code.
        /// </summary>
        public CTRecordset GetActualMaterialCost(string token,int docEntry, string itemCode)
        {
            string query = PlanningDetailsQueryResourceManager.GetResurce("GetActualMaterialCost");
            QueryManager qm = new QueryManager { CommandText = query };
            qm.AddParameter("DocEntry", docEntry);
            qm.AddParameter("ItemCode", itemCode);
            return qm.Execute(token);
        }
        public CTRecordset GetFinalProductCost(string token, string itemCode, string revCode, string costCategoryCode,string whsCode)
        {
            string query = PlanningDetailsQueryResourceManager.GetResurce("GetFinalProductCost");
            QueryManager qm = new QueryManager { CommandText = query };
            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("RevCode", revCode);
            qm.AddParameter("CostCategoryCode", costCategoryCode);
            qm.AddParameter("WhsCode", whsCode);
            return qm.Execute(token);
        }   
        
        /// <summary>
        /// Despite its name, this returns a recordset rather than a bool, so callers must read the
        /// answer from the returned rows.
        /// </summary>
        public CTRecordset IsSemiGood(string token, string itemCode, string revision)
        {
            string query = PlanningDetailsQueryResourceManager.GetResurce("IsSemiGood");
            QueryManager qm = new QueryManager { CommandText = query };
            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("Rev", revision);
            return qm.Execute(token);
        }
    }
}
