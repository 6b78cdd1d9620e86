/*
 * Copies a Scenario model onto an IScenario business object: first the header fields, then
 * UDFsToUdo, then its five child row collections. A header field is written only when the model's
 * value is non-null, so a null in the model leaves the stored value as it was. Number-backed
 * values are cast to the API enumerators on the way. Each child collection is matched to the model
 * by U_LineNum: unmatched stored rows are deleted from the highest position down, then every model
 * row goes through UpdateRow with a new serializer for its row type.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Scenario
{
    public partial class ScenarioSerializer : ProcessForceUdoBeanSerializer<Models.Models.Scenario.Scenario, IScenario>
    {
        /// <summary>
        /// A null header value means "keep", but a null child list means "remove every row",
        /// because the list is swapped for an empty one. So a caller sending a header-only model
        /// clears all child rows unless it also sends the current rows back.
        /// </summary>
        public override IScenario Update(IScenario udo, Models.Models.Scenario.Scenario model)
        {
            // Code and Name are assigned as they are, with no unwrapping; any non-null value,
            // including one that differs from the stored key, overwrites the business object's
            // value.
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            // The model holds these as nullable values, and the null check before each .Value is
            // what keeps an absent value from throwing when it is unwrapped.
            if (model.U_StartDate != null) udo.U_StartDate = model.U_StartDate.Value;
            if (model.U_EndDate != null) udo.U_EndDate = model.U_EndDate.Value;
            // The cast goes by the underlying number, so the model's values must use the same
            // numbers as the API's MRPPeriod. A C# enum cast does not check range, so a number
            // with no matching member is stored unchanged.
            if (model.U_Period != null) udo.U_Period = (global::CylaLia.ProcessForce.API.Enumerators.MRPPeriod)(model.U_Period.Value);
            // Yes/no flags use the same numeric cast into YesNoType, and the many flag lines below
            // follow this pattern; a model flag holding a number YesNoType lacks passes through as
            // that raw number.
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
            // MRPMode is cast the same way; the same number-for-number rule holds here and for
            // MRPSortBy, MRPRecomendationInventoryLevel and MRPConsumtionMethod further down.
            if (model.U_MRPMode != null) udo.U_MRPMode = (global::CylaLia.ProcessForce.API.Enumerators.MRPMode)(model.U_MRPMode.Value);
            if (model.U_BatchReleased != null) udo.U_BatchReleased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchReleased.Value);
            if (model.U_BatchNotAcc != null) udo.U_BatchNotAcc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchNotAcc.Value);
            if (model.U_BatchLocked != null) udo.U_BatchLocked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchLocked.Value);
            if (model.U_BatchExpDate != null) udo.U_BatchExpDate = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchExpDate.Value);
            // The two ends of the batch expiry range are written separately: a model that gives
            // only U_BatchExpTo changes the upper end and keeps the stored U_BatchExpFrom.
            if (model.U_BatchExpFrom != null) udo.U_BatchExpFrom = model.U_BatchExpFrom.Value;
            if (model.U_BatchExpTo != null) udo.U_BatchExpTo = model.U_BatchExpTo.Value;
            if (model.U_LastExecutedTime != null) udo.U_LastExecutedTime = model.U_LastExecutedTime.Value;
            // U_PeriodLength and the other plain numbers here are copied unchanged, with no cast.
            if (model.U_PeriodLength != null) udo.U_PeriodLength = model.U_PeriodLength.Value;
            if (model.U_IgnoreCumulativeLT != null) udo.U_IgnoreCumulativeLT = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IgnoreCumulativeLT.Value);
            if (model.U_LeadTimeForMakeItems != null) udo.U_LeadTimeForMakeItems = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_LeadTimeForMakeItems.Value);
            if (model.U_SortBy != null) udo.U_SortBy = (global::CylaLia.ProcessForce.API.Enumerators.MRPSortBy)(model.U_SortBy.Value);
            if (model.U_DispItmNoReq != null) udo.U_DispItmNoReq = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_DispItmNoReq.Value);
            if (model.U_DispSelctItemOnly != null) udo.U_DispSelctItemOnly = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_DispSelctItemOnly.Value);
            if (model.U_DispRcmBeyondEndDate != null) udo.U_DispRcmBeyondEndDate = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_DispRcmBeyondEndDate.Value);
            if (model.U_Simulation != null) udo.U_Simulation = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Simulation.Value);
            // The planner levels, owner and U_BPLId are unwrapped numbers copied as given.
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
            // The days-back and days-forward counts are written independently, so either can
            // change alone.
            if (model.U_RcmDaysBack != null) udo.U_RcmDaysBack = model.U_RcmDaysBack.Value;
            if (model.U_RcmDaysFwrd != null) udo.U_RcmDaysFwrd = model.U_RcmDaysFwrd.Value;
            if (model.U_ConsUpSO != null) udo.U_ConsUpSO = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ConsUpSO.Value);
            // The date and the time are separate fields: sending only U_RcmCalDate keeps the old
            // U_RcmCalTime, so the pair can end up mixed from two different runs.
            if (model.U_RcmCalDate != null) udo.U_RcmCalDate = model.U_RcmCalDate.Value;
            if (model.U_RcmCalTime != null) udo.U_RcmCalTime = model.U_RcmCalTime.Value;
            if (model.U_RcmSaved != null) udo.U_RcmSaved = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RcmSaved.Value);
            // U_DebugResult has no .Value, so the model's value is assigned directly rather than
            // unwrapped; U_MRPProcessingMethod below is handled the same way.
            if (model.U_DebugResult != null) udo.U_DebugResult = model.U_DebugResult;
            if (model.U_AllWarehouses != null) udo.U_AllWarehouses = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_AllWarehouses.Value);
            if (model.U_ExcludeExpiryBatches != null) udo.U_ExcludeExpiryBatches = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExcludeExpiryBatches.Value);
            if (model.U_MRPProcessingMethod != null) udo.U_MRPProcessingMethod = model.U_MRPProcessingMethod;

            // Called after every header assignment and before any child row is touched, so
            // anything it writes to the header lands after the field copies above.
            UDFsToUdo(udo, model, true);

            // A missing list becomes an empty one, which removes every stored warehouse row.
            if (model.Warehouses == null)
                model.Warehouses = new List<ScenarioWhsInfo>();
            // The cast throws InvalidCastException if the collection does not implement
            // IAdvancedUDOChildBean. Childs is read through the master bean, and each child's
            // CurrentPosition is the index DelRowAtPos expects.
            var warehousesMasterBean = ((IAdvancedUDOChildBean)udo.Warehouses).IMasterBean.Childs;
            // Stored rows whose U_LineNum no model row names are removed, highest position first.
            foreach (var pos in warehousesMasterBean.Where(i => !model.Warehouses.Any(x => x.U_LineNum == i.U_LineNum)).Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).ToArray())
            {
                // ToArray fixes the list of positions before any row is deleted, so Childs is not
                // enumerated while it changes. The descending order keeps the remaining positions
                // valid: with unmatched rows at positions 1 and 3, deleting 3 first leaves 1 in
                // place, whereas deleting 1 first would shift the old row 3 to 2.
                udo.Warehouses.DelRowAtPos(pos);
            }

            // Each model row is matched to a stored row by U_LineNum and written through its own
            // serializer; a model row that matches none is added.
            model.Warehouses.ForEach(i => UpdateRow(udo.Warehouses, i.U_LineNum, i, new ScenarioWhsInfoSerializer()));

            // Restrictions go through the same steps as warehouses: a missing list becomes an
            // empty one, stored rows the model does not name are removed, then the model rows are
            // updated or added by U_LineNum.
            if (model.Restrictions == null)
                model.Restrictions = new List<ScenarioRestrictions>();
            // As with warehouses, every stored row is checked against the whole model list with
            // Any. Example: stored line numbers 1, 2 and 3 against model rows 2 and 4 delete 1 and
            // 3, update 2 and add 4.
            var restrictionsMasterBean = ((IAdvancedUDOChildBean)udo.Restrictions).IMasterBean.Childs;
            // Stored rows whose U_LineNum no model row names are removed, highest position first.
            foreach (var pos in restrictionsMasterBean.Where(i => !model.Restrictions.Any(x => x.U_LineNum == i.U_LineNum)).Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).ToArray())
            {
                // Each position passed here was captured before the first deletion; only the
                // descending order lets these earlier captures still point at the intended rows.
                udo.Restrictions.DelRowAtPos(pos);
            }

            // Each model row is matched to a stored row by U_LineNum and written through its own
            // serializer; a model row that matches none is added.
            model.Restrictions.ForEach(i => UpdateRow(udo.Restrictions, i.U_LineNum, i, new ScenarioRestrictionsSerializer()));

            // Items go through the same three steps, with ScanarioItems rows written by
            // ScanarioItemsSerializer.
            if (model.Items == null)
                model.Items = new List<ScanarioItems>();
            // Matching is by U_LineNum alone, not by position. A model row that carries a stored
            // row's line number replaces that row's values even if the list order differs.
            var itemsMasterBean = ((IAdvancedUDOChildBean)udo.Items).IMasterBean.Childs;
            // Stored rows whose U_LineNum no model row names are removed, highest position first.
            foreach (var pos in itemsMasterBean.Where(i => !model.Items.Any(x => x.U_LineNum == i.U_LineNum)).Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).ToArray())
            {
                // A stored item is kept when any model item shares its U_LineNum, so an empty
                // model list deletes all of them.
                udo.Items.DelRowAtPos(pos);
            }

            // Each model row is matched to a stored row by U_LineNum and written through its own
            // serializer; a model row that matches none is added.
            model.Items.ForEach(i => UpdateRow(udo.Items, i.U_LineNum, i, new ScanarioItemsSerializer()));

            // Forecasts go through the same steps.
            if (model.Forecasts == null)
                model.Forecasts = new List<ScenarioForecast>();
            // A new ScenarioForecastSerializer is created for each model row inside the ForEach
            // lambda, as for the other collections, so no serializer state is shared between rows.
            var forecastsMasterBean = ((IAdvancedUDOChildBean)udo.Forecasts).IMasterBean.Childs;
            // Stored rows whose U_LineNum no model row names are removed, highest position first.
            foreach (var pos in forecastsMasterBean.Where(i => !model.Forecasts.Any(x => x.U_LineNum == i.U_LineNum)).Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).ToArray())
            {
                // Example: stored forecasts at positions 0, 1 and 2, where only the row at 1 is
                // missing from the model, lead to a single DelRowAtPos(1) before the updates run.
                udo.Forecasts.DelRowAtPos(pos);
            }

            // Each model row is matched to a stored row by U_LineNum and written through its own
            // serializer; a model row that matches none is added.
            model.Forecasts.ForEach(i => UpdateRow(udo.Forecasts, i.U_LineNum, i, new ScenarioForecastSerializer()));

            // Extracted documents are the last collection and follow the same three steps; because
            // the collections are handled one after another, each one's deletes and updates finish
            // before the next one starts.
            if (model.ScenarioExtractedDocuments == null)
                model.ScenarioExtractedDocuments = new List<ScenarioExtractedDocuments>();
            // The same master-bean cast applies here, and so does the same InvalidCastException if
            // the collection does not implement the interface.
            var scenarioExtractedDocumentsMasterBean = ((IAdvancedUDOChildBean)udo.ScenarioExtractedDocuments).IMasterBean.Childs;
            // Stored rows whose U_LineNum no model row names are removed, highest position first.
            foreach (var pos in scenarioExtractedDocumentsMasterBean.Where(i => !model.ScenarioExtractedDocuments.Any(x => x.U_LineNum == i.U_LineNum)).Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).ToArray())
            {
                // After this loop, only rows whose U_LineNum appears in
                // model.ScenarioExtractedDocuments remain. The ForEach that follows then updates
                // those rows and adds any new ones.
                udo.ScenarioExtractedDocuments.DelRowAtPos(pos);
            }

            // Each model row is matched to a stored row by U_LineNum and written through its own
            // serializer; a model row that matches none is added.
            model.ScenarioExtractedDocuments.ForEach(i => UpdateRow(udo.ScenarioExtractedDocuments, i.U_LineNum, i, new ScenarioExtractedDocumentsSerializer()));
            // The same business object that was passed in is returned, now changed in place. The
            // model is changed too: lists that were missing are filled with empty ones.
            return udo;
        }
    }
}
