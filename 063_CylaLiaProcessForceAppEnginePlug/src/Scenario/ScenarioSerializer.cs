/*
 * Builds a Scenario model from an IScenario UDO in a single pass: the header fields first, then
 * each child table in turn. Header values are copied as they are, or cast to the model's nullable
 * enums. Each child collection is filtered with IsRowFilled, and every kept row becomes a new
 * model object in a fresh list. Each model object then has its user-defined fields copied by
 * UDFsToModel. Vendor lead-time and internal lead-time rows are held flat on the header UDO and
 * are attached under each Items row whose item code and revision match.
 */
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Scenario
{
    public partial class ScenarioSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario.Scenario, IScenario>
    {
        /// <summary>
        /// Returns a new model on every call and keeps no state between calls. The udo argument and
        /// each of its child collections are dereferenced directly, so none of them may be null.
        /// </summary>
        public override CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario.Scenario ToModel(IScenario udo)
        {
            // The model is filled field by field below and returned only at the end, so callers
            // never see a partly built model.
            var model = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario.Scenario();

   // Key fields come first and are copied unchanged; the same goes for dates, times, strings and
   // numbers further down.
   model.Code = udo.Code;
    model.Name = udo.Name;
    model.U_StartDate= udo.U_StartDate;
    model.U_EndDate= udo.U_EndDate;
    // An explicit enum cast keeps the underlying numeric value and does not check that it names a
    // defined member. The source and model enum types must therefore keep matching numbers, or the
    // model silently carries an undefined value.
    model.U_Period= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MRPPeriod?)(udo.U_Period);
    // Every YesNoType field below goes through the same numeric cast, so a source value outside
    // the model enum's members passes through unchanged.
    model.U_IncludeRevision= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_IncludeRevision);
    model.U_ConsHolidaysProd= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ConsHolidaysProd);
    model.U_ConsHolidaysPur= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ConsHolidaysPur);
    model.U_SalesQuotation= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_SalesQuotation);
    model.U_SalesOrder= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_SalesOrder);
    model.U_SAgreements= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_SAgreements);
    model.U_InvTrReq= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_InvTrReq);
    model.U_UseInternalLeadTime= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_UseInternalLeadTime);
    model.U_RecSales= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_RecSales);
    model.U_Forecast= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Forecast);
    model.U_ReserveInvoice= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ReserveInvoice);
    model.U_ManOrdr= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ManOrdr);
    model.U_PurQuot= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_PurQuot);
    model.U_PurReq= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_PurReq);
    model.U_PurOrder= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_PurOrder);
    model.U_PAgreements= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_PAgreements);
    model.U_RecPur= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_RecPur);
    model.U_ReSalsQuot= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ReSalsQuot);
    model.U_ReSalsOrdr= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ReSalsOrdr);
    model.U_ReSAgreements= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ReSAgreements);
    model.U_ReInvTrReq= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ReInvTrReq);
    model.U_ReInvTrReqPlnStock= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ReInvTrReqPlnStock);
    model.U_ReRecSales= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ReRecSales);
    model.U_ReForecast= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ReForecast);
    model.U_ReResrvInv= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ReResrvInv);
    model.U_ReManOrdr= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ReManOrdr);
    model.U_RePurQuot= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_RePurQuot);
    model.U_RePurReq= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_RePurReq);
    model.U_RePurOrder= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_RePurOrder);
    model.U_RePAgreements= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_RePAgreements);
    model.U_ReRecPur= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ReRecPur);
    model.U_ReItems= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ReItems);
    // MRPMode, MRPSortBy, MRPRecomendationInventoryLevel and MRPConsumtionMethod follow the same
    // cast rule as YesNoType, each into its own nullable model enum.
    model.U_MRPMode= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MRPMode?)(udo.U_MRPMode);
    model.U_BatchReleased= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_BatchReleased);
    model.U_BatchNotAcc= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_BatchNotAcc);
    model.U_BatchLocked= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_BatchLocked);
    model.U_BatchExpDate= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_BatchExpDate);
    // The batch expiry range bounds are copied as they are; nothing here checks that the start
    // comes before the end or that U_BatchExpDate is set.
    model.U_BatchExpFrom= udo.U_BatchExpFrom;
    model.U_BatchExpTo= udo.U_BatchExpTo;
    model.U_LastExecutedDate= udo.U_LastExecutedDate;
    model.U_LastExecutedTime= udo.U_LastExecutedTime;
    model.U_PeriodLength= udo.U_PeriodLength;
    model.U_IgnoreCumulativeLT= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_IgnoreCumulativeLT);
    model.U_LeadTimeForMakeItems= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_LeadTimeForMakeItems);
    model.U_SortBy= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MRPSortBy?)(udo.U_SortBy);
    // Unlike the other enum fields, this target is the non-nullable MRPStatus, so the model always
    // holds some status value. If the source property were nullable and null, this explicit
    // conversion would throw InvalidOperationException.
    model.U_Status= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MRPStatus)(udo.U_Status);
    model.U_DispItmNoReq= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_DispItmNoReq);
    model.U_DispSelctItemOnly= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_DispSelctItemOnly);
    model.U_DispRcmBeyondEndDate= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_DispRcmBeyondEndDate);
    model.U_Simulation= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Simulation);
    // Planner levels, owner and branch id are copied unchanged and are not looked up or validated
    // here.
    model.U_Planner1Level= udo.U_Planner1Level;
    model.U_Planner2Level= udo.U_Planner2Level;
    model.U_ScenarioOwner= udo.U_ScenarioOwner;
    model.U_ExclOnItems= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ExclOnItems);
    model.U_BPLId= udo.U_BPLId;
    model.U_ReInvLvl= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MRPRecomendationInventoryLevel?)(udo.U_ReInvLvl);
    model.U_AllItems= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_AllItems);
    model.U_IncHisData= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_IncHisData);
    model.U_ReservationProps= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ReservationProps);
    model.U_RcmDefWhse= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_RcmDefWhse);
    model.U_RcmPO= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_RcmPO);
    model.U_RcmMOR= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_RcmMOR);
    model.U_RcmConsumeMtd= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MRPConsumtionMethod?)(udo.U_RcmConsumeMtd);
    // The day counts before and after the recommendation date are copied unchanged, with no range
    // check, so negative or zero values pass through.
    model.U_RcmDaysBack= udo.U_RcmDaysBack;
    model.U_RcmDaysFwrd= udo.U_RcmDaysFwrd;
    model.U_ConsUpSO= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ConsUpSO);
    model.U_UserSign2= udo.U_UserSign2;
    model.U_RcmCalDate= udo.U_RcmCalDate;
    model.U_RcmCalTime= udo.U_RcmCalTime;
    model.U_RcmSaved= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_RcmSaved);
    // Result, debug and error texts and the run ids are copied as they stand, even when empty.
    model.U_Result= udo.U_Result;
    model.U_DebugResult= udo.U_DebugResult;
    model.U_LastRunId= udo.U_LastRunId;
    model.U_LastSvRcmRunId= udo.U_LastSvRcmRunId;
    model.U_LastErrorMsg= udo.U_LastErrorMsg;
    model.U_AllWarehouses= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_AllWarehouses);
    model.DS_UpdatedBy= udo.DS_UpdatedBy;
    model.U_ExcludeExpiryBatches= (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ExcludeExpiryBatches);
    model.U_MRPProcessingMethod= udo.U_MRPProcessingMethod;

            // Hands the header's user-defined fields to UDFsToModel after the typed fields are
            // set. The same helper is called on every child row and sub-row below.
            UDFsToModel(udo, model);
            // The list is created before filtering, so model.Warehouses is never null; if no row
            // passes IsRowFilled it is simply empty.
            model.Warehouses = new List<ScenarioWhsInfo>();
            // Each row is cast explicitly to IAdvancedUDOChildBean to call IsRowFilled. A row type
            // that does not implement that interface throws InvalidCastException. ToList
            // materialises the filtered rows so that List.ForEach can walk them in their source
            // order.
            udo.Warehouses.Where(udoWarehouses => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udoWarehouses).IsRowFilled())
                .ToList()
                .ForEach(udoWarehouses => {
                    // The item is added to the list before its fields are set. Because the list
                    // holds a reference, the assignments that follow still show up in the list
                    // entry.
                    var item = new ScenarioWhsInfo();
                    model.Warehouses.Add(item);
                    item.U_WhsCode = udoWarehouses.U_WhsCode;
    item.U_Demand = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoWarehouses.U_Demand);
    item.U_Supply = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoWarehouses.U_Supply);
    item.U_BatchReleased = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoWarehouses.U_BatchReleased);
    item.U_BatchNotAcc = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoWarehouses.U_BatchNotAcc);
    item.U_BatchLocked = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoWarehouses.U_BatchLocked);
    item.U_BatchExpDate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoWarehouses.U_BatchExpDate);
    item.U_BatchExpFrom = udoWarehouses.U_BatchExpFrom;
    item.U_BatchExpTo = udoWarehouses.U_BatchExpTo;
    item.U_InclInventory = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoWarehouses.U_InclInventory);

                    item.U_LineNum = udoWarehouses.U_LineNum;
                    UDFsToModel(udoWarehouses, item);
                });
            // Restrictions follow the same pattern: a fresh list that is never null, filled only
            // from rows that pass IsRowFilled.
            model.Restrictions = new List<ScenarioRestrictions>();
            udo.Restrictions.Where(udoRestrictions => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udoRestrictions).IsRowFilled())
                .ToList()
                .ForEach(udoRestrictions => {
                    var item = new ScenarioRestrictions();
                    model.Restrictions.Add(item);
                    item.U_Code = udoRestrictions.U_Code;
    item.U_ObjectCode = udoRestrictions.U_ObjectCode;
    item.U_DocEntry = udoRestrictions.U_DocEntry;
    // U_Selected is cast to YesNoType and U_BpType to CardType, both by the same numeric enum
    // cast.
    item.U_Selected = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRestrictions.U_Selected);
    item.U_BpType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CardType?)(udoRestrictions.U_BpType);

                    item.U_LineNum = udoRestrictions.U_LineNum;
                    UDFsToModel(udoRestrictions, item);
                });
            // Items use the model type ScanarioItems. Each item also gets two sub-lists that are
            // built from header-level collections, not from the row itself.
            model.Items = new List<ScanarioItems>();
            udo.Items.Where(udoItems => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udoItems).IsRowFilled())
                .ToList()
                .ForEach(udoItems => {
                    var item = new ScanarioItems();
                    model.Items.Add(item);
                    item.U_ItemCode = udoItems.U_ItemCode;
    item.U_Revision = udoItems.U_Revision;
    item.U_Selected = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItems.U_Selected);
    // Each Cust flag and its value are copied independently. A value is kept even when its flag is
    // not set, and nothing here enforces the pairing.
    item.U_CustPrcrMethod = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItems.U_CustPrcrMethod);
    // The procurement method is copied raw, not cast to an enum, unlike the neighbouring flags.
    item.U_ProcurementMethod = udoItems.U_ProcurementMethod;
    item.U_CustComponentWH = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItems.U_CustComponentWH);
    item.U_ComponentWH = udoItems.U_ComponentWH;
    item.U_CustOrderMultiple = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItems.U_CustOrderMultiple);
    item.U_OrderMultiple = udoItems.U_OrderMultiple;
    item.U_CustMinOrderQty = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItems.U_CustMinOrderQty);
    item.U_MinOrderQty = udoItems.U_MinOrderQty;
    item.U_CustMaxOrderQty = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItems.U_CustMaxOrderQty);
    item.U_MaxOrderQty = udoItems.U_MaxOrderQty;
    item.U_CustLeadTime = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItems.U_CustLeadTime);
    item.U_LeadTime = udoItems.U_LeadTime;
    item.U_CustILeadTime = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItems.U_CustILeadTime);
    item.U_ILeadTime = udoItems.U_ILeadTime;
    item.U_CustILeadTimeScope = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItems.U_CustILeadTimeScope);
    item.U_ILeadTimeScope = udoItems.U_ILeadTimeScope;
    // The vendor selection strategy is the only non-YesNoType enum on the item row.
    item.U_VendorSelectionStrategy = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MRPVendorSelectionStrategy?)(udoItems.U_VendorSelectionStrategy);
    item.U_CustCardCode = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItems.U_CustCardCode);
    item.U_CardCode = udoItems.U_CardCode;
    item.U_CustOrderInterval = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItems.U_CustOrderInterval);
    item.U_OrderInterval = udoItems.U_OrderInterval;

                    item.U_LineNum = udoItems.U_LineNum;
                    UDFsToModel(udoItems, item);
                    // The lead-time list is created per item, so every item has a non-null list,
                    // which is empty when no rows match.
                    item.ItemsVendorLeadTimes = new List<ScenarioItemsVendorLeadTimes>();
                    // Lead-time rows are linked to an item by equal item code and equal revision,
                    // and must also pass IsRowFilled. The whole collection is scanned for each
                    // item, so the work grows with items times lead-time rows. Two item rows with
                    // the same code and revision each get their own copies of the same matches,
                    // and rows that match no item are dropped.
                    udo.ItemsVendorLeadTimes.Where(udoItemsVendorLeadTimes => udoItems.U_ItemCode==udoItemsVendorLeadTimes.U_ItemCode&&udoItems.U_Revision==udoItemsVendorLeadTimes.U_Revision && ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udoItemsVendorLeadTimes).IsRowFilled())
                        .ToList()
                        .ForEach(udoItemsVendorLeadTimes => {
                            var subItem = new ScenarioItemsVendorLeadTimes();
                            item.ItemsVendorLeadTimes.Add(subItem);
                            // Rows keep their source order; nothing sorts them by U_Priority here.
                            subItem.U_Priority = udoItemsVendorLeadTimes.U_Priority;
    subItem.U_CardCode = udoItemsVendorLeadTimes.U_CardCode;
    subItem.U_CustomRule = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItemsVendorLeadTimes.U_CustomRule);
    subItem.U_TrnspCode = udoItemsVendorLeadTimes.U_TrnspCode;
    subItem.U_Address = udoItemsVendorLeadTimes.U_Address;
    subItem.U_Active = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItemsVendorLeadTimes.U_Active);
    subItem.U_Add = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItemsVendorLeadTimes.U_Add);
    subItem.U_LeadTime = udoItemsVendorLeadTimes.U_LeadTime;

                            // The sub-row keeps its own U_LineNum from the source, independent of
                            // the parent item's line number.
                            subItem.U_LineNum = udoItemsVendorLeadTimes.U_LineNum;
                            UDFsToModel(udoItemsVendorLeadTimes, subItem);
                        });
                    // Internal lead times are matched by the same item code and revision rule as
                    // vendor lead times, and are copied into separate objects.
                    item.ItemsVendorInternalLeadTimes = new List<ScenarioItemsInternalVendorLeadTimes>();
                    udo.ItemsVendorInternalLeadTimes.Where(udoItemsVendorInternalLeadTimes => udoItems.U_ItemCode==udoItemsVendorInternalLeadTimes.U_ItemCode&&udoItems.U_Revision==udoItemsVendorInternalLeadTimes.U_Revision && ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udoItemsVendorInternalLeadTimes).IsRowFilled())
                        .ToList()
                        .ForEach(udoItemsVendorInternalLeadTimes => {
                            var subItem = new ScenarioItemsInternalVendorLeadTimes();
                            item.ItemsVendorInternalLeadTimes.Add(subItem);
                            // Each internal lead-time row pairs a vendor and an address with its
                            // own flag and lead time, which are copied without checking the
                            // item-level U_CustILeadTime.
                            subItem.U_CardCode = udoItemsVendorInternalLeadTimes.U_CardCode;
    subItem.U_Address = udoItemsVendorInternalLeadTimes.U_Address;
    subItem.U_CustILeadTime = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItemsVendorInternalLeadTimes.U_CustILeadTime);
    subItem.U_ILeadTime = udoItemsVendorInternalLeadTimes.U_ILeadTime;

                            subItem.U_LineNum = udoItemsVendorInternalLeadTimes.U_LineNum;
                            UDFsToModel(udoItemsVendorInternalLeadTimes, subItem);
                        });
                });
            // Forecast rows carry only the forecast code and its selection flag, plus the line
            // number and user-defined fields.
            model.Forecasts = new List<ScenarioForecast>();
            udo.Forecasts.Where(udoForecasts => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udoForecasts).IsRowFilled())
                .ToList()
                .ForEach(udoForecasts => {
                    var item = new ScenarioForecast();
                    model.Forecasts.Add(item);
                    item.U_ForecastCode = udoForecasts.U_ForecastCode;
    item.U_Selected = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoForecasts.U_Selected);

                    item.U_LineNum = udoForecasts.U_LineNum;
                    UDFsToModel(udoForecasts, item);
                });
            // Extracted-document rows pair a document type with per-dimension extraction flags.
            model.ScenarioExtractedDocuments = new List<ScenarioExtractedDocuments>();
            udo.ScenarioExtractedDocuments.Where(udoScenarioExtractedDocuments => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udoScenarioExtractedDocuments).IsRowFilled())
                .ToList()
                .ForEach(udoScenarioExtractedDocuments => {
                    var item = new ScenarioExtractedDocuments();
                    model.ScenarioExtractedDocuments.Add(item);
                    item.U_DocType = udoScenarioExtractedDocuments.U_DocType;
    // The project, classification and each of the five OcrCode flags are cast independently; no
    // combination is checked.
    item.U_ExtractProject = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoScenarioExtractedDocuments.U_ExtractProject);
    item.U_ExtractClassification = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoScenarioExtractedDocuments.U_ExtractClassification);
    item.U_ExtractOcrCode = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoScenarioExtractedDocuments.U_ExtractOcrCode);
    item.U_ExtractOcrCode2 = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoScenarioExtractedDocuments.U_ExtractOcrCode2);
    item.U_ExtractOcrCode3 = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoScenarioExtractedDocuments.U_ExtractOcrCode3);
    item.U_ExtractOcrCode4 = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoScenarioExtractedDocuments.U_ExtractOcrCode4);
    item.U_ExtractOcrCode5 = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoScenarioExtractedDocuments.U_ExtractOcrCode5);

                    item.U_LineNum = udoScenarioExtractedDocuments.U_LineNum;
                    UDFsToModel(udoScenarioExtractedDocuments, item);
                });

            // Every collection on the returned model is non-null, and each one holds only rows
            // that passed IsRowFilled.
            return model;
        }

    }
}
