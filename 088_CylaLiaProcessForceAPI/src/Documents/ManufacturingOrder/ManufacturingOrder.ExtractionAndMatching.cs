/*
 * Collects the inputs for planned-cost calculation and supplies the predicates that other parts of
 * the manufacturing order class use to filter rows. The extraction methods copy codes from the
 * order's item, coproduct, scrap and routing resource rows, skipping rows whose code is empty.
 * GetResourcesPlannedCosts and GetSubcontactingItemsInOpenPurchaseOrderOrRequestLines turn
 * recordset rows into lists. The remaining predicates compare a row against the order's routing
 * code and warehouse, or against the values RoutingOperations and Phantoms expose when they run,
 * so their results depend on that state at call time. AddReference fills ReferenceDictionary, and
 * IsNotReferencedItem checks against it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Configuration;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Queries.TechnologyQueries;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder, IManufacturingOrderTask, IDoc
    {
        /// <summary>
        /// Helper method which is retrieving currently calculated planned costs for resources.
        /// </summary>
        private List<ResourcePlannedCostData> GetResourcesPlannedCosts(bool useNewVersion = false)
        {
            // The list starts with capacity 1, and every early exit returns it empty, so callers
            // get an empty list rather than null when there is nothing to read.
            List<ResourcePlannedCostData> lResult = new List<ResourcePlannedCostData>(1);
            QueryManager qmGetItemsCosts = new QueryManager();
            qmGetItemsCosts.CommandText = GetItemsPlannedCostsResourcesSqlQuery();
            // In the new mode the generated SQL is the only source, so empty command text returns
            // at once instead of executing an empty query.
            if (useNewVersion && string.IsNullOrEmpty(qmGetItemsCosts.CommandText))
            {
                return lResult;
            }

            // The flag selects the source: the new mode runs the generated SQL, and the old mode
            // runs the technology query for this order's DocEntry. The using block disposes the
            // recordset on every path, including the early return below.
            using (CTRecordset rs =
                (useNewVersion ? qmGetItemsCosts.Execute(Token) : new BaseTechnologyQueries().GetManufacturingOrderRefreshedPlannedCostsForResources(Token, DocEntry)))
            {
                int itmemsCount = rs.RecordCount;
                // An empty recordset also returns the empty list.
                if (itmemsCount == 0)
                {
                    return lResult;
                }

                for (int i = 0; i < itmemsCount; i++)
                {
                    // Numeric columns are converted with the invariant culture, so a string value
                    // such as "12.5" parses the same way whatever the thread's culture is.
                    lResult.Add(new ResourcePlannedCostData
                    {
                        ResourceCode = rs.Fields.Item("ResourceCode").Value.ToString(),
                        CostType = rs.Fields.Item("CostType").Value.ToString(),
                        HourlyCost = Convert.ToDouble(rs.Fields.Item("HourlyRate").Value, CultureInfo.InvariantCulture),
                        FixedCost = Convert.ToDouble(rs.Fields.Item("Fixed").Value, CultureInfo.InvariantCulture),
                        VariableCost = Convert.ToDouble(rs.Fields.Item("Variable").Value, CultureInfo.InvariantCulture)
                    });
                    // Without this step each pass would read the same row again, and the list
                    // would hold RecordCount copies of the first row.
                    rs.MoveNext();
                }
            }

            return lResult;
        }


        /// <summary>
        /// Each item row with a non-empty code becomes one entry with its revision and warehouse.
        /// For example, three rows with one blank code give two entries. Duplicate item codes are
        /// kept as separate entries.
        /// </summary>
        private List<ItemPlannedCostData> ExtractRawMaterials()
        {
            List<ItemPlannedCostData> lResult = new List<ItemPlannedCostData>(1);
            foreach (var item in Items)
            {
                if (!string.IsNullOrEmpty(item.U_ItemCode))
                {
                    lResult.Add(new ItemPlannedCostData
                    {
                        ItemCode = item.U_ItemCode,
                        RevisionCode = item.U_Revision,
                        WarehouseCode = item.U_WhsCode
                    });
                }
            }

            return lResult;
        }

        /// <summary>
        /// Uses the same rule as ExtractRawMaterials, applied to the coproduct rows.
        /// </summary>
        private List<ItemPlannedCostData> ExtractCoproducts()
        {
            List<ItemPlannedCostData> lResult = new List<ItemPlannedCostData>(1);
            foreach (var item in Coproducts)
            {
                if (!string.IsNullOrEmpty(item.U_ItemCode))
                {
                    lResult.Add(new ItemPlannedCostData
                    {
                        ItemCode = item.U_ItemCode,
                        RevisionCode = item.U_Revision,
                        WarehouseCode = item.U_WhsCode
                    });
                }
            }

            return lResult;
        }

        /// <summary>
        /// Uses the same rule as ExtractRawMaterials, applied to the scrap rows.
        /// </summary>
        private List<ItemPlannedCostData> ExtractScraps()
        {
            List<ItemPlannedCostData> lResult = new List<ItemPlannedCostData>(1);
            foreach (var item in Scraps)
            {
                if (!string.IsNullOrEmpty(item.U_ItemCode))
                {
                    lResult.Add(new ItemPlannedCostData
                    {
                        ItemCode = item.U_ItemCode,
                        RevisionCode = item.U_Revision,
                        WarehouseCode = item.U_WhsCode
                    });
                }
            }

            return lResult;
        }
        
        /// <summary>
        /// Only resource codes are collected, and duplicates are not removed, so a resource
        /// assigned to two operations appears twice.
        /// </summary>
        private List<string> ExtractResources()
        {
            List<string> lResult = new List<string>(1);
            foreach (var item in RoutingOperationResources)
            {
                if (!string.IsNullOrEmpty(item.U_RscCode))
                {
                    lResult.Add(item.U_RscCode);
                }
            }

            return lResult;
        }

        internal List<MORSubcontactingItem> GetSubcontactingItemsInOpenPurchaseOrderOrRequestLines(string token, int docEntry, int lineNum = 0)
        {
            List<MORSubcontactingItem> subcontactingItems = new List<MORSubcontactingItem>();
            using (CTRecordset rs = CylaLia.ProcessForce.API.Queries.Query.SystemQueries.MORSubcontactingItemsInOpenPurchaseOrderOrRequestLines(token, docEntry, lineNum))
            {
                int recordCount = rs.RecordCount;
                for (int i = 0; i < recordCount; i++)
                {
                    // The raw field values go to the constructor unconverted, one item per
                    // recordset row, in the order the query returns them.
                    subcontactingItems.Add(new MORSubcontactingItem(rs.Fields.Item("ItemCode").Value, rs.Fields.Item("Dscription").Value,  rs.Fields.Item("U_LineNum").Value, rs.Fields.Item("DocNum").Value, rs.Fields.Item("DocumentType").Value));
                    rs.MoveNext();
                }
            }

            return subcontactingItems;
        }


        private static Dictionary<string, List<string>> uids = new Dictionary<string, List<string>>();

        private bool IsPhantomRoutingInputOutput(IManufacturingOrderRoutingOperationInputOutput p)
        {
            // Both conditions must hold: the row's base line must equal the phantom line number,
            // and its type must be Phantom.
            return p.U_BaseLine == Phantoms.U_LineNum &&
                   p.U_ItemType == ManufacturingComponentType.Phantom;
        }

        private bool MatchesRoutingOperation(int p)
        {
            // This and the five predicates that follow all compare against the U_RtgOprCode that
            // RoutingOperations exposes when they are called.
            return p == RoutingOperations.U_RtgOprCode;
        }

        private bool MatchesRoutingOperationCode(int p)
        {
            return p == RoutingOperations.U_RtgOprCode;
        }

        private bool IsRoutingOperationCodeMatch(int p)
        {
            return p == RoutingOperations.U_RtgOprCode;
        }

        private bool IsRoutingOperationIdMatch(int p)
        {
            return p == RoutingOperations.U_RtgOprCode;
        }

        private bool IsRoutingOperationEntry(int p)
        {
            return p == RoutingOperations.U_RtgOprCode;
        }

        private bool IsRoutingOperationRow(int p)
        {
            return p == RoutingOperations.U_RtgOprCode;
        }

        private bool IsBomRoutingOfSameRouting(CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRouting p)
        {
            // String equality here is ordinal and case-sensitive, unlike the warehouse predicates
            // below.
            return p.U_RtgCode == U_RtgCode;
        }

        private bool IsBomRoutingSameCode(CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRouting p)
        {
            return p.U_RtgCode == U_RtgCode;
        }

        private bool IsBomRoutingOperationOfSameRouting(CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperations p)
        {
            return p.U_RtgCode == U_RtgCode;
        }

        private bool IsBomRoutingOperationPropertyOfSameRouting(CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationProperties p)
        {
            return p.U_RtgCode == U_RtgCode;
        }

        private bool IsDefaultBomRoutingResource(CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationResources p)
        {
            // A resource row qualifies only when it belongs to the order's routing and its default
            // flag is exactly "Y".
            return p.U_RtgCode == U_RtgCode && p.U_IsDefault == "Y";
        }

        private bool IsBomRoutingInputOutputOfSameRouting(CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationInputOutput p)
        {
            return p.U_RtgCode == U_RtgCode;
        }

        private bool IsBomRoutingInputOutputPropertyOfSameRouting(CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationInputOutputProperties p)
        {
            return p.U_RtgCode == U_RtgCode;
        }

        private bool IsWarehouseMatch(Tuple<string, bool> p)
        {
            // Only the first tuple element is compared, and the comparison ignores case, so
            // "whs01" matches "WHS01". The boolean element does not affect the result.
            return p.Item1.Equals(U_Warehouse, StringComparison.InvariantCultureIgnoreCase);
        }

        private bool IsWarehouseCodeMatch(Tuple<string, bool> p)
        {
            return p.Item1.Equals(U_Warehouse, StringComparison.InvariantCultureIgnoreCase);
        }

        private bool IsSubcontractingPurchaseItem(IManufacturingOrderItems p)
        {
            // The checks short-circuit, so the item lookup through ItemUtils runs only for rows
            // that have an item code and are marked as subcontracting receipt items.
            return !string.IsNullOrEmpty(p.U_ItemCode) && p.U_SubRecepitItem == YesNoType.Yes && ItemUtils.IsNotStockAndPPurchaseItem(Token, p.U_ItemCode);
        }

        private bool IsNotPhantomMaterial(IManufacturingOrderItems p)
        {
            // Returns true only for a filled row whose item and revision have a bill of materials
            // with a U_MatPhantom value other than "Y". A row with no bill of materials returns
            // false.
            if ((p as ManufacturingOrderItems).IsRowFilled() && ItemUtils.Technology.BillOfMaterialExists(Token, p.U_ItemCode, p.U_Revision, false))
                return QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_IDT1", "U_MatPhantom",
                    new string[] { "U_ParentItemCode", "U_Code" }, new string[] { p.U_ItemCode, p.U_Revision }) != "Y";
            return false;
        }

        private bool IsNotPhantomMaterialRow(IManufacturingOrderItems p)
        {
            if ((p as ManufacturingOrderItems).IsRowFilled() && ItemUtils.Technology.BillOfMaterialExists(Token, p.U_ItemCode, p.U_Revision, false))
                return QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_IDT1", "U_MatPhantom",
                    new string[] { "U_ParentItemCode", "U_Code" }, new string[] { p.U_ItemCode, p.U_Revision }) != "Y";
            return false;
        }

        private bool IsNotReferencedItem(ItemInfo p)
        {
            // Scans every registered reference, and the item code and revision must both match
            // before the item counts as referenced.
            return !ReferenceDictionary.Values.Any(k => k.U_ItemCode == p.ItemCode && k.U_Revision == p.Revision);
        }

        private string GetItemBomCode(ItemInfo p)
        {
            // The lookup is made with the item's code and revision together.
            return ItemUtils.Technology.GetBomCode(Token, p.ItemCode, p.Revision);
        }

        private void AddReference(CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterial p)
        {
            // The first object registered for a code is kept, and later objects with the same code
            // are ignored.
            if (!ReferenceDictionary.ContainsKey(p.Code))
            {
                ReferenceDictionary.TryAdd(p.Code, p);
            }
        }
    }
}
