using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Scenario
{
    /// <summary>
    /// Serializer between the Scenario model and the IScenario business object. Update writes only
    /// the model values that are present, so a partial model leaves the other stored fields
    /// untouched.
    /// </summary>
    public partial class ScenarioSerializer : ProcessForceUdoBeanSerializer<Models.Models.Scenario.Scenario, IScenario>
    {
        /// <summary>
        /// Null in a model property means "not supplied", never "clear this field". A nullable
        /// value cannot be reset to empty through this method; only a supplied value overwrites the
        /// stored one.
        /// </summary>
        public override IScenario Update(IScenario udo, Models.Models.Scenario.Scenario model)
        {
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_StartDate != null) udo.U_StartDate = model.U_StartDate.Value;
            if (model.U_EndDate != null) udo.U_EndDate = model.U_EndDate.Value;
            if (model.U_Period != null) udo.U_Period = (global::CylaLia.ProcessForce.API.Enumerators.MRPPeriod)(model.U_Period.Value);
            if (model.U_IncludeRevision != null) udo.U_IncludeRevision = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IncludeRevision.Value);
            if (model.U_ConsHolidaysProd != null) udo.U_ConsHolidaysProd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ConsHolidaysProd.Value);
            if (model.U_ConsHolidaysPur != null) udo.U_ConsHolidaysPur = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ConsHolidaysPur.Value);
            if (model.U_SalesQuotation != null) udo.U_SalesQuotation = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_SalesQuotation.Value);
            if (model.U_SalesOrder != null) udo.U_SalesOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_SalesOrder.Value);
            if (model.U_SAgreements != null) udo.U_SAgreements = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_SAgreements.Value);
            if (model.U_InvTrReq != null) udo.U_InvTrReq = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_InvTrReq.Value);
            if (model.U_UseInternalLeadTime != null) udo.U_UseInternalLeadTime = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_UseInternalLeadTime.Value);
            if (model.U_RecSales != null) udo.U_RecSales = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RecSales.Value);
            if (model.U_Forecast != null) udo.U_Forecast = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Forecast.Value);
            if (model.U_ReserveInvoice != null) udo.U_ReserveInvoice = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ReserveInvoice.Value);
            if (model.U_ManOrdr != null) udo.U_ManOrdr = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ManOrdr.Value);
            if (model.U_PurQuot != null) udo.U_PurQuot = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PurQuot.Value);
            if (model.U_PurReq != null) udo.U_PurReq = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PurReq.Value);
            if (model.U_PurOrder != null) udo.U_PurOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PurOrder.Value);
            if (model.U_PAgreements != null) udo.U_PAgreements = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PAgreements.Value);
            if (model.U_RecPur != null) udo.U_RecPur = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RecPur.Value);
            if (model.U_ReSalsQuot != null) udo.U_ReSalsQuot = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ReSalsQuot.Value);
            if (model.U_ReSalsOrdr != null) udo.U_ReSalsOrdr = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ReSalsOrdr.Value);
            if (model.U_ReSAgreements != null) udo.U_ReSAgreements = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ReSAgreements.Value);
            if (model.U_ReInvTrReq != null) udo.U_ReInvTrReq = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ReInvTrReq.Value);
            if (model.U_ReInvTrReqPlnStock != null) udo.U_ReInvTrReqPlnStock = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ReInvTrReqPlnStock.Value);
            if (model.U_ReRecSales != null) udo.U_ReRecSales = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ReRecSales.Value);
            if (model.U_ReForecast != null) udo.U_ReForecast = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ReForecast.Value);
            if (model.U_ReResrvInv != null) udo.U_ReResrvInv = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ReResrvInv.Value);
            if (model.U_ReManOrdr != null) udo.U_ReManOrdr = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ReManOrdr.Value);
            if (model.U_RePurQuot != null) udo.U_RePurQuot = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RePurQuot.Value);
            if (model.U_RePurReq != null) udo.U_RePurReq = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RePurReq.Value);
            if (model.U_RePurOrder != null) udo.U_RePurOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RePurOrder.Value);
            if (model.U_RePAgreements != null) udo.U_RePAgreements = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RePAgreements.Value);
            if (model.U_ReRecPur != null) udo.U_ReRecPur = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ReRecPur.Value);
            if (model.U_ReItems != null) udo.U_ReItems = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ReItems.Value);
            if (model.U_MRPMode != null) udo.U_MRPMode = (global::CylaLia.ProcessForce.API.Enumerators.MRPMode)(model.U_MRPMode.Value);
            if (model.U_BatchReleased != null) udo.U_BatchReleased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchReleased.Value);
            if (model.U_BatchNotAcc != null) udo.U_BatchNotAcc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchNotAcc.Value);
            if (model.U_BatchLocked != null) udo.U_BatchLocked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchLocked.Value);
            if (model.U_BatchExpDate != null) udo.U_BatchExpDate = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchExpDate.Value);
            if (model.U_BatchExpFrom != null) udo.U_BatchExpFrom = model.U_BatchExpFrom.Value;
            if (model.U_BatchExpTo != null) udo.U_BatchExpTo = model.U_BatchExpTo.Value;
            if (model.U_LastExecutedTime != null) udo.U_LastExecutedTime = model.U_LastExecutedTime.Value;
            if (model.U_PeriodLength != null) udo.U_PeriodLength = model.U_PeriodLength.Value;
            if (model.U_IgnoreCumulativeLT != null) udo.U_IgnoreCumulativeLT = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IgnoreCumulativeLT.Value);
            if (model.U_LeadTimeForMakeItems != null) udo.U_LeadTimeForMakeItems = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_LeadTimeForMakeItems.Value);
            if (model.U_SortBy != null) udo.U_SortBy = (global::CylaLia.ProcessForce.API.Enumerators.MRPSortBy)(model.U_SortBy.Value);
            if (model.U_DispItmNoReq != null) udo.U_DispItmNoReq = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_DispItmNoReq.Value);
            if (model.U_DispSelctItemOnly != null) udo.U_DispSelctItemOnly = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_DispSelctItemOnly.Value);
            if (model.U_DispRcmBeyondEndDate != null) udo.U_DispRcmBeyondEndDate = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_DispRcmBeyondEndDate.Value);
            if (model.U_Simulation != null) udo.U_Simulation = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Simulation.Value);
            if (model.U_Planner1Level != null) udo.U_Planner1Level = model.U_Planner1Level.Value;
            if (model.U_Planner2Level != null) udo.U_Planner2Level = model.U_Planner2Level.Value;
            if (model.U_ScenarioOwner != null) udo.U_ScenarioOwner = model.U_ScenarioOwner.Value;
            if (model.U_ExclOnItems != null) udo.U_ExclOnItems = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExclOnItems.Value);
            if (model.U_BPLId != null) udo.U_BPLId = model.U_BPLId.Value;
            if (model.U_ReInvLvl != null) udo.U_ReInvLvl = (global::CylaLia.ProcessForce.API.Enumerators.MRPRecomendationInventoryLevel)(model.U_ReInvLvl.Value);
            if (model.U_AllItems != null) udo.U_AllItems = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_AllItems.Value);
            if (model.U_IncHisData != null) udo.U_IncHisData = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IncHisData.Value);
            if (model.U_ReservationProps != null) udo.U_ReservationProps = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ReservationProps.Value);
            if (model.U_RcmDefWhse != null) udo.U_RcmDefWhse = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RcmDefWhse.Value);
            if (model.U_RcmPO != null) udo.U_RcmPO = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RcmPO.Value);
            if (model.U_RcmMOR != null) udo.U_RcmMOR = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RcmMOR.Value);
            if (model.U_RcmConsumeMtd != null) udo.U_RcmConsumeMtd = (global::CylaLia.ProcessForce.API.Enumerators.MRPConsumtionMethod)(model.U_RcmConsumeMtd.Value);
            if (model.U_RcmDaysBack != null) udo.U_RcmDaysBack = model.U_RcmDaysBack.Value;
            if (model.U_RcmDaysFwrd != null) udo.U_RcmDaysFwrd = model.U_RcmDaysFwrd.Value;
            if (model.U_ConsUpSO != null) udo.U_ConsUpSO = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ConsUpSO.Value);
            if (model.U_RcmCalDate != null) udo.U_RcmCalDate = model.U_RcmCalDate.Value;
            if (model.U_RcmCalTime != null) udo.U_RcmCalTime = model.U_RcmCalTime.Value;
            if (model.U_RcmSaved != null) udo.U_RcmSaved = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RcmSaved.Value);
            // U_DebugResult is assigned without .Value, unlike the nullable fields around it, so
            // the model property already has the type the business object expects.
            if (model.U_DebugResult != null) udo.U_DebugResult = model.U_DebugResult;
            if (model.U_AllWarehouses != null) udo.U_AllWarehouses = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_AllWarehouses.Value);
            if (model.U_ExcludeExpiryBatches != null) udo.U_ExcludeExpiryBatches = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExcludeExpiryBatches.Value);
            // U_MRPProcessingMethod is also assigned without .Value, like U_DebugResult above.
            if (model.U_MRPProcessingMethod != null) udo.U_MRPProcessingMethod = model.U_MRPProcessingMethod;

            // The header's user-defined fields are copied after the fixed fields and before any
            // child list is changed. The true flag is passed only here, on the header; every child
            // row calls UDFsToUdo without it.
            UDFsToUdo(udo, model, true);

            // A missing list becomes an empty one and does not clear the child rows. With an empty
            // list, only rows already marked for deletion are removed, and every other stored
            // warehouse row stays as it is.
            if (model.Warehouses == null)
                model.Warehouses = new List<ScenarioWhsInfo>();
            // The marked-for-deletion flags are read from the master bean's Childs, seen through
            // the IAdvancedUDOChildBean view of the collection, while the rows are removed through
            // udo.Warehouses itself.
            var warehousesMasterBean = ((IAdvancedUDOChildBean)udo.Warehouses).IMasterBean.Childs;
            // Marked rows are removed highest position first, so removing one row never shifts the
            // position of a marked row still waiting to be removed. Ascending order would skip or
            // remove the wrong rows once an earlier position had gone.
            foreach (var pos in warehousesMasterBean.Where(i => i.MarkedToBeDeleted).Select(i => i.Position).OrderByDescending(i => i))
            {
                udo.Warehouses.DelRowAtPos(pos);
            }

            // Each model row is matched to a business-object row by _clientBean and not by its
            // place in the list, so reordering the model list does not move stored rows.
            model.Warehouses.ForEach(warehousesModel =>
            {
                IChildUDO udoWarehouses;
                // A model row with no _clientBean is new: a child row is added and its Code is
                // written back to the model, so a later call with the same model finds this row
                // through Get instead of adding a second one.
                if (warehousesModel._clientBean == null)
                {
                    udoWarehouses = udo.Warehouses.Add();
                    warehousesModel._clientBean = udoWarehouses.Code;
                }
                else
                {
                    udoWarehouses = udo.Warehouses.Get(warehousesModel._clientBean);
                }

                // The row is fetched or added before the deletion check, so a new row that is also
                // flagged IsDeleted is added and then deleted straight away. The return only ends
                // this row's lambda, and ForEach moves on to the next model row.
                if (warehousesModel.IsDeleted)
                {
                    udoWarehouses.Delete();
                    return;
                }

                // Only the warehouse code is copied into this row. The row's user-defined fields
                // follow in the next call.
                if (warehousesModel.U_WhsCode != null) udoWarehouses.U_WhsCode = warehousesModel.U_WhsCode;
                UDFsToUdo(udoWarehouses, warehousesModel);
            });

            // Restrictions go through the same steps as warehouses: a missing list becomes an
            // empty one, marked rows are removed highest position first, then the model rows are
            // added, updated or deleted by _clientBean.
            if (model.Restrictions == null)
                model.Restrictions = new List<ScenarioRestrictions>();
            var restrictionsMasterBean = ((IAdvancedUDOChildBean)udo.Restrictions).IMasterBean.Childs;
            foreach (var pos in restrictionsMasterBean.Where(i => i.MarkedToBeDeleted).Select(i => i.Position).OrderByDescending(i => i))
            {
                udo.Restrictions.DelRowAtPos(pos);
            }

            model.Restrictions.ForEach(restrictionsModel =>
            {
                IChildUDO udoRestrictions;
                if (restrictionsModel._clientBean == null)
                {
                    udoRestrictions = udo.Restrictions.Add();
                    restrictionsModel._clientBean = udoRestrictions.Code;
                }
                else
                {
                    udoRestrictions = udo.Restrictions.Get(restrictionsModel._clientBean);
                }

                if (restrictionsModel.IsDeleted)
                {
                    udoRestrictions.Delete();
                    return;
                }

                if (restrictionsModel.U_BPCode != null) udoRestrictions.U_BPCode = restrictionsModel.U_BPCode;
                if (restrictionsModel.U_BPName != null) udoRestrictions.U_BPName = restrictionsModel.U_BPName;
                // The adjustment type and the two withhold values are nullable in the model and
                // are unwrapped. The code and name strings are copied only when they are not null.
                if (restrictionsModel.U_AdjType != null) udoRestrictions.U_AdjType = restrictionsModel.U_AdjType.Value;
                if (restrictionsModel.U_PerWithHold != null) udoRestrictions.U_PerWithHold = restrictionsModel.U_PerWithHold.Value;
                if (restrictionsModel.U_NumWithHold != null) udoRestrictions.U_NumWithHold = restrictionsModel.U_NumWithHold.Value;
                if (restrictionsModel.U_ItemCode != null) udoRestrictions.U_ItemCode = restrictionsModel.U_ItemCode;
                if (restrictionsModel.U_ItemName != null) udoRestrictions.U_ItemName = restrictionsModel.U_ItemName;
                UDFsToUdo(udoRestrictions, restrictionsModel);
            });

            // Items go through the same steps. The model type is named ScanarioItems, and that
            // name is used as it stands.
            if (model.Items == null)
                model.Items = new List<ScanarioItems>();
            var itemsMasterBean = ((IAdvancedUDOChildBean)udo.Items).IMasterBean.Childs;
            foreach (var pos in itemsMasterBean.Where(i => i.MarkedToBeDeleted).Select(i => i.Position).OrderByDescending(i => i))
            {
                udo.Items.DelRowAtPos(pos);
            }

            // Each item row is looked up by _clientBean, added if it has none, and deleted if the
            // model flags it, before any field is copied.
            model.Items.ForEach(itemsModel =>
            {
                IChildUDO udoItems;
                if (itemsModel._clientBean == null)
                {
                    udoItems = udo.Items.Add();
                    itemsModel._clientBean = udoItems.Code;
                }
                else
                {
                    udoItems = udo.Items.Get(itemsModel._clientBean);
                }

                if (itemsModel.IsDeleted)
                {
                    udoItems.Delete();
                    return;
                }

                if (itemsModel.U_ItemCode != null) udoItems.U_ItemCode = itemsModel.U_ItemCode;
                if (itemsModel.U_InvUoM != null) udoItems.U_InvUoM = itemsModel.U_InvUoM;
                if (itemsModel.U_ProcessingMethod != null) udoItems.U_ProcessingMethod = itemsModel.U_ProcessingMethod;
                if (itemsModel.U_ItemWhs != null) udoItems.U_ItemWhs = itemsModel.U_ItemWhs;
                // The stock-level and order-quantity fields are copied one by one. Values are not
                // checked against each other, so a minimum above a maximum is stored as given.
                if (itemsModel.U_SafetyStk != null) udoItems.U_SafetyStk = itemsModel.U_SafetyStk.Value;
                if (itemsModel.U_RecLevel != null) udoItems.U_RecLevel = itemsModel.U_RecLevel.Value;
                if (itemsModel.U_MinLevel != null) udoItems.U_MinLevel = itemsModel.U_MinLevel.Value;
                if (itemsModel.U_MaxLevel != null) udoItems.U_MaxLevel = itemsModel.U_MaxLevel.Value;
                if (itemsModel.U_IntDays != null) udoItems.U_IntDays = itemsModel.U_IntDays.Value;
                if (itemsModel.U_ReOrdrQty != null) udoItems.U_ReOrdrQty = itemsModel.U_ReOrdrQty.Value;
                if (itemsModel.U_MinOrdrQty != null) udoItems.U_MinOrdrQty = itemsModel.U_MinOrdrQty.Value;
                if (itemsModel.U_MaxOrdrQty != null) udoItems.U_MaxOrdrQty = itemsModel.U_MaxOrdrQty.Value;
                if (itemsModel.U_ItmsGrpCod != null) udoItems.U_ItmsGrpCod = itemsModel.U_ItmsGrpCod;
                if (itemsModel.U_UpStatus != null) udoItems.U_UpStatus = itemsModel.U_UpStatus.Value;
                if (itemsModel.U_UseAltItem != null) udoItems.U_UseAltItem = itemsModel.U_UseAltItem.Value;
                if (itemsModel.U_ReplaceToItem != null) udoItems.U_ReplaceToItem = itemsModel.U_ReplaceToItem;
                if (itemsModel.U_ExtendedNoItem != null) udoItems.U_ExtendedNoItem = itemsModel.U_ExtendedNoItem;
                if (itemsModel.U_GnrlPlnCode != null) udoItems.U_GnrlPlnCode = itemsModel.U_GnrlPlnCode;
                UDFsToUdo(udoItems, itemsModel);
            });

            // Forecasts go through the same steps, and a missing list again removes only rows
            // already marked.
            if (model.Forecasts == null)
                model.Forecasts = new List<ScenarioForecast>();
            var forecastsMasterBean = ((IAdvancedUDOChildBean)udo.Forecasts).IMasterBean.Childs;
            foreach (var pos in forecastsMasterBean.Where(i => i.MarkedToBeDeleted).Select(i => i.Position).OrderByDescending(i => i))
            {
                udo.Forecasts.DelRowAtPos(pos);
            }

            model.Forecasts.ForEach(forecastsModel =>
            {
                IChildUDO udoForecasts;
                if (forecastsModel._clientBean == null)
                {
                    udoForecasts = udo.Forecasts.Add();
                    forecastsModel._clientBean = udoForecasts.Code;
                }
                else
                {
                    udoForecasts = udo.Forecasts.Get(forecastsModel._clientBean);
                }

                if (forecastsModel.IsDeleted)
                {
                    udoForecasts.Delete();
                    return;
                }

                // The three order quantities and the forecast date are unwrapped from nullables.
                // U_Comp and U_ItemCode are copied only when they are not null.
                if (forecastsModel.U_TotlOrd != null) udoForecasts.U_TotlOrd = forecastsModel.U_TotlOrd.Value;
                if (forecastsModel.U_RvdOrd != null) udoForecasts.U_RvdOrd = forecastsModel.U_RvdOrd.Value;
                if (forecastsModel.U_ReqOrd != null) udoForecasts.U_ReqOrd = forecastsModel.U_ReqOrd.Value;
                if (forecastsModel.U_Comp != null) udoForecasts.U_Comp = forecastsModel.U_Comp;
                if (forecastsModel.U_ItemCode != null) udoForecasts.U_ItemCode = forecastsModel.U_ItemCode;
                if (forecastsModel.U_FrcstDate != null) udoForecasts.U_FrcstDate = forecastsModel.U_FrcstDate.Value;
                UDFsToUdo(udoForecasts, forecastsModel);
            });

            // Extracted documents go through the same steps as the other four child lists.
            if (model.ScenarioExtractedDocuments == null)
                model.ScenarioExtractedDocuments = new List<ScenarioExtractedDocuments>();
            var scenarioExtractedDocumentsMasterBean = ((IAdvancedUDOChildBean)udo.ScenarioExtractedDocuments).IMasterBean.Childs;
            foreach (var pos in scenarioExtractedDocumentsMasterBean.Where(i => i.MarkedToBeDeleted).Select(i => i.Position).OrderByDescending(i => i))
            {
                udo.ScenarioExtractedDocuments.DelRowAtPos(pos);
            }

            // Each extracted-document row is bound to its business-object row by _clientBean. A
            // new row gets its Code written back to the model.
            model.ScenarioExtractedDocuments.ForEach(scenarioExtractedDocumentsModel =>
            {
                IChildUDO udoScenarioExtractedDocuments;
                if (scenarioExtractedDocumentsModel._clientBean == null)
                {
                    udoScenarioExtractedDocuments = udo.ScenarioExtractedDocuments.Add();
                    scenarioExtractedDocumentsModel._clientBean = udoScenarioExtractedDocuments.Code;
                }
                else
                {
                    udoScenarioExtractedDocuments = udo.ScenarioExtractedDocuments.Get(scenarioExtractedDocumentsModel._clientBean);
                }

                if (scenarioExtractedDocumentsModel.IsDeleted)
                {
                    udoScenarioExtractedDocuments.Delete();
                    return;
                }

                if (scenarioExtractedDocumentsModel.U_ItemCode != null) udoScenarioExtractedDocuments.U_ItemCode = scenarioExtractedDocumentsModel.U_ItemCode;
                // The document number, period and transaction type are nullable in the model and
                // are written only when supplied.
                if (scenarioExtractedDocumentsModel.U_DocNum != null) udoScenarioExtractedDocuments.U_DocNum = scenarioExtractedDocumentsModel.U_DocNum.Value;
                if (scenarioExtractedDocumentsModel.U_Period != null) udoScenarioExtractedDocuments.U_Period = scenarioExtractedDocumentsModel.U_Period.Value;
                if (scenarioExtractedDocumentsModel.U_TransType != null) udoScenarioExtractedDocuments.U_TransType = scenarioExtractedDocumentsModel.U_TransType.Value;
                UDFsToUdo(udoScenarioExtractedDocuments, scenarioExtractedDocumentsModel);
            });
            // The same business object that was passed in is returned, now changed in place. The
            // model is changed too: lists that were missing are filled with empty ones, and new
            // rows carry their Code in _clientBean.
            return udo;
        }
    }
}
