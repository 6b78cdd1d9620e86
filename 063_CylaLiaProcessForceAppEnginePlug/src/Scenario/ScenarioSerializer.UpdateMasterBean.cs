/*
 * Copies a scenario model onto its UDO bean: after the base update, it walks the model's
 * warehouse, restriction, item, forecast and extracted-document rows and writes each one into the
 * matching child collection of the udo. Rows are matched by U_LineNum. Zero appends a new line or
 * reuses a blank last line; any other value must match an existing child row, or a
 * NotFoundException is thrown. Only non-null model values are written, so fields the model leaves
 * null keep what the bean already held. Every collection except warehouses first drops bean rows
 * the model no longer lists or that are unfilled, and each item also drives the shared vendor lead
 * time and internal lead time collections.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Scenario
{
    #region using

    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.MRP.Scenario;

    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;

    using System.Linq;

    #endregion using

    public partial class ScenarioSerializer : ProcessForceUdoBeanSerializer<Scenario, IScenario>
    {
        /// <summary>
        /// The collections are handled in a fixed order: warehouses, restrictions, items with their
        /// two lead time collections, forecasts, then extracted documents. Each model row ends with
        /// its user-defined fields copied onto the same bean row. An exception part way through
        /// leaves the rows already processed changed in udo, because nothing here restores them.
        /// </summary>
        protected override void UpdateMasterBean(Scenario model, IScenario udo)
        {
            base.UpdateMasterBean(model, udo);
            // The child list is read once and used only for line-number lookups. Warehouses get no
            // removal pass. A bean warehouse row whose U_LineNum no model warehouse names is left
            // exactly as it was, rather than deleted.
            var warehousesMasterBean = ((IAdvancedUDOChildBean)udo.Warehouses).IMasterBean.Childs;
            foreach (var warehouses in model.Warehouses)
            {
                IScenarioWhsInfo Warehouses = null;
                // A line number of zero marks a row the bean does not have yet. Example: with
                // three filled rows, the cursor moves to position 2; that row is filled, so Add
                // runs and the cursor moves to the new position 3. If the last row were blank, it
                // would be filled in instead of adding a second blank row.
                if (warehouses.U_LineNum == 0)
                {
                    udo.Warehouses.SetCurrentLine(udo.Warehouses.Count - 1);
                    if ((udo.Warehouses as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Warehouses.Add();
                        udo.Warehouses.SetCurrentLine(udo.Warehouses.Count - 1);
                    }

                    // The collection object itself is the row being written. Each assignment below
                    // lands on whatever line is current, so the cursor must not move between the
                    // SetCurrentLine calls above and the field writes.
                    Warehouses = udo.Warehouses;
                }
                else
                {
                    // A nonzero number must name a row the bean already holds. If two children
                    // share that number, FirstOrDefault picks the first one in list order.
                    var warehousesChildBean = warehousesMasterBean.FirstOrDefault(childBean => ((IScenarioWhsInfo)childBean).U_LineNum == warehouses.U_LineNum);
                    if (warehousesChildBean == null)
                    {
                        // The key passed to the exception is the full interface name plus
                        // ".U_LineNum", and the value is the missing number. Throwing here also
                        // skips every later collection.
                        throw new NotFoundException(typeof(IScenarioWhsInfo).FullName + "." + nameof(IScenarioWhsInfo.U_LineNum), $"{warehouses.U_LineNum}");
                    }

                    Warehouses = warehousesChildBean as IScenarioWhsInfo;
                }

                // Null means "no change", which makes this a partial update; a model cannot set a
                // field to null through this path. Example: with U_Demand null and U_Supply 5,
                // only U_Supply is overwritten on the row.
                if (warehouses.U_WhsCode != null)
                {
                    Warehouses.U_WhsCode = warehouses.U_WhsCode;
                }

                if (warehouses.U_Demand != null)
                {
                    Warehouses.U_Demand = warehouses.U_Demand.Value;
                }

                if (warehouses.U_Supply != null)
                {
                    Warehouses.U_Supply = warehouses.U_Supply.Value;
                }

                if (warehouses.U_BatchReleased != null)
                {
                    Warehouses.U_BatchReleased = warehouses.U_BatchReleased.Value;
                }

                if (warehouses.U_BatchNotAcc != null)
                {
                    Warehouses.U_BatchNotAcc = warehouses.U_BatchNotAcc.Value;
                }

                if (warehouses.U_BatchLocked != null)
                {
                    Warehouses.U_BatchLocked = warehouses.U_BatchLocked.Value;
                }

                if (warehouses.U_BatchExpDate != null)
                {
                    Warehouses.U_BatchExpDate = warehouses.U_BatchExpDate.Value;
                }

                if (warehouses.U_BatchExpFrom != null)
                {
                    Warehouses.U_BatchExpFrom = warehouses.U_BatchExpFrom.Value;
                }

                if (warehouses.U_BatchExpTo != null)
                {
                    Warehouses.U_BatchExpTo = warehouses.U_BatchExpTo.Value;
                }

                if (warehouses.U_InclInventory != null)
                {
                    Warehouses.U_InclInventory = warehouses.U_InclInventory.Value;
                }
                // User-defined fields are copied after the standard ones, onto the same row
                // object. The true argument is passed identically for every collection in this
                // method.
                UDFsToUdo(Warehouses, warehouses, true);
            }

            var restrictionsMasterBean = ((IAdvancedUDOChildBean)udo.Restrictions).IMasterBean.Childs;
            // A bean row is dropped when no model restriction carries its U_LineNum, or when the
            // row is unfilled, even if its number matches. Example: bean rows numbered 1, 2 and 3
            // against model rows numbered 2 and 0 leave only row 2. The ToList snapshot is taken
            // first, so removing entries does not change the sequence being enumerated.
            foreach (var childBean in restrictionsMasterBean.Where(childBean => !model.Restrictions.Any(restrictions => ((IScenarioRestrictions)childBean).U_LineNum == restrictions.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).ToList())
            {
                // Rows here are removed from the child list as objects. The lead time collections
                // below delete by position instead.
                restrictionsMasterBean.Remove(childBean);
            }

            foreach (var restrictions in model.Restrictions)
            {
                IScenarioRestrictions Restrictions = null;
                if (restrictions.U_LineNum == 0)
                {
                    udo.Restrictions.SetCurrentLine(udo.Restrictions.Count - 1);
                    if ((udo.Restrictions as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Restrictions.Add();
                        udo.Restrictions.SetCurrentLine(udo.Restrictions.Count - 1);
                    }

                    Restrictions = udo.Restrictions;
                }
                else
                {
                    // The lookup runs after the removal pass. That pass keeps every filled row
                    // whose number the model lists, so this throws only when a nonzero number
                    // matches no filled bean row from before the call.
                    var restrictionsChildBean = restrictionsMasterBean.FirstOrDefault(childBean => ((IScenarioRestrictions)childBean).U_LineNum == restrictions.U_LineNum);
                    if (restrictionsChildBean == null)
                    {
                        throw new NotFoundException(typeof(IScenarioRestrictions).FullName + "." + nameof(IScenarioRestrictions.U_LineNum), $"{restrictions.U_LineNum}");
                    }

                    Restrictions = restrictionsChildBean as IScenarioRestrictions;
                }

                // The same null-means-unchanged rule applies to every restriction field.
                if (restrictions.U_Code != null)
                {
                    Restrictions.U_Code = restrictions.U_Code;
                }

                if (restrictions.U_ObjectCode != null)
                {
                    Restrictions.U_ObjectCode = restrictions.U_ObjectCode;
                }

                if (restrictions.U_DocEntry != null)
                {
                    Restrictions.U_DocEntry = restrictions.U_DocEntry.Value;
                }

                if (restrictions.U_Selected != null)
                {
                    Restrictions.U_Selected = restrictions.U_Selected.Value;
                }

                if (restrictions.U_BpType != null)
                {
                    Restrictions.U_BpType = restrictions.U_BpType.Value;
                }
                UDFsToUdo(Restrictions, restrictions, true);
            }

            var itemsMasterBean = ((IAdvancedUDOChildBean)udo.Items).IMasterBean.Childs;
            // Items follow the restriction pattern: drop bean rows the model does not list or that
            // are unfilled, snapshotting before removal. The interface name is used as it stands.
            foreach (var childBean in itemsMasterBean.Where(childBean => !model.Items.Any(items => ((IScanarioItems)childBean).U_LineNum == items.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).ToList())
            {
                itemsMasterBean.Remove(childBean);
            }

            foreach (var items in model.Items)
            {
                IScanarioItems Items = null;
                // New item rows reuse a blank last line or append one, exactly as for warehouses.
                if (items.U_LineNum == 0)
                {
                    udo.Items.SetCurrentLine(udo.Items.Count - 1);
                    if ((udo.Items as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Items.Add();
                        udo.Items.SetCurrentLine(udo.Items.Count - 1);
                    }

                    Items = udo.Items;
                }
                else
                {
                    // An item line number that no remaining bean row carries aborts the whole
                    // update with NotFoundException.
                    var itemsChildBean = itemsMasterBean.FirstOrDefault(childBean => ((IScanarioItems)childBean).U_LineNum == items.U_LineNum);
                    if (itemsChildBean == null)
                    {
                        throw new NotFoundException(typeof(IScanarioItems).FullName + "." + nameof(IScanarioItems.U_LineNum), $"{items.U_LineNum}");
                    }

                    Items = itemsChildBean as IScanarioItems;
                }

                // Each field pair, such as U_CustLeadTime and U_LeadTime, is copied independently.
                // Setting one side of a pair in the model does not touch the other.
                if (items.U_ItemCode != null)
                {
                    Items.U_ItemCode = items.U_ItemCode;
                }

                if (items.U_Revision != null)
                {
                    Items.U_Revision = items.U_Revision;
                }

                if (items.U_Selected != null)
                {
                    Items.U_Selected = items.U_Selected.Value;
                }

                if (items.U_CustPrcrMethod != null)
                {
                    Items.U_CustPrcrMethod = items.U_CustPrcrMethod.Value;
                }

                if (items.U_ProcurementMethod != null)
                {
                    Items.U_ProcurementMethod = items.U_ProcurementMethod;
                }

                if (items.U_CustComponentWH != null)
                {
                    Items.U_CustComponentWH = items.U_CustComponentWH.Value;
                }

                if (items.U_ComponentWH != null)
                {
                    Items.U_ComponentWH = items.U_ComponentWH;
                }

                if (items.U_CustOrderMultiple != null)
                {
                    Items.U_CustOrderMultiple = items.U_CustOrderMultiple.Value;
                }

                // U_OrderMultiple, U_MinOrderQty and U_MaxOrderQty pass through an explicit double
                // conversion. The row stores the double nearest to the model value.
                if (items.U_OrderMultiple != null)
                {
                    Items.U_OrderMultiple = (double)items.U_OrderMultiple.Value;
                }

                if (items.U_CustMinOrderQty != null)
                {
                    Items.U_CustMinOrderQty = items.U_CustMinOrderQty.Value;
                }

                if (items.U_MinOrderQty != null)
                {
                    Items.U_MinOrderQty = (double)items.U_MinOrderQty.Value;
                }

                if (items.U_CustMaxOrderQty != null)
                {
                    Items.U_CustMaxOrderQty = items.U_CustMaxOrderQty.Value;
                }

                if (items.U_MaxOrderQty != null)
                {
                    Items.U_MaxOrderQty = (double)items.U_MaxOrderQty.Value;
                }

                if (items.U_CustLeadTime != null)
                {
                    Items.U_CustLeadTime = items.U_CustLeadTime.Value;
                }

                if (items.U_LeadTime != null)
                {
                    Items.U_LeadTime = items.U_LeadTime.Value;
                }

                if (items.U_CustILeadTime != null)
                {
                    Items.U_CustILeadTime = items.U_CustILeadTime.Value;
                }

                if (items.U_ILeadTime != null)
                {
                    Items.U_ILeadTime = items.U_ILeadTime;
                }

                if (items.U_CustILeadTimeScope != null)
                {
                    Items.U_CustILeadTimeScope = items.U_CustILeadTimeScope.Value;
                }

                if (items.U_ILeadTimeScope != null)
                {
                    Items.U_ILeadTimeScope = items.U_ILeadTimeScope;
                }

                if (items.U_VendorSelectionStrategy != null)
                {
                    Items.U_VendorSelectionStrategy = items.U_VendorSelectionStrategy.Value;
                }

                if (items.U_CustCardCode != null)
                {
                    Items.U_CustCardCode = items.U_CustCardCode.Value;
                }

                if (items.U_CardCode != null)
                {
                    Items.U_CardCode = items.U_CardCode;
                }

                if (items.U_CustOrderInterval != null)
                {
                    Items.U_CustOrderInterval = items.U_CustOrderInterval.Value;
                }

                if (items.U_OrderInterval != null)
                {
                    Items.U_OrderInterval = items.U_OrderInterval.Value;
                }
                // The item's own fields and user-defined fields are written before its lead time
                // rows are processed.
                UDFsToUdo(Items, items, true);
                // A null list is turned into an empty one, so this item keeps no vendor lead time
                // rows in the removal step below. Rows that no item in the model lists are
                // deleted rather than left as they were.
                if (items.ItemsVendorLeadTimes == null)
                {
                    items.ItemsVendorLeadTimes = new System.Collections.Generic.List<ScenarioItemsVendorLeadTimes>();
                }

                // This collection sits on udo itself, not under the current item row. Rows of
                // every item share it, and lookups below search across all of them.
                var itemsVendorLeadTimesMasterBean = ((IAdvancedUDOChildBean)udo.ItemsVendorLeadTimes).IMasterBean.Childs;
                // Positions are deleted from highest to lowest so that each deletion leaves the
                // positions still pending unchanged. Example: unlisted rows at positions 1 and 3
                // are deleted as 3, then 1. Deleting 1 first would shift the old row 3 to position
                // 2, and the second deletion would hit the wrong row. The check spans all model
                // items, so a row is kept if any item lists its number.
                foreach (var lineId in itemsVendorLeadTimesMasterBean.Where(childBean => !model.Items.Any(modelItems => modelItems.ItemsVendorLeadTimes != null && modelItems.ItemsVendorLeadTimes.Any(itemsVendorLeadTimes => ((IScenarioItemsVendorLeadTimes)childBean).U_LineNum == itemsVendorLeadTimes.U_LineNum)) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(childBean => childBean.GetCurrentLine()).OrderByDescending(o => o).ToList())
                {
                    // Rows are removed by position, taken from each child's GetCurrentLine, rather
                    // than by removing the child object.
                    udo.ItemsVendorLeadTimes.DelRowAtPos(lineId);
                }

                // New lead time rows for every item are appended at the end of the one shared
                // collection.
                items.ItemsVendorLeadTimes.ForEach(itemsVendorLeadTimes =>
                {
                    IScenarioItemsVendorLeadTimes ItemsVendorLeadTimes = null;
                    // A line number of zero appends a row or reuses a blank last row; the row
                    // added stays current for the writes below.
                    if (itemsVendorLeadTimes.U_LineNum == 0)
                    {
                        udo.ItemsVendorLeadTimes.SetCurrentLine(udo.ItemsVendorLeadTimes.Count - 1);
                        if ((udo.ItemsVendorLeadTimes as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.ItemsVendorLeadTimes.Add();
                            udo.ItemsVendorLeadTimes.SetCurrentLine(udo.ItemsVendorLeadTimes.Count - 1);
                        }

                        ItemsVendorLeadTimes = udo.ItemsVendorLeadTimes;
                    }
                    else
                    {
                        // Because the collection is shared, a line number listed under one item
                        // can match a row created through another item.
                        var itemsVendorLeadTimesChildBean = itemsVendorLeadTimesMasterBean.FirstOrDefault(childBean => ((IScenarioItemsVendorLeadTimes)childBean).U_LineNum == itemsVendorLeadTimes.U_LineNum);
                        if (itemsVendorLeadTimesChildBean == null)
                        {
                            // Unlike the other collections, the exception key uses the short
                            // interface name.
                            throw new NotFoundException(nameof(IScenarioItemsVendorLeadTimes) + "." + nameof(IScenarioItemsVendorLeadTimes.U_LineNum), $"{itemsVendorLeadTimes.U_LineNum}");
                        }

                        ItemsVendorLeadTimes = itemsVendorLeadTimesChildBean as IScenarioItemsVendorLeadTimes;
                    }

                    // Only vendor and lead time are copied, each skipped when null.
                    if (itemsVendorLeadTimes.U_Vendor != null)
                    {
                        ItemsVendorLeadTimes.U_Vendor = itemsVendorLeadTimes.U_Vendor.Value;
                    }

                    if (itemsVendorLeadTimes.U_LeadTime != null)
                    {
                        ItemsVendorLeadTimes.U_LeadTime = itemsVendorLeadTimes.U_LeadTime.Value;
                    }
                    UDFsToUdo(ItemsVendorLeadTimes, itemsVendorLeadTimes, true);
                });
                // As with vendor lead times, a null list becomes empty, so this item keeps no
                // internal lead time rows; rows that no item lists are removed.
                if (items.ItemsVendorInternalLeadTimes == null)
                {
                    items.ItemsVendorInternalLeadTimes = new System.Collections.Generic.List<ScenarioItemsInternalVendorLeadTimes>();
                }

                var itemsVendorInternalLeadTimesMasterBean = ((IAdvancedUDOChildBean)udo.ItemsVendorInternalLeadTimes).IMasterBean.Childs;
                // This pass runs once per model item. With three items, the whole internal lead
                // time collection is checked three times, and a row survives each pass as long as
                // any item lists its number.
                foreach (var lineId in itemsVendorInternalLeadTimesMasterBean.Where(childBean => !model.Items.Any(modelItems => modelItems.ItemsVendorInternalLeadTimes != null && modelItems.ItemsVendorInternalLeadTimes.Any(itemsVendorInternalLeadTimes => ((IScenarioItemsInternalVendorLeadTimes)childBean).U_LineNum == itemsVendorInternalLeadTimes.U_LineNum)) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(childBean => childBean.GetCurrentLine()).OrderByDescending(o => o).ToList())
                {
                    udo.ItemsVendorInternalLeadTimes.DelRowAtPos(lineId);
                }

                // Internal lead time rows are added or updated in model order, in the one
                // collection udo holds.
                items.ItemsVendorInternalLeadTimes.ForEach(itemsVendorInternalLeadTimes =>
                {
                    IScenarioItemsInternalVendorLeadTimes ItemsVendorInternalLeadTimes = null;
                    if (itemsVendorInternalLeadTimes.U_LineNum == 0)
                    {
                        udo.ItemsVendorInternalLeadTimes.SetCurrentLine(udo.ItemsVendorInternalLeadTimes.Count - 1);
                        if ((udo.ItemsVendorInternalLeadTimes as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.ItemsVendorInternalLeadTimes.Add();
                            udo.ItemsVendorInternalLeadTimes.SetCurrentLine(udo.ItemsVendorInternalLeadTimes.Count - 1);
                        }

                        ItemsVendorInternalLeadTimes = udo.ItemsVendorInternalLeadTimes;
                    }
                    else
                    {
                        // A missing nonzero number throws here, after earlier items and their lead
                        // times are already written.
                        var itemsVendorInternalLeadTimesChildBean = itemsVendorInternalLeadTimesMasterBean.FirstOrDefault(childBean => ((IScenarioItemsInternalVendorLeadTimes)childBean).U_LineNum == itemsVendorInternalLeadTimes.U_LineNum);
                        if (itemsVendorInternalLeadTimesChildBean == null)
                        {
                            throw new NotFoundException(nameof(IScenarioItemsInternalVendorLeadTimes) + "." + nameof(IScenarioItemsInternalVendorLeadTimes.U_LineNum), $"{itemsVendorInternalLeadTimes.U_LineNum}");
                        }

                        ItemsVendorInternalLeadTimes = itemsVendorInternalLeadTimesChildBean as IScenarioItemsInternalVendorLeadTimes;
                    }

                    // U_LeadTime and U_LeadTimeScope are assigned without .Value, while the two
                    // date bounds unwrap theirs. Each is still written only when non-null.
                    if (itemsVendorInternalLeadTimes.U_EffectiveFrom != null)
                    {
                        ItemsVendorInternalLeadTimes.U_EffectiveFrom = itemsVendorInternalLeadTimes.U_EffectiveFrom.Value;
                    }

                    if (itemsVendorInternalLeadTimes.U_LeadTime != null)
                    {
                        ItemsVendorInternalLeadTimes.U_LeadTime = itemsVendorInternalLeadTimes.U_LeadTime;
                    }

                    if (itemsVendorInternalLeadTimes.U_LeadTimeScope != null)
                    {
                        ItemsVendorInternalLeadTimes.U_LeadTimeScope = itemsVendorInternalLeadTimes.U_LeadTimeScope;
                    }

                    if (itemsVendorInternalLeadTimes.U_EffectiveTo != null)
                    {
                        ItemsVendorInternalLeadTimes.U_EffectiveTo = itemsVendorInternalLeadTimes.U_EffectiveTo.Value;
                    }
                    UDFsToUdo(ItemsVendorInternalLeadTimes, itemsVendorInternalLeadTimes, true);
                });
            }

            var forecastsMasterBean = ((IAdvancedUDOChildBean)udo.Forecasts).IMasterBean.Childs;
            // Forecasts use the same removal rule: unlisted or unfilled rows go, and a snapshot is
            // taken before removing.
            foreach (var childBean in forecastsMasterBean.Where(childBean => !model.Forecasts.Any(forecasts => ((IScenarioForecast)childBean).U_LineNum == forecasts.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).ToList())
            {
                forecastsMasterBean.Remove(childBean);
            }

            foreach (var forecasts in model.Forecasts)
            {
                IScenarioForecast Forecasts = null;
                // New forecast rows reuse a blank last line or append one.
                if (forecasts.U_LineNum == 0)
                {
                    udo.Forecasts.SetCurrentLine(udo.Forecasts.Count - 1);
                    if ((udo.Forecasts as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Forecasts.Add();
                        udo.Forecasts.SetCurrentLine(udo.Forecasts.Count - 1);
                    }

                    Forecasts = udo.Forecasts;
                }
                else
                {
                    // Existing forecasts are matched on U_LineNum; a number with no remaining row
                    // throws.
                    var forecastsChildBean = forecastsMasterBean.FirstOrDefault(childBean => ((IScenarioForecast)childBean).U_LineNum == forecasts.U_LineNum);
                    if (forecastsChildBean == null)
                    {
                        throw new NotFoundException(typeof(IScenarioForecast).FullName + "." + nameof(IScenarioForecast.U_LineNum), $"{forecasts.U_LineNum}");
                    }

                    Forecasts = forecastsChildBean as IScenarioForecast;
                }

                // The forecast code and the selection flag are each overwritten only when the
                // model supplies them.
                if (forecasts.U_ForecastCode != null)
                {
                    Forecasts.U_ForecastCode = forecasts.U_ForecastCode;
                }

                if (forecasts.U_Selected != null)
                {
                    Forecasts.U_Selected = forecasts.U_Selected.Value;
                }
                UDFsToUdo(Forecasts, forecasts, true);
            }

            var scenarioExtractedDocumentsMasterBean = ((IAdvancedUDOChildBean)udo.ScenarioExtractedDocuments).IMasterBean.Childs;
            // Extracted-document rows are pruned by the same rule, as the last collection in the
            // method.
            foreach (var childBean in scenarioExtractedDocumentsMasterBean.Where(childBean => !model.ScenarioExtractedDocuments.Any(scenarioExtractedDocuments => ((IScenarioExtractedDocuments)childBean).U_LineNum == scenarioExtractedDocuments.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).ToList())
            {
                scenarioExtractedDocumentsMasterBean.Remove(childBean);
            }

            foreach (var scenarioExtractedDocuments in model.ScenarioExtractedDocuments)
            {
                IScenarioExtractedDocuments ScenarioExtractedDocuments = null;
                // A line number of zero appends or reuses a blank last row.
                if (scenarioExtractedDocuments.U_LineNum == 0)
                {
                    udo.ScenarioExtractedDocuments.SetCurrentLine(udo.ScenarioExtractedDocuments.Count - 1);
                    if ((udo.ScenarioExtractedDocuments as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.ScenarioExtractedDocuments.Add();
                        udo.ScenarioExtractedDocuments.SetCurrentLine(udo.ScenarioExtractedDocuments.Count - 1);
                    }

                    ScenarioExtractedDocuments = udo.ScenarioExtractedDocuments;
                }
                else
                {
                    // Nonzero numbers must match a remaining row, or a NotFoundException names the
                    // interface and the missing number.
                    var scenarioExtractedDocumentsChildBean = scenarioExtractedDocumentsMasterBean.FirstOrDefault(childBean => ((IScenarioExtractedDocuments)childBean).U_LineNum == scenarioExtractedDocuments.U_LineNum);
                    if (scenarioExtractedDocumentsChildBean == null)
                    {
                        throw new NotFoundException(typeof(IScenarioExtractedDocuments).FullName + "." + nameof(IScenarioExtractedDocuments.U_LineNum), $"{scenarioExtractedDocuments.U_LineNum}");
                    }

                    ScenarioExtractedDocuments = scenarioExtractedDocumentsChildBean as IScenarioExtractedDocuments;
                }

                // The document type is assigned directly, while the extract flags below unwrap
                // their values. Every one of them is written only when non-null.
                if (scenarioExtractedDocuments.U_DocType != null)
                {
                    ScenarioExtractedDocuments.U_DocType = scenarioExtractedDocuments.U_DocType;
                }

                if (scenarioExtractedDocuments.U_ExtractProject != null)
                {
                    ScenarioExtractedDocuments.U_ExtractProject = scenarioExtractedDocuments.U_ExtractProject.Value;
                }

                if (scenarioExtractedDocuments.U_ExtractClassification != null)
                {
                    ScenarioExtractedDocuments.U_ExtractClassification = scenarioExtractedDocuments.U_ExtractClassification.Value;
                }

                if (scenarioExtractedDocuments.U_ExtractOcrCode != null)
                {
                    ScenarioExtractedDocuments.U_ExtractOcrCode = scenarioExtractedDocuments.U_ExtractOcrCode.Value;
                }

                if (scenarioExtractedDocuments.U_ExtractOcrCode2 != null)
                {
                    ScenarioExtractedDocuments.U_ExtractOcrCode2 = scenarioExtractedDocuments.U_ExtractOcrCode2.Value;
                }

                if (scenarioExtractedDocuments.U_ExtractOcrCode3 != null)
                {
                    ScenarioExtractedDocuments.U_ExtractOcrCode3 = scenarioExtractedDocuments.U_ExtractOcrCode3.Value;
                }

                if (scenarioExtractedDocuments.U_ExtractOcrCode4 != null)
                {
                    ScenarioExtractedDocuments.U_ExtractOcrCode4 = scenarioExtractedDocuments.U_ExtractOcrCode4.Value;
                }

                if (scenarioExtractedDocuments.U_ExtractOcrCode5 != null)
                {
                    ScenarioExtractedDocuments.U_ExtractOcrCode5 = scenarioExtractedDocuments.U_ExtractOcrCode5.Value;
                }
                // This is the final write of the method. Once the loop ends, udo holds every
                // change, and the method returns nothing.
                UDFsToUdo(ScenarioExtractedDocuments, scenarioExtractedDocuments, true);
            }
        }
    }
}
