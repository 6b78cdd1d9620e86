/*
 * Converts MRP scenarios between the plugin's Scenario model and the IScenario bean, covering a
 * long list of header planning settings and three child collections. ToModel copies the header
 * fields and user-defined fields out. Update, FillNew and FillNewExtended write the header field
 * by field, skipping every model value that is null, and then run the UDF copy with
 * updateIfChanged: true. Each writer then appends one row per model entry to
 * ItemsVendorInternalLeadTimes, Forecasts and ScenarioExtractedDocuments. Before each append it
 * moves to the last row and adds a new row only if that row is filled, so filled rows already
 * present are never rewritten. FillNewExtended sets the identifier and audit columns first.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.MRP;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using System;
using System.Runtime.CompilerServices;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Scenario
{
	public partial class ScenarioSerializer : ProcessForceUdoBeanSerializer<Models.Scenario.Scenario, IScenario>
	{
		/// <summary>
		/// Builds a fresh model from the header only. The three child collections that the writers
		/// fill are not copied here.
		/// </summary>
		public override Models.Scenario.Scenario ToModel(IScenario udo)
		{
			var model = new Models.Scenario.Scenario();
			// Code, Name, DocEntry, Object, LogInst and UserSign are read into the model, but only
			// FillNewExtended writes them back. Update and FillNew leave them alone.
			model.Code = udo.Code;
			model.Name = udo.Name;
			model.DocEntry = udo.DocEntry;
			model.Object = udo.Object;
			model.LogInst = udo.LogInst;
			model.UserSign = udo.UserSign;
			// Each assignment is a plain copy with no conversion. For the fields the writers later
			// unwrap with .Value, the model side is nullable and takes the bean's value directly.
			model.U_Selected = udo.U_Selected;
			model.U_Status = udo.U_Status;
			model.U_Source = udo.U_Source;
			model.U_Remarks = udo.U_Remarks;
			model.U_RunStatus = udo.U_RunStatus;
			model.U_AllRawMatOnHand = udo.U_AllRawMatOnHand;
			// The From and To pairs here and further down are copied independently. Nothing in
			// this method relates one bound to the other.
			model.U_DateFrom = udo.U_DateFrom;
			model.U_DateTo = udo.U_DateTo;
			model.U_SupplyPropPrior = udo.U_SupplyPropPrior;
			model.U_DemandPropPrior = udo.U_DemandPropPrior;
			model.U_ProdOrderPlanning = udo.U_ProdOrderPlanning;
			model.U_Comment = udo.U_Comment;
			model.U_DemandWithinForecastHorizon = udo.U_DemandWithinForecastHorizon;
			model.U_RawReqStatus = udo.U_RawReqStatus;
			model.U_ScenarioType = udo.U_ScenarioType;
			model.U_UserID = udo.U_UserID;
			model.U_PeggingTreshold = udo.U_PeggingTreshold;
			model.U_CreatePRForPO = udo.U_CreatePRForPO;
			model.U_AddKitConsumed = udo.U_AddKitConsumed;
			model.U_UseStockToFill = udo.U_UseStockToFill;
			model.U_ExcludeFIFOAlloc = udo.U_ExcludeFIFOAlloc;
			model.U_CoverStockLocks = udo.U_CoverStockLocks;
			model.U_CalculateRoughCapacity = udo.U_CalculateRoughCapacity;
			model.U_CalendarOnWeekDay = udo.U_CalendarOnWeekDay;
			model.U_CalendarOffWeekDay = udo.U_CalendarOffWeekDay;
			model.U_CalenderOnTimeFrom = udo.U_CalenderOnTimeFrom;
			model.U_CalenderOnTimeTo = udo.U_CalenderOnTimeTo;
			model.U_PackageQuantityCalculation = udo.U_PackageQuantityCalculation;
			model.U_ApplyStockFromPeriodStart = udo.U_ApplyStockFromPeriodStart;
			model.U_ConsiderPRStock = udo.U_ConsiderPRStock;
			model.U_ConsiderPRItemNoLongerAvailable = udo.U_ConsiderPRItemNoLongerAvailable;
			model.U_PRBaseDocType = udo.U_PRBaseDocType;
			model.U_ConsiderPOStock = udo.U_ConsiderPOStock;
			model.U_ConsiderPOItemNoLongerAvailable = udo.U_ConsiderPOItemNoLongerAvailable;
			model.U_PackageQuantityCalculationAtCapacity = udo.U_PackageQuantityCalculationAtCapacity;
			model.U_LimitProdPlanningPrec = udo.U_LimitProdPlanningPrec;
			model.U_POBaseDocType = udo.U_POBaseDocType;
			model.U_CoverReservedQty = udo.U_CoverReservedQty;
			model.U_EqualizeComponentQty = udo.U_EqualizeComponentQty;
			model.U_CalculateinSecFOS = udo.U_CalculateinSecFOS;
			model.U_SupplyPurchase = udo.U_SupplyPurchase;
			model.U_SupplyProd = udo.U_SupplyProd;
			model.U_SupplyTransfer = udo.U_SupplyTransfer;
			model.U_PreferExtraction = udo.U_PreferExtraction;
			model.U_IgnoreVendorPriority = udo.U_IgnoreVendorPriority;
			model.U_CreatePrforPOCalculationType = udo.U_CreatePrforPOCalculationType;
			model.U_DemandDateFrom = udo.U_DemandDateFrom;
			model.U_DemandDateTo = udo.U_DemandDateTo;
			model.U_DemandSOFrom = udo.U_DemandSOFrom;
			model.U_DemandSOTo = udo.U_DemandSOTo;
			model.U_DemandMRFrom = udo.U_DemandMRFrom;
			model.U_DemandMRTo = udo.U_DemandMRTo;
			model.U_DemFromProj = udo.U_DemFromProj;
			model.U_DemFromProd = udo.U_DemFromProd;
			model.U_DemfromProdExt = udo.U_DemfromProdExt;
			model.U_DemfromSalesExpected = udo.U_DemfromSalesExpected;
			model.U_DemFromTransfer = udo.U_DemFromTransfer;
			model.U_DemfromTransferEx = udo.U_DemfromTransferEx;
			model.U_NetQtySelectionType = udo.U_NetQtySelectionType;
			model.U_FixedForecastByType = udo.U_FixedForecastByType;
			model.U_DemandAdjustment = udo.U_DemandAdjustment;
			model.U_DemandDocType = udo.U_DemandDocType;
			model.U_SupplyAdjustment = udo.U_SupplyAdjustment;
			model.U_TrnsBetweenWhs = udo.U_TrnsBetweenWhs;
			model.U_OutOfPlanDemand = udo.U_OutOfPlanDemand;
			model.U_PickReports = udo.U_PickReports;
			model.U_ExcludeRelItemReq = udo.U_ExcludeRelItemReq;
			model.U_CalcOnlySelItms = udo.U_CalcOnlySelItms;
			model.U_Backup = udo.U_Backup;
			model.U_PegLeadTime = udo.U_PegLeadTime;

			// User-defined fields are copied last through the inherited helper. Unlike the
			// writers, no updateIfChanged argument is passed in this direction.
			UDFsToModel(udo, model);

			return model;
		}

		/// <summary>
		/// Writes a partial model onto an existing scenario. Header values apply only where the
		/// model field is not null, user-defined fields go through the shared helper, and each
		/// child entry in the model is appended as a new row.
		/// </summary>
		public override IScenario Update(IScenario udo, Models.Scenario.Scenario model)
		{
			// Null means unchanged. A model whose only non-null header field is U_Status changes
			// just that column. Value-type fields are unwrapped with .Value only after the null
			// test, so reading .Value never meets an empty Nullable.
			if (model.U_Selected != null)
			{
				udo.U_Selected = model.U_Selected.Value;
			}
			if (model.U_Status != null)
			{
				udo.U_Status = model.U_Status.Value;
			}
			if (model.U_Source != null)
			{
				udo.U_Source = model.U_Source.Value;
			}
			if (model.U_Remarks != null)
			{
				// String fields such as U_Remarks and U_Comment are copied without .Value. An
				// empty string passes the null test and replaces the stored text.
				udo.U_Remarks = model.U_Remarks;
			}
			if (model.U_RunStatus != null)
			{
				udo.U_RunStatus = model.U_RunStatus.Value;
			}
			if (model.U_AllRawMatOnHand != null)
			{
				udo.U_AllRawMatOnHand = model.U_AllRawMatOnHand.Value;
			}
			if (model.U_DateFrom != null)
			{
				udo.U_DateFrom = model.U_DateFrom.Value;
			}
			if (model.U_DateTo != null)
			{
				udo.U_DateTo = model.U_DateTo.Value;
			}
			if (model.U_SupplyPropPrior != null)
			{
				udo.U_SupplyPropPrior = model.U_SupplyPropPrior.Value;
			}
			if (model.U_DemandPropPrior != null)
			{
				udo.U_DemandPropPrior = model.U_DemandPropPrior.Value;
			}
			if (model.U_ProdOrderPlanning != null)
			{
				udo.U_ProdOrderPlanning = model.U_ProdOrderPlanning.Value;
			}
			if (model.U_Comment != null)
			{
				udo.U_Comment = model.U_Comment;
			}
			if (model.U_DemandWithinForecastHorizon != null)
			{
				udo.U_DemandWithinForecastHorizon = model.U_DemandWithinForecastHorizon.Value;
			}
			if (model.U_RawReqStatus != null)
			{
				udo.U_RawReqStatus = model.U_RawReqStatus.Value;
			}
			if (model.U_ScenarioType != null)
			{
				udo.U_ScenarioType = model.U_ScenarioType.Value;
			}
			if (model.U_UserID != null)
			{
				udo.U_UserID = model.U_UserID.Value;
			}
			if (model.U_PeggingTreshold != null)
			{
				udo.U_PeggingTreshold = model.U_PeggingTreshold.Value;
			}
			if (model.U_CreatePRForPO != null)
			{
				udo.U_CreatePRForPO = model.U_CreatePRForPO.Value;
			}
			if (model.U_AddKitConsumed != null)
			{
				udo.U_AddKitConsumed = model.U_AddKitConsumed.Value;
			}
			if (model.U_UseStockToFill != null)
			{
				udo.U_UseStockToFill = model.U_UseStockToFill.Value;
			}
			if (model.U_ExcludeFIFOAlloc != null)
			{
				udo.U_ExcludeFIFOAlloc = model.U_ExcludeFIFOAlloc.Value;
			}
			if (model.U_CoverStockLocks != null)
			{
				udo.U_CoverStockLocks = model.U_CoverStockLocks.Value;
			}
			if (model.U_CalculateRoughCapacity != null)
			{
				udo.U_CalculateRoughCapacity = model.U_CalculateRoughCapacity.Value;
			}
			if (model.U_CalendarOnWeekDay != null)
			{
				// The on and off weekday settings are separate nullable fields, so a patch can
				// change one while the other keeps its stored value.
				udo.U_CalendarOnWeekDay = model.U_CalendarOnWeekDay.Value;
			}
			if (model.U_CalendarOffWeekDay != null)
			{
				udo.U_CalendarOffWeekDay = model.U_CalendarOffWeekDay.Value;
			}
			if (model.U_CalenderOnTimeFrom != null)
			{
				udo.U_CalenderOnTimeFrom = model.U_CalenderOnTimeFrom.Value;
			}
			if (model.U_CalenderOnTimeTo != null)
			{
				udo.U_CalenderOnTimeTo = model.U_CalenderOnTimeTo.Value;
			}
			if (model.U_PackageQuantityCalculation != null)
			{
				udo.U_PackageQuantityCalculation = model.U_PackageQuantityCalculation.Value;
			}
			if (model.U_ApplyStockFromPeriodStart != null)
			{
				udo.U_ApplyStockFromPeriodStart = model.U_ApplyStockFromPeriodStart.Value;
			}
			if (model.U_ConsiderPRStock != null)
			{
				udo.U_ConsiderPRStock = model.U_ConsiderPRStock.Value;
			}
			if (model.U_ConsiderPRItemNoLongerAvailable != null)
			{
				udo.U_ConsiderPRItemNoLongerAvailable = model.U_ConsiderPRItemNoLongerAvailable.Value;
			}
			if (model.U_PRBaseDocType != null)
			{
				udo.U_PRBaseDocType = model.U_PRBaseDocType.Value;
			}
			if (model.U_ConsiderPOStock != null)
			{
				udo.U_ConsiderPOStock = model.U_ConsiderPOStock.Value;
			}
			if (model.U_ConsiderPOItemNoLongerAvailable != null)
			{
				udo.U_ConsiderPOItemNoLongerAvailable = model.U_ConsiderPOItemNoLongerAvailable.Value;
			}
			if (model.U_PackageQuantityCalculationAtCapacity != null)
			{
				udo.U_PackageQuantityCalculationAtCapacity = model.U_PackageQuantityCalculationAtCapacity.Value;
			}
			if (model.U_LimitProdPlanningPrec != null)
			{
				udo.U_LimitProdPlanningPrec = model.U_LimitProdPlanningPrec.Value;
			}
			if (model.U_POBaseDocType != null)
			{
				udo.U_POBaseDocType = model.U_POBaseDocType.Value;
			}
			if (model.U_CoverReservedQty != null)
			{
				udo.U_CoverReservedQty = model.U_CoverReservedQty.Value;
			}
			if (model.U_EqualizeComponentQty != null)
			{
				udo.U_EqualizeComponentQty = model.U_EqualizeComponentQty.Value;
			}
			if (model.U_CalculateinSecFOS != null)
			{
				udo.U_CalculateinSecFOS = model.U_CalculateinSecFOS.Value;
			}
			if (model.U_SupplyPurchase != null)
			{
				udo.U_SupplyPurchase = model.U_SupplyPurchase.Value;
			}
			if (model.U_SupplyProd != null)
			{
				udo.U_SupplyProd = model.U_SupplyProd.Value;
			}
			if (model.U_SupplyTransfer != null)
			{
				udo.U_SupplyTransfer = model.U_SupplyTransfer.Value;
			}
			if (model.U_PreferExtraction != null)
			{
				udo.U_PreferExtraction = model.U_PreferExtraction.Value;
			}
			if (model.U_IgnoreVendorPriority != null)
			{
				udo.U_IgnoreVendorPriority = model.U_IgnoreVendorPriority.Value;
			}
			if (model.U_CreatePrforPOCalculationType != null)
			{
				udo.U_CreatePrforPOCalculationType = model.U_CreatePrforPOCalculationType.Value;
			}
			if (model.U_DemandDateFrom != null)
			{
				// Each demand range bound (date, SO and MR, From and To) is its own field. Sending
				// only U_DemandSOFrom leaves U_DemandSOTo as stored, and no order between the
				// bounds is enforced here.
				udo.U_DemandDateFrom = model.U_DemandDateFrom.Value;
			}
			if (model.U_DemandDateTo != null)
			{
				udo.U_DemandDateTo = model.U_DemandDateTo.Value;
			}
			if (model.U_DemandSOFrom != null)
			{
				udo.U_DemandSOFrom = model.U_DemandSOFrom.Value;
			}
			if (model.U_DemandSOTo != null)
			{
				udo.U_DemandSOTo = model.U_DemandSOTo.Value;
			}
			if (model.U_DemandMRFrom != null)
			{
				udo.U_DemandMRFrom = model.U_DemandMRFrom.Value;
			}
			if (model.U_DemandMRTo != null)
			{
				udo.U_DemandMRTo = model.U_DemandMRTo.Value;
			}
			if (model.U_DemFromProj != null)
			{
				udo.U_DemFromProj = model.U_DemFromProj.Value;
			}
			if (model.U_DemFromProd != null)
			{
				udo.U_DemFromProd = model.U_DemFromProd.Value;
			}
			if (model.U_DemfromProdExt != null)
			{
				udo.U_DemfromProdExt = model.U_DemfromProdExt.Value;
			}
			if (model.U_DemfromSalesExpected != null)
			{
				udo.U_DemfromSalesExpected = model.U_DemfromSalesExpected.Value;
			}
			if (model.U_DemFromTransfer != null)
			{
				udo.U_DemFromTransfer = model.U_DemFromTransfer.Value;
			}
			if (model.U_DemfromTransferEx != null)
			{
				udo.U_DemfromTransferEx = model.U_DemfromTransferEx.Value;
			}
			if (model.U_NetQtySelectionType != null)
			{
				udo.U_NetQtySelectionType = model.U_NetQtySelectionType.Value;
			}
			if (model.U_FixedForecastByType != null)
			{
				udo.U_FixedForecastByType = model.U_FixedForecastByType.Value;
			}
			if (model.U_DemandAdjustment != null)
			{
				udo.U_DemandAdjustment = model.U_DemandAdjustment.Value;
			}
			if (model.U_DemandDocType != null)
			{
				udo.U_DemandDocType = model.U_DemandDocType.Value;
			}
			if (model.U_SupplyAdjustment != null)
			{
				udo.U_SupplyAdjustment = model.U_SupplyAdjustment.Value;
			}
			if (model.U_TrnsBetweenWhs != null)
			{
				udo.U_TrnsBetweenWhs = model.U_TrnsBetweenWhs.Value;
			}
			if (model.U_OutOfPlanDemand != null)
			{
				udo.U_OutOfPlanDemand = model.U_OutOfPlanDemand.Value;
			}
			if (model.U_PickReports != null)
			{
				udo.U_PickReports = model.U_PickReports.Value;
			}
			if (model.U_ExcludeRelItemReq != null)
			{
				udo.U_ExcludeRelItemReq = model.U_ExcludeRelItemReq.Value;
			}
			if (model.U_CalcOnlySelItms != null)
			{
				udo.U_CalcOnlySelItms = model.U_CalcOnlySelItms.Value;
			}
			if (model.U_Backup != null)
			{
				udo.U_Backup = model.U_Backup.Value;
			}
			if (model.U_PegLeadTime != null)
			{
				udo.U_PegLeadTime = model.U_PegLeadTime.Value;
			}
			// The header's UDFs are copied before any child row is touched. The per-row copies
			// below use the same updateIfChanged: true argument.
			UDFsToUdo(udo, model, updateIfChanged: true);

			// Each model lead-time entry becomes a row after the existing ones. Rows are not
			// matched by U_LineNum, so an entry whose line is already stored is added again as a
			// further row rather than merged into that line.
			foreach (var itemsVendorInternalLeadTimes in model.ItemsVendorInternalLeadTimes)
			{
				udo.ItemsVendorInternalLeadTimes.SetCurrentLine(udo.ItemsVendorInternalLeadTimes.Count - 1);
				if (udo.ItemsVendorInternalLeadTimes.IsRowFilled())
				{
					udo.ItemsVendorInternalLeadTimes.Add();
					// Re-selecting the last line after Add makes sure the writes below land on the
					// new row, whatever Add did to the current position.
					udo.ItemsVendorInternalLeadTimes.SetCurrentLine(udo.ItemsVendorInternalLeadTimes.Count - 1);
				}
				// U_LineNum is copied through the indexer unconditionally, null included, while
				// the other row fields are guarded.
				udo.ItemsVendorInternalLeadTimes["U_LineNum"] = itemsVendorInternalLeadTimes.U_LineNum;
				// Item code and revision come from udo.Items, not from the model entry. The loop
				// never moves Items, so every appended lead-time row gets the same item and
				// revision, those of the Items row current when the loop runs.
				udo.ItemsVendorInternalLeadTimes.U_ItemCode = udo.Items.U_ItemCode;
				udo.ItemsVendorInternalLeadTimes.U_Revision = udo.Items.U_Revision;
				if (itemsVendorInternalLeadTimes.U_CardCode != null)
				{
					udo.ItemsVendorInternalLeadTimes.U_CardCode = itemsVendorInternalLeadTimes.U_CardCode;
				}
				if (itemsVendorInternalLeadTimes.U_Address != null)
				{
					udo.ItemsVendorInternalLeadTimes.U_Address = itemsVendorInternalLeadTimes.U_Address;
				}
				if (itemsVendorInternalLeadTimes.U_CustILeadTime != null)
				{
					// Numeric lead times are unwrapped only when present. An entry that sets only
					// U_ILeadTime leaves U_CustILeadTime at the new row's default.
					udo.ItemsVendorInternalLeadTimes.U_CustILeadTime = itemsVendorInternalLeadTimes.U_CustILeadTime.Value;
				}
				if (itemsVendorInternalLeadTimes.U_ILeadTime != null)
				{
					udo.ItemsVendorInternalLeadTimes.U_ILeadTime = itemsVendorInternalLeadTimes.U_ILeadTime.Value;
				}
				// The row's own UDFs are copied right after its fixed fields, while that row is
				// still current.
				UDFsToUdo(udo.ItemsVendorInternalLeadTimes, itemsVendorInternalLeadTimes, updateIfChanged: true);
			}
			// Forecast entries follow the same append-or-reuse pattern. Take three entries and a
			// collection holding one blank row: the first entry fills that row and, provided it
			// then counts as filled, the next two each add a row, ending with three rows.
			foreach (var forecasts in model.Forecasts)
			{
				udo.Forecasts.SetCurrentLine(udo.Forecasts.Count - 1);
				if (udo.Forecasts.IsRowFilled())
				{
					udo.Forecasts.Add();
					udo.Forecasts.SetCurrentLine(udo.Forecasts.Count - 1);
				}
				udo.Forecasts["U_LineNum"] = forecasts.U_LineNum;
				// A null forecast code leaves the row's code at its default, so an appended row
				// may carry only U_LineNum and U_Selected.
				if (forecasts.U_ForecastCode != null)
				{
					udo.Forecasts.U_ForecastCode = forecasts.U_ForecastCode;
				}
				if (forecasts.U_Selected != null)
				{
					udo.Forecasts.U_Selected = forecasts.U_Selected.Value;
				}
				UDFsToUdo(udo.Forecasts, forecasts, updateIfChanged: true);
			}
			// Extracted-document entries are appended the same way. U_DocType is copied without
			// .Value, while the project, classification and OcrCode fields are unwrapped only when
			// set.
			foreach (var scenarioExtractedDocuments in model.ScenarioExtractedDocuments)
			{
				udo.ScenarioExtractedDocuments.SetCurrentLine(udo.ScenarioExtractedDocuments.Count - 1);
				if (udo.ScenarioExtractedDocuments.IsRowFilled())
				{
					udo.ScenarioExtractedDocuments.Add();
					udo.ScenarioExtractedDocuments.SetCurrentLine(udo.ScenarioExtractedDocuments.Count - 1);
				}
				udo.ScenarioExtractedDocuments["U_LineNum"] = scenarioExtractedDocuments.U_LineNum;
				if (scenarioExtractedDocuments.U_DocType != null)
				{
					udo.ScenarioExtractedDocuments.U_DocType = scenarioExtractedDocuments.U_DocType;
				}
				if (scenarioExtractedDocuments.U_ExtractProject != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractProject = scenarioExtractedDocuments.U_ExtractProject.Value;
				}
				if (scenarioExtractedDocuments.U_ExtractClassification != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractClassification = scenarioExtractedDocuments.U_ExtractClassification.Value;
				}
				// The five OcrCode extract fields are independent. Setting only U_ExtractOcrCode3
				// leaves codes 1, 2, 4 and 5 at the new row's defaults.
				if (scenarioExtractedDocuments.U_ExtractOcrCode != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractOcrCode = scenarioExtractedDocuments.U_ExtractOcrCode.Value;
				}
				if (scenarioExtractedDocuments.U_ExtractOcrCode2 != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractOcrCode2 = scenarioExtractedDocuments.U_ExtractOcrCode2.Value;
				}
				if (scenarioExtractedDocuments.U_ExtractOcrCode3 != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractOcrCode3 = scenarioExtractedDocuments.U_ExtractOcrCode3.Value;
				}
				if (scenarioExtractedDocuments.U_ExtractOcrCode4 != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractOcrCode4 = scenarioExtractedDocuments.U_ExtractOcrCode4.Value;
				}
				if (scenarioExtractedDocuments.U_ExtractOcrCode5 != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractOcrCode5 = scenarioExtractedDocuments.U_ExtractOcrCode5.Value;
				}
				UDFsToUdo(udo.ScenarioExtractedDocuments, scenarioExtractedDocuments, updateIfChanged: true);
			}			
			// The same bean instance is returned after being changed in place, so the caller's
			// reference and the return value point at the same object.
			return udo;
		}

		/// <summary>
		/// Fills a newly created scenario bean with exactly the steps Update uses: guarded header
		/// writes, the UDF copy, then row appends. Fields the model leaves null keep the new bean's
		/// defaults.
		/// </summary>
		public override IScenario FillNew(IScenario udo, Models.Scenario.Scenario model)
		{
			// This body matches Update line for line. A header field added to only one of them
			// would be written on edit but not on create, or the other way round.
			if (model.U_Selected != null)
			{
				udo.U_Selected = model.U_Selected.Value;
			}
			if (model.U_Status != null)
			{
				udo.U_Status = model.U_Status.Value;
			}
			if (model.U_Source != null)
			{
				udo.U_Source = model.U_Source.Value;
			}
			if (model.U_Remarks != null)
			{
				udo.U_Remarks = model.U_Remarks;
			}
			if (model.U_RunStatus != null)
			{
				udo.U_RunStatus = model.U_RunStatus.Value;
			}
			if (model.U_AllRawMatOnHand != null)
			{
				udo.U_AllRawMatOnHand = model.U_AllRawMatOnHand.Value;
			}
			if (model.U_DateFrom != null)
			{
				udo.U_DateFrom = model.U_DateFrom.Value;
			}
			if (model.U_DateTo != null)
			{
				udo.U_DateTo = model.U_DateTo.Value;
			}
			if (model.U_SupplyPropPrior != null)
			{
				udo.U_SupplyPropPrior = model.U_SupplyPropPrior.Value;
			}
			if (model.U_DemandPropPrior != null)
			{
				udo.U_DemandPropPrior = model.U_DemandPropPrior.Value;
			}
			if (model.U_ProdOrderPlanning != null)
			{
				udo.U_ProdOrderPlanning = model.U_ProdOrderPlanning.Value;
			}
			if (model.U_Comment != null)
			{
				udo.U_Comment = model.U_Comment;
			}
			if (model.U_DemandWithinForecastHorizon != null)
			{
				udo.U_DemandWithinForecastHorizon = model.U_DemandWithinForecastHorizon.Value;
			}
			if (model.U_RawReqStatus != null)
			{
				udo.U_RawReqStatus = model.U_RawReqStatus.Value;
			}
			if (model.U_ScenarioType != null)
			{
				udo.U_ScenarioType = model.U_ScenarioType.Value;
			}
			if (model.U_UserID != null)
			{
				udo.U_UserID = model.U_UserID.Value;
			}
			// Guarded like every other header field: a null threshold keeps the new bean's default
			// rather than writing zero.
			if (model.U_PeggingTreshold != null)
			{
				udo.U_PeggingTreshold = model.U_PeggingTreshold.Value;
			}
			if (model.U_CreatePRForPO != null)
			{
				udo.U_CreatePRForPO = model.U_CreatePRForPO.Value;
			}
			if (model.U_AddKitConsumed != null)
			{
				udo.U_AddKitConsumed = model.U_AddKitConsumed.Value;
			}
			if (model.U_UseStockToFill != null)
			{
				udo.U_UseStockToFill = model.U_UseStockToFill.Value;
			}
			if (model.U_ExcludeFIFOAlloc != null)
			{
				udo.U_ExcludeFIFOAlloc = model.U_ExcludeFIFOAlloc.Value;
			}
			if (model.U_CoverStockLocks != null)
			{
				udo.U_CoverStockLocks = model.U_CoverStockLocks.Value;
			}
			if (model.U_CalculateRoughCapacity != null)
			{
				udo.U_CalculateRoughCapacity = model.U_CalculateRoughCapacity.Value;
			}
			if (model.U_CalendarOnWeekDay != null)
			{
				udo.U_CalendarOnWeekDay = model.U_CalendarOnWeekDay.Value;
			}
			if (model.U_CalendarOffWeekDay != null)
			{
				udo.U_CalendarOffWeekDay = model.U_CalendarOffWeekDay.Value;
			}
			if (model.U_CalenderOnTimeFrom != null)
			{
				udo.U_CalenderOnTimeFrom = model.U_CalenderOnTimeFrom.Value;
			}
			if (model.U_CalenderOnTimeTo != null)
			{
				udo.U_CalenderOnTimeTo = model.U_CalenderOnTimeTo.Value;
			}
			if (model.U_PackageQuantityCalculation != null)
			{
				udo.U_PackageQuantityCalculation = model.U_PackageQuantityCalculation.Value;
			}
			if (model.U_ApplyStockFromPeriodStart != null)
			{
				udo.U_ApplyStockFromPeriodStart = model.U_ApplyStockFromPeriodStart.Value;
			}
			if (model.U_ConsiderPRStock != null)
			{
				udo.U_ConsiderPRStock = model.U_ConsiderPRStock.Value;
			}
			if (model.U_ConsiderPRItemNoLongerAvailable != null)
			{
				udo.U_ConsiderPRItemNoLongerAvailable = model.U_ConsiderPRItemNoLongerAvailable.Value;
			}
			if (model.U_PRBaseDocType != null)
			{
				udo.U_PRBaseDocType = model.U_PRBaseDocType.Value;
			}
			if (model.U_ConsiderPOStock != null)
			{
				udo.U_ConsiderPOStock = model.U_ConsiderPOStock.Value;
			}
			if (model.U_ConsiderPOItemNoLongerAvailable != null)
			{
				udo.U_ConsiderPOItemNoLongerAvailable = model.U_ConsiderPOItemNoLongerAvailable.Value;
			}
			if (model.U_PackageQuantityCalculationAtCapacity != null)
			{
				udo.U_PackageQuantityCalculationAtCapacity = model.U_PackageQuantityCalculationAtCapacity.Value;
			}
			if (model.U_LimitProdPlanningPrec != null)
			{
				udo.U_LimitProdPlanningPrec = model.U_LimitProdPlanningPrec.Value;
			}
			if (model.U_POBaseDocType != null)
			{
				udo.U_POBaseDocType = model.U_POBaseDocType.Value;
			}
			if (model.U_CoverReservedQty != null)
			{
				udo.U_CoverReservedQty = model.U_CoverReservedQty.Value;
			}
			if (model.U_EqualizeComponentQty != null)
			{
				udo.U_EqualizeComponentQty = model.U_EqualizeComponentQty.Value;
			}
			if (model.U_CalculateinSecFOS != null)
			{
				udo.U_CalculateinSecFOS = model.U_CalculateinSecFOS.Value;
			}
			if (model.U_SupplyPurchase != null)
			{
				udo.U_SupplyPurchase = model.U_SupplyPurchase.Value;
			}
			if (model.U_SupplyProd != null)
			{
				udo.U_SupplyProd = model.U_SupplyProd.Value;
			}
			if (model.U_SupplyTransfer != null)
			{
				udo.U_SupplyTransfer = model.U_SupplyTransfer.Value;
			}
			if (model.U_PreferExtraction != null)
			{
				udo.U_PreferExtraction = model.U_PreferExtraction.Value;
			}
			if (model.U_IgnoreVendorPriority != null)
			{
				udo.U_IgnoreVendorPriority = model.U_IgnoreVendorPriority.Value;
			}
			if (model.U_CreatePrforPOCalculationType != null)
			{
				udo.U_CreatePrforPOCalculationType = model.U_CreatePrforPOCalculationType.Value;
			}
			// The demand range bounds are set one at a time, as in Update, so a new scenario can
			// start with only one end of a range filled.
			if (model.U_DemandDateFrom != null)
			{
				udo.U_DemandDateFrom = model.U_DemandDateFrom.Value;
			}
			if (model.U_DemandDateTo != null)
			{
				udo.U_DemandDateTo = model.U_DemandDateTo.Value;
			}
			if (model.U_DemandSOFrom != null)
			{
				udo.U_DemandSOFrom = model.U_DemandSOFrom.Value;
			}
			if (model.U_DemandSOTo != null)
			{
				udo.U_DemandSOTo = model.U_DemandSOTo.Value;
			}
			if (model.U_DemandMRFrom != null)
			{
				udo.U_DemandMRFrom = model.U_DemandMRFrom.Value;
			}
			if (model.U_DemandMRTo != null)
			{
				udo.U_DemandMRTo = model.U_DemandMRTo.Value;
			}
			if (model.U_DemFromProj != null)
			{
				udo.U_DemFromProj = model.U_DemFromProj.Value;
			}
			if (model.U_DemFromProd != null)
			{
				udo.U_DemFromProd = model.U_DemFromProd.Value;
			}
			if (model.U_DemfromProdExt != null)
			{
				udo.U_DemfromProdExt = model.U_DemfromProdExt.Value;
			}
			if (model.U_DemfromSalesExpected != null)
			{
				udo.U_DemfromSalesExpected = model.U_DemfromSalesExpected.Value;
			}
			if (model.U_DemFromTransfer != null)
			{
				udo.U_DemFromTransfer = model.U_DemFromTransfer.Value;
			}
			if (model.U_DemfromTransferEx != null)
			{
				udo.U_DemfromTransferEx = model.U_DemfromTransferEx.Value;
			}
			if (model.U_NetQtySelectionType != null)
			{
				udo.U_NetQtySelectionType = model.U_NetQtySelectionType.Value;
			}
			if (model.U_FixedForecastByType != null)
			{
				udo.U_FixedForecastByType = model.U_FixedForecastByType.Value;
			}
			if (model.U_DemandAdjustment != null)
			{
				udo.U_DemandAdjustment = model.U_DemandAdjustment.Value;
			}
			if (model.U_DemandDocType != null)
			{
				udo.U_DemandDocType = model.U_DemandDocType.Value;
			}
			if (model.U_SupplyAdjustment != null)
			{
				udo.U_SupplyAdjustment = model.U_SupplyAdjustment.Value;
			}
			if (model.U_TrnsBetweenWhs != null)
			{
				udo.U_TrnsBetweenWhs = model.U_TrnsBetweenWhs.Value;
			}
			if (model.U_OutOfPlanDemand != null)
			{
				udo.U_OutOfPlanDemand = model.U_OutOfPlanDemand.Value;
			}
			if (model.U_PickReports != null)
			{
				udo.U_PickReports = model.U_PickReports.Value;
			}
			if (model.U_ExcludeRelItemReq != null)
			{
				udo.U_ExcludeRelItemReq = model.U_ExcludeRelItemReq.Value;
			}
			if (model.U_CalcOnlySelItms != null)
			{
				udo.U_CalcOnlySelItms = model.U_CalcOnlySelItms.Value;
			}
			if (model.U_Backup != null)
			{
				udo.U_Backup = model.U_Backup.Value;
			}
			if (model.U_PegLeadTime != null)
			{
				udo.U_PegLeadTime = model.U_PegLeadTime.Value;
			}
			// Header UDFs are copied before any child row is created, matching Update.
			UDFsToUdo(udo, model, updateIfChanged: true);

			// On a new scenario these loops are the only place in this method where child rows are
			// created. Each model entry gives one row, in model order.
			foreach (var itemsVendorInternalLeadTimes in model.ItemsVendorInternalLeadTimes)
			{
				udo.ItemsVendorInternalLeadTimes.SetCurrentLine(udo.ItemsVendorInternalLeadTimes.Count - 1);
				if (udo.ItemsVendorInternalLeadTimes.IsRowFilled())
				{
					udo.ItemsVendorInternalLeadTimes.Add();
					udo.ItemsVendorInternalLeadTimes.SetCurrentLine(udo.ItemsVendorInternalLeadTimes.Count - 1);
				}
				udo.ItemsVendorInternalLeadTimes["U_LineNum"] = itemsVendorInternalLeadTimes.U_LineNum;
				// As in Update, the lead-time rows take item code and revision from the current
				// Items row. This method never sets Items, so the values are whatever Items line
				// the bean exposes at this point.
				udo.ItemsVendorInternalLeadTimes.U_ItemCode = udo.Items.U_ItemCode;
				udo.ItemsVendorInternalLeadTimes.U_Revision = udo.Items.U_Revision;
				if (itemsVendorInternalLeadTimes.U_CardCode != null)
				{
					udo.ItemsVendorInternalLeadTimes.U_CardCode = itemsVendorInternalLeadTimes.U_CardCode;
				}
				if (itemsVendorInternalLeadTimes.U_Address != null)
				{
					udo.ItemsVendorInternalLeadTimes.U_Address = itemsVendorInternalLeadTimes.U_Address;
				}
				if (itemsVendorInternalLeadTimes.U_CustILeadTime != null)
				{
					udo.ItemsVendorInternalLeadTimes.U_CustILeadTime = itemsVendorInternalLeadTimes.U_CustILeadTime.Value;
				}
				if (itemsVendorInternalLeadTimes.U_ILeadTime != null)
				{
					udo.ItemsVendorInternalLeadTimes.U_ILeadTime = itemsVendorInternalLeadTimes.U_ILeadTime.Value;
				}
				UDFsToUdo(udo.ItemsVendorInternalLeadTimes, itemsVendorInternalLeadTimes, updateIfChanged: true);
			}
			// Forecast rows keep the model's order, and U_LineNum is written as given, so row
			// numbering is whatever the caller supplied.
			foreach (var forecasts in model.Forecasts)
			{
				udo.Forecasts.SetCurrentLine(udo.Forecasts.Count - 1);
				if (udo.Forecasts.IsRowFilled())
				{
					udo.Forecasts.Add();
					udo.Forecasts.SetCurrentLine(udo.Forecasts.Count - 1);
				}
				udo.Forecasts["U_LineNum"] = forecasts.U_LineNum;
				if (forecasts.U_ForecastCode != null)
				{
					udo.Forecasts.U_ForecastCode = forecasts.U_ForecastCode;
				}
				if (forecasts.U_Selected != null)
				{
					udo.Forecasts.U_Selected = forecasts.U_Selected.Value;
				}
				UDFsToUdo(udo.Forecasts, forecasts, updateIfChanged: true);
			}
			// Extracted-document rows are created last. The three loops are independent of each
			// other, since none of them reads rows of another collection they fill.
			foreach (var scenarioExtractedDocuments in model.ScenarioExtractedDocuments)
			{
				udo.ScenarioExtractedDocuments.SetCurrentLine(udo.ScenarioExtractedDocuments.Count - 1);
				if (udo.ScenarioExtractedDocuments.IsRowFilled())
				{
					udo.ScenarioExtractedDocuments.Add();
					udo.ScenarioExtractedDocuments.SetCurrentLine(udo.ScenarioExtractedDocuments.Count - 1);
				}
				udo.ScenarioExtractedDocuments["U_LineNum"] = scenarioExtractedDocuments.U_LineNum;
				if (scenarioExtractedDocuments.U_DocType != null)
				{
					udo.ScenarioExtractedDocuments.U_DocType = scenarioExtractedDocuments.U_DocType;
				}
				if (scenarioExtractedDocuments.U_ExtractProject != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractProject = scenarioExtractedDocuments.U_ExtractProject.Value;
				}
				if (scenarioExtractedDocuments.U_ExtractClassification != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractClassification = scenarioExtractedDocuments.U_ExtractClassification.Value;
				}
				if (scenarioExtractedDocuments.U_ExtractOcrCode != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractOcrCode = scenarioExtractedDocuments.U_ExtractOcrCode.Value;
				}
				if (scenarioExtractedDocuments.U_ExtractOcrCode2 != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractOcrCode2 = scenarioExtractedDocuments.U_ExtractOcrCode2.Value;
				}
				if (scenarioExtractedDocuments.U_ExtractOcrCode3 != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractOcrCode3 = scenarioExtractedDocuments.U_ExtractOcrCode3.Value;
				}
				if (scenarioExtractedDocuments.U_ExtractOcrCode4 != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractOcrCode4 = scenarioExtractedDocuments.U_ExtractOcrCode4.Value;
				}
				if (scenarioExtractedDocuments.U_ExtractOcrCode5 != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractOcrCode5 = scenarioExtractedDocuments.U_ExtractOcrCode5.Value;
				}
				UDFsToUdo(udo.ScenarioExtractedDocuments, scenarioExtractedDocuments, updateIfChanged: true);
			}			
			return udo;
		}

		/// <summary>
		/// Variant of FillNew that also writes the identifier and audit columns. Everything after
		/// those six indexer writes matches FillNew line for line.
		/// </summary>
		protected override IScenario FillNewExtended(IScenario udo, Models.Scenario.Scenario model)
		{
			// Code, Name, DocEntry, Object, LogInst and UserSign are copied through the string
			// indexer without null checks, so a null in the model is passed to the bean unchanged.
			udo["Code"] = model.Code;
			udo["Name"] = model.Name;
			udo["DocEntry"] = model.DocEntry;
			udo["Object"] = model.Object;
			udo["LogInst"] = model.LogInst;
			udo["UserSign"] = model.UserSign;
			// From here on the header is written with the same null guards as Update and FillNew.
			// A change to one of the three copies has to be made to all three to keep create,
			// extended create and edit consistent.
			if (model.U_Selected != null)
			{
				udo.U_Selected = model.U_Selected.Value;
			}
			if (model.U_Status != null)
			{
				udo.U_Status = model.U_Status.Value;
			}
			if (model.U_Source != null)
			{
				udo.U_Source = model.U_Source.Value;
			}
			if (model.U_Remarks != null)
			{
				udo.U_Remarks = model.U_Remarks;
			}
			if (model.U_RunStatus != null)
			{
				udo.U_RunStatus = model.U_RunStatus.Value;
			}
			if (model.U_AllRawMatOnHand != null)
			{
				udo.U_AllRawMatOnHand = model.U_AllRawMatOnHand.Value;
			}
			if (model.U_DateFrom != null)
			{
				udo.U_DateFrom = model.U_DateFrom.Value;
			}
			if (model.U_DateTo != null)
			{
				udo.U_DateTo = model.U_DateTo.Value;
			}
			if (model.U_SupplyPropPrior != null)
			{
				udo.U_SupplyPropPrior = model.U_SupplyPropPrior.Value;
			}
			if (model.U_DemandPropPrior != null)
			{
				udo.U_DemandPropPrior = model.U_DemandPropPrior.Value;
			}
			if (model.U_ProdOrderPlanning != null)
			{
				udo.U_ProdOrderPlanning = model.U_ProdOrderPlanning.Value;
			}
			if (model.U_Comment != null)
			{
				udo.U_Comment = model.U_Comment;
			}
			if (model.U_DemandWithinForecastHorizon != null)
			{
				udo.U_DemandWithinForecastHorizon = model.U_DemandWithinForecastHorizon.Value;
			}
			if (model.U_RawReqStatus != null)
			{
				udo.U_RawReqStatus = model.U_RawReqStatus.Value;
			}
			if (model.U_ScenarioType != null)
			{
				udo.U_ScenarioType = model.U_ScenarioType.Value;
			}
			if (model.U_UserID != null)
			{
				udo.U_UserID = model.U_UserID.Value;
			}
			if (model.U_PeggingTreshold != null)
			{
				udo.U_PeggingTreshold = model.U_PeggingTreshold.Value;
			}
			if (model.U_CreatePRForPO != null)
			{
				udo.U_CreatePRForPO = model.U_CreatePRForPO.Value;
			}
			if (model.U_AddKitConsumed != null)
			{
				udo.U_AddKitConsumed = model.U_AddKitConsumed.Value;
			}
			if (model.U_UseStockToFill != null)
			{
				udo.U_UseStockToFill = model.U_UseStockToFill.Value;
			}
			if (model.U_ExcludeFIFOAlloc != null)
			{
				udo.U_ExcludeFIFOAlloc = model.U_ExcludeFIFOAlloc.Value;
			}
			if (model.U_CoverStockLocks != null)
			{
				udo.U_CoverStockLocks = model.U_CoverStockLocks.Value;
			}
			if (model.U_CalculateRoughCapacity != null)
			{
				udo.U_CalculateRoughCapacity = model.U_CalculateRoughCapacity.Value;
			}
			// Calendar weekday and time settings follow the same rule as in the other writers:
			// each is written only when the model supplies it.
			if (model.U_CalendarOnWeekDay != null)
			{
				udo.U_CalendarOnWeekDay = model.U_CalendarOnWeekDay.Value;
			}
			if (model.U_CalendarOffWeekDay != null)
			{
				udo.U_CalendarOffWeekDay = model.U_CalendarOffWeekDay.Value;
			}
			if (model.U_CalenderOnTimeFrom != null)
			{
				udo.U_CalenderOnTimeFrom = model.U_CalenderOnTimeFrom.Value;
			}
			if (model.U_CalenderOnTimeTo != null)
			{
				udo.U_CalenderOnTimeTo = model.U_CalenderOnTimeTo.Value;
			}
			if (model.U_PackageQuantityCalculation != null)
			{
				udo.U_PackageQuantityCalculation = model.U_PackageQuantityCalculation.Value;
			}
			if (model.U_ApplyStockFromPeriodStart != null)
			{
				udo.U_ApplyStockFromPeriodStart = model.U_ApplyStockFromPeriodStart.Value;
			}
			if (model.U_ConsiderPRStock != null)
			{
				udo.U_ConsiderPRStock = model.U_ConsiderPRStock.Value;
			}
			if (model.U_ConsiderPRItemNoLongerAvailable != null)
			{
				udo.U_ConsiderPRItemNoLongerAvailable = model.U_ConsiderPRItemNoLongerAvailable.Value;
			}
			if (model.U_PRBaseDocType != null)
			{
				udo.U_PRBaseDocType = model.U_PRBaseDocType.Value;
			}
			if (model.U_ConsiderPOStock != null)
			{
				udo.U_ConsiderPOStock = model.U_ConsiderPOStock.Value;
			}
			if (model.U_ConsiderPOItemNoLongerAvailable != null)
			{
				udo.U_ConsiderPOItemNoLongerAvailable = model.U_ConsiderPOItemNoLongerAvailable.Value;
			}
			if (model.U_PackageQuantityCalculationAtCapacity != null)
			{
				udo.U_PackageQuantityCalculationAtCapacity = model.U_PackageQuantityCalculationAtCapacity.Value;
			}
			if (model.U_LimitProdPlanningPrec != null)
			{
				udo.U_LimitProdPlanningPrec = model.U_LimitProdPlanningPrec.Value;
			}
			if (model.U_POBaseDocType != null)
			{
				udo.U_POBaseDocType = model.U_POBaseDocType.Value;
			}
			if (model.U_CoverReservedQty != null)
			{
				udo.U_CoverReservedQty = model.U_CoverReservedQty.Value;
			}
			if (model.U_EqualizeComponentQty != null)
			{
				udo.U_EqualizeComponentQty = model.U_EqualizeComponentQty.Value;
			}
			if (model.U_CalculateinSecFOS != null)
			{
				udo.U_CalculateinSecFOS = model.U_CalculateinSecFOS.Value;
			}
			if (model.U_SupplyPurchase != null)
			{
				udo.U_SupplyPurchase = model.U_SupplyPurchase.Value;
			}
			if (model.U_SupplyProd != null)
			{
				udo.U_SupplyProd = model.U_SupplyProd.Value;
			}
			if (model.U_SupplyTransfer != null)
			{
				udo.U_SupplyTransfer = model.U_SupplyTransfer.Value;
			}
			if (model.U_PreferExtraction != null)
			{
				udo.U_PreferExtraction = model.U_PreferExtraction.Value;
			}
			if (model.U_IgnoreVendorPriority != null)
			{
				udo.U_IgnoreVendorPriority = model.U_IgnoreVendorPriority.Value;
			}
			if (model.U_CreatePrforPOCalculationType != null)
			{
				udo.U_CreatePrforPOCalculationType = model.U_CreatePrforPOCalculationType.Value;
			}
			if (model.U_DemandDateFrom != null)
			{
				udo.U_DemandDateFrom = model.U_DemandDateFrom.Value;
			}
			if (model.U_DemandDateTo != null)
			{
				udo.U_DemandDateTo = model.U_DemandDateTo.Value;
			}
			if (model.U_DemandSOFrom != null)
			{
				udo.U_DemandSOFrom = model.U_DemandSOFrom.Value;
			}
			if (model.U_DemandSOTo != null)
			{
				udo.U_DemandSOTo = model.U_DemandSOTo.Value;
			}
			if (model.U_DemandMRFrom != null)
			{
				udo.U_DemandMRFrom = model.U_DemandMRFrom.Value;
			}
			if (model.U_DemandMRTo != null)
			{
				udo.U_DemandMRTo = model.U_DemandMRTo.Value;
			}
			if (model.U_DemFromProj != null)
			{
				udo.U_DemFromProj = model.U_DemFromProj.Value;
			}
			if (model.U_DemFromProd != null)
			{
				udo.U_DemFromProd = model.U_DemFromProd.Value;
			}
			if (model.U_DemfromProdExt != null)
			{
				udo.U_DemfromProdExt = model.U_DemfromProdExt.Value;
			}
			if (model.U_DemfromSalesExpected != null)
			{
				udo.U_DemfromSalesExpected = model.U_DemfromSalesExpected.Value;
			}
			if (model.U_DemFromTransfer != null)
			{
				udo.U_DemFromTransfer = model.U_DemFromTransfer.Value;
			}
			if (model.U_DemfromTransferEx != null)
			{
				udo.U_DemfromTransferEx = model.U_DemfromTransferEx.Value;
			}
			// Selection-type and forecast-type settings are unwrapped only when present, like the
			// rest of the header.
			if (model.U_NetQtySelectionType != null)
			{
				udo.U_NetQtySelectionType = model.U_NetQtySelectionType.Value;
			}
			if (model.U_FixedForecastByType != null)
			{
				udo.U_FixedForecastByType = model.U_FixedForecastByType.Value;
			}
			if (model.U_DemandAdjustment != null)
			{
				udo.U_DemandAdjustment = model.U_DemandAdjustment.Value;
			}
			if (model.U_DemandDocType != null)
			{
				udo.U_DemandDocType = model.U_DemandDocType.Value;
			}
			if (model.U_SupplyAdjustment != null)
			{
				udo.U_SupplyAdjustment = model.U_SupplyAdjustment.Value;
			}
			if (model.U_TrnsBetweenWhs != null)
			{
				udo.U_TrnsBetweenWhs = model.U_TrnsBetweenWhs.Value;
			}
			if (model.U_OutOfPlanDemand != null)
			{
				udo.U_OutOfPlanDemand = model.U_OutOfPlanDemand.Value;
			}
			if (model.U_PickReports != null)
			{
				udo.U_PickReports = model.U_PickReports.Value;
			}
			if (model.U_ExcludeRelItemReq != null)
			{
				udo.U_ExcludeRelItemReq = model.U_ExcludeRelItemReq.Value;
			}
			if (model.U_CalcOnlySelItms != null)
			{
				udo.U_CalcOnlySelItms = model.U_CalcOnlySelItms.Value;
			}
			if (model.U_Backup != null)
			{
				udo.U_Backup = model.U_Backup.Value;
			}
			if (model.U_PegLeadTime != null)
			{
				udo.U_PegLeadTime = model.U_PegLeadTime.Value;
			}
			// UDF handling matches the other writers and uses updateIfChanged: true.
			UDFsToUdo(udo, model, updateIfChanged: true);

			// Lead-time rows are appended as in FillNew, again borrowing item code and revision
			// from the current Items row.
			foreach (var itemsVendorInternalLeadTimes in model.ItemsVendorInternalLeadTimes)
			{
				udo.ItemsVendorInternalLeadTimes.SetCurrentLine(udo.ItemsVendorInternalLeadTimes.Count - 1);
				if (udo.ItemsVendorInternalLeadTimes.IsRowFilled())
				{
					udo.ItemsVendorInternalLeadTimes.Add();
					udo.ItemsVendorInternalLeadTimes.SetCurrentLine(udo.ItemsVendorInternalLeadTimes.Count - 1);
				}
				udo.ItemsVendorInternalLeadTimes["U_LineNum"] = itemsVendorInternalLeadTimes.U_LineNum;
				udo.ItemsVendorInternalLeadTimes.U_ItemCode = udo.Items.U_ItemCode;
				udo.ItemsVendorInternalLeadTimes.U_Revision = udo.Items.U_Revision;
				if (itemsVendorInternalLeadTimes.U_CardCode != null)
				{
					udo.ItemsVendorInternalLeadTimes.U_CardCode = itemsVendorInternalLeadTimes.U_CardCode;
				}
				if (itemsVendorInternalLeadTimes.U_Address != null)
				{
					udo.ItemsVendorInternalLeadTimes.U_Address = itemsVendorInternalLeadTimes.U_Address;
				}
				if (itemsVendorInternalLeadTimes.U_CustILeadTime != null)
				{
					udo.ItemsVendorInternalLeadTimes.U_CustILeadTime = itemsVendorInternalLeadTimes.U_CustILeadTime.Value;
				}
				if (itemsVendorInternalLeadTimes.U_ILeadTime != null)
				{
					udo.ItemsVendorInternalLeadTimes.U_ILeadTime = itemsVendorInternalLeadTimes.U_ILeadTime.Value;
				}
				UDFsToUdo(udo.ItemsVendorInternalLeadTimes, itemsVendorInternalLeadTimes, updateIfChanged: true);
			}
			// Forecast rows reuse a trailing blank row or add a new one, exactly as in the other
			// writers.
			foreach (var forecasts in model.Forecasts)
			{
				udo.Forecasts.SetCurrentLine(udo.Forecasts.Count - 1);
				if (udo.Forecasts.IsRowFilled())
				{
					udo.Forecasts.Add();
					udo.Forecasts.SetCurrentLine(udo.Forecasts.Count - 1);
				}
				udo.Forecasts["U_LineNum"] = forecasts.U_LineNum;
				if (forecasts.U_ForecastCode != null)
				{
					udo.Forecasts.U_ForecastCode = forecasts.U_ForecastCode;
				}
				if (forecasts.U_Selected != null)
				{
					udo.Forecasts.U_Selected = forecasts.U_Selected.Value;
				}
				UDFsToUdo(udo.Forecasts, forecasts, updateIfChanged: true);
			}
			// Extracted-document rows are appended last, with each OcrCode field written only when
			// set.
			foreach (var scenarioExtractedDocuments in model.ScenarioExtractedDocuments)
			{
				udo.ScenarioExtractedDocuments.SetCurrentLine(udo.ScenarioExtractedDocuments.Count - 1);
				if (udo.ScenarioExtractedDocuments.IsRowFilled())
				{
					udo.ScenarioExtractedDocuments.Add();
					udo.ScenarioExtractedDocuments.SetCurrentLine(udo.ScenarioExtractedDocuments.Count - 1);
				}
				udo.ScenarioExtractedDocuments["U_LineNum"] = scenarioExtractedDocuments.U_LineNum;
				if (scenarioExtractedDocuments.U_DocType != null)
				{
					udo.ScenarioExtractedDocuments.U_DocType = scenarioExtractedDocuments.U_DocType;
				}
				if (scenarioExtractedDocuments.U_ExtractProject != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractProject = scenarioExtractedDocuments.U_ExtractProject.Value;
				}
				if (scenarioExtractedDocuments.U_ExtractClassification != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractClassification = scenarioExtractedDocuments.U_ExtractClassification.Value;
				}
				if (scenarioExtractedDocuments.U_ExtractOcrCode != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractOcrCode = scenarioExtractedDocuments.U_ExtractOcrCode.Value;
				}
				if (scenarioExtractedDocuments.U_ExtractOcrCode2 != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractOcrCode2 = scenarioExtractedDocuments.U_ExtractOcrCode2.Value;
				}
				if (scenarioExtractedDocuments.U_ExtractOcrCode3 != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractOcrCode3 = scenarioExtractedDocuments.U_ExtractOcrCode3.Value;
				}
				if (scenarioExtractedDocuments.U_ExtractOcrCode4 != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractOcrCode4 = scenarioExtractedDocuments.U_ExtractOcrCode4.Value;
				}
				if (scenarioExtractedDocuments.U_ExtractOcrCode5 != null)
				{
					udo.ScenarioExtractedDocuments.U_ExtractOcrCode5 = scenarioExtractedDocuments.U_ExtractOcrCode5.Value;
				}
				UDFsToUdo(udo.ScenarioExtractedDocuments, scenarioExtractedDocuments, updateIfChanged: true);
			}			
			return udo;
		}

		/// <summary>
		/// Public parameterless constructor with no setup. The methods in this part take what they
		/// use from their udo and model arguments and the inherited helpers.
		/// </summary>
		public ScenarioSerializer()
		{
		}
	}
}
