using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Linq;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    /// <summary>
    /// Maps an incoming manufacturing order model onto the production document object. Every header
    /// and line field is nullable on the model, and a null always means "leave as is", never "clear
    /// the value".
    /// </summary>
    public partial class ManufacturingOrderSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrder, API.Documents.ManufacturingOrder.IManufacturingOrder>
    {
		/// <summary>
		/// Returns the same udo instance it was given, after changing it in place. The model is
		/// also changed: any null line collection is replaced with an empty list, so callers see
		/// non-null collections afterwards.
		/// </summary>
		public override API.Documents.ManufacturingOrder.IManufacturingOrder Update(API.Documents.ManufacturingOrder.IManufacturingOrder udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrder model)
		{
			// Header fields are copied only when supplied. A field left null keeps whatever value
			// the document already holds, so a caller cannot blank a field through this method by
			// sending null.
			if (model.U_ItemCode != null) udo.U_ItemCode = model.U_ItemCode;
			if (model.U_BOMCode != null) udo.U_BOMCode = model.U_BOMCode;
			if (model.U_RtgCode != null) udo.U_RtgCode = model.U_RtgCode;
			if (model.U_RtgName != null) udo.U_RtgName = model.U_RtgName;
			// The nullable model value is unwrapped by an explicit cast. This is reached only
			// after the null check, so the cast cannot throw here.
			if (model.Series != null) udo.Series = (int)model.Series;
			if (model.U_Description != null) udo.U_Description = model.U_Description;
			// The status enum is cast straight from the incoming value, with no range check. A
			// number outside the enum's defined members is still stored as that number.
			if (model.U_Status != null) udo.U_Status = (Enums.ManufacturingOrderStatus)model.U_Status;
			if (model.U_Revision != null) udo.U_Revision = model.U_Revision;
			if (model.U_RevisionName != null) udo.U_RevisionName = model.U_RevisionName;
			if (model.U_Quantity != null) udo.U_Quantity = (double)model.U_Quantity;
			if (model.U_RequiredDate != null) udo.U_RequiredDate = (DateTime)model.U_RequiredDate;
			if (model.U_RequiredTime != null) udo.U_RequiredTime = (DateTime)model.U_RequiredTime;
			if (model.U_PlannedStartDate != null) udo.U_PlannedStartDate = (DateTime)model.U_PlannedStartDate;
			if (model.U_PlannedStartTime != null) udo.U_PlannedStartTime = (DateTime)model.U_PlannedStartTime;
			if (model.U_PlannedEndDate != null) udo.U_PlannedEndDate = (DateTime)model.U_PlannedEndDate;
			if (model.U_PlannedEndTime != null) udo.U_PlannedEndTime = (DateTime)model.U_PlannedEndTime;
			if (model.U_Priority != null) udo.U_Priority = (int)model.U_Priority;
			if (model.U_SchedulingMtd != null) udo.U_SchedulingMtd = (Enums.PF_MORSchedulingMthd)model.U_SchedulingMtd;
			if (model.U_Warehouse != null) udo.U_Warehouse = model.U_Warehouse;
			if (model.U_Factor != null) udo.U_Factor = (double)model.U_Factor;
			if (model.U_OcrCode != null) udo.U_OcrCode = model.U_OcrCode;
			if (model.U_OcrCode2 != null) udo.U_OcrCode2 = model.U_OcrCode2;
			if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
			if (model.U_OcrCode3 != null) udo.U_OcrCode3 = model.U_OcrCode3;
			if (model.U_OcrCode4 != null) udo.U_OcrCode4 = model.U_OcrCode4;
			if (model.U_OcrCode5 != null) udo.U_OcrCode5 = model.U_OcrCode5;
			if (model.U_Project != null) udo.U_Project = model.U_Project;
			if (model.U_ItemCost != null) udo.U_ItemCost = (double)model.U_ItemCost;
			if (model.U_ItemResources != null) udo.U_ItemResources = (double)model.U_ItemResources;
			if (model.U_CostTotal != null) udo.U_CostTotal = (double)model.U_CostTotal;
			if (model.U_Price != null) udo.U_Price = (double)model.U_Price;
			if (model.U_ProdType != null) udo.U_ProdType = (Enums.ProductionType)model.U_ProdType;
			if (model.U_ParentMorDocEntry != null) udo.U_ParentMorDocEntry = (int)model.U_ParentMorDocEntry;
			if (model.U_ParentMorDocNum != null) udo.U_ParentMorDocNum = (int)model.U_ParentMorDocNum;
			if (model.U_CloseDate != null) udo.U_CloseDate = (DateTime)model.U_CloseDate;
			if (model.U_SubcontractorCode != null) udo.U_SubcontractorCode = model.U_SubcontractorCode;
			if (model.U_JrnlTransId != null) udo.U_JrnlTransId = (int)model.U_JrnlTransId;
			if (model.U_Yield != null) udo.U_Yield = (double)model.U_Yield;
			if (model.U_ItemYield != null) udo.U_ItemYield = (double)model.U_ItemYield;
			if (model.U_CoproductYield != null) udo.U_CoproductYield = (double)model.U_CoproductYield;
			if (model.U_ScrapYield != null) udo.U_ScrapYield = (double)model.U_ScrapYield;
			if (model.U_YieldFormula != null) udo.U_YieldFormula = model.U_YieldFormula;
			if (model.U_ItemFormula != null) udo.U_ItemFormula = model.U_ItemFormula;
			if (model.U_ScrapFormula != null) udo.U_ScrapFormula = model.U_ScrapFormula;
			if (model.U_CoproductFormula != null) udo.U_CoproductFormula = model.U_CoproductFormula;
			if (model.U_Instructions != null) udo.U_Instructions = model.U_Instructions;
			if (model.U_TechInstructions != null) udo.U_TechInstructions = model.U_TechInstructions;
			if (model.U_DistNumber != null) udo.U_DistNumber = model.U_DistNumber;
			if (model.U_Classification != null) udo.U_Classification = model.U_Classification;
			if (model.U_Freeze != null) udo.U_Freeze = (Enums.YesNoType)model.U_Freeze;
			if (model.U_RecommendationStartDate != null) udo.U_RecommendationStartDate = (DateTime)model.U_RecommendationStartDate;
			if (model.U_RecommendationStartTime != null) udo.U_RecommendationStartTime = (DateTime)model.U_RecommendationStartTime;
			if (model.U_RecommendationEndDate != null) udo.U_RecommendationEndDate = (DateTime)model.U_RecommendationEndDate;
			if (model.U_RecommendationEndTime != null) udo.U_RecommendationEndTime = (DateTime)model.U_RecommendationEndTime;
			if (model.U_IsRescheduled != null) udo.U_IsRescheduled = (Enums.YesNoType)model.U_IsRescheduled;
			// User-defined fields are copied after the fixed header fields. The meaning of the
			// third argument lies in the base class and is not decided here.
			UDFsToUdo(udo, model, true);
			// A missing Items list is treated as empty rather than as an error. Freshly added rows
			// are still removed below, and then no new rows are added.
			if (model.Items == null)
				model.Items = new System.Collections.Generic.List<ManufacturingOrderItems>();
			// The removal step reads the row collection through IAdvancedUDOChildBean to get each
			// row's state and position. The typed Items collection does not expose these.
			var itemsMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Items).IMasterBean.Childs;
			// Only rows in the Added state are removed, meaning rows not yet saved. Rows that
			// already exist are kept. So calling Update twice does not pile up unsaved lines, but
			// lines already saved stay in place, and every incoming row is appended after them.
			foreach (var indexToRemove in itemsMasterBean.Where(row => row.DataBeanRowState == API.Core.DataBeanRowState.Added)
					.Select(row => row.DataBeanRowPosition).OrderByDescending(i => i))
				udo.Items.DelRowAtPos(indexToRemove);
			// Each incoming row always becomes a new document line, in list order. Incoming rows
			// are never matched against existing lines, so sending a line that already exists
			// creates a duplicate.
			model.Items.ForEach(row =>
			{
				// The line is added before its fields are set. A field left null on the row keeps
				// the default that AddRow gives the new line.
				var docRow = udo.Items.AddRow();
				if (row.U_ItemCode != null) docRow.U_ItemCode = row.U_ItemCode;
				if (row.U_ItemName != null) docRow.U_ItemName = row.U_ItemName;
				if (row.U_InventoryUOM != null) docRow.U_InventoryUOM = row.U_InventoryUOM;
				if (row.U_IssueMethod != null) docRow.U_IssueMethod = row.U_IssueMethod;
				if (row.U_ConsumptionFormula != null) docRow.U_ConsumptionFormula = row.U_ConsumptionFormula;
				// Enum fields on lines are cast from the incoming number in the same way as the
				// header, again without a range check.
				if (row.U_ManufacturingMethod != null) docRow.U_ManufacturingMethod = (Enums.ManufacturingMethod)row.U_ManufacturingMethod;
				if (row.U_PlannedQuantity != null) docRow.U_PlannedQuantity = (double)row.U_PlannedQuantity;
				if (row.U_UsedQuantity != null) docRow.U_UsedQuantity = (double)row.U_UsedQuantity;
				if (row.U_RequiredQuantity != null) docRow.U_RequiredQuantity = (double)row.U_RequiredQuantity;
				if (row.U_Overissue != null) docRow.U_Overissue = (Enums.YesNoType)row.U_Overissue;
				if (row.U_BaseType != null) docRow.U_BaseType = (int)row.U_BaseType;
				if (row.U_BaseEntry != null) docRow.U_BaseEntry = (int)row.U_BaseEntry;
				if (row.U_BaseLine != null) docRow.U_BaseLine = (int)row.U_BaseLine;
				if (row.U_OcrCode != null) docRow.U_OcrCode = row.U_OcrCode;
				if (row.U_OcrCode2 != null) docRow.U_OcrCode2 = row.U_OcrCode2;
				if (row.U_OcrCode3 != null) docRow.U_OcrCode3 = row.U_OcrCode3;
				if (row.U_OcrCode4 != null) docRow.U_OcrCode4 = row.U_OcrCode4;
				if (row.U_OcrCode5 != null) docRow.U_OcrCode5 = row.U_OcrCode5;
				if (row.U_Project != null) docRow.U_Project = row.U_Project;
				if (row.U_Warehouse != null) docRow.U_Warehouse = row.U_Warehouse;
				if (row.U_LineStatus != null) docRow.U_LineStatus = (Enums.BOMLineStatus)row.U_LineStatus;
				if (row.U_RealItemQuantity != null) docRow.U_RealItemQuantity = (double)row.U_RealItemQuantity;
				if (row.U_ActualCostPrice != null) docRow.U_ActualCostPrice = (double)row.U_ActualCostPrice;
				if (row.U_ValueBase != null) docRow.U_ValueBase = (double)row.U_ValueBase;
				if (row.U_ReservedQuantity != null) docRow.U_ReservedQuantity = (double)row.U_ReservedQuantity;
				if (row.U_Surcharge != null) docRow.U_Surcharge = (double)row.U_Surcharge;
				if (row.U_OnHand != null) docRow.U_OnHand = (double)row.U_OnHand;
				if (row.U_ResourceUoM != null) docRow.U_ResourceUoM = row.U_ResourceUoM;
				if (row.U_Cost != null) docRow.U_Cost = (double)row.U_Cost;
				if (row.U_Resources != null) docRow.U_Resources = (double)row.U_Resources;
				if (row.U_IsStructure != null) docRow.U_IsStructure = (Enums.YesNoType)row.U_IsStructure;
				if (row.U_ItemDescription != null) docRow.U_ItemDescription = row.U_ItemDescription;
				if (row.U_IsPhantomStructure != null) docRow.U_IsPhantomStructure = (Enums.YesNoType)row.U_IsPhantomStructure;
				if (row.U_Classification != null) docRow.U_Classification = row.U_Classification;
			});

			// Co-product lines follow the same cycle as Items. A null list becomes empty, unsaved
			// rows are deleted from the highest position down, and each incoming row is appended.
			if (model.Coproducts == null)
				model.Coproducts = new System.Collections.Generic.List<ManufacturingOrderCoproducts>();
			// Cast to IAdvancedUDOChildBean so each row's state and position can be read for the
			// removal step.
			var coproductsMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Coproducts).IMasterBean.Childs;
			foreach (var indexToRemove in coproductsMasterBean.Where(row => row.DataBeanRowState == API.Core.DataBeanRowState.Added)
					.Select(row => row.DataBeanRowPosition).OrderByDescending(i => i))
				udo.Coproducts.DelRowAtPos(indexToRemove);
			// Each co-product row is appended as a new line. Incoming rows are not matched against
			// existing lines.
			model.Coproducts.ForEach(row =>
			{
				var docRow = udo.Coproducts.AddRow();
				if (row.U_ItemCode != null) docRow.U_ItemCode = row.U_ItemCode;
				if (row.U_BOMType != null) docRow.U_BOMType = (Enums.BOMType)row.U_BOMType;
				if (row.U_ItemName != null) docRow.U_ItemName = row.U_ItemName;
				if (row.U_InventoryUOM != null) docRow.U_InventoryUOM = row.U_InventoryUOM;
				if (row.U_RecoveryMethod != null) docRow.U_RecoveryMethod = row.U_RecoveryMethod;
				if (row.U_YieldFormula != null) docRow.U_YieldFormula = row.U_YieldFormula;
				if (row.U_PlannedQuantity != null) docRow.U_PlannedQuantity = (double)row.U_PlannedQuantity;
				if (row.U_CreatedQuantity != null) docRow.U_CreatedQuantity = (double)row.U_CreatedQuantity;
				if (row.U_BaseType != null) docRow.U_BaseType = (int)row.U_BaseType;
				if (row.U_BaseEntry != null) docRow.U_BaseEntry = (int)row.U_BaseEntry;
				if (row.U_BaseLine != null) docRow.U_BaseLine = (int)row.U_BaseLine;
				if (row.U_OcrCode != null) docRow.U_OcrCode = row.U_OcrCode;
				if (row.U_OcrCode2 != null) docRow.U_OcrCode2 = row.U_OcrCode2;
				if (row.U_OcrCode3 != null) docRow.U_OcrCode3 = row.U_OcrCode3;
				if (row.U_OcrCode4 != null) docRow.U_OcrCode4 = row.U_OcrCode4;
				if (row.U_OcrCode5 != null) docRow.U_OcrCode5 = row.U_OcrCode5;
				if (row.U_Warehouse != null) docRow.U_Warehouse = row.U_Warehouse;
				if (row.U_LineStatus != null) docRow.U_LineStatus = (Enums.BOMLineStatus)row.U_LineStatus;
				if (row.U_Surcharge != null) docRow.U_Surcharge = (double)row.U_Surcharge;
				if (row.U_ResourceUoM != null) docRow.U_ResourceUoM = row.U_ResourceUoM;
				if (row.U_Cost != null) docRow.U_Cost = (double)row.U_Cost;
				if (row.U_Resources != null) docRow.U_Resources = (double)row.U_Resources;
				if (row.U_IsStructure != null) docRow.U_IsStructure = (Enums.YesNoType)row.U_IsStructure;
				if (row.U_Classification != null) docRow.U_Classification = row.U_Classification;
			});
			// Scrap lines use the same remove-then-append cycle. Their unit field is U_Unit, not
			// U_InventoryUOM as on Items and co-products.
			if (model.Scraps == null)
				model.Scraps = new System.Collections.Generic.List<ManufacturingOrderScraps>();
			var scrapsMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Scraps).IMasterBean.Childs;
			foreach (var indexToRemove in scrapsMasterBean.Where(row => row.DataBeanRowState == API.Core.DataBeanRowState.Added)
					.Select(row => row.DataBeanRowPosition).OrderByDescending(i => i))
				udo.Scraps.DelRowAtPos(indexToRemove);
			// Each scrap row is appended as a new line, in list order.
			model.Scraps.ForEach(row =>
			{
				var docRow = udo.Scraps.AddRow();
				if (row.U_ItemCode != null) docRow.U_ItemCode = row.U_ItemCode;
				if (row.U_BOMType != null) docRow.U_BOMType = (Enums.BOMType)row.U_BOMType;
				if (row.U_ItemName != null) docRow.U_ItemName = row.U_ItemName;
				if (row.U_Unit != null) docRow.U_Unit = row.U_Unit;
				if (row.U_YieldFormula != null) docRow.U_YieldFormula = row.U_YieldFormula;
				if (row.U_PlannedQuantity != null) docRow.U_PlannedQuantity = (double)row.U_PlannedQuantity;
				if (row.U_CreatedQuantity != null) docRow.U_CreatedQuantity = (double)row.U_CreatedQuantity;
				if (row.U_BaseType != null) docRow.U_BaseType = (int)row.U_BaseType;
				if (row.U_BaseEntry != null) docRow.U_BaseEntry = (int)row.U_BaseEntry;
				if (row.U_BaseLine != null) docRow.U_BaseLine = (int)row.U_BaseLine;
				if (row.U_OcrCode != null) docRow.U_OcrCode = row.U_OcrCode;
				if (row.U_OcrCode2 != null) docRow.U_OcrCode2 = row.U_OcrCode2;
				if (row.U_OcrCode3 != null) docRow.U_OcrCode3 = row.U_OcrCode3;
				if (row.U_OcrCode4 != null) docRow.U_OcrCode4 = row.U_OcrCode4;
				if (row.U_OcrCode5 != null) docRow.U_OcrCode5 = row.U_OcrCode5;
				if (row.U_Warehouse != null) docRow.U_Warehouse = row.U_Warehouse;
				if (row.U_LineStatus != null) docRow.U_LineStatus = (Enums.BOMLineStatus)row.U_LineStatus;
				if (row.U_Surcharge != null) docRow.U_Surcharge = (double)row.U_Surcharge;
				if (row.U_ResourceUoM != null) docRow.U_ResourceUoM = row.U_ResourceUoM;
				if (row.U_Cost != null) docRow.U_Cost = (double)row.U_Cost;
				if (row.U_Resources != null) docRow.U_Resources = (double)row.U_Resources;
				if (row.U_IsStructure != null) docRow.U_IsStructure = (Enums.YesNoType)row.U_IsStructure;
				if (row.U_Classification != null) docRow.U_Classification = row.U_Classification;
			});
			// Phantom lines use the same remove-then-append cycle as the other line collections.
			if (model.Phantoms == null)
				model.Phantoms = new System.Collections.Generic.List<ManufacturingOrderPhantoms>();
			var phantomsMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Phantoms).IMasterBean.Childs;
			foreach (var indexToRemove in phantomsMasterBean.Where(row => row.DataBeanRowState == API.Core.DataBeanRowState.Added)
					.Select(row => row.DataBeanRowPosition).OrderByDescending(i => i))
				udo.Phantoms.DelRowAtPos(indexToRemove);
			// Each phantom row is appended. Its item fields and phantom fields are copied
			// independently, so a row can carry one set without the other.
			model.Phantoms.ForEach(row =>
			{
				var docRow = udo.Phantoms.AddRow();
				if (row.U_IssueMethod != null) docRow.U_IssueMethod = row.U_IssueMethod;
				if (row.U_ConsumptionFormula != null) docRow.U_ConsumptionFormula = row.U_ConsumptionFormula;
				if (row.U_PhantomCode != null) docRow.U_PhantomCode = row.U_PhantomCode;
				if (row.U_PhantomDescription != null) docRow.U_PhantomDescription = row.U_PhantomDescription;
				if (row.U_PhantomQuantity != null) docRow.U_PhantomQuantity = (double)row.U_PhantomQuantity;
				if (row.U_PhantomFormula != null) docRow.U_PhantomFormula = row.U_PhantomFormula;
				if (row.U_BaseType != null) docRow.U_BaseType = (int)row.U_BaseType;
				if (row.U_BaseEntry != null) docRow.U_BaseEntry = (int)row.U_BaseEntry;
				if (row.U_BaseLine != null) docRow.U_BaseLine = (int)row.U_BaseLine;
				if (row.U_OcrCode != null) docRow.U_OcrCode = row.U_OcrCode;
				if (row.U_OcrCode2 != null) docRow.U_OcrCode2 = row.U_OcrCode2;
				if (row.U_OcrCode3 != null) docRow.U_OcrCode3 = row.U_OcrCode3;
				if (row.U_OcrCode4 != null) docRow.U_OcrCode4 = row.U_OcrCode4;
				if (row.U_OcrCode5 != null) docRow.U_OcrCode5 = row.U_OcrCode5;
				if (row.U_Warehouse != null) docRow.U_Warehouse = row.U_Warehouse;
				if (row.U_ItemSequenceNo != null) docRow.U_ItemSequenceNo = (int)row.U_ItemSequenceNo;
				if (row.U_ItemCode != null) docRow.U_ItemCode = row.U_ItemCode;
				if (row.U_ItemDescription != null) docRow.U_ItemDescription = row.U_ItemDescription;
				if (row.U_ItemUoM != null) docRow.U_ItemUoM = row.U_ItemUoM;
				if (row.U_RealQuantity != null) docRow.U_RealQuantity = (double)row.U_RealQuantity;
				if (row.U_LineStatus != null) docRow.U_LineStatus = (Enums.BOMLineStatus)row.U_LineStatus;
				if (row.U_RealPhantomQuantity != null) docRow.U_RealPhantomQuantity = (double)row.U_RealPhantomQuantity;
				if (row.U_PhantomUoM != null) docRow.U_PhantomUoM = row.U_PhantomUoM;
				if (row.U_ParentBomCode != null) docRow.U_ParentBomCode = row.U_ParentBomCode;
				if (row.U_ParentBomDescription != null) docRow.U_ParentBomDescription = row.U_ParentBomDescription;
				if (row.U_Cost != null) docRow.U_Cost = (double)row.U_Cost;
				if (row.U_Resources != null) docRow.U_Resources = (double)row.U_Resources;
				if (row.U_Classification != null) docRow.U_Classification = row.U_Classification;

			});
			// Sales order lines use the same remove-then-append cycle as the other line
			// collections.
			if (model.SalesOrders == null)
				model.SalesOrders = new System.Collections.Generic.List<ManufacturingOrderSalesOrders>();
			var salesOrdersMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.SalesOrders).IMasterBean.Childs;
			foreach (var indexToRemove in salesOrdersMasterBean.Where(row => row.DataBeanRowState == API.Core.DataBeanRowState.Added)
					.Select(row => row.DataBeanRowPosition).OrderByDescending(i => i))
				udo.SalesOrders.DelRowAtPos(indexToRemove);
			// Each sales order row is appended as a new line. Its create time is stored as an int
			// here, while the header times are stored as DateTime.
			model.SalesOrders.ForEach(row =>
			{
				var docRow = udo.SalesOrders.AddRow();
				if (row.U_DocEntry != null) docRow.U_DocEntry = (int)row.U_DocEntry;
				if (row.U_DocNum != null) docRow.U_DocNum = (int)row.U_DocNum;
				if (row.U_ItemCode != null) docRow.U_ItemCode = row.U_ItemCode;
				if (row.U_ItemName != null) docRow.U_ItemName = row.U_ItemName;
				if (row.U_UoM != null) docRow.U_UoM = row.U_UoM;
				if (row.U_CreateDate != null) docRow.U_CreateDate = (DateTime)row.U_CreateDate;
				// The create time is a nullable int unwrapped to int. It is not a DateTime like
				// the date field above it.
				if (row.U_CreateTime != null) docRow.U_CreateTime = (int)row.U_CreateTime;
				if (row.U_DueDate != null) docRow.U_DueDate = (DateTime)row.U_DueDate;
				if (row.U_OrderedQuantity != null) docRow.U_OrderedQuantity = (double)row.U_OrderedQuantity;
				if (row.U_ReleaseQuantity != null) docRow.U_ReleaseQuantity = (double)row.U_ReleaseQuantity;
				if (row.U_ReservedQuantity != null) docRow.U_ReservedQuantity = (double)row.U_ReservedQuantity;
				if (row.U_DeliveredQuantity != null) docRow.U_DeliveredQuantity = (double)row.U_DeliveredQuantity;
				if (row.U_RemainingQuantity != null) docRow.U_RemainingQuantity = (double)row.U_RemainingQuantity;
				// U_MORCreated is cast to double, while U_MORClosed and U_Confirmed below it are
				// cast to int. Each cast follows the type of the matching document property.
				if (row.U_MORCreated != null) docRow.U_MORCreated = (double)row.U_MORCreated;
				if (row.U_MORClosed != null) docRow.U_MORClosed = (int)row.U_MORClosed;
				if (row.U_Confirmed != null) docRow.U_Confirmed = (int)row.U_Confirmed;
				if (row.U_OcrCode != null) docRow.U_OcrCode = row.U_OcrCode;
				if (row.U_OcrCode2 != null) docRow.U_OcrCode2 = row.U_OcrCode2;
				if (row.U_OcrCode3 != null) docRow.U_OcrCode3 = row.U_OcrCode3;
				if (row.U_OcrCode4 != null) docRow.U_OcrCode4 = row.U_OcrCode4;
				if (row.U_OcrCode5 != null) docRow.U_OcrCode5 = row.U_OcrCode5;
				if (row.U_Remarks != null) docRow.U_Remarks = row.U_Remarks;
				if (row.U_Project != null) docRow.U_Project = row.U_Project;
			});
			// Routing operation lines use the same remove-then-append cycle as the other line
			// collections.
			if (model.RoutingOperations == null)
				model.RoutingOperations = new System.Collections.Generic.List<ManufacturingOrderRoutingOperations>();
			var routingOperationsMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.RoutingOperations).IMasterBean.Childs;
			foreach (var indexToRemove in routingOperationsMasterBean.Where(row => row.DataBeanRowState == API.Core.DataBeanRowState.Added)
					.Select(row => row.DataBeanRowPosition).OrderByDescending(i => i))
				udo.RoutingOperations.DelRowAtPos(indexToRemove);
			// Each routing operation row is appended in list order. The operation number is copied
			// as given and is not checked for gaps or repeats.
			model.RoutingOperations.ForEach(row =>
			{
				var docRow = udo.RoutingOperations.AddRow();
				if (row.U_OperationNo != null) docRow.U_OperationNo = (int)row.U_OperationNo;
				if (row.U_ActivityCode != null) docRow.U_ActivityCode = row.U_ActivityCode;
				if (row.U_ResourceCode != null) docRow.U_ResourceCode = row.U_ResourceCode;
				if (row.U_UnitOfMeasure != null) docRow.U_UnitOfMeasure = row.U_UnitOfMeasure;
				if (row.U_DurationPerUnit != null) docRow.U_DurationPerUnit = (double)row.U_DurationPerUnit;
				if (row.U_PlannedStartDate != null) docRow.U_PlannedStartDate = (DateTime)row.U_PlannedStartDate;
				// Line times for routing operations are ints, not DateTime, unlike the planned
				// times on the header.
				if (row.U_PlannedStartTime != null) docRow.U_PlannedStartTime = (int)row.U_PlannedStartTime;
				if (row.U_PlannedEndDate != null) docRow.U_PlannedEndDate = (DateTime)row.U_PlannedEndDate;
				if (row.U_PlannedEndTime != null) docRow.U_PlannedEndTime = (int)row.U_PlannedEndTime;
				if (row.U_ActualDuration != null) docRow.U_ActualDuration = (double)row.U_ActualDuration;
				if (row.U_Status != null) docRow.U_Status = (Enums.RoutingStatus)row.U_Status;
				if (row.U_RealStartDate != null) docRow.U_RealStartDate = (DateTime)row.U_RealStartDate;
				if (row.U_RealStartTime != null) docRow.U_RealStartTime = (int)row.U_RealStartTime;
				if (row.U_RealEndDate != null) docRow.U_RealEndDate = (DateTime)row.U_RealEndDate;
				if (row.U_RealEndTime != null) docRow.U_RealEndTime = (int)row.U_RealEndTime;
				if (row.U_ResourceAllocated != null) docRow.U_ResourceAllocated = row.U_ResourceAllocated;
				if (row.U_Duration != null) docRow.U_Duration = (double)row.U_Duration;
				if (row.U_ActivityDescription != null) docRow.U_ActivityDescription = row.U_ActivityDescription;
				if (row.U_ZeroAccumulation != null) docRow.U_ZeroAccumulation = (Enums.YesNoType)row.U_ZeroAccumulation;
				if (row.U_OcrCode != null) docRow.U_OcrCode = row.U_OcrCode;
				if (row.U_OcrCode2 != null) docRow.U_OcrCode2 = row.U_OcrCode2;
				if (row.U_OcrCode3 != null) docRow.U_OcrCode3 = row.U_OcrCode3;
				if (row.U_OcrCode4 != null) docRow.U_OcrCode4 = row.U_OcrCode4;
				if (row.U_OcrCode5 != null) docRow.U_OcrCode5 = row.U_OcrCode5;
				if (row.U_Remarks != null) docRow.U_Remarks = row.U_Remarks;
				if (row.U_Classification != null) docRow.U_Classification = row.U_Classification;
				if (row.U_AllocationMethod != null) docRow.U_AllocationMethod = (Enums.RoutingAllocationMethod)row.U_AllocationMethod;
				if (row.U_RecommendationStartDate != null) docRow.U_RecommendationStartDate = (DateTime)row.U_RecommendationStartDate;
				if (row.U_RecommendationStartTime != null) docRow.U_RecommendationStartTime = (int)row.U_RecommendationStartTime;
				if (row.U_RecommendationEndDate != null) docRow.U_RecommendationEndDate = (DateTime)row.U_RecommendationEndDate;
				if (row.U_RecommendationEndTime != null) docRow.U_RecommendationEndTime = (int)row.U_RecommendationEndTime;
				if (row.U_ResourceType != null) docRow.U_ResourceType = (Enums.ResourceType)row.U_ResourceType;
				if (row.U_WhsCode != null) docRow.U_WhsCode = row.U_WhsCode;
			});
			// Attachment lines use the same remove-then-append cycle as the other line
			// collections.
			if (model.Attachments == null)
				model.Attachments = new System.Collections.Generic.List<ManufacturingOrderAttachments>();
			var attachmentsMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Attachments).IMasterBean.Childs;
			foreach (var indexToRemove in attachmentsMasterBean.Where(row => row.DataBeanRowState == API.Core.DataBeanRowState.Added)
					.Select(row => row.DataBeanRowPosition).OrderByDescending(i => i))
				udo.Attachments.DelRowAtPos(indexToRemove);
			// Each attachment row is appended. Only the path, name and metadata fields are copied,
			// and no file is read or checked at this point.
			model.Attachments.ForEach(row =>
			{
				var docRow = udo.Attachments.AddRow();
				if (row.U_SourcePath != null) docRow.U_SourcePath = row.U_SourcePath;
				if (row.U_FileExt != null) docRow.U_FileExt = row.U_FileExt;
				if (row.U_FileName != null) docRow.U_FileName = row.U_FileName;
				if (row.U_AttachmentDate != null) docRow.U_AttachmentDate = (DateTime)row.U_AttachmentDate;
				if (row.U_Attachment != null) docRow.U_Attachment = row.U_Attachment;
				if (row.U_DocumentSourceCode != null) docRow.U_DocumentSourceCode = row.U_DocumentSourceCode;
			});
			// The line collections are handled in a fixed order: items, co-products, scraps,
			// phantoms, sales orders, routing operations, attachments. Each collection is cleared
			// of unsaved rows only just before its own rows are added.
			return udo;
		}
    }
}
