/*
 * Each method runs one stored costing query: it fetches the command text from QueryResourceManager
 * under a key equal to its own name, binds its arguments as named parameters, then executes with
 * the caller's token and returns the resulting CTRecordset. The methods share no state and build a
 * fresh QueryManager per call, so they can be called in any order.
 */
using CylaLia.ProcessForce.API.Resources.Costing;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
      public CTRecordset GetItemCostingDetails(string token,string itemCode, string revisionCode, string costCategoryCode)
      {
            QueryManager queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetItemCostingDetails")
            };
            // Parameter names are string literals, separate from the C# argument names, so
            // renaming an argument does not change what is bound.
            queryManager.AddParameter("ItemCode" , itemCode);
            queryManager.AddParameter("RevisionCode" , revisionCode);
            queryManager.AddParameter("CostCategoryCode" , costCategoryCode);

            // The token is handed only to Execute, after every parameter has been added.
            return queryManager.Execute(token);
      }



      public CTRecordset GetBillOfMaterialRoutings(string token,string itemCode, string revCode)
      {
            QueryManager queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetBillOfMaterialRoutings")
            };
            queryManager.AddParameter("ItemCode", itemCode);
            // The argument revCode is bound under RevisionCode, the same name
            // GetItemCostingDetails uses.
            queryManager.AddParameter("RevisionCode", revCode);

            return queryManager.Execute(token);
      }

      public CTRecordset GetSerialBatchPriceForWarehouse(string token,string itemCode, string whsCode)
      {
            QueryManager queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetSerialBatchPriceForWarehouse")
            };
            queryManager.AddParameter("ItemCode", itemCode);
            // Differs from GetSerialBatchPrice only by this added WhsCode parameter and its
            // resource key.
            queryManager.AddParameter("WhsCode", whsCode);

            return queryManager.Execute(token);
      }

      public CTRecordset GetSerialBatchPrice(string token,string itemCode)
      {
            QueryManager queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetSerialBatchPrice")
            };
            queryManager.AddParameter("ItemCode", itemCode);

            return queryManager.Execute(token);
      }

      public CTRecordset GetLastPurchasePriceInSystemCurrency(string token,string itemCode)
      {
            QueryManager queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetLastPurchasePriceInSystemCurrency")
            };
            // Like GetSerialBatchPrice, only ItemCode is bound; the two differ solely in resource
            // key.
            queryManager.AddParameter("ItemCode", itemCode);

            return queryManager.Execute(token);
      }
      }
}
