/*
 * Builds string dictionaries that describe each row of a costed bill-of-materials tree: items
 * (semi-goods, raw materials, coproducts, scrap), routings, operations, resources, and the queue,
 * run, setup and stock detail rows under a resource. Costs are read from the data objects and
 * their cost getters, scaled by the parent quantity, and turned into invariant-culture strings by
 * ConvertToDataTablePriceString. Coproduct and scrap cost contributions (the Ca values) are always
 * stored as zero or negative. CopyDataToCsv flattens one such dictionary into a "key: value;"
 * line. The static decimal settings start with defaults and are overwritten from the company
 * settings table when InitializeDecimalPlaces runs.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials
{
    internal partial class CostedBillOfMaterialsDataSaver
    {
        /// <summary>
        /// These defaults (two decimals, '.' as the decimal separator, ',' for grouping) stay in
        /// force if InitializeDecimalPlaces finds no settings row or throws before reaching these
        /// assignments.
        /// </summary>
        private static int PriceDecimalPlaces = 2;
        private static int QuantityDecimalPlaces = 2;
        private static string DecimalSeparator = ".";
        private static string ThousandSeparator = ",";

        /// <summary>
        /// Composite-format defaults; InitializeDecimalPlaces replaces both with the patterns built
        /// by GenerateDecimalFormat, such as "#,0.000" for three places.
        /// </summary>
        private static string PriceDecimalFormat = "{0:0.00}";
        private static string QuantityDecimalFormat = "{0:0.00}";

        /// <summary>
        /// Labels are translated once, when the type is initialised. The four resource detail
        /// builders put them into the RevCode column so the detail rows can be told apart.
        /// </summary>
        private static string QueueTimeName = Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_QueueTimeName");
        private static string RunTimeName = Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_RunTimeName");
        private static string SetupTimeName = Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_SetupTimeName");
        private static string StockTimeName = Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_StockTimeName");

        /// <summary>
        /// Appends "key: value;" for every key that passes the filter, then a line break. For
        /// example, {RowNo: 1, Collapsed: N, ItemCode: A} gives "RowNo: 1;ItemCode: A;". An empty
        /// dictionary adds only a line break.
        /// </summary>
        private void CopyDataToCsv(Dictionary<string, string> data, ref StringBuilder csv)
        {
            foreach (var x in data.Keys)
            {
                // Works by prefix, so any key that merely begins with Collapsed, Hidden or Level
                // is also left out.
                if (!x.StartsWith("Collapsed") && !x.StartsWith("Hidden") && !x.StartsWith("Level"))
                    csv.Append($"{x}: {data[x]};");
            }
            csv.AppendLine();
        }

        private double GetOriginalBatchSize(string token, string itemCode, string revisionCode, string costCategoryCode)
        {
            try
            {
                var q = new QueryManager
                {
                    SimpleTableName = "@CT_PF_OITC"
                };
                q.SetSimpleResultFields("U_OptCostBatchSize");
                q.SetSimpleWhereFields("U_ItemCode", "U_RevCode", "U_CostCategoryCode");
                using (var rs = q.ExecuteSimpleParameters(token, itemCode, revisionCode, costCategoryCode))
                {
                    if (rs.RecordCount == 0)
                        return 0;
                    // Only the first record is read if more than one row matches.
                    return (double)rs.Fields.Item("U_OptCostBatchSize").Value;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns value as a percentage of total. For example, 25 of 200 gives 12.5. A zero total
        /// returns 0 instead of producing infinity or NaN.
        /// </summary>
        private double GetPercentage(double value, double total)
        {
            if (total == 0)
                return 0;
            return value / total * 100d;
        }

        /// <summary>
        /// Builds a row for a BOM item. The type checks compare the exact runtime type, so a
        /// subclass of one of these classes gets no Type, BomLineNo or InvUoM key. Code that reads
        /// those keys with the dictionary indexer would then throw KeyNotFoundException.
        /// </summary>
        private Dictionary<string, string> GetRowData(Data.BaseData element, int rowNo, int level, string bomCode, double parentQty = 1)
        {
            var rowData = new Dictionary<string, string>();

            rowData.Add("RowNo", (rowNo + 1).ToString());
            rowData.Add("Collapsed", element.IsCollapsed ? "Y" : "N");
            rowData.Add("Hidden", element.IsHidden ? "Y" : "N");

            rowData.Add("Guid", element.Guid);
            rowData.Add("ParGuid", element.ParentGuid);

            // Semi-good (BillOfMaterials) rows carry no BomCode. Raw material, coproduct and scrap
            // rows carry the bomCode passed in.
            if (element.GetType() == typeof(Data.BillOfMaterials))
            {
                rowData.Add("Type", Data.ItemType.SemiGood.ToString());
                rowData.Add("BomLineNo", (element as Data.BillOfMaterials).BillOfMaterialsLineNo);
                rowData.Add("InvUoM", (element as Data.BillOfMaterials).InventoryUoM);
            }
            else if (element.GetType() == typeof(Data.RawMaterial))
            {
                rowData.Add("Type", Data.ItemType.RawMaterial.ToString());
                rowData.Add("BomLineNo", (element as Data.RawMaterial).BillOfMaterialsLineNo);
                rowData.Add("InvUoM", (element as Data.RawMaterial).InventoryUoM);
                rowData.Add("BomCode", bomCode);
            }
            else if (element.GetType() == typeof(Data.Coproduct))
            {
                rowData.Add("Type", Data.ItemType.Coproduct.ToString());
                rowData.Add("BomLineNo", (element as Data.Coproduct).BillOfMaterialsLineNo);
                rowData.Add("InvUoM", (element as Data.Coproduct).InventoryUoM);
                rowData.Add("BomCode", bomCode);
            }
            else if (element.GetType() == typeof(Data.Scrap))
            {
                rowData.Add("Type", Data.ItemType.Scrap.ToString());
                rowData.Add("BomLineNo", (element as Data.Scrap).BillOfMaterialsLineNo);
                rowData.Add("InvUoM", (element as Data.Scrap).InventoryUoM);
                rowData.Add("BomCode", bomCode);
            }

            rowData.Add("ItemCode", element.ItemCode);
            rowData.Add("ItemName", element.ItemName);

            rowData.Add("RevCode", element.RevisionCode);
            rowData.Add("WhsCode", element.WarehouseCode);

            // Quantity and InvQty both come from element.Quantity in the same invariant format, so
            // the two columns are always equal on these rows.
            rowData.Add("Quantity", ConvertToDataTablePriceString(element.Quantity, false));
            rowData.Add("InvQty", ConvertToDataTablePriceString(element.Quantity, false));

            // Coproduct and scrap rows get none of the Atl, Ll, Tc or TotalValue columns.
            // Consumers must handle those keys being absent.
            if (element.GetType() != typeof(Data.Coproduct) && element.GetType() != typeof(Data.Scrap))
            {
                rowData.Add("AtlMat", ConvertToDataTablePriceString(element.Costing.AtlMaterial, true));
                rowData.Add("AtlRes", ConvertToDataTablePriceString(element.Costing.AtlResources, true));
                rowData.Add("AtlFix", ConvertToDataTablePriceString(element.Costing.AtlFixedOverHead, true));
                rowData.Add("AtlVar", ConvertToDataTablePriceString(element.Costing.AtlVariableOverHead, true));
                rowData.Add("AtlTotal", ConvertToDataTablePriceString(element.Costing.AtlTotal, true));

                rowData.Add("LlMat", ConvertToDataTablePriceString(element.Costing.LlMaterial, true));
                rowData.Add("LlRes", ConvertToDataTablePriceString(element.Costing.LlResources, true));
                rowData.Add("LlFix", ConvertToDataTablePriceString(element.Costing.LlFixedOverHead, true));
                rowData.Add("LlVar", ConvertToDataTablePriceString(element.Costing.LlVariableOverHead, true));
                rowData.Add("LlTotal", ConvertToDataTablePriceString(element.Costing.LlTotal, true));

                rowData.Add("TcMat", ConvertToDataTablePriceString(element.Costing.TcMaterial, true));
                rowData.Add("TcRes", ConvertToDataTablePriceString(element.Costing.TcResources, true));
                rowData.Add("TcFix", ConvertToDataTablePriceString(element.Costing.TcFixedOverHead, true));
                rowData.Add("TcVar", ConvertToDataTablePriceString(element.Costing.TcVariableOverHead, true));
                rowData.Add("TcTotal", ConvertToDataTablePriceString(element.Costing.TcTotal, true));

                rowData.Add("TotalValue", ConvertToDataTablePriceString(element.TotalValue, true));
            }

            // Each Ca value is forced to be zero or negative. A positive 12.5 is stored as -12.5,
            // while -3 and 0 stay as they are. This applies to every element type built here.
            rowData.Add("CaMat", ConvertToDataTablePriceString(element.Costing.CaMaterial > 0d ? element.Costing.CaMaterial * -1.0 : element.Costing.CaMaterial, true));
            rowData.Add("CaRes", ConvertToDataTablePriceString(element.Costing.CaResources > 0d ? element.Costing.CaResources * -1.0 : element.Costing.CaResources, true));
            rowData.Add("CaFix", ConvertToDataTablePriceString(element.Costing.CaFixedOverHead > 0d ? element.Costing.CaFixedOverHead * -1.0 : element.Costing.CaFixedOverHead, true));
            rowData.Add("CaVar", ConvertToDataTablePriceString(element.Costing.CaVariableOverHead > 0d ? element.Costing.CaVariableOverHead * -1.0 : element.Costing.CaVariableOverHead, true));
            rowData.Add("CaTotal", ConvertToDataTablePriceString(element.Costing.CaTotal > 0d ? element.Costing.CaTotal * -1.0 : element.Costing.CaTotal, true));

            rowData.Add("CostingType", element.Costing.Type);
            rowData.Add("CostingPriceListId", element.Costing.PriceListId);

            return rowData;
        }

        /// <summary>
        /// Builds a coproduct row of a BOM. Type is always Coproduct, whatever the element's
        /// runtime type. There is no BomLineNo, InvUoM or BomCode. InvQty is a raw invariant
        /// ToString, so a NaN quantity appears as "NaN" there but as "0" in Quantity. The Ca
        /// columns are negated in the same way as in GetRowData.
        /// </summary>
        private Dictionary<string, string> GetCoproductBoMRowData(Data.BaseData element, int rowNo, int level, string bomCode, double parentQty = 1)
        {
            return new Dictionary<string, string>
            {
                { "RowNo", (rowNo + 1).ToString() },
                { "Collapsed", element.IsCollapsed ? "Y" : "N" },
                { "Hidden", element.IsHidden ? "Y" : "N" },

                { "Guid", element.Guid },
                { "ParGuid", element.ParentGuid },

                { "Type", Data.ItemType.Coproduct.ToString() },

                { "ItemCode", element.ItemCode},
                { "ItemName", element.ItemName },

                { "RevCode", element.RevisionCode },
                { "WhsCode", element.WarehouseCode},

                { "Quantity", ConvertToDataTablePriceString(element.Quantity, false) },
                { "InvQty", element.Quantity.ToString(CultureInfo.InvariantCulture) },
                { "CaMat", ConvertToDataTablePriceString(element.Costing.CaMaterial > 0d ? element.Costing.CaMaterial * -1.0 : element.Costing.CaMaterial, true) },
                { "CaRes", ConvertToDataTablePriceString(element.Costing.CaResources > 0d ? element.Costing.CaResources * -1.0 : element.Costing.CaResources, true) },
                { "CaFix", ConvertToDataTablePriceString(element.Costing.CaFixedOverHead > 0d ? element.Costing.CaFixedOverHead * -1.0 : element.Costing.CaFixedOverHead, true) },
                { "CaVar", ConvertToDataTablePriceString(element.Costing.CaVariableOverHead > 0d ? element.Costing.CaVariableOverHead * -1.0 : element.Costing.CaVariableOverHead, true) },
                { "CaTotal", ConvertToDataTablePriceString(element.Costing.CaTotal > 0d ? element.Costing.CaTotal * -1.0 : element.Costing.CaTotal, true) }
            };
        }

        /// <summary>
        /// Identical to GetCoproductBoMRowData except that Type is always Scrap.
        /// </summary>
        private Dictionary<string, string> GetScrapBoMRowData(Data.BaseData element, int rowNo, int level, string bomCode, double parentQty = 1)
        {
            return new Dictionary<string, string>
            {
                { "RowNo", (rowNo + 1).ToString() },
                { "Collapsed", element.IsCollapsed ? "Y" : "N" },
                { "Hidden", element.IsHidden ? "Y" : "N" },

                { "Guid", element.Guid },
                { "ParGuid", element.ParentGuid },

                { "Type", Data.ItemType.Scrap.ToString() },

                { "ItemCode", element.ItemCode},
                { "ItemName", element.ItemName },

                { "RevCode", element.RevisionCode },
                { "WhsCode", element.WarehouseCode},

                { "Quantity", ConvertToDataTablePriceString(element.Quantity, false) },
                { "InvQty", element.Quantity.ToString(CultureInfo.InvariantCulture) },
                { "CaMat", ConvertToDataTablePriceString(element.Costing.CaMaterial > 0d ? element.Costing.CaMaterial * -1.0 : element.Costing.CaMaterial, true) },
                { "CaRes", ConvertToDataTablePriceString(element.Costing.CaResources > 0d ? element.Costing.CaResources * -1.0 : element.Costing.CaResources, true) },
                { "CaFix", ConvertToDataTablePriceString(element.Costing.CaFixedOverHead > 0d ? element.Costing.CaFixedOverHead * -1.0 : element.Costing.CaFixedOverHead, true) },
                { "CaVar", ConvertToDataTablePriceString(element.Costing.CaVariableOverHead > 0d ? element.Costing.CaVariableOverHead * -1.0 : element.Costing.CaVariableOverHead, true) },
                { "CaTotal", ConvertToDataTablePriceString(element.Costing.CaTotal > 0d ? element.Costing.CaTotal * -1.0 : element.Costing.CaTotal, true) }
            };
        }

        /// <summary>
        /// Builds a routing row with the routing code and name in the item columns. Each cost
        /// getter receives parentQty, and its result is multiplied by parentQty again. For example,
        /// a getter result of 4 with parentQty 3 is stored as 12. ParentBomGuid is always an empty
        /// string here, while operation and resource rows take it from the caller.
        /// </summary>
        private Dictionary<string, string> GetRowData(Data.Routing routing, int rowNo, int level, double batchSize, double parentQty, double yield, string bomCode)
        {
            var data = new Dictionary<string, string>();

            data.Add("RowNo", (rowNo + 1).ToString());
            data.Add("Collapsed", routing.IsCollapsed ? "Y" : "N");
            data.Add("Hidden", routing.IsHidden ? "Y" : "N");

            data.Add("Guid", routing.Guid);
            data.Add("ParGuid", routing.ParentGuid);

            data.Add("Type", Data.ItemType.Routing.ToString());

            data.Add("ItemCode", routing.RoutingCode);
            data.Add("ItemName", routing.RoutingName);
            data.Add("AtlRes", ConvertToDataTablePriceString(routing.GetAtlResourceCosts(batchSize, yield, parentQty, true) * parentQty, true));
            data.Add("AtlFix", ConvertToDataTablePriceString(routing.GetAtlFixedOverHeadCosts(batchSize, yield, parentQty, true) * parentQty, true));
            data.Add("AtlVar", ConvertToDataTablePriceString(routing.GetAtlVariableOverHeadCosts(batchSize, yield, parentQty, true) * parentQty, true));
            data.Add("BomCode", bomCode);
            data.Add("ParentBomGuid", "");

            return data;
        }

        /// <summary>
        /// Builds an operation row. The name is prefixed with the bracketed sequence, so sequence
        /// 10 with the name Cut becomes "[10] Cut". Costs are scaled by parentQty in the same way
        /// as for routings.
        /// </summary>
        private Dictionary<string, string> GetRowData(Data.Operation operation, int rowNo, int level, double batchSize, double parentQty, double yield, string bomCode, string parentBomGuid)
        {
            return new Dictionary<string, string>
            {
                { "RowNo", (rowNo + 1).ToString() },
                { "Collapsed", operation.IsCollapsed ? "Y" : "N" },
                { "Hidden", operation.IsHidden ? "Y" : "N" },

                { "Guid", operation.Guid },
                { "ParGuid", operation.ParentGuid },

                { "Type", Data.ItemType.Operation.ToString() },

                { "ItemCode", operation.OperationCode},
                { "ItemName", $"[{operation.Sequence}] {operation.OperationName}" },

                { "AtlRes", ConvertToDataTablePriceString(operation.GetAtlResourceCosts(batchSize, yield, parentQty, true) * parentQty, true) },
                { "AtlFix", ConvertToDataTablePriceString(operation.GetAtlFixedOverHeadCosts(batchSize, yield, parentQty, true) * parentQty, true) },
                { "AtlVar", ConvertToDataTablePriceString(operation.GetAtlVariableOverHeadCosts(batchSize, yield, parentQty, true) * parentQty, true) },
                { "BomCode", bomCode },
                { "ParentBomGuid", parentBomGuid }
            };
        }

        /// <summary>
        /// Builds a resource row. Its cost getters also take the owning operation. The row's own
        /// Quantity is an empty string; time quantities appear only on the queue, run, setup and
        /// stock detail rows built below.
        /// </summary>
        private Dictionary<string, string> GetRowData(Data.Resource resource, Data.Operation operation, int rowNo, int level, double batchSize, double parentQty, double yield, string bomCode, string parentBomGuid)
        {
            var data = new Dictionary<string, string>
            {
                { "RowNo", (rowNo + 1).ToString() },
                { "Collapsed", resource.IsCollapsed ? "Y" : "N" },
                { "Hidden", resource.IsHidden ? "Y" : "N" },

                { "Guid", resource.Guid },
                { "ParGuid", resource.ParentGuid },

                { "Type", Data.ItemType.Resource.ToString() },

                { "ItemCode", resource.ResourceCode},
                { "ItemName", resource.ResourceName },
            };

            var atlCost = resource.GetAtlResourceCosts(batchSize, operation, yield, parentQty, true) * parentQty;

            data.Add("Quantity", "");
            data.Add("AtlRes", ConvertToDataTablePriceString(atlCost, true));
            data.Add("AtlFix", ConvertToDataTablePriceString(resource.GetAtlFixedOverHeadCosts(batchSize, operation, yield, parentQty, true) * parentQty, true));
            data.Add("AtlVar", ConvertToDataTablePriceString(resource.GetAtlVariableOverHeadCosts(batchSize, operation, yield, parentQty, true) * parentQty, true));
            data.Add("BomCode", bomCode);
            data.Add("ParentBomGuid", parentBomGuid);

            return data;
        }

        /// <summary>
        /// Builds the queue-time detail row of a resource. It reuses the resource's Guid and
        /// ParGuid, so a resource row and its detail rows share one Guid. There is no Collapsed
        /// key, and Type is ResourceDetails.
        /// </summary>
        private Dictionary<string, string> GetRowQueueData(Data.Resource resource, Data.Operation operation, int rowNo, double batchSize, double parentQty, double yield, string bomCode, string parentBomGuid)
        {
            var data = new Dictionary<string, string>
            {
                { "RowNo", (rowNo + 1).ToString() },
                { "Hidden", resource.IsHidden ? "Y" : "N" },

                { "Guid", resource.Guid },
                { "ParGuid", resource.ParentGuid },

                { "Type", Data.ItemType.ResourceDetails.ToString() },

                { "RevCode", QueueTimeName }
            };

            // Unlike the run getter, the queue getters do not take parentQty. Their result is
            // scaled by parentQty once.
            var atlCost = resource.GetAtlQueueCosts(batchSize, operation, yield, true) * parentQty;

            // The displayed time is derived from the scaled cost divided by the queue hourly rate.
            // It falls back to QueueTimeInHours only when both the cost and the rate are zero.
            data.Add("Quantity", ConvertTimeToHourFormat(resource.QueueTimeInHours, atlCost, resource.Costing.QueueHourlyRate));
            data.Add("AtlRes", ConvertToDataTablePriceString(atlCost, true));
            data.Add("AtlFix", ConvertToDataTablePriceString(resource.GetFixedQueueCosts(batchSize, operation, yield, true) * parentQty, true));
            data.Add("AtlVar", ConvertToDataTablePriceString(resource.GetVariableQueueCosts(batchSize, operation, yield, true) * parentQty, true));
            data.Add("BomCode", bomCode);
            data.Add("ParentBomGuid", parentBomGuid);

            return data;
        }

        /// <summary>
        /// Builds the run-time detail row. Its getters also receive the resource's RunRate and
        /// parentQty, and each result is multiplied by parentQty again, as on the routing and
        /// operation rows.
        /// </summary>
        private Dictionary<string, string> GetRowRunData(Data.Resource resource, Data.Operation operation, int rowNo, double batchSize, double parentQty, double yield, string bomCode, string parentBomGuid)
        {
            var data = new Dictionary<string, string>
            {
                { "RowNo", (rowNo + 1).ToString() },
                { "Hidden", resource.IsHidden ? "Y" : "N" },

                { "Guid", resource.Guid },
                { "ParGuid", resource.ParentGuid },

                { "Type", Data.ItemType.ResourceDetails.ToString() },

                { "RevCode", RunTimeName }
            };

            var atlCost = resource.GetAtlRunCosts(batchSize, resource.RunRate, operation, yield, parentQty, true) * parentQty;

            // As for queue time, the shown time is the cost divided by RunHourlyRate unless both
            // are zero.
            data.Add("Quantity", ConvertTimeToHourFormat(resource.RunTimeInHours, atlCost, resource.Costing.RunHourlyRate));
            data.Add("AtlRes", ConvertToDataTablePriceString(atlCost, true));
            data.Add("AtlFix", ConvertToDataTablePriceString(resource.GetFixedRunCosts(batchSize, resource.RunRate, operation, yield, parentQty, true) * parentQty, true));
            data.Add("AtlVar", ConvertToDataTablePriceString(resource.GetVariableRunCosts(batchSize, resource.RunRate, operation, yield, parentQty, true) * parentQty, true));
            data.Add("BomCode", bomCode);
            data.Add("ParentBomGuid", parentBomGuid);

            return data;
        }

        /// <summary>
        /// Builds the setup-time detail row, following the same pattern as the queue row with the
        /// setup getters and SetupHourlyRate.
        /// </summary>
        private Dictionary<string, string> GetRowSetupData(Data.Resource resource, Data.Operation operation, int rowNo, double batchSize, double parentQty, double yield, string bomCode, string parentBomGuid)
        {
            var data = new Dictionary<string, string>
            {
                { "RowNo", (rowNo + 1).ToString() },
                { "Hidden", resource.IsHidden ? "Y" : "N" },

                { "Guid", resource.Guid },
                { "ParGuid", resource.ParentGuid },

                { "Type", Data.ItemType.ResourceDetails.ToString() },

                { "RevCode", SetupTimeName }
            };

            var atlCost = resource.GetAtlSetupCosts(batchSize, operation, yield, true) * parentQty;

            data.Add("Quantity", ConvertTimeToHourFormat(resource.SetupTimeInHours, atlCost, resource.Costing.SetupHourlyRate));
            data.Add("AtlRes", ConvertToDataTablePriceString(atlCost, true));
            data.Add("AtlFix", ConvertToDataTablePriceString(resource.GetFixedSetupCosts(batchSize, operation, yield, true) * parentQty, true));
            data.Add("AtlVar", ConvertToDataTablePriceString(resource.GetVariableSetupCosts(batchSize, operation, yield, true) * parentQty, true));
            data.Add("BomCode", bomCode);
            data.Add("ParentBomGuid", parentBomGuid);

            return data;
        }

        /// <summary>
        /// Builds the stock-time detail row, following the same pattern as the queue row with the
        /// stock getters and StockHourlyRate.
        /// </summary>
        private Dictionary<string, string> GetRowStockData(Data.Resource resource, Data.Operation operation, int rowNo, double batchSize, double parentQty, double yield, string bomCode, string parentBomGuid)
        {
            var data = new Dictionary<string, string>
            {
                { "RowNo", (rowNo + 1).ToString() },
                { "Hidden", resource.IsHidden ? "Y" : "N" },

                { "Guid", resource.Guid },
                { "ParGuid", resource.ParentGuid },

                { "Type", Data.ItemType.ResourceDetails.ToString() },

                { "RevCode", StockTimeName }
            };

            var atlCost = resource.GetAtlStockCosts(batchSize, operation, yield, true) * parentQty;

            data.Add("Quantity", ConvertTimeToHourFormat(resource.StockTimeInHours, atlCost, resource.Costing.StockHourlyRate));
            data.Add("AtlRes", ConvertToDataTablePriceString(atlCost, true));
            data.Add("AtlFix", ConvertToDataTablePriceString(resource.GetFixedStockCosts(batchSize, operation, yield, true) * parentQty, true));
            data.Add("AtlVar", ConvertToDataTablePriceString(resource.GetVariableStockCosts(batchSize, operation, yield, true) * parentQty, true));
            data.Add("BomCode", bomCode);
            data.Add("ParentBomGuid", parentBomGuid);

            return data;
        }

        /// <summary>
        /// Returns "0" for NaN and both infinities. Other values are written with the invariant
        /// culture, giving '.' as the separator with no grouping and no fixed number of decimals.
        /// For example, 1234.5 becomes "1234.5".
        /// </summary>
        private string ConvertToDataTablePriceString(double value, bool isPrice)
        {
            if (double.IsInfinity(value) || double.IsNaN(value))
                return "0";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Formats a duration as h:mm:ss.fff. The hours are taken from rowValue / cost when either
        /// is non-zero, with a zero cost treated as 1. Only when both are zero is the time argument
        /// itself used. If rowValue is 0 but cost is not, the result is zero time.
        /// </summary>
        private string ConvertTimeToHourFormat(double time, double rowValue, double cost)
        {
            if (double.IsNaN(time) || double.IsInfinity(time))
                time = 0.00;
            double valueInSeconds = 0;
            // For example, rowValue 0, cost 0 and time 0.25 give 900 seconds, which becomes
            // "0:15:00.000". Rowvalue 45 with cost 30 gives 1.5 hours, which is 5400 seconds or
            // "1:30:00.000".
            if (rowValue == 0 && cost == 0)
                valueInSeconds = time * 60 * 60;
            else
                valueInSeconds = (rowValue / (cost == 0 ? 1 : cost)) * 60 * 60;

            // Math.Truncate cuts toward zero, so each part takes its whole units and the remainder
            // passes down to the next part.
            double hours = Math.Truncate(valueInSeconds / 3600);
            double minutes = Math.Truncate((valueInSeconds - hours * 3600) / 60);
            double seconds = Math.Truncate(valueInSeconds - hours * 3600 - minutes * 60);
            // The fraction left after whole seconds is rounded to milliseconds.
            double miliSeconds = Math.Round((valueInSeconds - hours * 3600 - minutes * 60 - seconds) * 1000);

            // Hours are not padded. Minutes and seconds are padded to two digits and milliseconds
            // to three. A negative millisecond part is shown as 0.
            return $"{hours}:{minutes:00.##}:{seconds:00.##}.{(miliSeconds < 0 ? 0 : miliSeconds):000.##}";
        }

        /// <summary>
        /// Reads PriceDec, QtyDec, DecSep and ThousSep from the first OADM row and rebuilds the
        /// format strings and NumberFormatInfo objects from them. With no row, every default stays
        /// as it is. Every exception is swallowed, so a failure part-way through leaves the earlier
        /// assignments in place and the later ones at their previous values.
        /// </summary>
        private static void InitializeDecimalPlaces()
        {
            try
            {
                var qMgr = new QueryManager();
                qMgr.SimpleTableName = "OADM";
                qMgr.SetSimpleResultFields("PriceDec", "QtyDec", "DecSep", "ThousSep");
                using (var rs = qMgr.ExecuteSimpleParameters(""))
                {
                    if (rs.RecordCount == 0)
                        return;
                    PriceDecimalPlaces = rs.Fields.Item("PriceDec").Value;
                    QuantityDecimalPlaces = rs.Fields.Item("QtyDec").Value;
                    DecimalSeparator = rs.Fields.Item("DecSep").Value;
                    ThousandSeparator = rs.Fields.Item("ThousSep").Value;

                    PriceDecimalFormat = GenerateDecimalFormat(PriceDecimalPlaces);
                    QuantityDecimalFormat = GenerateDecimalFormat(QuantityDecimalPlaces);

                    // CultureInfo.InvariantCulture's NumberFormat is read-only. It is cloned to
                    // get a writable copy, which then takes the company separators and decimal
                    // digits.
                    PriceNumberFormat = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
                    PriceNumberFormat.NumberDecimalSeparator = DecimalSeparator;
                    PriceNumberFormat.NumberGroupSeparator = ThousandSeparator;
                    PriceNumberFormat.NumberDecimalDigits = PriceDecimalPlaces;

                    QuantityNumberFormat = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
                    QuantityNumberFormat.NumberDecimalSeparator = DecimalSeparator;
                    QuantityNumberFormat.NumberGroupSeparator = ThousandSeparator;
                    QuantityNumberFormat.NumberDecimalDigits = QuantityDecimalPlaces;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Builds a custom numeric format with grouping and exactly decimalPlaces zeros after the
        /// point. For example, 3 gives "#,0.000". Zero or a negative count leaves just "#,0.".
        /// </summary>
        private static string GenerateDecimalFormat(int decimalPlaces)
        {
            string format = "#,0.";
            for (int i = 1; i <= decimalPlaces; i++)
                format += "0";
            return format;
        }
    }
}
