/*
 * Maps rows of the manufacturing order wizard's Orders child table between the API bean and the
 * plugin model, and writes model data back when rows are updated or newly filled. ToModel copies
 * every field one to one, converting enums between the model and API enum types, then attaches the
 * link rows read from the parent wizard document. Update, FillNew and FillNewExtended write only
 * the fields the model supplies, so an omitted field keeps whatever the bean already holds. All
 * three then sync the RcmsLinks table, which they reach through the row's Parent document rather
 * than through the row itself. Update matches link rows by U_LineNum and deletes the rest, while
 * the two fill methods append rows, first clearing existing ones when WithDefauls is false.
 */
using System.Linq;
using System.Collections.Generic;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrderWizard
{
	/// <summary>
	/// Serializer pairing the ManufacturingOrderWizardOrders model with the
	/// IManufacturingOrderWizardOrders bean; each override reaches the owning wizard document by
	/// casting the row to IAdvancedUDOChildBean and reading its Parent.
	/// </summary>
	public class ManufacturingOrderWizardOrdersSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderWizardOrders, IManufacturingOrderWizardOrders>
	{
		/// <summary>
		/// Builds a model from a bean row; the row must be an IAdvancedUDOChildBean whose Parent is
		/// an IManufacturingOrderWizard, or udo ends up null and reading udo.RcmsLinks throws.
		/// </summary>
		public override ManufacturingOrderWizardOrders ToModel(IManufacturingOrderWizardOrders udoChild)
		{
			// Both casts use as, so a wrong type surfaces later as a NullReferenceException rather
			// than here.
			var udo = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrderWizard;
			ManufacturingOrderWizardOrders model = new ManufacturingOrderWizardOrders();

			// Enum values cross between the API and model enum types by numeric cast, so the
			// matching members of the two enums must keep the same underlying numbers; a number
			// with no model member still casts without error.
			model.U_IsParent = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_IsParent);
			model.U_IsIndirectParent = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_IsIndirectParent);
			model.U_BaseLineNum = udoChild.U_BaseLineNum;
			model.U_BaseQty = udoChild.U_BaseQty;
			model.U_CreatedQty = udoChild.U_CreatedQty;
			model.U_Create = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Create);
			model.U_Priority = udoChild.U_Priority;
			model.U_Level = udoChild.U_Level;
			model.U_Quantity = udoChild.U_Quantity;
			model.U_Classification = udoChild.U_Classification;
			model.U_ItemCode = udoChild.U_ItemCode;
			model.U_ItmsGrpCode = udoChild.U_ItmsGrpCode;
			model.U_Revision = udoChild.U_Revision;
			model.U_RequiredDate = udoChild.U_RequiredDate;
			model.U_RequiredTime = udoChild.U_RequiredTime;
			model.U_PlannedStartDate = udoChild.U_PlannedStartDate;
			model.U_PlannedEndDate = udoChild.U_PlannedEndDate;
			model.U_PlannedStartTime = udoChild.U_PlannedStartTime;
			model.U_PlannedEndTime = udoChild.U_PlannedEndTime;
			model.U_ScheduledDate = udoChild.U_ScheduledDate;
			model.U_ScheduledTime = udoChild.U_ScheduledTime;
			model.U_RecommendedStartDate = udoChild.U_RecommendedStartDate;
			model.U_RecommendedStartTime = udoChild.U_RecommendedStartTime;
			model.U_RecommendedEndDate = udoChild.U_RecommendedEndDate;
			model.U_RecommendedEndTime = udoChild.U_RecommendedEndTime;
			model.U_Warehouse = udoChild.U_Warehouse;
			model.U_Factor = udoChild.U_Factor;
			model.U_BOMCode = udoChild.U_BOMCode;
			model.U_RtgCode = udoChild.U_RtgCode;
			model.U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MORWizardOrderStatus?)(udoChild.U_Status);
			model.U_OrderStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ManufacturingOrderStatus?)(udoChild.U_OrderStatus);
			model.U_Series = udoChild.U_Series;
			model.U_TargetEntry = udoChild.U_TargetEntry;
			model.U_TargetDocNum = udoChild.U_TargetDocNum;
			model.U_LastErrorMsg = udoChild.U_LastErrorMsg;
			model.U_SchedulingMtd = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.PF_MORSchedulingMthd?)(udoChild.U_SchedulingMtd);
			model.U_ParentType = udoChild.U_ParentType;
			model.U_ParentKey = udoChild.U_ParentKey;
			model.U_ParentLineNum = udoChild.U_ParentLineNum;
			model.U_InvntryUom = udoChild.U_InvntryUom;
			model.U_Project = udoChild.U_Project;
			// U_LineNum is read here, but Update and FillNew never write it back; only
			// FillNewExtended sets it, through the row's indexer.
			model.U_LineNum = udoChild.U_LineNum;
			UDFsToModel(udoChild, model);
			//Related UDOChild
			model.RcmsLinks = new List<ManufacturingOrderWizardRcmsLinks>();
			// Links are read from the parent document, not the order row, so every order model
			// receives the document's full set of filled link rows; rows that are not filled are
			// skipped, and ToList takes a snapshot before the loop runs.
			udo.RcmsLinks.Where(udoRcmsLinks => (udoRcmsLinks as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRcmsLinks =>
			{
				var rcmsLinks = new ManufacturingOrderWizardRcmsLinks();
				// The link model is added to the list before its fields are set, which is fine
				// because the list holds the same reference that the following lines fill.
				model.RcmsLinks.Add(rcmsLinks);
				rcmsLinks.U_OrderRcmCode = udoRcmsLinks.U_OrderRcmCode;
				rcmsLinks.U_BaseLineNum = udoRcmsLinks.U_BaseLineNum;
				rcmsLinks.U_Qty = udoRcmsLinks.U_Qty;
				rcmsLinks.U_LineNum = udoRcmsLinks.U_LineNum;
				UDFsToModel(udoRcmsLinks, rcmsLinks);
			});
			return model;
		}

		/// <summary>
		/// Applies the model to an existing row as a patch: each nullable or reference-typed field
		/// is written only when it is present, so a field cannot be cleared to empty through this
		/// path.
		/// </summary>
		public override IManufacturingOrderWizardOrders Update(IManufacturingOrderWizardOrders udoChild, ManufacturingOrderWizardOrders model)
		{

			var udo = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrderWizard;
			if (model.U_IsParent.HasValue)
				udoChild.U_IsParent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsParent.Value);
			if (model.U_IsIndirectParent.HasValue)
				udoChild.U_IsIndirectParent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsIndirectParent.Value);
			if (model.U_BaseLineNum.HasValue)
				udoChild.U_BaseLineNum = model.U_BaseLineNum.Value;
			if (model.U_BaseQty.HasValue)
				udoChild.U_BaseQty = model.U_BaseQty.Value;
			if (model.U_CreatedQty.HasValue)
				udoChild.U_CreatedQty = model.U_CreatedQty.Value;
			if (model.U_Create.HasValue)
				udoChild.U_Create = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Create.Value);
			if (model.U_Priority.HasValue)
				udoChild.U_Priority = model.U_Priority.Value;
			if (model.U_Level.HasValue)
				udoChild.U_Level = model.U_Level.Value;
			if (model.U_Quantity.HasValue)
				udoChild.U_Quantity = model.U_Quantity.Value;
			// Reference-typed fields are tested against null instead of HasValue, with the same
			// rule that a missing value leaves the bean untouched.
			if (model.U_Classification != null)
				udoChild.U_Classification = model.U_Classification;
			if (model.U_ItemCode != null)
				udoChild.U_ItemCode = model.U_ItemCode;
			if (model.U_ItmsGrpCode.HasValue)
				udoChild.U_ItmsGrpCode = model.U_ItmsGrpCode.Value;
			if (model.U_Revision != null)
				udoChild.U_Revision = model.U_Revision;
			if (model.U_RequiredDate.HasValue)
				udoChild.U_RequiredDate = model.U_RequiredDate.Value;
			if (model.U_RequiredTime.HasValue)
				udoChild.U_RequiredTime = model.U_RequiredTime.Value;
			if (model.U_PlannedStartDate.HasValue)
				udoChild.U_PlannedStartDate = model.U_PlannedStartDate.Value;
			if (model.U_PlannedEndDate.HasValue)
				udoChild.U_PlannedEndDate = model.U_PlannedEndDate.Value;
			if (model.U_PlannedStartTime.HasValue)
				udoChild.U_PlannedStartTime = model.U_PlannedStartTime.Value;
			if (model.U_PlannedEndTime.HasValue)
				udoChild.U_PlannedEndTime = model.U_PlannedEndTime.Value;
			if (model.U_ScheduledDate.HasValue)
				udoChild.U_ScheduledDate = model.U_ScheduledDate.Value;
			if (model.U_ScheduledTime.HasValue)
				udoChild.U_ScheduledTime = model.U_ScheduledTime.Value;
			if (model.U_RecommendedStartDate.HasValue)
				udoChild.U_RecommendedStartDate = model.U_RecommendedStartDate.Value;
			if (model.U_RecommendedStartTime.HasValue)
				udoChild.U_RecommendedStartTime = model.U_RecommendedStartTime.Value;
			if (model.U_RecommendedEndDate.HasValue)
				udoChild.U_RecommendedEndDate = model.U_RecommendedEndDate.Value;
			if (model.U_RecommendedEndTime.HasValue)
				udoChild.U_RecommendedEndTime = model.U_RecommendedEndTime.Value;
			if (model.U_Warehouse != null)
				udoChild.U_Warehouse = model.U_Warehouse;
			if (model.U_Factor.HasValue)
				udoChild.U_Factor = model.U_Factor.Value;
			if (model.U_BOMCode != null)
				udoChild.U_BOMCode = model.U_BOMCode;
			if (model.U_RtgCode != null)
				udoChild.U_RtgCode = model.U_RtgCode;
			if (model.U_Status.HasValue)
				udoChild.U_Status = (global::CylaLia.ProcessForce.API.Enumerators.MORWizardOrderStatus)(model.U_Status.Value);
			if (model.U_OrderStatus.HasValue)
				udoChild.U_OrderStatus = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingOrderStatus)(model.U_OrderStatus.Value);
			if (model.U_Series.HasValue)
				udoChild.U_Series = model.U_Series.Value;
			if (model.U_TargetEntry.HasValue)
				udoChild.U_TargetEntry = model.U_TargetEntry.Value;
			if (model.U_TargetDocNum.HasValue)
				udoChild.U_TargetDocNum = model.U_TargetDocNum.Value;
			if (model.U_LastErrorMsg != null)
				udoChild.U_LastErrorMsg = model.U_LastErrorMsg;
			if (model.U_SchedulingMtd.HasValue)
				udoChild.U_SchedulingMtd = (global::CylaLia.ProcessForce.API.Documents.ManufacturingOrder.PF_MORSchedulingMthd)(model.U_SchedulingMtd.Value);
			if (model.U_ParentType != null)
				udoChild.U_ParentType = model.U_ParentType;
			if (model.U_ParentKey != null)
				udoChild.U_ParentKey = model.U_ParentKey;
			if (model.U_ParentLineNum.HasValue)
				udoChild.U_ParentLineNum = model.U_ParentLineNum.Value;
			if (model.U_InvntryUom != null)
				udoChild.U_InvntryUom = model.U_InvntryUom;
			if (model.U_Project != null)
				udoChild.U_Project = model.U_Project;
			UDFsToUdo(udoChild, model, true);
			// A null link list is treated as empty, and because no model row then matches, the
			// delete step below removes every link row in the document.
			if (model.RcmsLinks == null)
				model.RcmsLinks = new List<ManufacturingOrderWizardRcmsLinks>();
			// Deletes each link row whose U_LineNum is absent from the model, plus any row that is
			// not filled, whatever its number. Positions are gathered and materialized with ToList
			// before any row is removed, so the child collection is not enumerated while it
			// changes. They are deleted highest first: for rows 0 to 3 with positions 1 and 3
			// marked, removing 3 and then 1 still hits the intended rows if removal shifts later
			// rows down, which ascending order would not.
			var rcmsLinksMasterBean = (udo.RcmsLinks as IAdvancedUDOChildBean).IMasterBean.Childs;
			(from childBean in rcmsLinksMasterBean
			 where !model.RcmsLinks.Any(rcmsLinks => (childBean as IManufacturingOrderWizardRcmsLinks).U_LineNum == rcmsLinks.U_LineNum)
				   || !(childBean as IAdvancedUDOChildBean).IsRowFilled()
			 select (childBean as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList().ForEach((position) =>
			 {
				 (udo.RcmsLinks as IUDOChildBean).DelRowAtPos(position);
			 });

			// Each model link either creates a row (U_LineNum 0) or updates the existing row with
			// the same U_LineNum.
			model.RcmsLinks.ForEach(rcmsLinks =>
			{
				IManufacturingOrderWizardRcmsLinks linesChild = null;
				// For a new row the cursor moves to the last line; a filled last line gets a fresh
				// row appended after it, while an empty last line is reused. linesChild is then
				// the RcmsLinks bean itself, acting on its current line.
				if (rcmsLinks.U_LineNum == 0)
				{
					udo.RcmsLinks.SetCurrentLine(udo.RcmsLinks.Count - 1);
					if ((udo.RcmsLinks as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.RcmsLinks.Add();
						udo.RcmsLinks.SetCurrentLine(udo.RcmsLinks.Count - 1);
					}
					linesChild = udo.RcmsLinks;
				}
				else
				{
					// Non-zero line numbers must already exist among the document's link rows;
					// this lookup does not create rows.
					linesChild = rcmsLinksMasterBean.FirstOrDefault(childBean => (childBean as IManufacturingOrderWizardRcmsLinks).U_LineNum == rcmsLinks.U_LineNum) as IManufacturingOrderWizardRcmsLinks;
					// The exception carries the field path and the missing number, e.g. a model
					// link with U_LineNum 7 and no such row yields "7".
					if (linesChild == null)
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard.IManufacturingOrderWizardRcmsLinks.U_LineNum", string.Format("{0}", rcmsLinks.U_LineNum));
				}
				// As for the order row, only link values that are present are written; on a newly
				// added row, omitted fields keep the blank row's defaults.
				if (rcmsLinks.U_OrderRcmCode != null)
					linesChild.U_OrderRcmCode = rcmsLinks.U_OrderRcmCode;
				if (rcmsLinks.U_BaseLineNum.HasValue)
					linesChild.U_BaseLineNum = rcmsLinks.U_BaseLineNum.Value;
				if (rcmsLinks.U_Qty.HasValue)
					linesChild.U_Qty = rcmsLinks.U_Qty.Value;
				UDFsToUdo(linesChild, rcmsLinks, true);
			});
			// Returns the same bean instance it was given, now modified.
			return udoChild;
		}

		/// <summary>
		/// Writes the model into a newly added row with the same present-only field rules as
		/// Update, but handles links by appending rather than by matching line numbers, and never
		/// writes U_LineNum.
		/// </summary>
		public override IManufacturingOrderWizardOrders FillNew(IManufacturingOrderWizardOrders udoChild, ManufacturingOrderWizardOrders model)
		{
			var udo = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrderWizard;
			if (model.U_IsParent.HasValue)
				udoChild.U_IsParent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsParent.Value);
			if (model.U_IsIndirectParent.HasValue)
				udoChild.U_IsIndirectParent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsIndirectParent.Value);
			if (model.U_BaseLineNum.HasValue)
				udoChild.U_BaseLineNum = model.U_BaseLineNum.Value;
			if (model.U_BaseQty.HasValue)
				udoChild.U_BaseQty = model.U_BaseQty.Value;
			if (model.U_CreatedQty.HasValue)
				udoChild.U_CreatedQty = model.U_CreatedQty.Value;
			if (model.U_Create.HasValue)
				udoChild.U_Create = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Create.Value);
			if (model.U_Priority.HasValue)
				udoChild.U_Priority = model.U_Priority.Value;
			if (model.U_Level.HasValue)
				udoChild.U_Level = model.U_Level.Value;
			if (model.U_Quantity.HasValue)
				udoChild.U_Quantity = model.U_Quantity.Value;
			if (model.U_Classification != null)
				udoChild.U_Classification = model.U_Classification;
			if (model.U_ItemCode != null)
				udoChild.U_ItemCode = model.U_ItemCode;
			if (model.U_ItmsGrpCode.HasValue)
				udoChild.U_ItmsGrpCode = model.U_ItmsGrpCode.Value;
			if (model.U_Revision != null)
				udoChild.U_Revision = model.U_Revision;
			if (model.U_RequiredDate.HasValue)
				udoChild.U_RequiredDate = model.U_RequiredDate.Value;
			if (model.U_RequiredTime.HasValue)
				udoChild.U_RequiredTime = model.U_RequiredTime.Value;
			if (model.U_PlannedStartDate.HasValue)
				udoChild.U_PlannedStartDate = model.U_PlannedStartDate.Value;
			if (model.U_PlannedEndDate.HasValue)
				udoChild.U_PlannedEndDate = model.U_PlannedEndDate.Value;
			if (model.U_PlannedStartTime.HasValue)
				udoChild.U_PlannedStartTime = model.U_PlannedStartTime.Value;
			if (model.U_PlannedEndTime.HasValue)
				udoChild.U_PlannedEndTime = model.U_PlannedEndTime.Value;
			if (model.U_ScheduledDate.HasValue)
				udoChild.U_ScheduledDate = model.U_ScheduledDate.Value;
			if (model.U_ScheduledTime.HasValue)
				udoChild.U_ScheduledTime = model.U_ScheduledTime.Value;
			if (model.U_RecommendedStartDate.HasValue)
				udoChild.U_RecommendedStartDate = model.U_RecommendedStartDate.Value;
			if (model.U_RecommendedStartTime.HasValue)
				udoChild.U_RecommendedStartTime = model.U_RecommendedStartTime.Value;
			if (model.U_RecommendedEndDate.HasValue)
				udoChild.U_RecommendedEndDate = model.U_RecommendedEndDate.Value;
			if (model.U_RecommendedEndTime.HasValue)
				udoChild.U_RecommendedEndTime = model.U_RecommendedEndTime.Value;
			if (model.U_Warehouse != null)
				udoChild.U_Warehouse = model.U_Warehouse;
			if (model.U_Factor.HasValue)
				udoChild.U_Factor = model.U_Factor.Value;
			if (model.U_BOMCode != null)
				udoChild.U_BOMCode = model.U_BOMCode;
			if (model.U_RtgCode != null)
				udoChild.U_RtgCode = model.U_RtgCode;
			if (model.U_Status.HasValue)
				udoChild.U_Status = (global::CylaLia.ProcessForce.API.Enumerators.MORWizardOrderStatus)(model.U_Status.Value);
			if (model.U_OrderStatus.HasValue)
				udoChild.U_OrderStatus = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingOrderStatus)(model.U_OrderStatus.Value);
			if (model.U_Series.HasValue)
				udoChild.U_Series = model.U_Series.Value;
			if (model.U_TargetEntry.HasValue)
				udoChild.U_TargetEntry = model.U_TargetEntry.Value;
			if (model.U_TargetDocNum.HasValue)
				udoChild.U_TargetDocNum = model.U_TargetDocNum.Value;
			if (model.U_LastErrorMsg != null)
				udoChild.U_LastErrorMsg = model.U_LastErrorMsg;
			if (model.U_SchedulingMtd.HasValue)
				udoChild.U_SchedulingMtd = (global::CylaLia.ProcessForce.API.Documents.ManufacturingOrder.PF_MORSchedulingMthd)(model.U_SchedulingMtd.Value);
			if (model.U_ParentType != null)
				udoChild.U_ParentType = model.U_ParentType;
			if (model.U_ParentKey != null)
				udoChild.U_ParentKey = model.U_ParentKey;
			if (model.U_ParentLineNum.HasValue)
				udoChild.U_ParentLineNum = model.U_ParentLineNum.Value;
			if (model.U_InvntryUom != null)
				udoChild.U_InvntryUom = model.U_InvntryUom;
			if (model.U_Project != null)
				udoChild.U_Project = model.U_Project;
			UDFsToUdo(udoChild, model, true);

			// A null link list becomes empty, so nothing is appended; existing rows are still
			// cleared below when WithDefauls is false.
			if (model.RcmsLinks == null)
				model.RcmsLinks = new List<ManufacturingOrderWizardRcmsLinks>();
			var rcmsLinksMasterBean = (udo.RcmsLinks as IAdvancedUDOChildBean).IMasterBean.Childs;
			// WithDefauls is read with .Value, so it must be set; a null value throws
			// InvalidOperationException. When false, every existing link row is deleted, highest
			// position first, and when true the existing rows stay and model rows are appended
			// after them.
			if (!model.WithDefauls.Value)
			{
				rcmsLinksMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).Select(i => i).ToList().ForEach((position) =>
				{
					(udo.RcmsLinks as IUDOChildBean).DelRowAtPos(position);
				});
			}

			// Appends each model link: the cursor moves to the last row, and a new row is added
			// only if that row is filled. For example, with one blank row and two model links, the
			// first link fills row 0 and the second finds row 0 filled, so it adds and fills row
			// 1.
			model.RcmsLinks.ForEach(rcmsLinks =>
			{
				(udo.RcmsLinks as IUDOChildBean).SetCurrentLine((udo.RcmsLinks as IUDOChildBean).Count - 1);
				if ((udo.RcmsLinks as IAdvancedUDOChildBean).IsRowFilled())
				{
					(udo.RcmsLinks as IUDOChildBean).Add();
					(udo.RcmsLinks as IUDOChildBean).SetCurrentLine((udo.RcmsLinks as IUDOChildBean).Count - 1);
				}
				// Writes go through udo.RcmsLinks directly, so they land on whichever line the
				// cursor was just moved to.
				if (rcmsLinks.U_OrderRcmCode != null)
					udo.RcmsLinks.U_OrderRcmCode = rcmsLinks.U_OrderRcmCode;
				if (rcmsLinks.U_BaseLineNum.HasValue)
					udo.RcmsLinks.U_BaseLineNum = rcmsLinks.U_BaseLineNum.Value;
				if (rcmsLinks.U_Qty.HasValue)
					udo.RcmsLinks.U_Qty = rcmsLinks.U_Qty.Value;
				UDFsToUdo(udo.RcmsLinks, rcmsLinks, true);
			});
			// Returns the row bean passed in; the link rows are changed on the parent document,
			// not on this row.
			return udoChild;
		}

		/// <summary>
		/// Same flow as FillNew, but U_LineNum is also written through the string indexer, for the
		/// order row and for each link row, so caller-chosen line numbers are kept instead of left
		/// to the bean.
		/// </summary>
		protected override IManufacturingOrderWizardOrders FillNewExtended(IManufacturingOrderWizardOrders udoChild,
			ManufacturingOrderWizardOrders model)
		{
			var udo = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrderWizard;
			// The line number is assigned unconditionally and before the other fields, so a
			// missing or zero U_LineNum in the model is written as-is.
			udoChild["U_LineNum"] = model.U_LineNum;
			if (model.U_IsParent.HasValue)
				udoChild.U_IsParent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsParent.Value);
			if (model.U_IsIndirectParent.HasValue)
				udoChild.U_IsIndirectParent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsIndirectParent.Value);
			if (model.U_BaseLineNum.HasValue)
				udoChild.U_BaseLineNum = model.U_BaseLineNum.Value;
			if (model.U_BaseQty.HasValue)
				udoChild.U_BaseQty = model.U_BaseQty.Value;
			if (model.U_CreatedQty.HasValue)
				udoChild.U_CreatedQty = model.U_CreatedQty.Value;
			if (model.U_Create.HasValue)
				udoChild.U_Create = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Create.Value);
			if (model.U_Priority.HasValue)
				udoChild.U_Priority = model.U_Priority.Value;
			if (model.U_Level.HasValue)
				udoChild.U_Level = model.U_Level.Value;
			if (model.U_Quantity.HasValue)
				udoChild.U_Quantity = model.U_Quantity.Value;
			if (model.U_Classification != null)
				udoChild.U_Classification = model.U_Classification;
			if (model.U_ItemCode != null)
				udoChild.U_ItemCode = model.U_ItemCode;
			if (model.U_ItmsGrpCode.HasValue)
				udoChild.U_ItmsGrpCode = model.U_ItmsGrpCode.Value;
			if (model.U_Revision != null)
				udoChild.U_Revision = model.U_Revision;
			if (model.U_RequiredDate.HasValue)
				udoChild.U_RequiredDate = model.U_RequiredDate.Value;
			if (model.U_RequiredTime.HasValue)
				udoChild.U_RequiredTime = model.U_RequiredTime.Value;
			if (model.U_PlannedStartDate.HasValue)
				udoChild.U_PlannedStartDate = model.U_PlannedStartDate.Value;
			if (model.U_PlannedEndDate.HasValue)
				udoChild.U_PlannedEndDate = model.U_PlannedEndDate.Value;
			if (model.U_PlannedStartTime.HasValue)
				udoChild.U_PlannedStartTime = model.U_PlannedStartTime.Value;
			if (model.U_PlannedEndTime.HasValue)
				udoChild.U_PlannedEndTime = model.U_PlannedEndTime.Value;
			if (model.U_ScheduledDate.HasValue)
				udoChild.U_ScheduledDate = model.U_ScheduledDate.Value;
			if (model.U_ScheduledTime.HasValue)
				udoChild.U_ScheduledTime = model.U_ScheduledTime.Value;
			if (model.U_RecommendedStartDate.HasValue)
				udoChild.U_RecommendedStartDate = model.U_RecommendedStartDate.Value;
			if (model.U_RecommendedStartTime.HasValue)
				udoChild.U_RecommendedStartTime = model.U_RecommendedStartTime.Value;
			if (model.U_RecommendedEndDate.HasValue)
				udoChild.U_RecommendedEndDate = model.U_RecommendedEndDate.Value;
			if (model.U_RecommendedEndTime.HasValue)
				udoChild.U_RecommendedEndTime = model.U_RecommendedEndTime.Value;
			if (model.U_Warehouse != null)
				udoChild.U_Warehouse = model.U_Warehouse;
			if (model.U_Factor.HasValue)
				udoChild.U_Factor = model.U_Factor.Value;
			if (model.U_BOMCode != null)
				udoChild.U_BOMCode = model.U_BOMCode;
			if (model.U_RtgCode != null)
				udoChild.U_RtgCode = model.U_RtgCode;
			if (model.U_Status.HasValue)
				udoChild.U_Status = (global::CylaLia.ProcessForce.API.Enumerators.MORWizardOrderStatus)(model.U_Status.Value);
			if (model.U_OrderStatus.HasValue)
				udoChild.U_OrderStatus = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingOrderStatus)(model.U_OrderStatus.Value);
			if (model.U_Series.HasValue)
				udoChild.U_Series = model.U_Series.Value;
			if (model.U_TargetEntry.HasValue)
				udoChild.U_TargetEntry = model.U_TargetEntry.Value;
			if (model.U_TargetDocNum.HasValue)
				udoChild.U_TargetDocNum = model.U_TargetDocNum.Value;
			if (model.U_LastErrorMsg != null)
				udoChild.U_LastErrorMsg = model.U_LastErrorMsg;
			if (model.U_SchedulingMtd.HasValue)
				udoChild.U_SchedulingMtd = (global::CylaLia.ProcessForce.API.Documents.ManufacturingOrder.PF_MORSchedulingMthd)(model.U_SchedulingMtd.Value);
			if (model.U_ParentType != null)
				udoChild.U_ParentType = model.U_ParentType;
			if (model.U_ParentKey != null)
				udoChild.U_ParentKey = model.U_ParentKey;
			if (model.U_ParentLineNum.HasValue)
				udoChild.U_ParentLineNum = model.U_ParentLineNum.Value;
			if (model.U_InvntryUom != null)
				udoChild.U_InvntryUom = model.U_InvntryUom;
			if (model.U_Project != null)
				udoChild.U_Project = model.U_Project;
			UDFsToUdo(udoChild, model, true);
			// A null link list is replaced by an empty one so the append loop below always has a
			// list to iterate.
			if (model.RcmsLinks == null)
				model.RcmsLinks = new List<ManufacturingOrderWizardRcmsLinks>();

			// The link rows are taken from the parent document's table, the same table ToModel
			// reads from.
			var rcmsLinksMasterBean = (udo.RcmsLinks as IAdvancedUDOChildBean).IMasterBean.Childs;
			// Same rule as in FillNew: WithDefauls must hold a value, and false clears all
			// existing link rows before the model rows are appended.
			if (!model.WithDefauls.Value)
			{
				rcmsLinksMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i)
					.Select(i => i).ToList().ForEach((position) =>
					{
						(udo.RcmsLinks as IUDOChildBean).DelRowAtPos(position);
					});
			}

			// Each model link lands on the last row or on a newly added one, and that row's
			// U_LineNum is then set from the model through the indexer before the other link
			// fields are written.
			model.RcmsLinks.ForEach(rcmsLinks =>
			{
				(udo.RcmsLinks as IUDOChildBean).SetCurrentLine((udo.RcmsLinks as IUDOChildBean).Count - 1);
				if ((udo.RcmsLinks as IAdvancedUDOChildBean).IsRowFilled())
				{
					(udo.RcmsLinks as IUDOChildBean).Add();
					(udo.RcmsLinks as IUDOChildBean).SetCurrentLine((udo.RcmsLinks as IUDOChildBean).Count - 1);
				}

				(udo.RcmsLinks as IUDOChildBean)["U_LineNum"] = rcmsLinks.U_LineNum;
				// The remaining link fields follow the present-only rule, so an absent
				// U_OrderRcmCode, U_BaseLineNum or U_Qty leaves the row's existing value.
				if (rcmsLinks.U_OrderRcmCode != null)
					udo.RcmsLinks.U_OrderRcmCode = rcmsLinks.U_OrderRcmCode;
				if (rcmsLinks.U_BaseLineNum.HasValue)
					udo.RcmsLinks.U_BaseLineNum = rcmsLinks.U_BaseLineNum.Value;
				if (rcmsLinks.U_Qty.HasValue)
					udo.RcmsLinks.U_Qty = rcmsLinks.U_Qty.Value;
				UDFsToUdo(udo.RcmsLinks, rcmsLinks, true);
			});
			// Returns the same order row bean that was filled.
			return udoChild;
		}
	}
}
