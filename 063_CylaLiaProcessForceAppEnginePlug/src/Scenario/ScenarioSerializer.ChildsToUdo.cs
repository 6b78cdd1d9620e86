/*
 * Copies a scenario bean's child lists into the matching child tables of a scenario UDO:
 * warehouses, restrictions, items with their vendor and internal vendor lead times, forecasts and
 * extracted documents. Each list is walked in order; each entry either reuses the UDO table's last
 * row, if that row is not yet filled, or appends a new row. Only values the bean actually carries
 * are copied, so null members leave the row's existing value in place. UDFsToUdo then copies
 * user-defined fields onto the same selected row. Lead-time rows take their item code and revision
 * from the current item row, so each item's fields must be written before its lead times.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Scenario
{
    public partial class ScenarioSerializer : ProcessForceUdoBeanSerializer<Models.Models.Scenario.Scenario, IScenario>
    {
        /// <summary>
        /// Fills the UDO's child tables from the bean; a null child list on the bean is skipped by
        /// the null-conditional call, so that table is left untouched.
        /// </summary>
        protected override void ChildsToUdo(IScenario udo, Models.Models.Scenario.Scenario bean)
        {
            bean.Warehouses?.ForEach(warehouses =>
            {
                // Selects the last row and appends only if it is already filled, so a blank
                // trailing row is reused rather than left empty. For example, a table holding one
                // blank row has Count 1, so position 0 is selected, found unfilled and written
                // into; on the next entry it is filled, so a second row is added and position 1
                // selected.
                udo.Warehouses.SetCurrentLine(udo.Warehouses.Count - 1);
                if (udo.Warehouses.IsRowFilled())
                {
                    udo.Warehouses.Add();
                    udo.Warehouses.SetCurrentLine(udo.Warehouses.Count - 1);
                }

                // The line number goes through the string indexer instead of a typed property, and
                // it is written on every row, unlike the guarded fields below.
                udo.Warehouses["U_LineNum"] = warehouses.U_LineNum;

                // Each guard copies a field only when the bean has a value; on a reused or
                // existing row a missing value keeps what the row already holds instead of
                // clearing it.
                if (warehouses.U_WhsCode != null)
                    udo.Warehouses.U_WhsCode = warehouses.U_WhsCode;
                if (warehouses.U_Demand.HasValue)
                    udo.Warehouses.U_Demand = warehouses.U_Demand.Value;
                if (warehouses.U_Supply.HasValue)
                    udo.Warehouses.U_Supply = warehouses.U_Supply.Value;
                if (warehouses.U_BatchReleased.HasValue)
                    udo.Warehouses.U_BatchReleased = warehouses.U_BatchReleased.Value;
                if (warehouses.U_BatchNotAcc.HasValue)
                    udo.Warehouses.U_BatchNotAcc = warehouses.U_BatchNotAcc.Value;
                if (warehouses.U_BatchLocked.HasValue)
                    udo.Warehouses.U_BatchLocked = warehouses.U_BatchLocked.Value;
                if (warehouses.U_BatchExpDate.HasValue)
                    udo.Warehouses.U_BatchExpDate = warehouses.U_BatchExpDate.Value;
                if (warehouses.U_BatchExpFrom.HasValue)
                    udo.Warehouses.U_BatchExpFrom = warehouses.U_BatchExpFrom.Value;
                if (warehouses.U_BatchExpTo.HasValue)
                    udo.Warehouses.U_BatchExpTo = warehouses.U_BatchExpTo.Value;
                if (warehouses.U_InclInventory.HasValue)
                    udo.Warehouses.U_InclInventory = warehouses.U_InclInventory.Value;

                // Runs after the fixed fields and acts on whichever warehouse row is currently
                // selected, so it must stay after the row selection above.
                UDFsToUdo(udo.Warehouses, warehouses);
            });

            // Restrictions follow the same reuse-or-append pattern, with the line number written
            // unconditionally and the other fields only when present.
            bean.Restrictions?.ForEach(restrictions =>
            {
                udo.Restrictions.SetCurrentLine(udo.Restrictions.Count - 1);
                if (udo.Restrictions.IsRowFilled())
                {
                    udo.Restrictions.Add();
                    udo.Restrictions.SetCurrentLine(udo.Restrictions.Count - 1);
                }
                udo.Restrictions["U_LineNum"] = restrictions.U_LineNum;
                if (restrictions.U_Code != null)
                    udo.Restrictions.U_Code = restrictions.U_Code;
                if (restrictions.U_ObjectCode != null)
                    udo.Restrictions.U_ObjectCode = restrictions.U_ObjectCode;
                if (restrictions.U_DocEntry.HasValue)
                    udo.Restrictions.U_DocEntry = restrictions.U_DocEntry.Value;
                if (restrictions.U_Selected.HasValue)
                    udo.Restrictions.U_Selected = restrictions.U_Selected.Value;
                if (restrictions.U_BpType.HasValue)
                    udo.Restrictions.U_BpType = restrictions.U_BpType.Value;

                // Copies user-defined fields onto the restriction row just filled.
                UDFsToUdo(udo.Restrictions, restrictions);
            });
            // Each item fills its own row first; its vendor lead-time and internal vendor
            // lead-time rows are then handled inside the same iteration.
            bean.Items?.ForEach(items =>
            {
                udo.Items.SetCurrentLine(udo.Items.Count - 1);
                if (udo.Items.IsRowFilled())
                {
                    udo.Items.Add();
                    udo.Items.SetCurrentLine(udo.Items.Count - 1);
                }

                udo.Items["U_LineNum"] = items.U_LineNum;

                if (items.U_ItemCode != null)
                    udo.Items.U_ItemCode = items.U_ItemCode;
                if (items.U_Revision != null)
                    udo.Items.U_Revision = items.U_Revision;
                if (items.U_Selected.HasValue)
                    udo.Items.U_Selected = items.U_Selected.Value;
                if (items.U_CustPrcrMethod.HasValue)
                    udo.Items.U_CustPrcrMethod = items.U_CustPrcrMethod.Value;
                if (items.U_ProcurementMethod != null)
                    udo.Items.U_ProcurementMethod = items.U_ProcurementMethod;
                if (items.U_CustComponentWH.HasValue)
                    udo.Items.U_CustComponentWH = items.U_CustComponentWH.Value;
                if (items.U_ComponentWH != null)
                    udo.Items.U_ComponentWH = items.U_ComponentWH;
                if (items.U_CustOrderMultiple.HasValue)
                    udo.Items.U_CustOrderMultiple = items.U_CustOrderMultiple.Value;
                // The bean's order multiple is cast to double before being stored, as are the
                // minimum and maximum order quantities below.
                if (items.U_OrderMultiple.HasValue)
                    udo.Items.U_OrderMultiple = (double)items.U_OrderMultiple.Value;
                if (items.U_CustMinOrderQty.HasValue)
                    udo.Items.U_CustMinOrderQty = items.U_CustMinOrderQty.Value;
                if (items.U_MinOrderQty.HasValue)
                    udo.Items.U_MinOrderQty = (double)items.U_MinOrderQty.Value;
                if (items.U_CustMaxOrderQty.HasValue)
                    udo.Items.U_CustMaxOrderQty = items.U_CustMaxOrderQty.Value;
                if (items.U_MaxOrderQty.HasValue)
                    udo.Items.U_MaxOrderQty = (double)items.U_MaxOrderQty.Value;
                if (items.U_CustLeadTime.HasValue)
                    udo.Items.U_CustLeadTime = items.U_CustLeadTime.Value;
                if (items.U_LeadTime.HasValue)
                    udo.Items.U_LeadTime = items.U_LeadTime.Value;
                if (items.U_CustILeadTime.HasValue)
                    udo.Items.U_CustILeadTime = items.U_CustILeadTime.Value;
                if (items.U_ILeadTime != null)
                    udo.Items.U_ILeadTime = items.U_ILeadTime;
                if (items.U_CustILeadTimeScope.HasValue)
                    udo.Items.U_CustILeadTimeScope = items.U_CustILeadTimeScope.Value;
                if (items.U_ILeadTimeScope != null)
                    udo.Items.U_ILeadTimeScope = items.U_ILeadTimeScope;
                if (items.U_VendorSelectionStrategy.HasValue)
                    udo.Items.U_VendorSelectionStrategy = items.U_VendorSelectionStrategy.Value;
                if (items.U_CustCardCode.HasValue)
                    udo.Items.U_CustCardCode = items.U_CustCardCode.Value;
                if (items.U_CardCode != null)
                    udo.Items.U_CardCode = items.U_CardCode;
                if (items.U_CustOrderInterval.HasValue)
                    udo.Items.U_CustOrderInterval = items.U_CustOrderInterval.Value;
                if (items.U_OrderInterval.HasValue)
                    udo.Items.U_OrderInterval = items.U_OrderInterval.Value;

                // User-defined fields for the item row are copied before any lead-time rows are
                // touched, while the item row is still the current one.
                UDFsToUdo(udo.Items, items);

                #region ItemsVendorLeadTimes

                // A missing lead-time list is replaced with an empty one on the bean itself, so
                // the loop below needs no null check and the bean is left with a non-null list.
                if (items.ItemsVendorLeadTimes == null)
                    items.ItemsVendorLeadTimes = new List<ScenarioItemsVendorLeadTimes>();

                // The existing rows come from the master bean's full child list for this table,
                // which holds rows for every item, so the filter below must narrow them to the
                // current item.
                var existinUDOChilds = (udo.ItemsVendorLeadTimes as IAdvancedUDOChildBean).IMasterBean.Childs;
                // WithDefauls is read with .Value, so it must hold a value here. When it is false,
                // the item's existing vendor lead-time rows are deleted and the bean's rows
                // replace them; when true, existing rows are kept and the bean's rows are appended
                // after them.
                if (!items.WithDefauls.Value)
                {
                    // Rows are deleted from the highest position down so that each removal leaves the
                    // positions of the rows still to be deleted unchanged; deleting in ascending
                    // order would shift later rows and remove the wrong ones. DelRowAtPos receives
                    // the row's current position in the collection.
                    foreach (var linenum in existinUDOChilds
                        .Select((childBean, pos) => new { childBean, pos })
                        .Where(x => (x.childBean as IScenarioItemsVendorLeadTimes).U_ItemCode == udo.Items.U_ItemCode && (x.childBean as IScenarioItemsVendorLeadTimes).U_Revision == udo.Items.U_Revision)
                        .Select(x => x.pos)
                        .OrderByDescending(i => i))
                    {
                        // Rows match on the item code and revision read from the current item row.
                        // For example, matches at positions 1 and 3 are deleted as 3 and then 1,
                        // so position 1 still refers to the intended row.
                        udo.ItemsVendorLeadTimes.DelRowAtPos((int)linenum);
                    }
                }

                // Adds the bean's vendor lead-time rows for this item; with an empty list nothing
                // is added, and after the deletions above the item then has no such rows.
                items.ItemsVendorLeadTimes.ForEach(itemsVendorLeadTimes =>
                {
                    // Same reuse-or-append step as the parent tables, applied to the lead-time
                    // table after any deletions.
                    udo.ItemsVendorLeadTimes.SetCurrentLine(udo.ItemsVendorLeadTimes.Count - 1);
                    if (udo.ItemsVendorLeadTimes.IsRowFilled())
                    {
                        udo.ItemsVendorLeadTimes.Add();
                        udo.ItemsVendorLeadTimes.SetCurrentLine(udo.ItemsVendorLeadTimes.Count - 1);
                    }

                    // Priority and line number are written through the indexer on every row,
                    // whether or not the bean supplies them.
                    udo.ItemsVendorLeadTimes["U_Priority"] = itemsVendorLeadTimes.U_Priority;
                    udo.ItemsVendorLeadTimes["U_LineNum"] = itemsVendorLeadTimes.U_LineNum;

                    // Item code and revision are taken from the current item row, not from the
                    // lead-time bean, which ties the row to its item; the deletion filter above
                    // matches on these same two values.
                    udo.ItemsVendorLeadTimes.U_ItemCode = udo.Items.U_ItemCode;
                    udo.ItemsVendorLeadTimes.U_Revision = udo.Items.U_Revision;

                    if (itemsVendorLeadTimes.U_CardCode != null)
                        udo.ItemsVendorLeadTimes.U_CardCode = itemsVendorLeadTimes.U_CardCode;
                    if (itemsVendorLeadTimes.U_CustomRule.HasValue)
                        udo.ItemsVendorLeadTimes.U_CustomRule = itemsVendorLeadTimes.U_CustomRule.Value;
                    if (itemsVendorLeadTimes.U_TrnspCode.HasValue)
                        udo.ItemsVendorLeadTimes.U_TrnspCode = itemsVendorLeadTimes.U_TrnspCode.Value;
                    if (itemsVendorLeadTimes.U_Address != null)
                        udo.ItemsVendorLeadTimes.U_Address = itemsVendorLeadTimes.U_Address;
                    if (itemsVendorLeadTimes.U_Active.HasValue)
                        udo.ItemsVendorLeadTimes.U_Active = itemsVendorLeadTimes.U_Active.Value;
                    if (itemsVendorLeadTimes.U_Add.HasValue)
                        udo.ItemsVendorLeadTimes.U_Add = itemsVendorLeadTimes.U_Add.Value;
                    // Lead time is assigned without a guard, unlike the neighbouring fields.
                    udo.ItemsVendorLeadTimes.U_LeadTime = itemsVendorLeadTimes.U_LeadTime;

                    // Copies user-defined fields onto the lead-time row that is currently
                    // selected.
                    UDFsToUdo(udo.ItemsVendorLeadTimes, itemsVendorLeadTimes);
                });

                #endregion ItemsVendorLeadTimes

                #region ItemsVendorInternalLeadTimes

                // Internal vendor lead times mirror the vendor lead-time handling: an empty list
                // is substituted, matching rows are removed when defaults are off, and then new
                // rows are written.
                if (items.ItemsVendorInternalLeadTimes == null)
                    items.ItemsVendorInternalLeadTimes = new List<ScenarioItemsInternalVendorLeadTimes>();

                // Read from the master bean's child list of the internal table, which again covers
                // all items.
                var existinUDOIntenalChilds = (udo.ItemsVendorInternalLeadTimes as IAdvancedUDOChildBean).IMasterBean.Childs;
                // The same WithDefauls flag decides between replacing and appending for this
                // table.
                if (!items.WithDefauls.Value)
                {
                    // Positions are deleted in descending order, for the same reason as in the
                    // vendor lead-time table.
                    foreach (var linenum in existinUDOIntenalChilds
                        .Select((childBean, pos) => new { childBean, pos })
                        .Where(x => (x.childBean as IScenarioItemsInternalVendorLeadTimes).U_ItemCode == udo.Items.U_ItemCode && (x.childBean as IScenarioItemsInternalVendorLeadTimes).U_Revision == udo.Items.U_Revision)
                        .Select(x => x.pos)
                        .OrderByDescending(i => i))
                    {
                        // Removes one matching internal lead-time row by its current position.
                        udo.ItemsVendorInternalLeadTimes.DelRowAtPos((int)linenum);
                    }
                }

                items.ItemsVendorInternalLeadTimes.ForEach(itemsVendorInternalLeadTimes =>
                {
                    udo.ItemsVendorInternalLeadTimes.SetCurrentLine(udo.ItemsVendorInternalLeadTimes.Count - 1);
                    if (udo.ItemsVendorInternalLeadTimes.IsRowFilled())
                    {
                        udo.ItemsVendorInternalLeadTimes.Add();
                        udo.ItemsVendorInternalLeadTimes.SetCurrentLine(udo.ItemsVendorInternalLeadTimes.Count - 1);
                    }

                    // Item code and revision again come from the current item row, linking each
                    // internal row to its parent item.
                    udo.ItemsVendorInternalLeadTimes.U_ItemCode = udo.Items.U_ItemCode;
                    udo.ItemsVendorInternalLeadTimes.U_Revision = udo.Items.U_Revision;

                    if (itemsVendorInternalLeadTimes.U_CardCode != null)
                        udo.ItemsVendorInternalLeadTimes.U_CardCode = itemsVendorInternalLeadTimes.U_CardCode;
                    if (itemsVendorInternalLeadTimes.U_Address != null)
                        udo.ItemsVendorInternalLeadTimes.U_Address = itemsVendorInternalLeadTimes.U_Address;
                    if (itemsVendorInternalLeadTimes.U_CustILeadTime.HasValue)
                        udo.ItemsVendorInternalLeadTimes.U_CustILeadTime = itemsVendorInternalLeadTimes.U_CustILeadTime.Value;
                    if (itemsVendorInternalLeadTimes.U_ILeadTime.HasValue)
                        udo.ItemsVendorInternalLeadTimes.U_ILeadTime = itemsVendorInternalLeadTimes.U_ILeadTime.Value;

                    // Copies user-defined fields onto the internal lead-time row just filled.
                    UDFsToUdo(udo.ItemsVendorInternalLeadTimes, itemsVendorInternalLeadTimes);
                });

                #endregion ItemsVendorInternalLeadTimes
            });

            // Forecast rows use the same reuse-or-append step but set no line number; only the
            // forecast code, the selection flag and user-defined fields are copied.
            bean.Forecasts?.ForEach(forecasts =>
            {
                udo.Forecasts.SetCurrentLine(udo.Forecasts.Count - 1);
                if (udo.Forecasts.IsRowFilled())
                {
                    udo.Forecasts.Add();
                    udo.Forecasts.SetCurrentLine(udo.Forecasts.Count - 1);
                }

                if (forecasts.U_ForecastCode != null)
                    udo.Forecasts.U_ForecastCode = forecasts.U_ForecastCode;
                if (forecasts.U_Selected.HasValue)
                    udo.Forecasts.U_Selected = forecasts.U_Selected.Value;

                UDFsToUdo(udo.Forecasts, forecasts);
            });

            // Extracted-document rows copy the document type and the extraction flags only when
            // each one is present; no line number is written.
            bean.ScenarioExtractedDocuments?.ForEach(scenarioExtractedDocuments =>
            {
                udo.ScenarioExtractedDocuments.SetCurrentLine(udo.ScenarioExtractedDocuments.Count - 1);
                if (udo.ScenarioExtractedDocuments.IsRowFilled())
                {
                    udo.ScenarioExtractedDocuments.Add();
                    udo.ScenarioExtractedDocuments.SetCurrentLine(udo.ScenarioExtractedDocuments.Count - 1);
                }

                if (scenarioExtractedDocuments.U_DocType != null)
                    udo.ScenarioExtractedDocuments.U_DocType = scenarioExtractedDocuments.U_DocType;
                if (scenarioExtractedDocuments.U_ExtractProject.HasValue)
                    udo.ScenarioExtractedDocuments.U_ExtractProject = scenarioExtractedDocuments.U_ExtractProject.Value;
                if (scenarioExtractedDocuments.U_ExtractClassification.HasValue)
                    udo.ScenarioExtractedDocuments.U_ExtractClassification = scenarioExtractedDocuments.U_ExtractClassification.Value;
                if (scenarioExtractedDocuments.U_ExtractOcrCode.HasValue)
                    udo.ScenarioExtractedDocuments.U_ExtractOcrCode = scenarioExtractedDocuments.U_ExtractOcrCode.Value;
                if (scenarioExtractedDocuments.U_ExtractOcrCode2.HasValue)
                    udo.ScenarioExtractedDocuments.U_ExtractOcrCode2 = scenarioExtractedDocuments.U_ExtractOcrCode2.Value;
                if (scenarioExtractedDocuments.U_ExtractOcrCode3.HasValue)
                    udo.ScenarioExtractedDocuments.U_ExtractOcrCode3 = scenarioExtractedDocuments.U_ExtractOcrCode3.Value;
                if (scenarioExtractedDocuments.U_ExtractOcrCode4.HasValue)
                    udo.ScenarioExtractedDocuments.U_ExtractOcrCode4 = scenarioExtractedDocuments.U_ExtractOcrCode4.Value;
                if (scenarioExtractedDocuments.U_ExtractOcrCode5.HasValue)
                    udo.ScenarioExtractedDocuments.U_ExtractOcrCode5 = scenarioExtractedDocuments.U_ExtractOcrCode5.Value;

                // Copies user-defined fields last, after the extraction flags have been set on the
                // selected row.
                UDFsToUdo(udo.ScenarioExtractedDocuments, scenarioExtractedDocuments);
            });
        }
    }
}
