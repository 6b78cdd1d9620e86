/*
 * Builds a new ProcessForce scenario business object from a plugin scenario model, and maps one
 * warehouse row from the business object back into a model. FillNew first copies header fields,
 * but only those the model actually supplies. It then copies user-defined fields and fills five
 * child collections: Warehouses, Restrictions, Items, Forecasts and ScenarioExtractedDocuments.
 * Each collection follows the same sequence: replace a null model list with an empty one,
 * optionally delete the rows already on the object, then append one row per model entry through
 * FillRow and a serializer for that row type. AddWarehouseToModel works in the reverse direction,
 * appending to the model's Warehouses list, so that list must already exist.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Scenario
{
    public partial class ScenarioSerializer : ProcessForceUdoBeanSerializer<Models.Models.Scenario.Scenario, IScenario>
    {
        /// <summary>
        /// Mutates and returns the same udo instance it receives. A null model property means "not
        /// supplied", so the udo keeps whatever value it already holds for that field. The caller's
        /// model is also changed: null child lists are replaced with empty lists. WithDefauls.Value
        /// is read for every child collection, so WithDefauls must be set before this is called.
        /// </summary>
        public override IScenario FillNew(IScenario udo, Models.Models.Scenario.Scenario model)
        {
            // Reference-typed values such as strings are assigned directly. Nullable values are
            // unwrapped with a cast, which is only reached after the null check has passed.
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_StartDate != null) udo.U_StartDate = (DateTime)model.U_StartDate;
            if (model.U_EndDate != null) udo.U_EndDate = (DateTime)model.U_EndDate;
            // The double cast converts by underlying number, not by member name. The model value
            // is cast to the plugin enum, and then to the API enumerator with the same numeric
            // value. For example, a plugin value with number 2 becomes whichever API member is
            // numbered 2, so the two enums must keep matching numbers.
            if (model.U_Period != null) udo.U_Period = (global::CylaLia.ProcessForce.API.Enumerators.MRPPeriod)((MRPPeriod)model.U_Period);
            // Every YesNoType flag below uses the same number-preserving double cast from the
            // plugin YesNoType to the API YesNoType.
            if (model.U_IncludeRevision != null) udo.U_IncludeRevision = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_IncludeRevision);
            if (model.U_ConsHolidaysProd != null) udo.U_ConsHolidaysProd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ConsHolidaysProd);
            if (model.U_ConsHolidaysPur != null) udo.U_ConsHolidaysPur = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ConsHolidaysPur);
            if (model.U_SalesQuotation != null) udo.U_SalesQuotation = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_SalesQuotation);
            if (model.U_SalesOrder != null) udo.U_SalesOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_SalesOrder);
            if (model.U_SAgreements != null) udo.U_SAgreements = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_SAgreements);
            if (model.U_InvTrReq != null) udo.U_InvTrReq = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_InvTrReq);
            if (model.U_UseInternalLeadTime != null) udo.U_UseInternalLeadTime = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_UseInternalLeadTime);
            if (model.U_RecSales != null) udo.U_RecSales = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_RecSales);
            if (model.U_Forecast != null) udo.U_Forecast = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_Forecast);
            if (model.U_ReserveInvoice != null) udo.U_ReserveInvoice = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ReserveInvoice);
            if (model.U_ManOrdr != null) udo.U_ManOrdr = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ManOrdr);
            if (model.U_PurQuot != null) udo.U_PurQuot = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_PurQuot);
            if (model.U_PurReq != null) udo.U_PurReq = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_PurReq);
            if (model.U_PurOrder != null) udo.U_PurOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_PurOrder);
            if (model.U_PAgreements != null) udo.U_PAgreements = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_PAgreements);
            if (model.U_RecPur != null) udo.U_RecPur = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_RecPur);
            if (model.U_ReSalsQuot != null) udo.U_ReSalsQuot = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ReSalsQuot);
            if (model.U_ReSalsOrdr != null) udo.U_ReSalsOrdr = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ReSalsOrdr);
            if (model.U_ReSAgreements != null) udo.U_ReSAgreements = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ReSAgreements);
            if (model.U_ReInvTrReq != null) udo.U_ReInvTrReq = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ReInvTrReq);
            if (model.U_ReInvTrReqPlnStock != null) udo.U_ReInvTrReqPlnStock = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ReInvTrReqPlnStock);
            if (model.U_ReRecSales != null) udo.U_ReRecSales = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ReRecSales);
            if (model.U_ReForecast != null) udo.U_ReForecast = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ReForecast);
            if (model.U_ReResrvInv != null) udo.U_ReResrvInv = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ReResrvInv);
            if (model.U_ReManOrdr != null) udo.U_ReManOrdr = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ReManOrdr);
            if (model.U_RePurQuot != null) udo.U_RePurQuot = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_RePurQuot);
            if (model.U_RePurReq != null) udo.U_RePurReq = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_RePurReq);
            if (model.U_RePurOrder != null) udo.U_RePurOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_RePurOrder);
            if (model.U_RePAgreements != null) udo.U_RePAgreements = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_RePAgreements);
            if (model.U_ReRecPur != null) udo.U_ReRecPur = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ReRecPur);
            if (model.U_ReItems != null) udo.U_ReItems = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ReItems); //Enum
            // MRPMode, MRPSortBy and MRPRecomendationInventoryLevel follow the same rule: plugin
            // enum to API enumerator by underlying value.
            if (model.U_MRPMode != null) udo.U_MRPMode = (global::CylaLia.ProcessForce.API.Enumerators.MRPMode)((MRPMode)model.U_MRPMode);
            if (model.U_BatchReleased != null) udo.U_BatchReleased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_BatchReleased);
            if (model.U_BatchNotAcc != null) udo.U_BatchNotAcc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_BatchNotAcc);
            if (model.U_BatchLocked != null) udo.U_BatchLocked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_BatchLocked);
            if (model.U_BatchExpDate != null) udo.U_BatchExpDate = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_BatchExpDate);
            // Batch expiry dates are copied independently of the U_BatchExpDate flag above, so a
            // date is written whenever the model supplies one.
            if (model.U_BatchExpFrom != null) udo.U_BatchExpFrom = (DateTime)model.U_BatchExpFrom;
            if (model.U_BatchExpTo != null) udo.U_BatchExpTo = (DateTime)model.U_BatchExpTo;
            if (model.U_LastExecutedTime != null) udo.U_LastExecutedTime = (DateTime)model.U_LastExecutedTime;
            // Integer fields are unwrapped from their nullable model values. Any value in the int
            // range is passed through, including zero and negatives.
            if (model.U_PeriodLength != null) udo.U_PeriodLength = (int)model.U_PeriodLength;
            if (model.U_IgnoreCumulativeLT != null) udo.U_IgnoreCumulativeLT = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_IgnoreCumulativeLT);
            if (model.U_LeadTimeForMakeItems != null) udo.U_LeadTimeForMakeItems = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_LeadTimeForMakeItems);
            if (model.U_SortBy != null) udo.U_SortBy = (global::CylaLia.ProcessForce.API.Enumerators.MRPSortBy)((MRPSortBy)model.U_SortBy);
            if (model.U_DispItmNoReq != null) udo.U_DispItmNoReq = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_DispItmNoReq);
            if (model.U_DispSelctItemOnly != null) udo.U_DispSelctItemOnly = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_DispSelctItemOnly);
            if (model.U_DispRcmBeyondEndDate != null) udo.U_DispRcmBeyondEndDate = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_DispRcmBeyondEndDate);
            if (model.U_Simulation != null) udo.U_Simulation = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_Simulation);
            if (model.U_Planner1Level != null) udo.U_Planner1Level = (int)model.U_Planner1Level;
            if (model.U_Planner2Level != null) udo.U_Planner2Level = (int)model.U_Planner2Level;
            if (model.U_ScenarioOwner != null) udo.U_ScenarioOwner = (int)model.U_ScenarioOwner;
            if (model.U_ExclOnItems != null) udo.U_ExclOnItems = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ExclOnItems);
            if (model.U_BPLId != null) udo.U_BPLId = (int)model.U_BPLId;
            if (model.U_ReInvLvl != null) udo.U_ReInvLvl = (global::CylaLia.ProcessForce.API.Enumerators.MRPRecomendationInventoryLevel)((MRPRecomendationInventoryLevel)model.U_ReInvLvl);
            if (model.U_AllItems != null) udo.U_AllItems = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_AllItems);
            if (model.U_IncHisData != null) udo.U_IncHisData = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_IncHisData);
            if (model.U_ReservationProps != null) udo.U_ReservationProps = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ReservationProps);
            if (model.U_RcmDefWhse != null) udo.U_RcmDefWhse = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_RcmDefWhse);
            if (model.U_RcmPO != null) udo.U_RcmPO = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_RcmPO);
            if (model.U_RcmMOR != null) udo.U_RcmMOR = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_RcmMOR);
            // Unlike its neighbours, this field is converted with a single cast straight to the
            // API enumerator, with no intermediate plugin enum. The conversion is still by
            // underlying numeric value.
            if (model.U_RcmConsumeMtd != null) udo.U_RcmConsumeMtd = (global::CylaLia.ProcessForce.API.Enumerators.MRPConsumtionMethod)model.U_RcmConsumeMtd;
            if (model.U_RcmDaysBack != null) udo.U_RcmDaysBack = (int)model.U_RcmDaysBack;
            if (model.U_RcmDaysFwrd != null) udo.U_RcmDaysFwrd = (int)model.U_RcmDaysFwrd;
            if (model.U_ConsUpSO != null) udo.U_ConsUpSO = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ConsUpSO);
            if (model.U_RcmCalDate != null) udo.U_RcmCalDate = (DateTime)model.U_RcmCalDate;
            if (model.U_RcmCalTime != null) udo.U_RcmCalTime = (DateTime)model.U_RcmCalTime;
            if (model.U_RcmSaved != null) udo.U_RcmSaved = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_RcmSaved);
            // Assigned without any conversion, so the model and udo types for this field are the
            // same.
            if (model.U_DebugResult != null) udo.U_DebugResult = model.U_DebugResult;
            if (model.U_AllWarehouses != null) udo.U_AllWarehouses = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_AllWarehouses);
            if (model.U_ExcludeExpiryBatches != null) udo.U_ExcludeExpiryBatches = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ExcludeExpiryBatches);
            // Like U_DebugResult, this value is copied as-is with no enum or nullable conversion.
            if (model.U_MRPProcessingMethod != null) udo.U_MRPProcessingMethod = model.U_MRPProcessingMethod;

            // User-defined fields are copied onto the header after the fixed fields and before any
            // child rows are touched.
            UDFsToUdo(udo, model, true);

            // Replacing a null list with an empty one lets the ForEach below run without a null
            // check. The caller's model then holds an empty list instead of null.
            if (model.Warehouses == null) model.Warehouses = new System.Collections.Generic.List<ScenarioWhsInfo>();

            // The as-cast yields null if the collection does not implement IAdvancedUDOChildBean,
            // and the following .IMasterBean access would then throw NullReferenceException. The
            // object therefore has to be an advanced UDO child collection.
            var Warehouses = (udo.Warehouses as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, every row already present on the new object is removed,
            // so the collection ends up holding only the model's rows. When it is true, the
            // existing rows stay and the model rows are appended after them.
            if (!model.WithDefauls.Value)
            {
                // OrderByDescending buffers all positions before the first deletion, so deleting
                // does not disturb the sequence being read. Deleting from the highest position
                // down keeps the remaining positions valid. With rows at 0, 1 and 2, the order is
                // 2, 1, 0; deleting 0 first would shift the old row 2 down to position 1.
                foreach (var i in Warehouses.Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i)) udo.Warehouses.DelRowAtPos(i);
            }
            // Rows are appended in the model list's order. A new ScenarioWhsInfoSerializer is
            // created for each row, so no serializer state carries over between rows.
            model.Warehouses.ForEach(modelWarehouses => FillRow(udo.Warehouses, modelWarehouses, new ScenarioWhsInfoSerializer()));

            // Restrictions repeats the warehouse sequence: empty-list default, optional clear in
            // descending position order, then one FillRow per model entry.
            if (model.Restrictions == null) model.Restrictions = new System.Collections.Generic.List<ScenarioRestrictions>();

            var Restrictions = (udo.Restrictions as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                // Same descending-position deletion as for warehouses, for the same reason: lower
                // positions are removed last so the higher ones stay valid.
                foreach (var i in Restrictions.Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i)) udo.Restrictions.DelRowAtPos(i);
            }
            model.Restrictions.ForEach(modelRestrictions => FillRow(udo.Restrictions, modelRestrictions, new ScenarioRestrictionsSerializer()));

            // Items follows the same sequence, using ScanarioItems rows and
            // ScanarioItemsSerializer.
            if (model.Items == null) model.Items = new System.Collections.Generic.List<ScanarioItems>();

            var Items = (udo.Items as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                // All existing item rows are removed from the highest position first, and only
                // when WithDefauls is false.
                foreach (var i in Items.Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i)) udo.Items.DelRowAtPos(i);
            }
            model.Items.ForEach(modelItems => FillRow(udo.Items, modelItems, new ScanarioItemsSerializer()));

            // Forecasts follows the same sequence, using ScenarioForecastSerializer for each
            // appended row.
            if (model.Forecasts == null) model.Forecasts = new System.Collections.Generic.List<ScenarioForecast>();

            var Forecasts = (udo.Forecasts as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                foreach (var i in Forecasts.Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i)) udo.Forecasts.DelRowAtPos(i);
            }
            model.Forecasts.ForEach(modelForecasts => FillRow(udo.Forecasts, modelForecasts, new ScenarioForecastSerializer()));

            // Extracted documents are the last collection filled. They get the same null-to-empty
            // default, the optional clear and the per-row FillRow.
            if (model.ScenarioExtractedDocuments == null) model.ScenarioExtractedDocuments = new System.Collections.Generic.List<ScenarioExtractedDocuments>();

            var ScenarioExtractedDocuments = (udo.ScenarioExtractedDocuments as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                foreach (var i in ScenarioExtractedDocuments.Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i)) udo.ScenarioExtractedDocuments.DelRowAtPos(i);
            }
            model.ScenarioExtractedDocuments.ForEach(modelScenarioExtractedDocuments => FillRow(udo.ScenarioExtractedDocuments, modelScenarioExtractedDocuments, new ScenarioExtractedDocumentsSerializer()));

            // The returned object is the argument instance itself, now holding the header,
            // user-defined fields and all five child collections.
            return udo;
        }

        /// <summary>
        /// model.Warehouses must be non-null here, because the new row is added to it before any
        /// field is read.
        /// </summary>
        private void AddWarehouseToModel(Models.Models.Scenario.Scenario model, IScenarioWhsInfo udoWarehouses)
        {
            // The row is added to the list first and filled afterwards, which works because the
            // list holds the same instance. If a later cast throws, a partly filled row stays in
            // the list.
            var WarehousesModel = new ScenarioWhsInfo();
            model.Warehouses.Add(WarehousesModel);

            WarehousesModel.U_WhsCode = udoWarehouses.U_WhsCode;
            // API YesNoType values are cast to the plugin Enums.YesNoType by underlying number,
            // which mirrors the conversion FillNew performs in the other direction.
            WarehousesModel.U_Demand = (Enums.YesNoType)udoWarehouses.U_Demand;
            WarehousesModel.U_Supply = (Enums.YesNoType)udoWarehouses.U_Supply;
            WarehousesModel.U_BatchReleased = (Enums.YesNoType)udoWarehouses.U_BatchReleased;
            WarehousesModel.U_BatchNotAcc = (Enums.YesNoType)udoWarehouses.U_BatchNotAcc;
            WarehousesModel.U_BatchLocked = (Enums.YesNoType)udoWarehouses.U_BatchLocked;
            WarehousesModel.U_BatchExpDate = (Enums.YesNoType)udoWarehouses.U_BatchExpDate;
            // Unlike FillNew, this direction has no null checks, so every warehouse field is
            // copied unconditionally, including both batch expiry dates.
            WarehousesModel.U_BatchExpFrom = (System.DateTime)udoWarehouses.U_BatchExpFrom;
            WarehousesModel.U_BatchExpTo = (System.DateTime)udoWarehouses.U_BatchExpTo;
            WarehousesModel.U_InclInventory = (Enums.YesNoType)udoWarehouses.U_InclInventory;
            // The line number is copied unchanged, so the model row keeps the business object's
            // own numbering rather than its position in the list.
            WarehousesModel.U_LineNum = udoWarehouses.U_LineNum;

            // User-defined fields are copied last, after all fixed warehouse fields have been set
            // on the model row.
            UDFsToModel(udoWarehouses, WarehousesModel);
        }
    }
}
