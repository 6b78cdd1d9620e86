/*
 * Copies a manufacturing-order model onto the given order object, writing a header field only when
 * the model supplies a value for it. User-defined fields are written next. Each line collection is
 * then synced by U_LineNum: stored lines the model no longer names are deleted, and every incoming
 * row is written through that collection's own row serializer. Any null collection on the model is
 * replaced with an empty list, so the caller's model is changed as well as the order object.
 */
using System;
using System.Linq;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    public partial class ManufacturingOrderSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrder, API.Documents.ManufacturingOrder.IManufacturingOrder>
    {
		/// <summary>
		/// Returns the same udo instance it was given, after changing it in place. Header fields
		/// and line collections are treated differently: a null header value leaves the stored
		/// value alone, while a null line list removes every stored line of that kind.
		/// </summary>
		public override API.Documents.ManufacturingOrder.IManufacturingOrder Update(API.Documents.ManufacturingOrder.IManufacturingOrder udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrder model)
		{
			// A string is copied whenever it is not null, so an empty string still overwrites the
			// stored value.
			if (model.U_ItemCode != null) udo.U_ItemCode = model.U_ItemCode;
			if (model.U_BOMCode != null) udo.U_BOMCode = model.U_BOMCode;
			if (model.U_RtgCode != null) udo.U_RtgCode = model.U_RtgCode;
			if (model.U_RtgName != null) udo.U_RtgName = model.U_RtgName;
			// The null check comes first, so the cast only runs when the model holds a value and
			// the result matches the int type the udo expects.
			if (model.Series != null) udo.Series = (int)model.Series;
			if (model.U_Description != null) udo.U_Description = model.U_Description;
			// A C# cast to an enum does not check that the number is a defined member, so any
			// value the model holds is passed on unchanged.
			if (model.U_Status != null) udo.U_Status = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingOrderStatus)model.U_Status;
			if (model.U_Revision != null) udo.U_Revision = model.U_Revision;
			if (model.U_RevisionName != null) udo.U_RevisionName = model.U_RevisionName;
			if (model.U_Quantity != null) udo.U_Quantity = (double)model.U_Quantity;
			// Each date and time part is written on its own. A model that sets only U_RequiredDate
			// leaves the stored U_RequiredTime as it was.
			if (model.U_RequiredDate != null) udo.U_RequiredDate = (DateTime)model.U_RequiredDate;
			if (model.U_RequiredTime != null) udo.U_RequiredTime = (DateTime)model.U_RequiredTime;
			if (model.U_PlannedStartDate != null) udo.U_PlannedStartDate = (DateTime)model.U_PlannedStartDate;
			if (model.U_PlannedStartTime != null) udo.U_PlannedStartTime = (DateTime)model.U_PlannedStartTime;
			if (model.U_PlannedEndDate != null) udo.U_PlannedEndDate = (DateTime)model.U_PlannedEndDate;
			if (model.U_PlannedEndTime != null) udo.U_PlannedEndTime = (DateTime)model.U_PlannedEndTime;
			if (model.U_Priority != null) udo.U_Priority = (int)model.U_Priority;
			if (model.U_SchedulingMtd != null) udo.U_SchedulingMtd = (global::CylaLia.ProcessForce.API.Documents.ManufacturingOrder.PF_MORSchedulingMthd)model.U_SchedulingMtd;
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
			if (model.U_ProdType != null) udo.U_ProdType = (global::CylaLia.ProcessForce.API.Enumerators.ProductionType)model.U_ProdType;
			// The parent entry and parent number are checked and written separately, so the model
			// may set either one without the other.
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
			// U_Freeze and U_IsRescheduled both go through the same YesNoType cast, so each takes
			// whatever value the model holds.
			if (model.U_Freeze != null) udo.U_Freeze = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Freeze;
			if (model.U_RecommendationStartDate != null) udo.U_RecommendationStartDate = (DateTime)model.U_RecommendationStartDate;
			if (model.U_RecommendationStartTime != null) udo.U_RecommendationStartTime = (DateTime)model.U_RecommendationStartTime;
			if (model.U_RecommendationEndDate != null) udo.U_RecommendationEndDate = (DateTime)model.U_RecommendationEndDate;
			if (model.U_RecommendationEndTime != null) udo.U_RecommendationEndTime = (DateTime)model.U_RecommendationEndTime;
			if (model.U_IsRescheduled != null) udo.U_IsRescheduled = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_IsRescheduled;
			// User-defined fields are written after all the named header fields and before any
			// line collection is touched.
			UDFsToUdo(udo, model, true);
			// A missing Items list is treated as empty rather than as an error: every stored line
			// is then removed below.
			if (model.Items == null)
				model.Items = new System.Collections.Generic.List<ManufacturingOrderItems>();
			// The removal step reads the row collection through IAdvancedUDOChildBean to get each
			// row's position. The typed Items collection does not expose it.
			var itemsMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Items).IMasterBean.Childs;
			// Stored lines whose U_LineNum no incoming row names are removed, highest position
			// first.
			foreach (var indexToRemove in itemsMasterBean.Where(row => !model.Items.Any(m => m.U_LineNum == row.U_LineNum))
					.Select(row => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)row).CurrentPosition).OrderByDescending(i => i).ToArray())
				udo.Items.DelRowAtPos(indexToRemove);
			// Each incoming row updates the stored line of its U_LineNum through its own
			// serializer, or becomes a new line when none matches.
			model.Items.ForEach(row => UpdateRow(udo.Items, row.U_LineNum, row, new ManufacturingOrderItemsSerializer()));

			// Co-product lines follow the same cycle as Items. A null list becomes empty, unmatched
			// lines are deleted from the highest position down, and each incoming row is written.
			if (model.Coproducts == null)
				model.Coproducts = new System.Collections.Generic.List<ManufacturingOrderCoproducts>();
			// Cast to IAdvancedUDOChildBean so each row's position can be read for the removal step.
			var coproductsMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Coproducts).IMasterBean.Childs;
			// Example: stored lines at positions 0, 1 and 2 carry line numbers 1, 2 and 3, and the
			// incoming rows name 1 and 3. Only position 1 is selected and deleted. If positions 0
			// and 2 were both selected, 2 would go first, so position 0 still points at the row it
			// was chosen for.
			foreach (var indexToRemove in coproductsMasterBean.Where(row => !model.Coproducts.Any(m => m.U_LineNum == row.U_LineNum))
					.Select(row => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)row).CurrentPosition).OrderByDescending(i => i).ToArray())
				udo.Coproducts.DelRowAtPos(indexToRemove);
			// A new serializer is created for every row, and rows are handled in the model list's
			// order. Two incoming rows with the same U_LineNum are both passed to UpdateRow with
			// that same key.
			model.Coproducts.ForEach(row => UpdateRow(udo.Coproducts, row.U_LineNum, row, new ManufacturingOrderCoproductsSerializer()));
			// Scrap lines use the same cycle.
			if (model.Scraps == null)
				model.Scraps = new System.Collections.Generic.List<ManufacturingOrderScraps>();
			// The child rows are read from the master bean's Childs, the same place the Items step
			// reads from.
			var scrapsMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Scraps).IMasterBean.Childs;
			// ToArray collects every position before the first deletion. Deleting rows therefore
			// does not change the sequence while it is still being read.
			foreach (var indexToRemove in scrapsMasterBean.Where(row => !model.Scraps.Any(m => m.U_LineNum == row.U_LineNum))
					.Select(row => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)row).CurrentPosition).OrderByDescending(i => i).ToArray())
				udo.Scraps.DelRowAtPos(indexToRemove);
			// Scrap rows are written only after the unmatched scrap lines are gone, so an update
			// never lands on a line that is about to be deleted.
			model.Scraps.ForEach(row => UpdateRow(udo.Scraps, row.U_LineNum, row, new ManufacturingOrderScrapsSerializer()));
			// Phantom lines use the same cycle as the other line collections.
			if (model.Phantoms == null)
				model.Phantoms = new System.Collections.Generic.List<ManufacturingOrderPhantoms>();
			// The cast must succeed for each collection. If it throws here, the collections
			// handled earlier have already been changed on the udo.
			var phantomsMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Phantoms).IMasterBean.Childs;
			// The Any inside Where scans the whole incoming list once for each stored row, so the
			// work grows with stored lines times incoming rows.
			foreach (var indexToRemove in phantomsMasterBean.Where(row => !model.Phantoms.Any(m => m.U_LineNum == row.U_LineNum))
					.Select(row => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)row).CurrentPosition).OrderByDescending(i => i).ToArray())
				udo.Phantoms.DelRowAtPos(indexToRemove);
			// Every incoming phantom row is passed to UpdateRow, including rows whose line number
			// already matched a stored line.
			model.Phantoms.ForEach(row => UpdateRow(udo.Phantoms, row.U_LineNum, row, new ManufacturingOrderPhantomsSerializer()));
			// Sales order lines use the same cycle as the other line
			// collections.
			if (model.SalesOrders == null)
				model.SalesOrders = new System.Collections.Generic.List<ManufacturingOrderSalesOrders>();
			// Sales order lines are read through the same interface cast as the earlier
			// collections.
			var salesOrdersMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.SalesOrders).IMasterBean.Childs;
			// Lines are matched only by U_LineNum. No other field of a stored line affects whether
			// it is kept.
			foreach (var indexToRemove in salesOrdersMasterBean.Where(row => !model.SalesOrders.Any(m => m.U_LineNum == row.U_LineNum))
					.Select(row => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)row).CurrentPosition).OrderByDescending(i => i).ToArray())
				udo.SalesOrders.DelRowAtPos(indexToRemove);
			// An empty or null SalesOrders list on the model deletes every stored sales order line
			// and writes none back.
			model.SalesOrders.ForEach(row => UpdateRow(udo.SalesOrders, row.U_LineNum, row, new ManufacturingOrderSalesOrdersSerializer()));
			// Routing operation lines use the same cycle as the other line
			// collections.
			if (model.RoutingOperations == null)
				model.RoutingOperations = new System.Collections.Generic.List<ManufacturingOrderRoutingOperations>();
			// Routing operations are synced after sales orders and before attachments.
			var routingOperationsMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.RoutingOperations).IMasterBean.Childs;
			// A stored routing line is kept whenever any incoming row carries its line number,
			// whatever that row's other values are.
			foreach (var indexToRemove in routingOperationsMasterBean.Where(row => !model.RoutingOperations.Any(m => m.U_LineNum == row.U_LineNum))
					.Select(row => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)row).CurrentPosition).OrderByDescending(i => i).ToArray())
				udo.RoutingOperations.DelRowAtPos(indexToRemove);
			// Each routing row is handled by its own serializer, and the matched stored line is
			// the one passed to it.
			model.RoutingOperations.ForEach(row => UpdateRow(udo.RoutingOperations, row.U_LineNum, row, new ManufacturingOrderRoutingOperationsSerializer()));
			// Attachment lines use the same cycle as the other line
			// collections.
			if (model.Attachments == null)
				model.Attachments = new System.Collections.Generic.List<ManufacturingOrderAttachments>();
			// Attachments are the last collection read. Every collection before them has already
			// been pruned and written.
			var attachmentsMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Attachments).IMasterBean.Childs;
			// The deletion positions are listed from highest to lowest before any attachment line
			// is deleted.
			foreach (var indexToRemove in attachmentsMasterBean.Where(row => !model.Attachments.Any(m => m.U_LineNum == row.U_LineNum))
					.Select(row => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)row).CurrentPosition).OrderByDescending(i => i).ToArray())
				udo.Attachments.DelRowAtPos(indexToRemove);
			// After the attachment rows are written, nothing further is done to the udo before it
			// is returned.
			model.Attachments.ForEach(row => UpdateRow(udo.Attachments, row.U_LineNum, row, new ManufacturingOrderAttachmentsSerializer()));
			// The line collections are handled in a fixed order: items, co-products, scraps,
			// phantoms, sales orders, routing operations, attachments. Each collection is cleared
			// of unmatched lines only just before its own rows are written.
			return udo;
		}
    }
}
