/*
 * Finds one unit cost for an item. GetCostingPrice reads the item's evaluation type and whether
 * cost is managed per warehouse, then takes a serial/batch price, the first FIFO layer's cost, or
 * AvgPrice from OITW or OITM. GetLastPurchasePrice is the fallback when the FIFO query returns no
 * layers. CheckBomDefaultRouting separately reads the U_IsRollUpDefault flag for a BOM and routing
 * pair. When an item, warehouse or row is missing, the price methods return 0 instead of failing.
 */
using System;
using CylaLia.ProcessForce.API.Tools;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Queries.CostingQueries;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.Costing
{
    internal partial class CostingTools
    {
        /// <summary>
        /// Returns 0 rather than throwing whenever the cost can't be found, so a 0 result can mean
        /// either a real zero cost or missing data.
        /// </summary>
        public static double GetCostingPrice(string token, string itemCode, string warehouse)
        {
            if (string.IsNullOrEmpty(itemCode))
            {
                return 0;
            }
            // A warehouse is only needed under per-warehouse costing. If the caller passes none,
            // the item's default warehouse is used, and an item with no default yields 0.
            // Otherwise the warehouse argument is ignored by the branches below.
            if (CostingTools.GetIsItemCostManagedPerWarehouse(token))
            {
                if (string.IsNullOrEmpty(warehouse))
                {
                    warehouse = GetDefaultWarehouse(token, itemCode);
                    if (string.IsNullOrEmpty(warehouse))
                    {
                        return 0;
                    }
                }
            }
            try
            {
                // The evaluation type picks the price source in the switch. An empty type, or any
                // code other than B, F, A or S, gives 0.
                string itemEvaluationType = CylaLia.ProcessForce.API.Tools.ItemUtils.GetItemEvaluationType(token, itemCode);
                if (string.IsNullOrEmpty(itemEvaluationType))
                {
                    return 0;
                }
                switch (itemEvaluationType)
                {
                    case "B":
                        if (GetIsItemCostManagedPerWarehouse(token))
                        {
                            // Only the Price field of the first returned row is read, even if the
                            // query returns several rows.
                            using (var rs = new CostingBaseQueries().GetSerialBatchPriceForWarehouse(token, itemCode, warehouse))
                                if (rs.RecordCount > 0)
                                    return rs.Fields.Item("Price").Value;
                        }
                        else
                        {
                            using (var rs = new CostingBaseQueries().GetSerialBatchPrice(token, itemCode))
                                if (rs.RecordCount > 0)
                                    return rs.Fields.Item("Price").Value;
                        }
                        // Reached when the serial/batch query returns no rows in either mode.
                        return 0;
                    case "F":
                        {
                            if (GetIsItemCostManagedPerWarehouse(token))
                            {
                                // The FIFO parameters leave out issued layers and narrow the query
                                // to one location, using the resolved warehouse as its code.
                                MaterialRevaluationFIFOParams fifoParams = GetFifoService(token).GetDataInterface(MaterialRevaluationFIFOServiceDataInterfaces.mrfifosMaterialRevaluationFIFOParams);
                                fifoParams.ShowIssuedLayers = BoYesNoEnum.tNO;
                                fifoParams.ItemCode = itemCode;
                                fifoParams.LocationType = "64";
                                if (string.IsNullOrEmpty(warehouse))
                                {
                                    warehouse = GetDefaultWarehouse(token, itemCode);
                                    if (string.IsNullOrEmpty(warehouse))
                                    {
                                        return 0;
                                    }
                                }
                                fifoParams.LocationCode = warehouse;
                                var fifo = GetFifoService(token).GetMaterialRevaluationFIFO(fifoParams);
                                if (fifo.Layers.Count > 0)
                                {
                                    // Only the first returned layer is checked. If its OpenQty is
                                    // 0 or less, the result is 0 even when later layers still have
                                    // open quantity. For example, layers with open quantities 0
                                    // and 5 give 0.
                                    Layer l = fifo.Layers.Item(0);
                                    if (l.OpenQty > 0)
                                        return l.CurrentCost;
                                    else
                                        return 0;
                                }
                                else
                                {
                                    // The last purchase price is used only when no layers come
                                    // back at all, not when the first layer is empty.
                                    return GetLastPurchasePrice(token, itemCode);
                                }
                            }
                            else
                            {
                                // No location is set here, so the layers are not limited to one
                                // warehouse.
                                MaterialRevaluationFIFOParams fifoParams = GetFifoService(token).GetDataInterface(MaterialRevaluationFIFOServiceDataInterfaces.mrfifosMaterialRevaluationFIFOParams);
                                fifoParams.ShowIssuedLayers = BoYesNoEnum.tNO;
                                fifoParams.ItemCode = itemCode;
                                var fifo = GetFifoService(token).GetMaterialRevaluationFIFO(fifoParams);
                                if (fifo.Layers.Count > 0)
                                {
                                    Layer l = fifo.Layers.Item(0);
                                    if (l.OpenQty > 0)
                                        return l.CurrentCost;
                                    else
                                        return 0;
                                }
                                else
                                {
                                    return GetLastPurchasePrice(token, itemCode);
                                }
                            }
                        }
                    case "A":
                    case "S":
                        {
                            if (GetIsItemCostManagedPerWarehouse(token))
                            {
                                // Reads AvgPrice for the item and warehouse pair. Item(0) is the
                                // single result field requested, and no matching row gives 0.
                                QueryManager simpleQueryManager = new QueryManager();
                                simpleQueryManager.SimpleTableName = "OITW";
                                simpleQueryManager.SetSimpleResultFields("AvgPrice");
                                simpleQueryManager.SetSimpleWhereFields("ItemCode", "WhsCode");
                                using (var rs = simpleQueryManager.ExecuteSimpleParameters(token, itemCode, warehouse))
                                    if (rs.RecordCount > 0)
                                        return rs.Fields.Item(0).Value;
                                return 0;
                            }
                            else
                            {
                                // Without per-warehouse costing, the item-level AvgPrice in OITM
                                // is used instead.
                                QueryManager simpleQueryManager = new QueryManager();
                                simpleQueryManager.SimpleTableName = "OITM";
                                simpleQueryManager.SetSimpleResultFields("AvgPrice");
                                simpleQueryManager.SetSimpleWhereFields("ItemCode");
                                using (var rs = simpleQueryManager.ExecuteSimpleParameters(token, itemCode))
                                    if (rs.RecordCount > 0)
                                        return rs.Fields.Item(0).Value;
                                return 0;
                            }
                        }
                    default:
                        return 0;
                }
            }
            catch (Exception ex) { CylaLia.Core.Exceptions.ExceptionHandler.RegisterError(ex.Message, true, ex); }
            // Every path inside the try returns, so this line runs only after an exception has
            // been registered.
            return 0;
        }
        /// <summary>
        /// Returns 0 when the query finds no rows. Otherwise it returns the
        /// LastPurchasePriceInSystemCurrency field of the first row.
        /// </summary>
        internal static double GetLastPurchasePrice(string token, string itemCode)
        {
            using (var rs = new CostingBaseQueries().GetLastPurchasePriceInSystemCurrency(token, itemCode))
                if (rs.RecordCount == 0)
                    return 0;
                else
                    return rs.Fields.Item("LastPurchasePriceInSystemCurrency").Value;
        }
        /// <summary>
        /// Returns true only when a row exists and its U_IsRollUpDefault is neither empty nor "N".
        /// For example, "Y" gives true, while no row, an empty value or "N" gives false.
        /// </summary>
        public static bool CheckBomDefaultRouting(string token, string bomCode, string rtgCode)
        {
            var rs = new CostingBaseQueries().IsRoutingDefaultForRollUp(token, bomCode, rtgCode);
            try
            {
                if (rs.RecordCount == 0)
                {
                    return false;
                }
                string isdefault = rs.Fields.Item("U_IsRollUpDefault").Value;
                if (string.IsNullOrEmpty(isdefault) == true || isdefault == "N")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown with the same message and the original kept as its
                // inner exception.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Runs on every exit, including the early returns, so the recordset is always
                // released.
                rs.CleanMemory();
            }
        }
    }
}
