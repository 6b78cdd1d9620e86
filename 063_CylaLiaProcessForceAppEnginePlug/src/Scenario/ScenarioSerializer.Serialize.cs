/*
 * Copies a Scenario model onto a ProcessForce Scenario UDO bean, first the header and then each
 * child table in turn. Create gets a new bean from the company, and Serialize fills it. Each model
 * row in Warehouses, Restrictions, Items, Forecasts and ScenarioExtractedDocuments is written to
 * the bean's last row, and a row is added first when that last row is already filled. Model fields
 * that are null are skipped, so the target row keeps whatever value it already has. For each item,
 * its vendor lead-time lines are not appended; they are matched by U_LineNum to existing bean
 * rows, which may be cleared first.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Scenario
{
    public partial class ScenarioSerializer : ProcessForceUdoBeanSerializer<Models.Models.Scenario.Scenario, IScenario>
    {
        /// <summary>
        /// Asks the company for a business object of the Scenario object type, typed as IScenario.
        /// Serialize then writes into the bean this returns.
        /// </summary>
        protected override IScenario Create()
        {
            return this.Company.GetBusinessObject<IScenario>(ObjectTypes.Scenario);
        }
        /// <summary>
        /// Fills the bean in a fixed order: the header name, the header UDFs, then each child
        /// collection from top to bottom. The model's top-level lists are iterated as they are,
        /// with no null check. Only the two per-item lead-time lists are replaced with empty lists
        /// when they are null.
        /// </summary>
        public override void Serialize(IScenario udo, Models.Models.Scenario.Scenario model)
        {
            udo.U_ScenarioName = model.U_ScenarioName;

            // Header user-defined fields are copied after the typed header field. Each child block
            // below does the same for its own row.
            UDFsToUdo(udo, model);

            model.Warehouses.ForEach(warehouses =>
            {
                // Moves to the bean's last row and reuses it while it is still empty. If
                // IsRowFilled reports it as filled, a new row is added and made current. So the
                // first model row can land on an empty row that already exists, and each later
                // model row gets a row of its own.
                udo.Warehouses.SetCurrentLine(udo.Warehouses.Count - 1);
                if ((udo.Warehouses as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Warehouses.Add();
                    udo.Warehouses.SetCurrentLine(udo.Warehouses.Count - 1);
                }
                // Only fields present in the model are written. A null string or an empty nullable
                // leaves the current row's value as it is, not cleared.
                if (warehouses.U_WhsCode != null)
                {
                    udo.Warehouses.U_WhsCode = warehouses.U_WhsCode;
                }
                if (warehouses.U_Demand.HasValue)
                {
                    udo.Warehouses.U_Demand = warehouses.U_Demand.Value;
                }
                if (warehouses.U_Supply.HasValue)
                {
                    udo.Warehouses.U_Supply = warehouses.U_Supply.Value;
                }
                if (warehouses.U_BatchReleased.HasValue)
                {
                    udo.Warehouses.U_BatchReleased = warehouses.U_BatchReleased.Value;
                }
                if (warehouses.U_BatchNotAcc.HasValue)
                {
                    udo.Warehouses.U_BatchNotAcc = warehouses.U_BatchNotAcc.Value;
                }
                if (warehouses.U_BatchLocked.HasValue)
                {
                    udo.Warehouses.U_BatchLocked = warehouses.U_BatchLocked.Value;
                }
                if (warehouses.U_BatchExpDate.HasValue)
                {
                    udo.Warehouses.U_BatchExpDate = warehouses.U_BatchExpDate.Value;
                }
                if (warehouses.U_BatchExpFrom.HasValue)
                {
                    udo.Warehouses.U_BatchExpFrom = warehouses.U_BatchExpFrom.Value;
                }
                if (warehouses.U_BatchExpTo.HasValue)
                {
                    udo.Warehouses.U_BatchExpTo = warehouses.U_BatchExpTo.Value;
                }
                if (warehouses.U_InclInventory.HasValue)
                {
                    udo.Warehouses.U_InclInventory = warehouses.U_InclInventory.Value;
                }
                // Runs after the typed fields, so any UDF handling sees the row already positioned
                // and filled.
                UDFsToUdo(udo.Warehouses, warehouses);
            });

            // Restriction rows use the same rule: reuse the empty last row, otherwise add one.
            model.Restrictions.ForEach(restrictions =>
            {
                udo.Restrictions.SetCurrentLine(udo.Restrictions.Count - 1);
                if ((udo.Restrictions as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Restrictions.Add();
                    udo.Restrictions.SetCurrentLine(udo.Restrictions.Count - 1);
                }
                if (restrictions.U_Code != null)
                {
                    udo.Restrictions.U_Code = restrictions.U_Code;
                }
                if (restrictions.U_ObjectCode != null)
                {
                    udo.Restrictions.U_ObjectCode = restrictions.U_ObjectCode;
                }
                if (restrictions.U_DocEntry.HasValue)
                {
                    udo.Restrictions.U_DocEntry = restrictions.U_DocEntry.Value;
                }
                if (restrictions.U_Selected.HasValue)
                {
                    udo.Restrictions.U_Selected = restrictions.U_Selected.Value;
                }
                if (restrictions.U_BpType.HasValue)
                {
                    udo.Restrictions.U_BpType = restrictions.U_BpType.Value;
                }
                UDFsToUdo(udo.Restrictions, restrictions);
            });

            // Each item row is written first, because the nested lead-time handling below reads
            // udo.Items.U_ItemCode and U_Revision from this current row.
            model.Items.ForEach((ScanarioItems items) =>
            {
                // Same reuse-or-add step as for warehouses: the item lands on the last row, or on
                // a new row if the last is filled.
                udo.Items.SetCurrentLine(udo.Items.Count - 1);
                if ((udo.Items as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Items.Add();
                    udo.Items.SetCurrentLine(udo.Items.Count - 1);
                }
                if (items.U_ItemCode != null)
                {
                    udo.Items.U_ItemCode = items.U_ItemCode;
                }
                if (items.U_Revision != null)
                {
                    udo.Items.U_Revision = items.U_Revision;
                }
                if (items.U_Selected.HasValue)
                {
                    udo.Items.U_Selected = items.U_Selected.Value;
                }
                if (items.U_CustPrcrMethod.HasValue)
                {
                    udo.Items.U_CustPrcrMethod = items.U_CustPrcrMethod.Value;
                }
                if (items.U_ProcurementMethod != null)
                {
                    udo.Items.U_ProcurementMethod = items.U_ProcurementMethod;
                }
                if (items.U_CustComponentWH.HasValue)
                {
                    udo.Items.U_CustComponentWH = items.U_CustComponentWH.Value;
                }
                if (items.U_ComponentWH != null)
                {
                    udo.Items.U_ComponentWH = items.U_ComponentWH;
                }
                if (items.U_CustOrderMultiple.HasValue)
                {
                    udo.Items.U_CustOrderMultiple = items.U_CustOrderMultiple.Value;
                }
                if (items.U_OrderMultiple.HasValue)
                {
                    // The model value is converted explicitly to double before it is stored on the
                    // bean field. The other order-quantity casts below do the same.
                    udo.Items.U_OrderMultiple = (double)items.U_OrderMultiple.Value;
                }
                if (items.U_CustMinOrderQty.HasValue)
                {
                    udo.Items.U_CustMinOrderQty = items.U_CustMinOrderQty.Value;
                }
                if (items.U_MinOrderQty.HasValue)
                {
                    udo.Items.U_MinOrderQty = (double)items.U_MinOrderQty.Value;
                }
                if (items.U_CustMaxOrderQty.HasValue)
                {
                    udo.Items.U_CustMaxOrderQty = items.U_CustMaxOrderQty.Value;
                }
                if (items.U_MaxOrderQty.HasValue)
                {
                    udo.Items.U_MaxOrderQty = (double)items.U_MaxOrderQty.Value;
                }
                if (items.U_CustLeadTime.HasValue)
                {
                    udo.Items.U_CustLeadTime = items.U_CustLeadTime.Value;
                }
                if (items.U_LeadTime.HasValue)
                {
                    udo.Items.U_LeadTime = items.U_LeadTime.Value;
                }
                if (items.U_CustILeadTime.HasValue)
                {
                    udo.Items.U_CustILeadTime = items.U_CustILeadTime.Value;
                }
                // Internal lead time and its scope are copied as reference values, while their
                // Cust flags are copied as nullable values. Each value is written on its own, so a
                // flag can change without its value.
                if (items.U_ILeadTime != null)
                {
                    udo.Items.U_ILeadTime = items.U_ILeadTime;
                }
                if (items.U_CustILeadTimeScope.HasValue)
                {
                    udo.Items.U_CustILeadTimeScope = items.U_CustILeadTimeScope.Value;
                }
                if (items.U_ILeadTimeScope != null)
                {
                    udo.Items.U_ILeadTimeScope = items.U_ILeadTimeScope;
                }
                if (items.U_VendorSelectionStrategy.HasValue)
                {
                    udo.Items.U_VendorSelectionStrategy = items.U_VendorSelectionStrategy.Value;
                }
                if (items.U_CustCardCode.HasValue)
                {
                    udo.Items.U_CustCardCode = items.U_CustCardCode.Value;
                }
                if (items.U_CardCode != null)
                {
                    udo.Items.U_CardCode = items.U_CardCode;
                }
                if (items.U_CustOrderInterval.HasValue)
                {
                    udo.Items.U_CustOrderInterval = items.U_CustOrderInterval.Value;
                }
                if (items.U_OrderInterval.HasValue)
                {
                    udo.Items.U_OrderInterval = items.U_OrderInterval.Value;
                }
                // Item UDFs are copied before the nested lead-time rows, once the item row's typed
                // fields are in place.
                UDFsToUdo(udo.Items, items);

                // Replaces a null list with an empty one so the ForEach below has something to
                // iterate. This changes the model object passed in.
                if (items.ItemsVendorLeadTimes == null)
                {
                    items.ItemsVendorLeadTimes = new System.Collections.Generic.List<ScenarioItemsVendorLeadTimes>();
                }
                // Takes the full set of child rows behind the vendor lead-time collection. This
                // covers rows for every item, not only the current one. The same reference is used
                // for the deletion pass and for the U_LineNum lookup that follows.
                var itemsVendorLeadTimesMasterBean = (udo.ItemsVendorLeadTimes as IAdvancedUDOChildBean).IMasterBean.Childs;
                // WithDefauls must hold a value here, because reading Value on an empty nullable
                // throws. When it is false, every existing vendor lead-time row whose item code
                // and revision match the current item row is deleted before the model lines are
                // applied.
                if (!items.WithDefauls.Value)
                {
                    // The filter compares against udo.Items.U_ItemCode and U_Revision, which were
                    // just written for this item. If the model item had a null code, the filter
                    // uses whatever the row already held.
                    foreach (var delLine in itemsVendorLeadTimesMasterBean
                    .Where(childBean => (childBean as IScenarioItemsVendorLeadTimes).U_ItemCode == udo.Items.U_ItemCode &&
                    (childBean as IScenarioItemsVendorLeadTimes).U_Revision == udo.Items.U_Revision)
                    .Select(childBean => childBean.PosInCollection)
                    .OrderByDescending(pos => pos))
                    {
                        // Positions are removed from highest to lowest. Any renumbering of rows
                        // after a removed one therefore never reaches a position still waiting to
                        // be removed.
                        udo.ItemsVendorLeadTimes.DelRowAtPos(delLine);
                    }
                }
                items.ItemsVendorLeadTimes.ForEach(itemsVendorLeadTimes =>
                {
                    // Finds an existing row by U_LineNum across the whole collection; new rows are
                    // never added here. For example, a model line with U_LineNum 3 updates the
                    // first bean row whose U_LineNum is 3, whichever item that row belonged to.
                    var detail =
                    itemsVendorLeadTimesMasterBean.FirstOrDefault(childBean => (childBean as IScenarioItemsVendorLeadTimes).U_LineNum == itemsVendorLeadTimes.U_LineNum) as IScenarioItemsVendorLeadTimes;
                    if (detail == null)
                    {
                        // When no row matches, the outcome depends on U_Selected. If it is false
                        // or null, a NotFoundException naming
                        // IScenarioItemsVendorLeadTimes.U_LineNum and the line number is thrown.
                        // If it is true, the return only skips this one entry and the loop
                        // continues.
                        if (itemsVendorLeadTimes.U_Selected == false || itemsVendorLeadTimes.U_Selected == null)
                        {
                            throw new NotFoundException(nameof(IScenarioItemsVendorLeadTimes) + "." + nameof(IScenarioItemsVendorLeadTimes.U_LineNum), $"{itemsVendorLeadTimes.U_LineNum}");
                        }
                        else
                        {
                            return;
                        }
                    }
                    // Item code and revision always come from the parent item model, not from the
                    // lead-time line. This ties the matched row to the current item even if it
                    // held another item before.
                    detail.U_ItemCode = items.U_ItemCode;
                    detail.U_Revision = items.U_Revision;
                    if (itemsVendorLeadTimes.U_CardCode != null)
                    {
                        detail.U_CardCode = itemsVendorLeadTimes.U_CardCode;
                    }
                    if (itemsVendorLeadTimes.U_CustomRule.HasValue)
                    {
                        detail.U_CustomRule = itemsVendorLeadTimes.U_CustomRule.Value;
                    }
                    if (itemsVendorLeadTimes.U_TrnspCode.HasValue)
                    {
                        detail.U_TrnspCode = itemsVendorLeadTimes.U_TrnspCode.Value;
                    }
                    if (itemsVendorLeadTimes.U_Address != null)
                    {
                        detail.U_Address = itemsVendorLeadTimes.U_Address;
                    }
                    if (itemsVendorLeadTimes.U_Active.HasValue)
                    {
                        detail.U_Active = itemsVendorLeadTimes.U_Active.Value;
                    }
                    if (itemsVendorLeadTimes.U_Add.HasValue)
                    {
                        detail.U_Add = itemsVendorLeadTimes.U_Add.Value;
                    }
                    // Lead time is copied every time, unlike the optional fields around it.
                    detail.U_LeadTime = itemsVendorLeadTimes.U_LeadTime;
                    UDFsToUdo(detail, itemsVendorLeadTimes);
                });

                // Same null guard as above, for internal lead times. It also changes the model.
                if (items.ItemsVendorInternalLeadTimes == null)
                {
                    items.ItemsVendorInternalLeadTimes = new System.Collections.Generic.List<ScenarioItemsInternalVendorLeadTimes>();
                }
                // Same pattern as the vendor lead times, applied to the internal lead-time
                // collection: take the rows, then delete this item's rows when WithDefauls is
                // false.
                var itemsVendorInternalLeadTimesMasterBean = (udo.ItemsVendorInternalLeadTimes as IAdvancedUDOChildBean).IMasterBean.Childs;
                if (!items.WithDefauls.Value)
                {
                    foreach (var delLine in itemsVendorInternalLeadTimesMasterBean
                    .Where(childBean => (childBean as IScenarioItemsInternalVendorLeadTimes).U_ItemCode == udo.Items.U_ItemCode &&
                    (childBean as IScenarioItemsInternalVendorLeadTimes).U_Revision == udo.Items.U_Revision)
                    .Select(childBean => childBean.PosInCollection)
                    .OrderByDescending(pos => pos))
                    {
                        // Deletes from the highest position down, as in the vendor lead-time pass.
                        udo.ItemsVendorInternalLeadTimes.DelRowAtPos(delLine);
                    }
                }
                items.ItemsVendorInternalLeadTimes.ForEach(itemsVendorInternalLeadTimes =>
                {
                    // Lookup by U_LineNum over all internal lead-time rows, without regard to
                    // item.
                    var detail =
                    itemsVendorInternalLeadTimesMasterBean.FirstOrDefault(childBean => (childBean as IScenarioItemsInternalVendorLeadTimes).U_LineNum == itemsVendorInternalLeadTimes.U_LineNum) as IScenarioItemsInternalVendorLeadTimes;
                    if (detail == null)
                    {
                        // A missing row throws when U_Selected is false or null and is skipped
                        // when U_Selected is true, the same as for vendor lead times.
                        if (itemsVendorInternalLeadTimes.U_Selected == false || itemsVendorInternalLeadTimes.U_Selected == null)
                        {
                            throw new NotFoundException(nameof(IScenarioItemsInternalVendorLeadTimes) + "." + nameof(IScenarioItemsInternalVendorLeadTimes.U_LineNum), $"{itemsVendorInternalLeadTimes.U_LineNum}");
                        }
                        else
                        {
                            return;
                        }
                    }
                    // Rebinds the matched row to the current item's code and revision before the
                    // optional fields are copied.
                    detail.U_ItemCode = items.U_ItemCode;
                    detail.U_Revision = items.U_Revision;
                    if (itemsVendorInternalLeadTimes.U_CardCode != null)
                    {
                        detail.U_CardCode = itemsVendorInternalLeadTimes.U_CardCode;
                    }
                    if (itemsVendorInternalLeadTimes.U_Address != null)
                    {
                        detail.U_Address = itemsVendorInternalLeadTimes.U_Address;
                    }
                    if (itemsVendorInternalLeadTimes.U_CustILeadTime.HasValue)
                    {
                        detail.U_CustILeadTime = itemsVendorInternalLeadTimes.U_CustILeadTime.Value;
                    }
                    if (itemsVendorInternalLeadTimes.U_ILeadTime.HasValue)
                    {
                        detail.U_ILeadTime = itemsVendorInternalLeadTimes.U_ILeadTime.Value;
                    }
                    // UDFs for the internal lead-time row are copied last, onto the matched detail
                    // row.
                    UDFsToUdo(detail, itemsVendorInternalLeadTimes);
                });
            });

            // Forecast rows are appended after all items and their nested lines are done, using
            // the same reuse-or-add step.
            model.Forecasts.ForEach(forecasts =>
            {
                udo.Forecasts.SetCurrentLine(udo.Forecasts.Count - 1);
                if ((udo.Forecasts as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Forecasts.Add();
                    udo.Forecasts.SetCurrentLine(udo.Forecasts.Count - 1);
                }
                if (forecasts.U_ItemCode != null)
                {
                    udo.Forecasts.U_ItemCode = forecasts.U_ItemCode;
                }
                if (forecasts.U_Revision != null)
                {
                    udo.Forecasts.U_Revision = forecasts.U_Revision;
                }
                if (forecasts.U_Amount.HasValue)
                {
                    // The amount is converted to double for the bean. The date is copied only when
                    // it is not null.
                    udo.Forecasts.U_Amount = (double)forecasts.U_Amount.Value;
                }
                if (forecasts.U_Date != null)
                {
                    udo.Forecasts.U_Date = forecasts.U_Date;
                }
                UDFsToUdo(udo.Forecasts, forecasts);
            });

            // Extracted-document rows are handled last, with the same reuse-or-add step and
            // null-skipping.
            model.ScenarioExtractedDocuments.ForEach(scenarioExtractedDocuments =>
            {
                udo.ScenarioExtractedDocuments.SetCurrentLine(udo.ScenarioExtractedDocuments.Count - 1);
                if ((udo.ScenarioExtractedDocuments as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.ScenarioExtractedDocuments.Add();
                    udo.ScenarioExtractedDocuments.SetCurrentLine(udo.ScenarioExtractedDocuments.Count - 1);
                }
                if (scenarioExtractedDocuments.U_ItemCode != null)
                {
                    udo.ScenarioExtractedDocuments.U_ItemCode = scenarioExtractedDocuments.U_ItemCode;
                }
                if (scenarioExtractedDocuments.U_Revision != null)
                {
                    udo.ScenarioExtractedDocuments.U_Revision = scenarioExtractedDocuments.U_Revision;
                }
                if (scenarioExtractedDocuments.U_WhsCode != null)
                {
                    udo.ScenarioExtractedDocuments.U_WhsCode = scenarioExtractedDocuments.U_WhsCode;
                }
                if (scenarioExtractedDocuments.U_CardCode != null)
                {
                    udo.ScenarioExtractedDocuments.U_CardCode = scenarioExtractedDocuments.U_CardCode;
                }
                if (scenarioExtractedDocuments.U_Quantity.HasValue)
                {
                    // Quantity is converted explicitly to double, while the open quantity is
                    // assigned without a cast.
                    udo.ScenarioExtractedDocuments.U_Quantity = (double)scenarioExtractedDocuments.U_Quantity.Value;
                }
                if (scenarioExtractedDocuments.U_OpenQty.HasValue)
                {
                    udo.ScenarioExtractedDocuments.U_OpenQty = scenarioExtractedDocuments.U_OpenQty.Value;
                }
                if (scenarioExtractedDocuments.U_Date != null)
                {
                    udo.ScenarioExtractedDocuments.U_Date = scenarioExtractedDocuments.U_Date;
                }
                if (scenarioExtractedDocuments.U_DocumentType != null)
                {
                    udo.ScenarioExtractedDocuments.U_DocumentType = scenarioExtractedDocuments.U_DocumentType;
                }
                // DocEntry is checked for null and passed on as it is, while LineNum below is
                // unwrapped from a nullable.
                if (scenarioExtractedDocuments.U_DocEntry != null)
                {
                    udo.ScenarioExtractedDocuments.U_DocEntry = scenarioExtractedDocuments.U_DocEntry;
                }
                if (scenarioExtractedDocuments.U_LineNum.HasValue)
                {
                    udo.ScenarioExtractedDocuments.U_LineNum = scenarioExtractedDocuments.U_LineNum.Value;
                }
                // UDFs for extracted documents are copied last. After this, Serialize returns with
                // the bean filled, and nothing here saves it.
                UDFsToUdo(udo.ScenarioExtractedDocuments, scenarioExtractedDocuments);
            });
        }
    }
}
