/*
 * Holds a scenario header: a date range and period, YesNoType? switches for document sources, a
 * parallel set of U_Re... switches, batch filters, recommendation settings and read-only run
 * results. Five contained child lists carry warehouses, restrictions, items, forecasts and
 * extracted-document rules. Each item in turn holds two lead-time lists. Clone is shallow at every
 * level, so changing a list through the clone changes the original's list too.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    public class Scenario : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// Unlike the Routing and SamplingTable headers, Code is the key but is not marked
        /// read-only. This class also has no DocEntry, Object, LogInst or UserSign fields.
        /// </summary>
        [Key]
        public string Code { get; set; }

        public string Name { get; set; }

        public DateTime? U_StartDate { get; set; }

        public DateTime? U_EndDate { get; set; }

        public MRPPeriod? U_Period { get; set; }

        public YesNoType? U_IncludeRevision { get; set; }

        public YesNoType? U_ConsHolidaysProd { get; set; }

        public YesNoType? U_ConsHolidaysPur { get; set; }

        public YesNoType? U_SalesQuotation { get; set; }

        public YesNoType? U_SalesOrder { get; set; }

        public YesNoType? U_SAgreements { get; set; }

        public YesNoType? U_InvTrReq { get; set; }

        public YesNoType? U_UseInternalLeadTime { get; set; }

        public YesNoType? U_RecSales { get; set; }

        public YesNoType? U_Forecast { get; set; }

        public YesNoType? U_ReserveInvoice { get; set; }

        public YesNoType? U_ManOrdr { get; set; }

        public YesNoType? U_PurQuot { get; set; }

        public YesNoType? U_PurReq { get; set; }

        public YesNoType? U_PurOrder { get; set; }

        public YesNoType? U_PAgreements { get; set; }

        public YesNoType? U_RecPur { get; set; }

        /// <summary>
        /// The U_Re... switches mirror each source switch above except U_UseInternalLeadTime. They
        /// add U_ReInvTrReqPlnStock and U_ReItems, which have no source counterpart.
        /// </summary>
        public YesNoType? U_ReSalsQuot { get; set; }

        public YesNoType? U_ReSalsOrdr { get; set; }

        public YesNoType? U_ReSAgreements { get; set; }

        public YesNoType? U_ReInvTrReq { get; set; }

        public YesNoType? U_ReInvTrReqPlnStock { get; set; }

        public YesNoType? U_ReRecSales { get; set; }

        public YesNoType? U_ReForecast { get; set; }

        public YesNoType? U_ReResrvInv { get; set; }

        public YesNoType? U_ReManOrdr { get; set; }

        public YesNoType? U_RePurQuot { get; set; }

        public YesNoType? U_RePurReq { get; set; }

        public YesNoType? U_RePurOrder { get; set; }

        public YesNoType? U_RePAgreements { get; set; }

        public YesNoType? U_ReRecPur { get; set; }

        public YesNoType? U_ReItems { get; set; }

        public MRPMode? U_MRPMode { get; set; }

        public YesNoType? U_BatchReleased { get; set; }

        public YesNoType? U_BatchNotAcc { get; set; }

        public YesNoType? U_BatchLocked { get; set; }

        public YesNoType? U_BatchExpDate { get; set; }

        /// <summary>
        /// Either batch expiry bound may be null independently of the other and of U_BatchExpDate.
        /// </summary>
        public DateTime? U_BatchExpFrom { get; set; }

        public DateTime? U_BatchExpTo { get; set; }

        /// <summary>
        /// This field is non-nullable and read-only, so it holds DateTime.MinValue when no value is
        /// supplied. The matching time lives separately in the nullable U_LastExecutedTime.
        /// </summary>
        [ReadOnly(true)]
        public DateTime U_LastExecutedDate { get; set; }

        public DateTime? U_LastExecutedTime { get; set; }

        public int? U_PeriodLength { get; set; }

        public YesNoType? U_IgnoreCumulativeLT { get; set; }

        public YesNoType? U_LeadTimeForMakeItems { get; set; }

        public MRPSortBy? U_SortBy { get; set; }

        /// <summary>
        /// As a non-nullable enum, an unset status reads as the enum's zero value. ReadOnly(true)
        /// only flags the field to consumers that honour the attribute; the setter still works.
        /// </summary>
        [ReadOnly(true)]
        public MRPStatus U_Status { get; set; }

        public YesNoType? U_DispItmNoReq { get; set; }

        public YesNoType? U_DispSelctItemOnly { get; set; }

        public YesNoType? U_DispRcmBeyondEndDate { get; set; }

        public YesNoType? U_Simulation { get; set; }

        public int? U_Planner1Level { get; set; }

        public int? U_Planner2Level { get; set; }

        public int? U_ScenarioOwner { get; set; }

        public YesNoType? U_ExclOnItems { get; set; }

        public int? U_BPLId { get; set; }

        public MRPRecomendationInventoryLevel? U_ReInvLvl { get; set; }

        public YesNoType? U_AllItems { get; set; }

        public YesNoType? U_IncHisData { get; set; }

        public YesNoType? U_ReservationProps { get; set; }

        public YesNoType? U_RcmDefWhse { get; set; }

        public YesNoType? U_RcmPO { get; set; }

        public YesNoType? U_RcmMOR { get; set; }

        public MRPConsumtionMethod? U_RcmConsumeMtd { get; set; }

        /// <summary>
        /// No range attribute applies to the day counts, so any int or null passes model
        /// validation.
        /// </summary>
        public int? U_RcmDaysBack { get; set; }

        public int? U_RcmDaysFwrd { get; set; }

        public YesNoType? U_ConsUpSO { get; set; }

        /// <summary>
        /// This is a read-only plain int, so it is 0 when absent rather than null, unlike the
        /// editable int? fields.
        /// </summary>
        [ReadOnly(true)]
        public int U_UserSign2 { get; set; }

        /// <summary>
        /// The recommendation date and time are kept in two separate DateTime? fields, like the
        /// last-executed pair.
        /// </summary>
        public DateTime? U_RcmCalDate { get; set; }

        public DateTime? U_RcmCalTime { get; set; }

        public YesNoType? U_RcmSaved { get; set; }

        /// <summary>
        /// U_Result and the run-id and error fields below are read-only outputs, but U_DebugResult
        /// between them is not marked read-only.
        /// </summary>
        [ReadOnly(true)]
        public string U_Result { get; set; }

        public string U_DebugResult { get; set; }

        [ReadOnly(true)]
        public string U_LastRunId { get; set; }

        [ReadOnly(true)]
        public string U_LastSvRcmRunId { get; set; }

        [ReadOnly(true)]
        public string U_LastErrorMsg { get; set; }

        public YesNoType? U_AllWarehouses { get; set; }

        [ReadOnly(true)]
        public string DS_UpdatedBy { get; set; }

        public YesNoType? U_ExcludeExpiryBatches { get; set; }

        public string U_MRPProcessingMethod { get; set; }

        /// <summary>
        /// Each contained list is owned by the scenario in the OData model, and every element type
        /// keys on its own U_LineNum.
        /// </summary>
        [Microsoft.AspNet.OData.Builder.Contained]
        public List<ScenarioWhsInfo> Warehouses { get; set; }

        [Microsoft.AspNet.OData.Builder.Contained]
        public List<ScenarioRestrictions> Restrictions { get; set; }

        /// <summary>
        /// Items nest two further contained lists, so a scenario graph is three levels deep.
        /// </summary>
        [Microsoft.AspNet.OData.Builder.Contained]
        public List<ScanarioItems> Items { get; set; }

        [Microsoft.AspNet.OData.Builder.Contained]
        public List<ScenarioForecast> Forecasts { get; set; }

        [Microsoft.AspNet.OData.Builder.Contained]
        public List<ScenarioExtractedDocuments> ScenarioExtractedDocuments { get; set; }

        object ICloneable.Clone()
        {
            return (Scenario)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns a shallow copy: all five child lists and the lists nested in items are shared
        /// with the original. An independent copy means cloning each list and element separately.
        /// </summary>
        public Scenario Clone()
        {
            return (Scenario)this.MemberwiseClone();
        }
    }
}
