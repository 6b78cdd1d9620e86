/*
 * Copies a Scenario UDO's child tables into the plugin's Scenario model, then trims the UDO's own
 * child tables to match. For each of the five row collections (warehouses, restrictions, items,
 * forecasts, extracted documents), only rows whose IsRowFilled is true are taken and passed
 * through the Second extension keyed on U_LineNum. Each resulting row becomes a new model row with
 * its fields copied and its UDFs copied through UDFsToModel. Item rows also collect their vendor
 * and internal vendor lead-time rows from the UDO's flat lists, matched by item code and revision.
 * After copying, each of the five UDO collections is rebuilt from its filled rows whose U_LineNum
 * appears in the matching model collection, so the call changes the UDO as well as the model.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Scenario
{
    public partial class ScenarioSerializer
        : ProcessForceUdoBeanSerializer<Models.Models.Scenario.Scenario, IScenario>
    {
        /// <summary>
        /// The model's child collections must exist on entry, because rows are appended with Add
        /// and, for four of the five tables, their current U_LineNum values are read before
        /// copying. Rows already in the model are not cleared, so the pruning at the end also
        /// counts them.
        /// </summary>
        protected override void FromUDO(IScenario udo, Models.Models.Scenario.Scenario model)
        {
            // ToList takes a snapshot of the filled rows before udo.Warehouses is replaced in the
            // block at the end.
            var udoWarehousesList = udo.Warehouses.Where(
                udoWarehouses => (udoWarehouses as IAdvancedUDOChildBean).IsRowFilled()
                ).ToList();
            // Warehouses pass null to Second instead of the model's existing line numbers; the
            // other four tables pass that list. The key selector is U_LineNum in every case.
            udoWarehousesList.Second(null, (udoWarehouses) => udoWarehouses.U_LineNum).ForEach(
                 (udoWarehouses) =>
                 {
                     var warehouses = new ScenarioWhsInfo();
                     // The new row is added before its fields are set. It is the same object, so
                     // the later assignments show in model.Warehouses.
                     model.Warehouses.Add(warehouses);
                     warehouses.U_WhsCode = udoWarehouses.U_WhsCode;
                     warehouses.U_WhsName = udoWarehouses.U_WhsName;
                     warehouses.U_MrpArea = udoWarehouses.U_MrpArea;
                     warehouses.U_DefaultWip = udoWarehouses.U_DefaultWip;
                     warehouses.U_ScanningReceipt = udoWarehouses.U_ScanningReceipt;
                     warehouses.U_ScanningIssue = udoWarehouses.U_ScanningIssue;
                     warehouses.U_LineNum = udoWarehouses.U_LineNum;
                     // UDFsToModel runs after the fixed fields and copies the UDO row's
                     // user-defined fields onto the model row. The same step closes every row
                     // mapping below.
                     UDFsToModel(udoWarehouses, warehouses);
                 });

            var udoRestrictionsList = udo.Restrictions.Where(
                udoRestrictions => (udoRestrictions as IAdvancedUDOChildBean).IsRowFilled()
                ).ToList();
            // The model's current restriction line numbers are materialised with ToList before the
            // loop starts, so rows added inside ForEach are not part of that list.
            udoRestrictionsList.Second(model.Restrictions.Select(i => i.U_LineNum).ToList(), (udoRestrictions) => udoRestrictions.U_LineNum).ForEach(
                 (udoRestrictions) =>
                 {
                     var restrictions = new ScenarioRestrictions();
                     model.Restrictions.Add(restrictions);

                     restrictions.U_Code = udoRestrictions.U_Code;
                     restrictions.U_ObjectCode = udoRestrictions.U_ObjectCode;
                     restrictions.U_DocEntry = udoRestrictions.U_DocEntry;
                     restrictions.U_Selected = udoRestrictions.U_Selected;
                     restrictions.U_BpType = udoRestrictions.U_BpType;
                     restrictions.U_LineNum = udoRestrictions.U_LineNum;
                     UDFsToModel(udoRestrictions, restrictions);
                 });
            var udoItemsList = udo.Items.Where(
                udoItems => (udoItems as IAdvancedUDOChildBean).IsRowFilled()
                ).ToList();
            // Same pattern as restrictions. ScanarioItems is the model type for item rows, spelled
            // as it stands.
            udoItemsList.Second(model.Items.Select(i => i.U_LineNum).ToList(), (udoItems) => udoItems.U_LineNum).ForEach(
                 (udoItems) =>
                 {
                     var items = new ScanarioItems();
                     model.Items.Add(items);

                     items.U_ItemCode = udoItems.U_ItemCode;
                     items.U_Revision = udoItems.U_Revision;
                     items.U_Selected = udoItems.U_Selected;
                     items.U_CustPrcrMethod = udoItems.U_CustPrcrMethod;
                     items.U_ProcurementMethod = udoItems.U_ProcurementMethod;
                     items.U_CustComponentWH = udoItems.U_CustComponentWH;
                     items.U_ComponentWH = udoItems.U_ComponentWH;
                     items.U_CustOrderMultiple = udoItems.U_CustOrderMultiple;
                     items.U_OrderMultiple = udoItems.U_OrderMultiple;
                     items.U_CustMinOrderQty = udoItems.U_CustMinOrderQty;
                     items.U_MinOrderQty = udoItems.U_MinOrderQty;
                     items.U_CustMaxOrderQty = udoItems.U_CustMaxOrderQty;
                     items.U_MaxOrderQty = udoItems.U_MaxOrderQty;
                     items.U_CustLeadTime = udoItems.U_CustLeadTime;
                     items.U_LeadTime = udoItems.U_LeadTime;
                     items.U_CustILeadTime = udoItems.U_CustILeadTime;
                     items.U_ILeadTime = udoItems.U_ILeadTime;
                     items.U_CustILeadTimeScope = udoItems.U_CustILeadTimeScope;
                     items.U_ILeadTimeScope = udoItems.U_ILeadTimeScope;
                     items.U_VendorSelectionStrategy = udoItems.U_VendorSelectionStrategy;
                     items.U_CustCardCode = udoItems.U_CustCardCode;
                     items.U_CardCode = udoItems.U_CardCode;
                     items.U_CustOrderInterval = udoItems.U_CustOrderInterval;
                     items.U_OrderInterval = udoItems.U_OrderInterval;
                     items.U_LineNum = udoItems.U_LineNum;
                     UDFsToModel(udoItems, items);
                     // A fresh list is assigned to each item, replacing whatever the new
                     // ScanarioItems instance held.
                     items.ItemsVendorLeadTimes = new List<ScenarioItemsVendorLeadTimes>();
                     // Lead-time rows sit in a flat collection on the header, not under the item.
                     // A row belongs to this item only when both U_ItemCode and U_Revision are
                     // equal and the row is filled. For example, for item A revision 01, lead-time
                     // rows for A/01 are copied, while rows for A/02 or B/01 are skipped. Two item
                     // rows with the same code and revision would each get their own copy of the
                     // same lead-time rows. These rows do not go through Second.
                     udo.ItemsVendorLeadTimes.Where(udoItemsVendorLeadTimes => udoItems.U_ItemCode == udoItemsVendorLeadTimes.U_ItemCode && udoItems.U_Revision == udoItemsVendorLeadTimes.U_Revision && (udoItemsVendorLeadTimes as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(
                        (udoItemsVendorLeadTimes) =>
                        {
                            var itemsVendorLeadTimes = new ScenarioItemsVendorLeadTimes();
                            items.ItemsVendorLeadTimes.Add(itemsVendorLeadTimes);

                            itemsVendorLeadTimes.U_Priority = udoItemsVendorLeadTimes.U_Priority;
                            itemsVendorLeadTimes.U_CardCode = udoItemsVendorLeadTimes.U_CardCode;
                            itemsVendorLeadTimes.U_CustomRule = udoItemsVendorLeadTimes.U_CustomRule;
                            itemsVendorLeadTimes.U_TrnspCode = udoItemsVendorLeadTimes.U_TrnspCode;
                            itemsVendorLeadTimes.U_Address = udoItemsVendorLeadTimes.U_Address;
                            itemsVendorLeadTimes.U_Active = udoItemsVendorLeadTimes.U_Active;
                            itemsVendorLeadTimes.U_Add = udoItemsVendorLeadTimes.U_Add;
                            itemsVendorLeadTimes.U_LeadTime = udoItemsVendorLeadTimes.U_LeadTime;
                            itemsVendorLeadTimes.U_LineNum = udoItemsVendorLeadTimes.U_LineNum;
                            UDFsToModel(udoItemsVendorLeadTimes, itemsVendorLeadTimes);
                        });
                     // Internal lead times get their own fresh list per item, filled below by the
                     // same code-and-revision rule.
                     items.ItemsVendorInternalLeadTimes = new List<ScenarioItemsInternalVendorLeadTimes>();
                     // The filter compares U_ItemCode and U_Revision with plain equality, so a
                     // null revision on both sides counts as a match.
                     udo.ItemsVendorInternalLeadTimes.Where(udoItemsVendorInternalLeadTimes => udoItems.U_ItemCode == udoItemsVendorInternalLeadTimes.U_ItemCode && udoItems.U_Revision == udoItemsVendorInternalLeadTimes.U_Revision && (udoItemsVendorInternalLeadTimes as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(
                        (udoItemsVendorInternalLeadTimes) =>
                        {
                            var itemsVendorInternalLeadTimes = new ScenarioItemsInternalVendorLeadTimes();
                            items.ItemsVendorInternalLeadTimes.Add(itemsVendorInternalLeadTimes);

                            itemsVendorInternalLeadTimes.U_CardCode = udoItemsVendorInternalLeadTimes.U_CardCode;
                            itemsVendorInternalLeadTimes.U_Address = udoItemsVendorInternalLeadTimes.U_Address;
                            itemsVendorInternalLeadTimes.U_CustILeadTime = udoItemsVendorInternalLeadTimes.U_CustILeadTime;
                            itemsVendorInternalLeadTimes.U_ILeadTime = udoItemsVendorInternalLeadTimes.U_ILeadTime;
                            itemsVendorInternalLeadTimes.U_LineNum = udoItemsVendorInternalLeadTimes.U_LineNum;
                            UDFsToModel(udoItemsVendorInternalLeadTimes, itemsVendorInternalLeadTimes);
                        });
                 });
            var udoForecastsList = udo.Forecasts.Where(
                udoForecasts => (udoForecasts as IAdvancedUDOChildBean).IsRowFilled()
                ).ToList();
            // Forecast rows carry only the forecast code, the selection flag and the line number,
            // plus UDFs.
            udoForecastsList.Second(model.Forecasts.Select(i => i.U_LineNum).ToList(), (udoForecasts) => udoForecasts.U_LineNum).ForEach(
                 (udoForecasts) =>
                 {
                     var forecasts = new ScenarioForecast();
                     model.Forecasts.Add(forecasts);

                     forecasts.U_ForecastCode = udoForecasts.U_ForecastCode;
                     forecasts.U_Selected = udoForecasts.U_Selected;
                     forecasts.U_LineNum = udoForecasts.U_LineNum;
                     UDFsToModel(udoForecasts, forecasts);
                 });
            var udoScenarioExtractedDocumentsList = udo.ScenarioExtractedDocuments.Where(
                udoScenarioExtractedDocuments => (udoScenarioExtractedDocuments as IAdvancedUDOChildBean).IsRowFilled()
                ).ToList();
            // Extracted-document rows copy the document type, project, classification and the five
            // U_ExtractOcrCode fields.
            udoScenarioExtractedDocumentsList.Second(model.ScenarioExtractedDocuments.Select(i => i.U_LineNum).ToList(), (udoScenarioExtractedDocuments) => udoScenarioExtractedDocuments.U_LineNum).ForEach(
                 (udoScenarioExtractedDocuments) =>
                 {
                     var scenarioExtractedDocuments = new ScenarioExtractedDocuments();
                     model.ScenarioExtractedDocuments.Add(scenarioExtractedDocuments);

                     scenarioExtractedDocuments.U_DocType = udoScenarioExtractedDocuments.U_DocType;
                     scenarioExtractedDocuments.U_ExtractProject = udoScenarioExtractedDocuments.U_ExtractProject;
                     scenarioExtractedDocuments.U_ExtractClassification = udoScenarioExtractedDocuments.U_ExtractClassification;
                     scenarioExtractedDocuments.U_ExtractOcrCode = udoScenarioExtractedDocuments.U_ExtractOcrCode;
                     scenarioExtractedDocuments.U_ExtractOcrCode2 = udoScenarioExtractedDocuments.U_ExtractOcrCode2;
                     scenarioExtractedDocuments.U_ExtractOcrCode3 = udoScenarioExtractedDocuments.U_ExtractOcrCode3;
                     scenarioExtractedDocuments.U_ExtractOcrCode4 = udoScenarioExtractedDocuments.U_ExtractOcrCode4;
                     scenarioExtractedDocuments.U_ExtractOcrCode5 = udoScenarioExtractedDocuments.U_ExtractOcrCode5;
                     scenarioExtractedDocuments.U_LineNum = udoScenarioExtractedDocuments.U_LineNum;
                     UDFsToModel(udoScenarioExtractedDocuments, scenarioExtractedDocuments);
                 });
            #region Remove usunietych elementów w stosunku do UDO
            // The new list holds the current child beans, so RemoveAll can work on it without
            // changing udo.Warehouses while it is being read.
            var warehousesMasterBean = new List<IUDOChildBean>(udo.Warehouses);
            // A bean is dropped when no model warehouse has its U_LineNum, or when it is not
            // filled. For example, UDO rows with line numbers 1, 2 and 3, where row 2 is empty and
            // the model holds 1 and 3, leave beans 1 and 3.
            warehousesMasterBean.RemoveAll(childBean => !model.Warehouses.Any(warehouses => ((IUDOChildBean)childBean as IScenarioWhsInfo).U_LineNum == warehouses.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            // CloneNewReCalculatePosition is called on the old collection with the kept beans, and
            // its result replaces udo.Warehouses. Each table below repeats this step.
            udo.Warehouses = udo.Warehouses.CloneNewReCalculatePosition(warehousesMasterBean);
            var restrictionsMasterBean = new List<IUDOChildBean>(udo.Restrictions);
            // Matching uses U_LineNum only, so a model row that existed before this call and has a
            // matching number also keeps the UDO row.
            restrictionsMasterBean.RemoveAll(childBean => !model.Restrictions.Any(restrictions => ((IUDOChildBean)childBean as IScenarioRestrictions).U_LineNum == restrictions.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            udo.Restrictions = udo.Restrictions.CloneNewReCalculatePosition(restrictionsMasterBean);
            var itemsMasterBean = new List<IUDOChildBean>(udo.Items);
            // The item match is by line number alone. Item code and revision do not take part
            // here.
            itemsMasterBean.RemoveAll(childBean => !model.Items.Any(items => ((IUDOChildBean)childBean as IScanarioItems).U_LineNum == items.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            // ItemsVendorLeadTimes and ItemsVendorInternalLeadTimes are not rebuilt in this block;
            // only the five top-level tables are.
            udo.Items = udo.Items.CloneNewReCalculatePosition(itemsMasterBean);
            var forecastsMasterBean = new List<IUDOChildBean>(udo.Forecasts);
            // Forecast beans are kept only when filled and when their line number appears in
            // model.Forecasts.
            forecastsMasterBean.RemoveAll(childBean => !model.Forecasts.Any(forecasts => ((IUDOChildBean)childBean as IScenarioForecast).U_LineNum == forecasts.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            udo.Forecasts = udo.Forecasts.CloneNewReCalculatePosition(forecastsMasterBean);
            var scenarioExtractedDocumentsMasterBean = new List<IUDOChildBean>(udo.ScenarioExtractedDocuments);
            // Extracted-document beans follow the same rule: filled, and sharing a U_LineNum with
            // some model row.
            scenarioExtractedDocumentsMasterBean.RemoveAll(childBean => !model.ScenarioExtractedDocuments.Any(scenarioExtractedDocuments => ((IUDOChildBean)childBean as IScenarioExtractedDocuments).U_LineNum == scenarioExtractedDocuments.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            // This is the last replacement. After it, every one of the five UDO tables holds only
            // the rows that survived the pruning.
            udo.ScenarioExtractedDocuments = udo.ScenarioExtractedDocuments.CloneNewReCalculatePosition(scenarioExtractedDocumentsMasterBean);
            #endregion

        }
    }
}
