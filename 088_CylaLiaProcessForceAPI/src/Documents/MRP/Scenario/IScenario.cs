/*
 * Describes an MRP scenario header: a date range and period, YesNo flags for each source document
 * type and a matching U_Re group, batch and recommendation settings, and read-only run result
 * fields. Seven getter-only child collections hang off it, and each child type enumerates its own
 * row type.
 */
using System;
using System.ComponentModel;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.MRP.Scenario
{
	[AppEngineUDOBeanAttribute(ObjectType = "Scenario", TableName = "@CT_PF_OSCE")]
	public interface IScenario : IUDOBean
	{

		[AppEngineProperty(IsMasterKey = true)]
		new string Code { get; set; }
		new string Name { get; set; }

		[AppEnginePropertyIgnore]
		DateTime UpdateDate { get; set; }

		DateTime U_StartDate { get; set; }
		DateTime U_EndDate { get; set; }

		/// <summary>
		/// These DefaultValue attributes only declare a default; they do not assign it themselves.
		/// Most flags declare No, while U_IncludeRevision, U_UseInternalLeadTime, U_RcmDefWhse,
		/// U_RcmMOR and U_AllWarehouses declare Yes.
		/// </summary>
		[DefaultValue(MRPPeriod.Day)]
		MRPPeriod U_Period { get; set; }

		[DefaultValue(YesNoType.Yes)]
		YesNoType U_IncludeRevision { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_ConsHolidaysProd { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_ConsHolidaysPur { get; set; }

		/// <summary>
		/// Apart from U_UseInternalLeadTime, each flag from here to U_RecPur has a U_Re counterpart
		/// below, in the same order. The U_Re group also adds U_ReInvTrReqPlnStock and U_ReItems.
		/// </summary>
		[DefaultValue(YesNoType.No)]
		YesNoType U_SalesQuotation { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_SalesOrder { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_SAgreements { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_InvTrReq { get; set; } //Inventory Transfer

		[DefaultValue(YesNoType.Yes)]
		YesNoType U_UseInternalLeadTime { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_RecSales { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_Forecast { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_ReserveInvoice { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_ManOrdr { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_PurQuot { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_PurReq { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_PurOrder { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_PAgreements { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_RecPur { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_ReSalsQuot { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_ReSalsOrdr { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_ReSAgreements { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_ReInvTrReq { get; set; } //Inventory Transfer

		[DefaultValue(YesNoType.No)]
		YesNoType U_ReInvTrReqPlnStock { get; set; }//Inventory Transfer Plan From Stock

		[DefaultValue(YesNoType.No)]
		YesNoType U_ReRecSales { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_ReForecast { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_ReResrvInv { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_ReManOrdr { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_RePurQuot { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_RePurReq { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_RePurOrder { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_RePAgreements { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_ReRecPur { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_ReItems { get; set; }

		[DefaultValue(MRPMode.ByCompany)]
		MRPMode U_MRPMode { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_BatchReleased { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_BatchNotAcc { get; set; }

		[DefaultValue(YesNoType.No)]
		YesNoType U_BatchLocked { get; set; }

		/// <summary>
		/// Unlike the three batch flags above, this flag declares no default. The From and To dates
		/// that follow form a range beside it.
		/// </summary>
		YesNoType U_BatchExpDate { get; set; }
		DateTime U_BatchExpFrom { get; set; }
		DateTime U_BatchExpTo { get; set; }

		/// <summary>
		/// The fields marked AppEnginePropertyReadOnly are U_LastExecutedDate, U_Status,
		/// U_UserSign2, U_Result, U_LastRunId, U_LastSvRcmRunId, U_LastErrorMsg and DS_UpdatedBy.
		/// All but DS_UpdatedBy still declare a setter, so the mark, not the C# shape, sets them
		/// apart.
		/// </summary>
		[AppEnginePropertyReadOnly]
		DateTime U_LastExecutedDate { get; set; }

		DateTime U_LastExecutedTime { get; set; }
		int U_PeriodLength { get; set; }
		YesNoType U_IgnoreCumulativeLT { get; set; }
		YesNoType U_LeadTimeForMakeItems { get; set; }
		MRPSortBy U_SortBy { get; set; }

		[AppEnginePropertyReadOnly]
		MRPStatus U_Status { get; set; }

		/// <summary>
		/// Like U_IgnoreCumulativeLT and U_LeadTimeForMakeItems above, these YesNo flags declare no
		/// default.
		/// </summary>
		YesNoType U_DispItmNoReq { get; set; }
		YesNoType U_DispSelctItemOnly { get; set; }
		YesNoType U_DispRcmBeyondEndDate { get; set; }
		YesNoType U_Simulation { get; set; }
		int U_Planner1Level { get; set; }
		int U_Planner2Level { get; set; } 
				int U_ScenarioOwner { get; set; }
		YesNoType U_ExclOnItems { get; set; } 
		int U_BPLId { get; set; }
		MRPRecomendationInventoryLevel U_ReInvLvl { get; set; }
		
		[DefaultValue(YesNoType.No)]
		YesNoType U_AllItems { get; set; }
		
		[DefaultValue(YesNoType.No)]
		YesNoType U_IncHisData { get; set; }
		
		[DefaultValue(YesNoType.No)]
		YesNoType U_ReservationProps { get; set; }
		
		[DefaultValue(YesNoType.Yes)]
		YesNoType U_RcmDefWhse { get; set; }
		
		[DefaultValue(YesNoType.No)]
		YesNoType U_RcmPO { get; set; }
		
		[DefaultValue(YesNoType.Yes)]
		YesNoType U_RcmMOR { get; set; }
		
		/// <summary>
		/// The declared default is backwardForward, and U_RcmDaysBack and U_RcmDaysFwrd follow as
		/// plain ints with no bounds declared here.
		/// </summary>
		[DefaultValue(MRPConsumtionMethod.backwardForward)]
		MRPConsumtionMethod U_RcmConsumeMtd { get; set; }
		int U_RcmDaysBack { get; set; }
		int U_RcmDaysFwrd { get; set; }
		
		[DefaultValue(YesNoType.No)]
		YesNoType U_ConsUpSO { get; set; } //Consider Upstream SO
		
		[AppEnginePropertyReadOnly]
		int U_UserSign2 { get; set; }
		
		DateTime U_RcmCalDate { get; set; } //Recomendation Calculation Date
		DateTime U_RcmCalTime { get; set; } //Recomendation Calculation Time
		
		[DefaultValue(YesNoType.No)]
		YesNoType U_RcmSaved { get; set; }
		
		[AppEnginePropertyReadOnly]
		string U_Result { get; set; }
		
		string U_DebugResult { get; set; }
		
		[AppEnginePropertyReadOnly]
		string U_LastRunId { get; set; }
		
		[AppEnginePropertyReadOnly]
		string U_LastSvRcmRunId { get; set; } //Last Save Recomendation Run Id
		
		[AppEnginePropertyReadOnly]
		string U_LastErrorMsg { get; set; }
		
		[DefaultValue(YesNoType.Yes)]
		YesNoType U_AllWarehouses { get; set; }

		[AppEnginePropertyReadOnly]
		string DS_UpdatedBy { get; }

		/// <summary>
		/// Each child property is getter-only, so through this interface callers work with the
		/// returned object's rows rather than replace the collection.
		/// </summary>
		IScenarioWhsInfo Warehouses { get; }
		IScenarioRestrictions Restrictions { get; }
		IScanarioItems Items { get; }
		IScenarioForecast Forecasts { get; }
		IScenarioItemsVendorLeadTimes ItemsVendorLeadTimes { get; }
		/// <summary>
		/// These rows name IScanarioItems as their parent and take its U_ItemCode and U_Revision as
		/// parent keys.
		/// </summary>
		IScenarioItemsInternalVendorLeadTimes ItemsVendorInternalLeadTimes { get; }
		IScenarioExtractedDocuments ScenarioExtractedDocuments { get; }

		
		[DefaultValue(YesNoType.No)]
		YesNoType U_ExcludeExpiryBatches { get; set; }

		string U_MRPProcessingMethod { get; set; } 
		
		#region Extracted Documents
		/// <summary>
		/// Takes a document type and one of the seven ExtractedFieldType members, which match by
		/// name the seven U_Extract flags on ScenarioExtractedDocuments rows.
		/// </summary>
		bool IsExtractedDocument(string docType, ExtractedFieldType field);
		#endregion
		
	}
}
