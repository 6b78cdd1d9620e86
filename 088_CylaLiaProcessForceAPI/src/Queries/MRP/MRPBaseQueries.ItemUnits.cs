namespace CylaLia.ProcessForce.API.Queries.MRP
{
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Resources.MRP;


    using PostSharp.Patterns.Diagnostics;

    public partial class MRPBaseQueries : IMRPQueries
    {
        /// <summary>
        /// The get item base unit code.
        /// </summary>
        /// <param name="token">
        /// The token.
        /// </param>
        /// <param name="itemCode">
        /// The item code.
        /// </param>
        /// <returns>
        /// The ItemBaseUnitCode recordset
        /// </returns>
        [Log]
        public CTRecordset GetItemBaseUnitCode(string token, string itemCode)
        {
            // The SQL text lives in a resource keyed by the method's own name, and values go in
            // only through AddParameter, never by joining strings into the command text.
            var qMngr = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetItemBaseUnitCode") };
            // The parameter is named "ItemCode" and must match the placeholder in the resource
            // query text.
            qMngr.AddParameter("ItemCode", itemCode);
            return qMngr.Execute(token);
        }

        /// <summary>
        /// The get item units.
        /// </summary>
        /// <param name="token">
        /// The token.
        /// </param>
        /// <param name="unitGroupId">
        /// The unit group id.
        /// </param>
        /// <returns>
        /// The ItemUnits recordset.
        /// </returns>
        [Log]
        public CTRecordset GetItemUnits(string token, int unitGroupId)
        {
            var qMngr = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetItemUnits") };
            // The group id is passed as an int, so the query receives a numeric parameter, not
            // text.
            qMngr.AddParameter("UnitGroupId", unitGroupId);
            return qMngr.Execute(token);
        }

        /// <summary>
        /// The get default for mrp bill of materials code.
        /// </summary>
        /// <param name="token">
        /// The token.
        /// </param>
        /// <param name="itemCode">
        /// The item code.
        /// </param>
        /// <returns>
        /// The BillOfMaterials by item code
        /// </returns>
        [Log]
        public CTRecordset GetDefaultForMrpBillOfMaterialsCode(string token, string itemCode)
        {
             // A new QueryManager is built per call, so parameters from one lookup never carry
             // into another.
             var qMngr = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetDefaultForMrpBillOfMaterialsCode") };
            qMngr.AddParameter("ItemCode", itemCode);
            return qMngr.Execute(token);
        }

        /// <summary>
        /// The get business place for warehouse.
        /// </summary>
        /// <param name="token">
        /// The token.
        /// </param>
        /// <param name="whsCode">
        /// The whs code.
        /// </param>
        /// <returns>
        /// The <see cref="CTRecordset"/>.
        /// </returns>
        [Log]
        public CTRecordset GetBusinessPlaceForWarehouse(string token, string whsCode)
        {
            var qMngr = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetBusinessPlaceForWarehouse") };
            // The parameter name "WhsCode" differs from the "WarehouseCode" used in the unit price
            // query; each must match its own resource text.
            qMngr.AddParameter("WhsCode", whsCode);
            return qMngr.Execute(token);
        }

        /// <summary>
        /// The get production order unit price.
        /// </summary>
        /// <param name="token">
        /// The token.
        /// </param>
        /// <param name="itemCode">
        /// The item code.
        /// </param>
        /// <param name="revCode">
        /// The rev code.
        /// </param>
        /// <param name="whsCode">
        /// The whs code.
        /// </param>
        /// <returns>
        /// The <see cref="CTRecordset"/>.
        /// </returns>
        [Log]
        public CTRecordset GetProductionOrderUnitPrice(string token, string itemCode, string revCode, string whsCode)
        {
            // Each parameter name added below has to match a placeholder in the
            // "GetProductionOrderUnitPrice" resource text; renaming either side alone breaks the
            // lookup.
            var qMngr = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetProductionOrderUnitPrice") };
            qMngr.AddParameter("ItemCode", itemCode);
            qMngr.AddParameter("RevisionCode", revCode);
            qMngr.AddParameter("WarehouseCode", whsCode);
            // The cost category is fixed to "000" here rather than taken from the caller, so every
            // price lookup through this method reads that one category.
            qMngr.AddParameter("CostCategoryCode", "000");
            return qMngr.Execute(token);
        }
    }
}
