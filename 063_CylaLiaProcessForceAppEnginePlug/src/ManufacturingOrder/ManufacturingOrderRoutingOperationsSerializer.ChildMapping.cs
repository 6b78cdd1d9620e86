/*
 * Maps one routing operation of a manufacturing order between the order document's flat child
 * tables and a nested model, in both directions. ChildToModel scans the order-wide tables for
 * resources, inputs/outputs, relations and operation properties. It keeps the rows whose codes
 * match the given operation row and copies them into the model, nesting resource and input/output
 * property rows under their parent rows. ChildToUdo works the other way round. For each table it
 * first deletes this operation's rows that the model no longer lists by line number, or that are
 * unfilled. It then updates the rows whose line number it finds and appends the rows whose line
 * number is 0. Nested property rows are never matched by line; all of them under a resource or
 * input/output are deleted and written again from the model, and the operation row's own
 * user-defined fields are handled last in each direction.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
	public partial class ManufacturingOrderRoutingOperationsSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperations, IManufacturingOrderRoutingOperations>
	{
		/// <summary>
		/// Builds the model side from the order document. Resources, inputs/outputs, relations
		/// and operation properties are narrowed to the rows that belong to this operation.
		/// </summary>
		protected override void ChildToModel(IManufacturingOrderRoutingOperations udoChild, ManufacturingOrderRoutingOperations model, IManufacturingOrder udo)
		{
			// Resource rows for every operation of the order sit in one table, and a row belongs
			// to this operation when its routing, routing-operation and operation codes all equal
			// the operation row's. ToList takes the matches before ForEach runs, and each match
			// becomes a new model resource appended to model.RoutingOperationResources. That list
			// is not created here, so it has to exist already.
			udo.RoutingOperationResources.Where((IManufacturingOrderRoutingOperationResources udoRoutingOperationResources) => udoRoutingOperationResources.U_RtgCode == udoChild.U_RtgCode && udoRoutingOperationResources.U_RtgOprCode == udoChild.U_RtgOprCode && udoRoutingOperationResources.U_OprCode == udoChild.U_OprCode).ToList<IManufacturingOrderRoutingOperationResources>().ForEach(delegate(IManufacturingOrderRoutingOperationResources udoRoutingOperationResources)
			{
				// The model row is added to the list before its fields are filled; it is the same
				// object, so the values set below are what the list holds.
				ManufacturingOrderRoutingOperationResources routingOperationResources = new ManufacturingOrderRoutingOperationResources();
				model.RoutingOperationResources.Add(routingOperationResources);
				routingOperationResources.U_RscCode = udoRoutingOperationResources.U_RscCode;
				routingOperationResources.U_RtgOprRscCode = udoRoutingOperationResources.U_RtgOprRscCode;
				routingOperationResources.U_MorCode = udoRoutingOperationResources.U_MorCode;
				routingOperationResources.U_RevCode = udoRoutingOperationResources.U_RevCode;
				routingOperationResources.U_QueueTime = udoRoutingOperationResources.U_QueueTime;
				routingOperationResources.U_QTimeCost = udoRoutingOperationResources.U_QTimeCost;
				routingOperationResources.U_QFixedCost = udoRoutingOperationResources.U_QFixedCost;
				routingOperationResources.U_QVariableCost = udoRoutingOperationResources.U_QVariableCost;
				routingOperationResources.U_SetupTime = udoRoutingOperationResources.U_SetupTime;
				routingOperationResources.U_STimeCost = udoRoutingOperationResources.U_STimeCost;
				routingOperationResources.U_SFixedCost = udoRoutingOperationResources.U_SFixedCost;
				routingOperationResources.U_SVariableCost = udoRoutingOperationResources.U_SVariableCost;
				routingOperationResources.U_RunTime = udoRoutingOperationResources.U_RunTime;
				routingOperationResources.U_RTimeCost = udoRoutingOperationResources.U_RTimeCost;
				routingOperationResources.U_RFixedCost = udoRoutingOperationResources.U_RFixedCost;
				routingOperationResources.U_RVariableCost = udoRoutingOperationResources.U_RVariableCost;
				routingOperationResources.U_StockTime = udoRoutingOperationResources.U_StockTime;
				routingOperationResources.U_LTimeCost = udoRoutingOperationResources.U_LTimeCost;
				routingOperationResources.U_LFixedCost = udoRoutingOperationResources.U_LFixedCost;
				routingOperationResources.U_LVariableCost = udoRoutingOperationResources.U_LVariableCost;
				routingOperationResources.U_RscType = udoRoutingOperationResources.U_RscType;
				routingOperationResources.U_MachineCode = udoRoutingOperationResources.U_MachineCode;
				routingOperationResources.U_MachineLineNum = udoRoutingOperationResources.U_MachineLineNum;
				routingOperationResources.U_RunRate = udoRoutingOperationResources.U_RunRate;
				routingOperationResources.U_StockRate = udoRoutingOperationResources.U_StockRate;
				routingOperationResources.U_SetupRate = udoRoutingOperationResources.U_SetupRate;
				routingOperationResources.U_QueueRate = udoRoutingOperationResources.U_QueueRate;
				routingOperationResources.U_Remarks = udoRoutingOperationResources.U_Remarks;
				routingOperationResources.U_HasCycles = udoRoutingOperationResources.U_HasCycles;
				routingOperationResources.U_CycleCap = udoRoutingOperationResources.U_CycleCap;
				routingOperationResources.U_NrOfResources = udoRoutingOperationResources.U_NrOfResources;
				routingOperationResources.U_TotalSeconds = udoRoutingOperationResources.U_TotalSeconds;
				routingOperationResources.U_RunTotal = udoRoutingOperationResources.U_RunTotal;
				routingOperationResources.U_SetupTotal = udoRoutingOperationResources.U_SetupTotal;
				routingOperationResources.U_QueueTotal = udoRoutingOperationResources.U_QueueTotal;
				routingOperationResources.U_StockTotal = udoRoutingOperationResources.U_StockTotal;
				routingOperationResources.U_RunStartDate = udoRoutingOperationResources.U_RunStartDate;
				routingOperationResources.U_RunStartTime = udoRoutingOperationResources.U_RunStartTime;
				routingOperationResources.U_SetupStartDate = udoRoutingOperationResources.U_SetupStartDate;
				routingOperationResources.U_SetupStartTime = udoRoutingOperationResources.U_SetupStartTime;
				routingOperationResources.U_QueueStartDate = udoRoutingOperationResources.U_QueueStartDate;
				routingOperationResources.U_QueueStartTime = udoRoutingOperationResources.U_QueueStartTime;
				routingOperationResources.U_StockStartDate = udoRoutingOperationResources.U_StockStartDate;
				routingOperationResources.U_StockStartTime = udoRoutingOperationResources.U_StockStartTime;
				routingOperationResources.U_RunEndDate = udoRoutingOperationResources.U_RunEndDate;
				routingOperationResources.U_RunEndTime = udoRoutingOperationResources.U_RunEndTime;
				routingOperationResources.U_SetupEndDate = udoRoutingOperationResources.U_SetupEndDate;
				routingOperationResources.U_SetupEndTime = udoRoutingOperationResources.U_SetupEndTime;
				routingOperationResources.U_QueueEndDate = udoRoutingOperationResources.U_QueueEndDate;
				routingOperationResources.U_QueueEndTime = udoRoutingOperationResources.U_QueueEndTime;
				routingOperationResources.U_StockEndDate = udoRoutingOperationResources.U_StockEndDate;
				routingOperationResources.U_StockEndTime = udoRoutingOperationResources.U_StockEndTime;
				routingOperationResources.U_IssueType = udoRoutingOperationResources.U_IssueType;
				routingOperationResources.U_Qty = udoRoutingOperationResources.U_Qty;
				routingOperationResources.U_PlannedQty = udoRoutingOperationResources.U_PlannedQty;
				routingOperationResources.U_BaseRscLine = udoRoutingOperationResources.U_BaseRscLine;
				routingOperationResources.U_Active = udoRoutingOperationResources.U_Active;
				routingOperationResources.U_Project = udoRoutingOperationResources.U_Project;
				routingOperationResources.U_OcrCode = udoRoutingOperationResources.U_OcrCode;
				routingOperationResources.U_OcrCode2 = udoRoutingOperationResources.U_OcrCode2;
				routingOperationResources.U_OcrCode3 = udoRoutingOperationResources.U_OcrCode3;
				routingOperationResources.U_OcrCode4 = udoRoutingOperationResources.U_OcrCode4;
				routingOperationResources.U_OcrCode5 = udoRoutingOperationResources.U_OcrCode5;
				routingOperationResources.U_Freeze = udoRoutingOperationResources.U_Freeze;
				routingOperationResources.U_ActRun = udoRoutingOperationResources.U_ActRun;
				routingOperationResources.U_ActSetup = udoRoutingOperationResources.U_ActSetup;
				routingOperationResources.U_ActQueue = udoRoutingOperationResources.U_ActQueue;
				routingOperationResources.U_ActStock = udoRoutingOperationResources.U_ActStock;
				routingOperationResources.U_ActCost = udoRoutingOperationResources.U_ActCost;
				// The document line number goes into the model so ChildToUdo can find this same
				// row again. A model row that keeps this number updates the existing document row,
				// while a model row with 0 is appended as a new one. The value is read through
				// IUDOChildBean.
				routingOperationResources.U_LineNum = ((IUDOChildBean)udoRoutingOperationResources).U_LineNum;
				// User-defined fields of the resource row are copied after the fixed fields, onto
				// the same model object.
				this.UDFsToModel(udoRoutingOperationResources, routingOperationResources);
				// The nested list is always replaced by a fresh one, so a resource with no
				// matching property rows ends up with an empty list rather than null or rows left
				// from an earlier call.
				routingOperationResources.RoutingOperationResourceProperties = new List<ManufacturingOrderRoutingOperationResourceProperties>();
				// Resource property rows live in one flat table for the whole order. A row belongs
				// to this resource when its routing, routing-operation and operation codes match
				// the resource's codes. Rows that are not filled are skipped, which drops the
				// trailing blank row the table keeps for new input. The match also includes the
				// resource code, so each resource gets only its own property rows.
				udo.RoutingOperationResourceProperties.Where((IManufacturingOrderRoutingOperationResourceProperties udoRoutingOperationResourceProperties) => udoRoutingOperationResources.U_RtgCode == udoRoutingOperationResourceProperties.U_RtgCode && udoRoutingOperationResources.U_RtgOprCode == udoRoutingOperationResourceProperties.U_RtgOprCode && udoRoutingOperationResources.U_OprCode == udoRoutingOperationResourceProperties.U_OprCode && udoRoutingOperationResources.U_RtgOprRscCode == udoRoutingOperationResourceProperties.U_RtOpRscCode && (udoRoutingOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList<IManufacturingOrderRoutingOperationResourceProperties>().ForEach(delegate(IManufacturingOrderRoutingOperationResourceProperties udoRoutingOperationResourceProperties)
				{
					// Each property row that passed the filter becomes a new model property. It is
					// added to this resource's own list, the one that was just created.
					ManufacturingOrderRoutingOperationResourceProperties i = new ManufacturingOrderRoutingOperationResourceProperties();
					routingOperationResources.RoutingOperationResourceProperties.Add(i);
					// U_RtOpRscCode is the value that was compared with the parent's
					// U_RtgOprRscCode in the filter. Keeping it in the model lets ChildToUdo write
					// the same link onto the rows it appends.
					i.U_RtOpRscCode = udoRoutingOperationResourceProperties.U_RtOpRscCode;
					i.U_PrpCode = udoRoutingOperationResourceProperties.U_PrpCode;
					i.U_MorCode = udoRoutingOperationResourceProperties.U_MorCode;
					i.U_RevCode = udoRoutingOperationResourceProperties.U_RevCode;
					i.U_PrpConType = udoRoutingOperationResourceProperties.U_PrpConType;
					i.U_PrpConValue = udoRoutingOperationResourceProperties.U_PrpConValue;
					i.U_PrpConValueTo = udoRoutingOperationResourceProperties.U_PrpConValueTo;
					i.U_UnitOfMeasure = udoRoutingOperationResourceProperties.U_UnitOfMeasure;
					i.U_WordCode = udoRoutingOperationResourceProperties.U_WordCode;
					i.U_Remarks = udoRoutingOperationResourceProperties.U_Remarks;
					// As with the resource, the line number travels into the model; ChildToUdo
					// writes it back onto the property row it appends.
					i.U_LineNum = ((IUDOChildBean)udoRoutingOperationResourceProperties).U_LineNum;
					this.UDFsToModel(udoRoutingOperationResourceProperties, i);
				});
			});
			// Input/output rows are picked with the same three codes as resources, and no
			// filled-row check is made at this level. Each match becomes a model input/output row
			// appended to model.RoutingOperationInputOutput.
			udo.RoutingOperationInputOutput.Where((IManufacturingOrderRoutingOperationInputOutput udoRoutingOperationInputOutput) => udoRoutingOperationInputOutput.U_RtgCode == udoChild.U_RtgCode && udoRoutingOperationInputOutput.U_RtgOprCode == udoChild.U_RtgOprCode && udoRoutingOperationInputOutput.U_OprCode == udoChild.U_OprCode).ToList<IManufacturingOrderRoutingOperationInputOutput>().ForEach(delegate(IManufacturingOrderRoutingOperationInputOutput udoRoutingOperationInputOutput)
			{
				ManufacturingOrderRoutingOperationInputOutput routingOperationInputOutput = new ManufacturingOrderRoutingOperationInputOutput();
				model.RoutingOperationInputOutput.Add(routingOperationInputOutput);
				routingOperationInputOutput.U_RtgOprCode = udoRoutingOperationInputOutput.U_RtgOprCode;
				routingOperationInputOutput.U_OprCode = udoRoutingOperationInputOutput.U_OprCode;
				routingOperationInputOutput.U_IOOprCode = udoRoutingOperationInputOutput.U_IOOprCode;
				routingOperationInputOutput.U_ItemCode = udoRoutingOperationInputOutput.U_ItemCode;
				routingOperationInputOutput.U_Direction = udoRoutingOperationInputOutput.U_Direction;
				routingOperationInputOutput.U_ItemType = udoRoutingOperationInputOutput.U_ItemType;
				routingOperationInputOutput.U_BaseLine = udoRoutingOperationInputOutput.U_BaseLine;
				routingOperationInputOutput.U_InTimeCalc = udoRoutingOperationInputOutput.U_InTimeCalc;
				routingOperationInputOutput.U_Quantity = udoRoutingOperationInputOutput.U_Quantity;
				routingOperationInputOutput.U_Ratio = udoRoutingOperationInputOutput.U_Ratio;
				// Here U_LineNum is read directly from the input/output interface, not through the
				// IUDOChildBean cast used for resources.
				routingOperationInputOutput.U_LineNum = udoRoutingOperationInputOutput.U_LineNum;
				this.UDFsToModel(udoRoutingOperationInputOutput, routingOperationInputOutput);
				// A fresh nested list is created for every input/output, so one with no property
				// rows carries an empty list.
				routingOperationInputOutput.RoutingOperationInputOutputProperties = new List<ManufacturingOrderRoutingOperationInputOutputProperties>();
				// An input/output property row belongs to this input/output when its routing,
				// routing-operation and operation codes match, its U_IOOprCode equals the
				// parent's, and the row is filled. For example, an input/output with U_IOOprCode 3
				// collects only the filled property rows of this operation that carry 3. Rows
				// carrying 4 go to the input/output with that code.
				udo.RoutingOperationInputOutputProperties.Where((IManufacturingOrderRoutingOperationInputOutputProperties udoRoutingOperationInputOutputProperties) => udoRoutingOperationInputOutput.U_RtgCode == udoRoutingOperationInputOutputProperties.U_RtgCode && udoRoutingOperationInputOutput.U_RtgOprCode == udoRoutingOperationInputOutputProperties.U_RtgOprCode && udoRoutingOperationInputOutput.U_OprCode == udoRoutingOperationInputOutputProperties.U_OprCode && udoRoutingOperationInputOutput.U_IOOprCode == udoRoutingOperationInputOutputProperties.U_IOOprCode && (udoRoutingOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList<IManufacturingOrderRoutingOperationInputOutputProperties>().ForEach(delegate(IManufacturingOrderRoutingOperationInputOutputProperties udoRoutingOperationInputOutputProperties)
				{
					// Each matching property row becomes a model property under the current
					// input/output, with its fields and line number copied one to one.
					ManufacturingOrderRoutingOperationInputOutputProperties i = new ManufacturingOrderRoutingOperationInputOutputProperties();
					routingOperationInputOutput.RoutingOperationInputOutputProperties.Add(i);
					i.U_PrpCode = udoRoutingOperationInputOutputProperties.U_PrpCode;
					i.U_MorCode = udoRoutingOperationInputOutputProperties.U_MorCode;
					i.U_RevCode = udoRoutingOperationInputOutputProperties.U_RevCode;
					i.U_PrpConType = udoRoutingOperationInputOutputProperties.U_PrpConType;
					i.U_PrpConValue = udoRoutingOperationInputOutputProperties.U_PrpConValue;
					i.U_PrpConValueTo = udoRoutingOperationInputOutputProperties.U_PrpConValueTo;
					i.U_UnitOfMeasure = udoRoutingOperationInputOutputProperties.U_UnitOfMeasure;
					i.U_WordCode = udoRoutingOperationInputOutputProperties.U_WordCode;
					i.U_Remarks = udoRoutingOperationInputOutputProperties.U_Remarks;
					i.U_LineNum = ((IUDOChildBean)udoRoutingOperationInputOutputProperties).U_LineNum;
					this.UDFsToModel(udoRoutingOperationInputOutputProperties, i);
				});
			});
			// Relation rows are matched on the routing-operation and operation codes only; the
			// routing code takes no part in this match. Every matching row is copied, with no
			// filled-row check.
			udo.RoutingOperationRelations.Where((IManufacturingOrderRoutingOperationRelations udoRoutingOperationRelations) => udoRoutingOperationRelations.U_RtgOprCode == udoChild.U_RtgOprCode && udoRoutingOperationRelations.U_OprCode == udoChild.U_OprCode).ToList<IManufacturingOrderRoutingOperationRelations>().ForEach(delegate(IManufacturingOrderRoutingOperationRelations udoRoutingOperationRelations)
			{
				ManufacturingOrderRoutingOperationRelations routingOperationRelations = new ManufacturingOrderRoutingOperationRelations();
				model.RoutingOperationRelations.Add(routingOperationRelations);
				routingOperationRelations.U_RtgOprCode = udoRoutingOperationRelations.U_RtgOprCode;
				routingOperationRelations.U_OprCode = udoRoutingOperationRelations.U_OprCode;
				routingOperationRelations.U_RelRtgOprCode = udoRoutingOperationRelations.U_RelRtgOprCode;
				routingOperationRelations.U_RelOprCode = udoRoutingOperationRelations.U_RelOprCode;
				routingOperationRelations.U_RelType = udoRoutingOperationRelations.U_RelType;
				routingOperationRelations.U_RelTime = udoRoutingOperationRelations.U_RelTime;
				routingOperationRelations.U_RelRate = udoRoutingOperationRelations.U_RelRate;
				routingOperationRelations.U_WPackets = udoRoutingOperationRelations.U_WPackets;
				routingOperationRelations.U_BOVerlap = udoRoutingOperationRelations.U_BOVerlap;
				routingOperationRelations.U_AOVerlap = udoRoutingOperationRelations.U_AOVerlap;
				routingOperationRelations.U_CheckPackets = udoRoutingOperationRelations.U_CheckPackets;
				// The relation's line number lets ChildToUdo choose between updating this row and
				// appending a new one.
				routingOperationRelations.U_LineNum = udoRoutingOperationRelations.U_LineNum;
				this.UDFsToModel(udoRoutingOperationRelations, routingOperationRelations);
			});
			// Operation property rows must be filled and must match the three codes. Because &&
			// short-circuits, the codes of an unfilled row are never compared. Matches are copied
			// flat into model.RoutingOperationProperties.
			udo.RoutingOperationProperties.Where((IManufacturingOrderRoutingOperationProperties udoRoutingOperationProperties) => (udoRoutingOperationProperties as IAdvancedUDOChildBean).IsRowFilled() && udoRoutingOperationProperties.U_RtgCode == udoChild.U_RtgCode && udoRoutingOperationProperties.U_RtgOprCode == udoChild.U_RtgOprCode && udoRoutingOperationProperties.U_OprCode == udoChild.U_OprCode).ToList<IManufacturingOrderRoutingOperationProperties>().ForEach(delegate(IManufacturingOrderRoutingOperationProperties udoRoutingOperationProperties)
			{
				ManufacturingOrderRoutingOperationProperties routingOperationProperties = new ManufacturingOrderRoutingOperationProperties();
				model.RoutingOperationProperties.Add(routingOperationProperties);
				routingOperationProperties.U_PrpCode = udoRoutingOperationProperties.U_PrpCode;
				routingOperationProperties.U_MorCode = udoRoutingOperationProperties.U_MorCode;
				routingOperationProperties.U_RevCode = udoRoutingOperationProperties.U_RevCode;
				routingOperationProperties.U_PrpConType = udoRoutingOperationProperties.U_PrpConType;
				routingOperationProperties.U_PrpConValue = udoRoutingOperationProperties.U_PrpConValue;
				routingOperationProperties.U_PrpConValueTo = udoRoutingOperationProperties.U_PrpConValueTo;
				routingOperationProperties.U_UnitOfMeasure = udoRoutingOperationProperties.U_UnitOfMeasure;
				routingOperationProperties.U_WordCode = udoRoutingOperationProperties.U_WordCode;
				routingOperationProperties.U_Remarks = udoRoutingOperationProperties.U_Remarks;
				routingOperationProperties.U_LineNum = udoRoutingOperationProperties.U_LineNum;
				this.UDFsToModel(udoRoutingOperationProperties, routingOperationProperties);
			});
			// The operation row's own user-defined fields are copied last, after all the child
			// tables.
			this.UDFsToModel(udoChild, model);
		}

		/// <summary>
		/// Writes the model back into the order's tables for the operation that udoChild holds. The
		/// tables are handled in a fixed order: inputs/outputs with their properties, operation
		/// properties, relations, then resources with their properties. udoChild supplies the codes
		/// that select and stamp the rows, and its own user-defined fields are written at the end.
		/// </summary>
		protected override void ChildToUdo(IManufacturingOrderRoutingOperations udoChild, ManufacturingOrderRoutingOperations model, IManufacturingOrder udo)
		{
			// The Childs list of each table's master bean holds the beans of every row in that
			// table for the whole order. Each table object is cast to IAdvancedUDOChildBean to
			// reach it. These lists are read once here and used both to choose rows for deletion
			// and to find rows by line number.
			List<IUDOChildBean> routingOperationInputOutputMasterBean =
				((IAdvancedUDOChildBean)udo.RoutingOperationInputOutput).IMasterBean.Childs;
			List<IUDOChildBean> routingOperationPropertiesMasterBean =
				((IAdvancedUDOChildBean)udo.RoutingOperationProperties).IMasterBean.Childs;
			List<IUDOChildBean> routingOperationRelationsMasterBean =
				((IAdvancedUDOChildBean)udo.RoutingOperationRelations).IMasterBean.Childs;
			List<IUDOChildBean> routingOperationResourcesMasterBean =
				((IAdvancedUDOChildBean)udo.RoutingOperationResources).IMasterBean.Childs;

			routingOperationInputOutputMasterBean
				.Where(childBean =>
					((IManufacturingOrderRoutingOperationInputOutput)childBean).U_RtgCode == udoChild.U_RtgCode
					&& ((IManufacturingOrderRoutingOperationInputOutput)childBean).U_RtgOprCode ==
					udoChild.U_RtgOprCode
					&& ((IManufacturingOrderRoutingOperationInputOutput)childBean).U_OprCode == udoChild.U_OprCode
					&& (!model.RoutingOperationInputOutput.Any(routingOperationInputOutput =>
						((IUDOChildBean)(IManufacturingOrderRoutingOperationInputOutput)childBean).U_LineNum ==
						routingOperationInputOutput.U_LineNum) ||
					    ((IAdvancedUDOChildBean)childBean).IsRowFilled() == false))
				.ToList<IUDOChildBean>()
				.ForEach(delegate(IUDOChildBean childBean) { ((IUDOChildBean)udo.RoutingOperationInputOutput).DelRowAtPos(childBean.Pos); });
			// Each model input/output is written to exactly one document row. Line number 0
			// selects a new row, and any other number selects the existing row with that number.
			model.RoutingOperationInputOutput.ForEach(delegate(ManufacturingOrderRoutingOperationInputOutput routingOperationInputOutput)
			{
				IManufacturingOrderRoutingOperationInputOutput routingOperationInputOutputItem = null;
				// For a new row, the table is moved to its last line. If that line already holds
				// data, a line is added and selected; otherwise the unfilled last line is reused.
				// Either way the model data never lands on a filled row.
				if (routingOperationInputOutput.U_LineNum == 0)
				{
					((IUDOChildBean)udo.RoutingOperationInputOutput).SetCurrentLine(((IUDOChildBean)udo.RoutingOperationInputOutput).Count - 1);
					if (((IAdvancedUDOChildBean)udo.RoutingOperationInputOutput).IsRowFilled())
					{
						((IUDOChildBean)udo.RoutingOperationInputOutput).Add();
						((IUDOChildBean)udo.RoutingOperationInputOutput).SetCurrentLine(((IUDOChildBean)udo.RoutingOperationInputOutput).Count - 1);
					}
					// After SetCurrentLine, the table object itself stands for the selected line,
					// so assigning its fields fills that row.
					routingOperationInputOutputItem = udo.RoutingOperationInputOutput;
				}
				else
				{
					// The lookup searches the whole order's table by line number, not only this
					// operation's rows. If no row has the number, a NotFoundException carries the
					// field path and the number as text, for example "7". That ends the call, and
					// nothing here undoes deletions or writes made before it.
					routingOperationInputOutputItem = routingOperationInputOutputMasterBean.FirstOrDefault <IUDOChildBean>(childBean => ((IUDOChildBean)(IManufacturingOrderRoutingOperationInputOutput)childBean).U_LineNum == routingOperationInputOutput.U_LineNum) as IManufacturingOrderRoutingOperationInputOutput;
					if (routingOperationInputOutputItem == null)
					{
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationInputOutput.U_LineNum", string.Format("{0}", routingOperationInputOutput.U_LineNum));
					}
				}
				// The operation's routing-operation and operation codes always overwrite the
				// row's, so the row is filed under this operation whatever it held before.
				routingOperationInputOutputItem.U_RtgOprCode = udoChild.U_RtgOprCode;
				routingOperationInputOutputItem.U_OprCode = udoChild.U_OprCode;
				// Each nullable model field overwrites the row only when it has a value, and
				// U_ItemCode only when it is not null. A missing value keeps what the row already
				// holds; for a new row that is whatever value the row started with.
				if(routingOperationInputOutput.U_IOOprCode.HasValue) routingOperationInputOutputItem.U_IOOprCode = routingOperationInputOutput.U_IOOprCode.Value;
				if (routingOperationInputOutput.U_ItemCode != null) routingOperationInputOutputItem.U_ItemCode = routingOperationInputOutput.U_ItemCode;
				if(routingOperationInputOutput.U_Direction.HasValue) routingOperationInputOutputItem.U_Direction = routingOperationInputOutput.U_Direction.Value;
				if(routingOperationInputOutput.U_ItemType.HasValue) routingOperationInputOutputItem.U_ItemType = routingOperationInputOutput.U_ItemType.Value;
				if(routingOperationInputOutput.U_BaseLine.HasValue) routingOperationInputOutputItem.U_BaseLine = routingOperationInputOutput.U_BaseLine.Value;
				if(routingOperationInputOutput.U_InTimeCalc.HasValue) routingOperationInputOutputItem.U_InTimeCalc = routingOperationInputOutput.U_InTimeCalc.Value;
				// Quantity and ratio are cast to double before they are stored in the row.
				if(routingOperationInputOutput.U_Quantity.HasValue) routingOperationInputOutputItem.U_Quantity = (double)routingOperationInputOutput.U_Quantity.Value;
				if(routingOperationInputOutput.U_Ratio.HasValue) routingOperationInputOutputItem.U_Ratio = (double)routingOperationInputOutput.U_Ratio.Value;
				this.UDFsToUdo(routingOperationInputOutputItem, routingOperationInputOutput, true);
				// A null property list is treated as empty. The delete step below still runs, so
				// every existing property row of this input/output is removed and none is written
				// back.
				routingOperationInputOutput.RoutingOperationInputOutputProperties = (routingOperationInputOutput.RoutingOperationInputOutputProperties ?? new List<ManufacturingOrderRoutingOperationInputOutputProperties>());
				// The properties table's bean list is read fresh for each input/output, after the
				// earlier rows of this loop have already deleted and appended property rows.
				List<IUDOChildBean> routingOperationInputOutputPropertiesMasterBean = ((IAdvancedUDOChildBean)udo.RoutingOperationInputOutputProperties).IMasterBean.Childs;
				// Property rows are replaced as a whole set. Every row of this operation whose
				// U_IOOprCode equals the document row's current value is deleted, highest position
				// first. With positions 4, 9 and 12 the order is 12, 9, 4, so each removal leaves
				// the positions still to be removed unchanged. The code is read after the model
				// value was applied above, so rows filed under that value are the ones selected.
				foreach (int pos in routingOperationInputOutputPropertiesMasterBean
					.Where(childBean => ((IManufacturingOrderRoutingOperationInputOutputProperties)childBean).U_OprCode == udoChild.U_OprCode && ((IManufacturingOrderRoutingOperationInputOutputProperties)childBean).U_RtgCode == udoChild.U_RtgCode && ((IManufacturingOrderRoutingOperationInputOutputProperties)childBean).U_RtgOprCode == udoChild.U_RtgOprCode && ((IManufacturingOrderRoutingOperationInputOutputProperties)childBean).U_IOOprCode == routingOperationInputOutputItem.U_IOOprCode)
					.Select(childBean => childBean.Pos)
					.OrderByDescending(pos => pos))
				{
					((IUDOChildBean)udo.RoutingOperationInputOutputProperties).DelRowAtPos(pos);
				}
				// Each model property is appended with the same last-line rule. No line-number
				// match is made here, so even a property that came from an existing row is written
				// as a new one.
				routingOperationInputOutput.RoutingOperationInputOutputProperties.ForEach(delegate(ManufacturingOrderRoutingOperationInputOutputProperties routingOperationInputOutputProperties)
				{
					((IUDOChildBean)udo.RoutingOperationInputOutputProperties).SetCurrentLine(((IUDOChildBean)udo.RoutingOperationInputOutputProperties).Count - 1);
					if (((IAdvancedUDOChildBean)udo.RoutingOperationInputOutputProperties).IsRowFilled())
					{
						((IUDOChildBean)udo.RoutingOperationInputOutputProperties).Add();
						((IUDOChildBean)udo.RoutingOperationInputOutputProperties).SetCurrentLine(((IUDOChildBean)udo.RoutingOperationInputOutputProperties).Count - 1);
					}
					IManufacturingOrderRoutingOperationInputOutputProperties routingOperationInputOutputPropertiesItem = udo.RoutingOperationInputOutputProperties;
					// The new row's link to its parent is written from the operation's codes and
					// from the document input/output row's U_IOOprCode, not from the model
					// property.
					routingOperationInputOutputPropertiesItem.U_RtgOprCode = udoChild.U_RtgOprCode;
					routingOperationInputOutputPropertiesItem.U_OprCode = udoChild.U_OprCode;
					routingOperationInputOutputPropertiesItem.U_IOOprCode = routingOperationInputOutputItem.U_IOOprCode;
					// Code strings are copied as they are, null included. Only the three condition
					// fields below are guarded by HasValue.
					routingOperationInputOutputPropertiesItem.U_PrpCode = routingOperationInputOutputProperties.U_PrpCode;
					routingOperationInputOutputPropertiesItem.U_MorCode = routingOperationInputOutputProperties.U_MorCode;
					routingOperationInputOutputPropertiesItem.U_RevCode = routingOperationInputOutputProperties.U_RevCode;
					if (routingOperationInputOutputProperties.U_PrpConType.HasValue) routingOperationInputOutputPropertiesItem.U_PrpConType = routingOperationInputOutputProperties.U_PrpConType.Value;
					if (routingOperationInputOutputProperties.U_PrpConValue.HasValue) routingOperationInputOutputPropertiesItem.U_PrpConValue = routingOperationInputOutputProperties.U_PrpConValue.Value;
					if (routingOperationInputOutputProperties.U_PrpConValueTo.HasValue) routingOperationInputOutputPropertiesItem.U_PrpConValueTo = routingOperationInputOutputProperties.U_PrpConValueTo.Value;
					routingOperationInputOutputPropertiesItem.U_UnitOfMeasure = routingOperationInputOutputProperties.U_UnitOfMeasure;
					routingOperationInputOutputPropertiesItem.U_Remarks = routingOperationInputOutputProperties.U_Remarks;
					// The model's line number is written onto the appended row as given.
					routingOperationInputOutputPropertiesItem.U_LineNum = routingOperationInputOutputProperties.U_LineNum;
					this.UDFsToUdo(routingOperationInputOutputPropertiesItem, routingOperationInputOutputProperties);
				});
			});
			// Same deletion rule for operation properties. A row of this operation is dropped when
			// no model property has its line number or when it is unfilled.
			routingOperationPropertiesMasterBean.Where(childBean => ((IManufacturingOrderRoutingOperationProperties)childBean).U_RtgCode == udoChild.U_RtgCode && ((IManufacturingOrderRoutingOperationProperties)childBean).U_RtgOprCode == udoChild.U_RtgOprCode && ((IManufacturingOrderRoutingOperationProperties)childBean).U_OprCode == udoChild.U_OprCode && (!model.RoutingOperationProperties.Any(routingOperationProperties => ((IUDOChildBean)(IManufacturingOrderRoutingOperationProperties)childBean).U_LineNum == routingOperationProperties.U_LineNum) || ((IAdvancedUDOChildBean)childBean).IsRowFilled() == false)).ToList<IUDOChildBean>().ForEach(delegate (IUDOChildBean childBean)
			{
				((IUDOChildBean)udo.RoutingOperationProperties).DelRowAtPos(childBean.Pos);
			});
			// Operation properties are matched by line number like input/output rows, not replaced
			// wholesale like nested properties.
			model.RoutingOperationProperties.ForEach(delegate(ManufacturingOrderRoutingOperationProperties routingOperationProperties)
			{
				IManufacturingOrderRoutingOperationProperties routingOperationPropertiesItem = null;
				// Line number 0 appends with the same last-line rule used for inputs/outputs,
				// reusing an unfilled last line when there is one.
				if (routingOperationProperties.U_LineNum == 0)
				{
					((IUDOChildBean)udo.RoutingOperationProperties).SetCurrentLine(((IUDOChildBean)udo.RoutingOperationProperties).Count - 1);
					if (((IAdvancedUDOChildBean)udo.RoutingOperationProperties).IsRowFilled())
					{
						((IUDOChildBean)udo.RoutingOperationProperties).Add();
						((IUDOChildBean)udo.RoutingOperationProperties).SetCurrentLine(((IUDOChildBean)udo.RoutingOperationProperties).Count - 1);
					}
					routingOperationPropertiesItem = udo.RoutingOperationProperties;
				}
				else
				{
					// A nonzero line number must exist somewhere in the order's properties table.
					// Otherwise NotFoundException names the properties line field and the number.
					routingOperationPropertiesItem = routingOperationPropertiesMasterBean.FirstOrDefault<IUDOChildBean>(childBean => ((IUDOChildBean)(IManufacturingOrderRoutingOperationProperties)childBean).U_LineNum == routingOperationProperties.U_LineNum) as IManufacturingOrderRoutingOperationProperties;
					if (routingOperationPropertiesItem == null)
					{
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationProperties.U_LineNum", string.Format("{0}", routingOperationProperties.U_LineNum));
					}
				}
				// The routing code is written here along with the routing-operation and operation
				// codes, so the row matches all three codes that ChildToModel filters on.
				routingOperationPropertiesItem.U_RtgCode = udoChild.U_RtgCode;
				routingOperationPropertiesItem.U_RtgOprCode = udoChild.U_RtgOprCode;
				routingOperationPropertiesItem.U_OprCode = udoChild.U_OprCode;
				// Every field, strings included, is written only when the model value is not null.
				// A null in the model keeps the row's current value, so a field cannot be emptied
				// through this path.
				if (routingOperationProperties.U_PrpCode != null) routingOperationPropertiesItem.U_PrpCode = routingOperationProperties.U_PrpCode;
				if (routingOperationProperties.U_MorCode != null) routingOperationPropertiesItem.U_MorCode = routingOperationProperties.U_MorCode;
				if (routingOperationProperties.U_RevCode != null) routingOperationPropertiesItem.U_RevCode = routingOperationProperties.U_RevCode;
				if (routingOperationProperties.U_PrpConType != null) routingOperationPropertiesItem.U_PrpConType = routingOperationProperties.U_PrpConType.Value;
				if (routingOperationProperties.U_PrpConValue != null) routingOperationPropertiesItem.U_PrpConValue = routingOperationProperties.U_PrpConValue.Value;
				if (routingOperationProperties.U_PrpConValueTo != null) routingOperationPropertiesItem.U_PrpConValueTo = routingOperationProperties.U_PrpConValueTo.Value;
				if (routingOperationProperties.U_UnitOfMeasure != null) routingOperationPropertiesItem.U_UnitOfMeasure = routingOperationProperties.U_UnitOfMeasure;
				if (routingOperationProperties.U_WordCode != null) routingOperationPropertiesItem.U_WordCode = routingOperationProperties.U_WordCode;
				if (routingOperationProperties.U_Remarks != null) routingOperationPropertiesItem.U_Remarks = routingOperationProperties.U_Remarks;
				this.UDFsToUdo(routingOperationPropertiesItem, routingOperationProperties);
			});
			// Relation rows are chosen for deletion on routing-operation and operation codes only,
			// the same two codes ChildToModel matches on. A row is dropped when no model relation
			// has its line number or when it is unfilled.
			routingOperationRelationsMasterBean.Where(childBean => ((IManufacturingOrderRoutingOperationRelations)childBean).U_RtgOprCode == udoChild.U_RtgOprCode && ((IManufacturingOrderRoutingOperationRelations)childBean).U_OprCode == udoChild.U_OprCode && (!model.RoutingOperationRelations.Any(routingOperationRelations => ((IUDOChildBean)(IManufacturingOrderRoutingOperationRelations)childBean).U_LineNum == routingOperationRelations.U_LineNum) || ((IAdvancedUDOChildBean)childBean).IsRowFilled() == false)).ToList<IUDOChildBean>().ForEach(delegate (IUDOChildBean childBean)
			{
				((IUDOChildBean)udo.RoutingOperationRelations).DelRowAtPos(childBean.Pos);
			});
			model.RoutingOperationRelations.ForEach(
				delegate(ManufacturingOrderRoutingOperationRelations routingOperationRelations)
				{
					// The row is looked up first by line number over the whole order's relations
					// table, with `as`, so a missing row gives null.
					IManufacturingOrderRoutingOperationRelations routingOperationRelationsItem =
						routingOperationRelationsMasterBean.FirstOrDefault<IUDOChildBean>(childBean =>
							((IUDOChildBean) (IManufacturingOrderRoutingOperationRelations) childBean).U_LineNum ==
							routingOperationRelations.U_LineNum) as IManufacturingOrderRoutingOperationRelations;
					// The non-short-circuit & evaluates both sides, and a row is appended only
					// when no row has the number and the number is 0. If some existing row already
					// carries line number 0, the else branch takes that row and updates it instead
					// of appending.
					if ((routingOperationRelationsItem == null) & (routingOperationRelations.U_LineNum == 0))
					{
						((IUDOChildBean) udo.RoutingOperationRelations).SetCurrentLine(
							((IUDOChildBean) udo.RoutingOperationRelations).Count - 1);
						if (((IAdvancedUDOChildBean) udo.RoutingOperationRelations).IsRowFilled())
						{
							((IUDOChildBean) udo.RoutingOperationRelations).Add();
							((IUDOChildBean) udo.RoutingOperationRelations).SetCurrentLine(
								((IUDOChildBean) udo.RoutingOperationRelations).Count - 1);
						}

						routingOperationRelationsItem = udo.RoutingOperationRelations;
					}
					else
					{
						// The same lookup is repeated with a direct cast. For a nonzero number
						// that exists, this yields the row found above; a nonzero number that is
						// missing throws.
						routingOperationRelationsItem =
							(IManufacturingOrderRoutingOperationRelations) routingOperationRelationsMasterBean
								.FirstOrDefault<IUDOChildBean>(childBean =>
									((IUDOChildBean) (IManufacturingOrderRoutingOperationRelations) childBean)
									.U_LineNum == routingOperationRelations.U_LineNum);
						if (routingOperationRelationsItem == null)
						{
							throw new NotFoundException(
								"CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationRelations.U_LineNum",
								string.Format("{0}", routingOperationRelations.U_LineNum));
						}
					}

					// The operation's codes always overwrite the relation row's.
					routingOperationRelationsItem.U_RtgOprCode = udoChild.U_RtgOprCode;
					routingOperationRelationsItem.U_OprCode = udoChild.U_OprCode;
					// The remaining relation fields overwrite the row only when the model supplies
					// them. The related codes are checked against null, and the numeric and flag
					// fields through HasValue.
					if (routingOperationRelations.U_RelRtgOprCode != null)
						routingOperationRelationsItem.U_RelRtgOprCode =
							routingOperationRelations.U_RelRtgOprCode;
					if (routingOperationRelations.U_RelOprCode != null)
						routingOperationRelationsItem.U_RelOprCode = routingOperationRelations.U_RelOprCode;
					if (routingOperationRelations.U_RelType.HasValue)
						routingOperationRelationsItem.U_RelType =
							routingOperationRelations.U_RelType.Value;
					if (routingOperationRelations.U_RelTime.HasValue)
						routingOperationRelationsItem.U_RelTime =
							routingOperationRelations.U_RelTime.Value;
					if (routingOperationRelations.U_RelRate.HasValue)
						routingOperationRelationsItem.U_RelRate =
							routingOperationRelations.U_RelRate.Value;
					if (routingOperationRelations.U_WPackets.HasValue)
						routingOperationRelationsItem.U_WPackets =
							routingOperationRelations.U_WPackets.Value;
					if (routingOperationRelations.U_BOVerlap.HasValue)
						routingOperationRelationsItem.U_BOVerlap =
							routingOperationRelations.U_BOVerlap.Value;
					if (routingOperationRelations.U_AOVerlap.HasValue)
						routingOperationRelationsItem.U_AOVerlap =
							routingOperationRelations.U_AOVerlap.Value;
					if (routingOperationRelations.U_CheckPackets.HasValue)
						routingOperationRelationsItem.U_CheckPackets =
							routingOperationRelations.U_CheckPackets.Value;
					// User-defined fields of the relation are written after its fixed fields.
					this.UDFsToUdo(routingOperationRelationsItem, routingOperationRelations);
				});
			// Resource rows of this operation are deleted when no model resource has their line
			// number or when they are unfilled. The match uses the same three codes ChildToModel
			// uses to read them.
			routingOperationResourcesMasterBean
				.Where(childBean => ((IManufacturingOrderRoutingOperationResources) childBean).U_RtgCode == udoChild.U_RtgCode && ((IManufacturingOrderRoutingOperationResources) childBean).U_RtgOprCode == udoChild.U_RtgOprCode && ((IManufacturingOrderRoutingOperationResources) childBean).U_OprCode == udoChild.U_OprCode && (!model.RoutingOperationResources.Any(routingOperationResources => ((IUDOChildBean) (IManufacturingOrderRoutingOperationResources) childBean).U_LineNum == routingOperationResources.U_LineNum) || ((IAdvancedUDOChildBean) childBean).IsRowFilled() == false))
				.ToList<IUDOChildBean>().ForEach(delegate(IUDOChildBean childBean)
				{
					((IUDOChildBean) udo.RoutingOperationResources).DelRowAtPos(childBean.Pos);
				});
			model.RoutingOperationResources.ForEach(delegate(ManufacturingOrderRoutingOperationResources routingOperationResources)
			{
				// Resources use the same lookup as relations. A row is found by line number first,
				// and a new one is appended only for 0 when no row has that number.
				IManufacturingOrderRoutingOperationResources routingOperationResourcesItem =
					(IManufacturingOrderRoutingOperationResources) routingOperationResourcesMasterBean
						.FirstOrDefault<IUDOChildBean>(childBean =>
							((IUDOChildBean) (IManufacturingOrderRoutingOperationResources) childBean).U_LineNum ==
							routingOperationResources.U_LineNum);
				if ((routingOperationResourcesItem == null) & (routingOperationResources.U_LineNum == 0))
				{
					((IUDOChildBean) udo.RoutingOperationResources).SetCurrentLine(
						((IUDOChildBean) udo.RoutingOperationResources).Count - 1);
					if (((IAdvancedUDOChildBean) udo.RoutingOperationResources).IsRowFilled())
					{
						((IUDOChildBean) udo.RoutingOperationResources).Add();
						((IUDOChildBean) udo.RoutingOperationResources).SetCurrentLine(
							((IUDOChildBean) udo.RoutingOperationResources).Count - 1);
					}

					// For a new resource, the table object at its selected last line becomes the
					// row that receives the model values.
					routingOperationResourcesItem = udo.RoutingOperationResources;
				}
				else
				{
					routingOperationResourcesItem = routingOperationResourcesMasterBean.FirstOrDefault<IUDOChildBean>(
							childBean =>
								((IUDOChildBean) (IManufacturingOrderRoutingOperationResources) childBean).U_LineNum ==
								routingOperationResources.U_LineNum) as
						IManufacturingOrderRoutingOperationResources;
					// A nonzero line number with no matching row throws with the resources line
					// field and the number. Property rows of resources handled earlier in the loop
					// stay as already written.
					if (routingOperationResourcesItem == null)
					{
						throw new NotFoundException(
							"CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationResources.U_LineNum",
							string.Format("{0}", routingOperationResources.U_LineNum));
					}
				}

				// The operation's routing-operation and operation codes always overwrite. Every
				// other resource field is written only when the model has a value, so null keeps
				// the current one.
				routingOperationResourcesItem.U_RtgOprCode = udoChild.U_RtgOprCode;
				routingOperationResourcesItem.U_OprCode = udoChild.U_OprCode;
				if (routingOperationResources.U_RscCode != null)
					routingOperationResourcesItem.U_RscCode = routingOperationResources.U_RscCode;
				// U_RtgOprRscCode also decides which property rows are deleted and replaced
				// further below, because that match reads it from the document row after this
				// assignment.
				if (routingOperationResources.U_RtgOprRscCode != null)
					routingOperationResourcesItem.U_RtgOprRscCode = routingOperationResources.U_RtgOprRscCode;
				if (routingOperationResources.U_MorCode != null)
					routingOperationResourcesItem.U_MorCode = routingOperationResources.U_MorCode;
				if (routingOperationResources.U_RevCode != null)
					routingOperationResourcesItem.U_RevCode = routingOperationResources.U_RevCode;
				// The queue, setup, run and stock time and cost fields are nullable in the model
				// and guarded by HasValue one by one. A model that sets only some of them changes
				// only those.
				if (routingOperationResources.U_QueueTime.HasValue)
					routingOperationResourcesItem.U_QueueTime =
						routingOperationResources.U_QueueTime.Value;
				if (routingOperationResources.U_QTimeCost.HasValue)
					routingOperationResourcesItem.U_QTimeCost =
						routingOperationResources.U_QTimeCost.Value;
				if (routingOperationResources.U_QFixedCost.HasValue)
					routingOperationResourcesItem.U_QFixedCost =
						routingOperationResources.U_QFixedCost.Value;
				if (routingOperationResources.U_QVariableCost.HasValue)
					routingOperationResourcesItem.U_QVariableCost =
						routingOperationResources.U_QVariableCost.Value;
				if (routingOperationResources.U_SetupTime.HasValue)
					routingOperationResourcesItem.U_SetupTime =
						routingOperationResources.U_SetupTime.Value;
				if (routingOperationResources.U_STimeCost.HasValue)
					routingOperationResourcesItem.U_STimeCost =
						routingOperationResources.U_STimeCost.Value;
				if (routingOperationResources.U_SFixedCost.HasValue)
					routingOperationResourcesItem.U_SFixedCost =
						routingOperationResources.U_SFixedCost.Value;
				if (routingOperationResources.U_SVariableCost.HasValue)
					routingOperationResourcesItem.U_SVariableCost =
						routingOperationResources.U_SVariableCost.Value;
				if (routingOperationResources.U_RunTime.HasValue)
					routingOperationResourcesItem.U_RunTime = routingOperationResources.U_RunTime.Value;
				if (routingOperationResources.U_RTimeCost.HasValue)
					routingOperationResourcesItem.U_RTimeCost =
						routingOperationResources.U_RTimeCost.Value;
				if (routingOperationResources.U_RFixedCost.HasValue)
					routingOperationResourcesItem.U_RFixedCost =
						routingOperationResources.U_RFixedCost.Value;
				if (routingOperationResources.U_RVariableCost.HasValue)
					routingOperationResourcesItem.U_RVariableCost =
						routingOperationResources.U_RVariableCost.Value;
				if (routingOperationResources.U_StockTime.HasValue)
					routingOperationResourcesItem.U_StockTime =
						routingOperationResources.U_StockTime.Value;
				if (routingOperationResources.U_LTimeCost.HasValue)
					routingOperationResourcesItem.U_LTimeCost =
						routingOperationResources.U_LTimeCost.Value;
				if (routingOperationResources.U_LFixedCost.HasValue)
					routingOperationResourcesItem.U_LFixedCost =
						routingOperationResources.U_LFixedCost.Value;
				if (routingOperationResources.U_LVariableCost.HasValue)
					routingOperationResourcesItem.U_LVariableCost =
						routingOperationResources.U_LVariableCost.Value;
				if (routingOperationResources.U_RscType != null)
					routingOperationResourcesItem.U_RscType = routingOperationResources.U_RscType;
				if (routingOperationResources.U_MachineCode != null)
					routingOperationResourcesItem.U_MachineCode = routingOperationResources.U_MachineCode;
				if (routingOperationResources.U_MachineLineNum.HasValue)
					routingOperationResourcesItem.U_MachineLineNum =
						routingOperationResources.U_MachineLineNum.Value;
				if (routingOperationResources.U_RunRate.HasValue)
					routingOperationResourcesItem.U_RunRate = routingOperationResources.U_RunRate.Value;
				if (routingOperationResources.U_StockRate.HasValue)
					routingOperationResourcesItem.U_StockRate = routingOperationResources.U_StockRate.Value;
				if (routingOperationResources.U_SetupRate.HasValue)
					routingOperationResourcesItem.U_SetupRate =
						routingOperationResources.U_SetupRate.Value;
				if (routingOperationResources.U_QueueRate.HasValue)
					routingOperationResourcesItem.U_QueueRate =
						routingOperationResources.U_QueueRate.Value;
				if (routingOperationResources.U_Remarks != null)
					routingOperationResourcesItem.U_Remarks = routingOperationResources.U_Remarks;
				if (routingOperationResources.U_HasCycles.HasValue)
					routingOperationResourcesItem.U_HasCycles =
						routingOperationResources.U_HasCycles.Value;
				if (routingOperationResources.U_CycleCap.HasValue)
					routingOperationResourcesItem.U_CycleCap = routingOperationResources.U_CycleCap.Value;
				if (routingOperationResources.U_NrOfResources.HasValue)
					routingOperationResourcesItem.U_NrOfResources =
						routingOperationResources.U_NrOfResources.Value;
				// Totals, dates and times are checked against null instead of HasValue. A missing
				// value skips the assignment the same way.
				if (routingOperationResources.U_TotalSeconds != null)
					routingOperationResourcesItem.U_TotalSeconds =
						routingOperationResources.U_TotalSeconds;
				if (routingOperationResources.U_RunTotal != null)
					routingOperationResourcesItem.U_RunTotal = routingOperationResources.U_RunTotal;
				if (routingOperationResources.U_SetupTotal != null)
					routingOperationResourcesItem.U_SetupTotal = routingOperationResources.U_SetupTotal;
				if (routingOperationResources.U_QueueTotal != null)
					routingOperationResourcesItem.U_QueueTotal = routingOperationResources.U_QueueTotal;
				if (routingOperationResources.U_StockTotal != null)
					routingOperationResourcesItem.U_StockTotal = routingOperationResources.U_StockTotal;
				if (routingOperationResources.U_RunStartDate != null)
					routingOperationResourcesItem.U_RunStartDate =
						routingOperationResources.U_RunStartDate;
				if (routingOperationResources.U_RunStartTime != null)
					routingOperationResourcesItem.U_RunStartTime =
						routingOperationResources.U_RunStartTime;
				if (routingOperationResources.U_SetupStartDate != null)
					routingOperationResourcesItem.U_SetupStartDate =
						routingOperationResources.U_SetupStartDate;
				if (routingOperationResources.U_SetupStartTime != null)
					routingOperationResourcesItem.U_SetupStartTime =
						routingOperationResources.U_SetupStartTime;
				if (routingOperationResources.U_QueueStartDate != null)
					routingOperationResourcesItem.U_QueueStartDate =
						routingOperationResources.U_QueueStartDate;
				if (routingOperationResources.U_QueueStartTime != null)
					routingOperationResourcesItem.U_QueueStartTime =
						routingOperationResources.U_QueueStartTime;
				if (routingOperationResources.U_StockStartDate != null)
					routingOperationResourcesItem.U_StockStartDate =
						routingOperationResources.U_StockStartDate;
				if (routingOperationResources.U_StockStartTime != null)
					routingOperationResourcesItem.U_StockStartTime =
						routingOperationResources.U_StockStartTime;
				if (routingOperationResources.U_RunEndDate != null)
					routingOperationResourcesItem.U_RunEndDate = routingOperationResources.U_RunEndDate;
				if (routingOperationResources.U_RunEndTime != null)
					routingOperationResourcesItem.U_RunEndTime = routingOperationResources.U_RunEndTime;
				if (routingOperationResources.U_SetupEndDate != null)
					routingOperationResourcesItem.U_SetupEndDate =
						routingOperationResources.U_SetupEndDate;
				if (routingOperationResources.U_SetupEndTime != null)
					routingOperationResourcesItem.U_SetupEndTime =
						routingOperationResources.U_SetupEndTime;
				if (routingOperationResources.U_QueueEndDate != null)
					routingOperationResourcesItem.U_QueueEndDate =
						routingOperationResources.U_QueueEndDate;
				if (routingOperationResources.U_QueueEndTime != null)
					routingOperationResourcesItem.U_QueueEndTime =
						routingOperationResources.U_QueueEndTime;
				if (routingOperationResources.U_StockEndDate != null)
					routingOperationResourcesItem.U_StockEndDate =
						routingOperationResources.U_StockEndDate;
				if (routingOperationResources.U_StockEndTime != null)
					routingOperationResourcesItem.U_StockEndTime =
						routingOperationResources.U_StockEndTime;
				// The issue type, quantities, flags, project and distribution codes follow the
				// same rule: a value present in the model overwrites, and a null leaves the row
				// untouched.
				if (routingOperationResources.U_IssueType.HasValue)
					routingOperationResourcesItem.U_IssueType = routingOperationResources.U_IssueType.Value;
				if (routingOperationResources.U_Qty != null)
					routingOperationResourcesItem.U_Qty = routingOperationResources.U_Qty;
				if (routingOperationResources.U_PlannedQty != null)
					routingOperationResourcesItem.U_PlannedQty = routingOperationResources.U_PlannedQty;
				if (routingOperationResources.U_BaseRscLine != null)
					routingOperationResourcesItem.U_BaseRscLine = routingOperationResources.U_BaseRscLine;
				if (routingOperationResources.U_Active != null)
					routingOperationResourcesItem.U_Active = routingOperationResources.U_Active;
				if (routingOperationResources.U_Project != null)
					routingOperationResourcesItem.U_Project = routingOperationResources.U_Project;
				if (routingOperationResources.U_OcrCode != null)
					routingOperationResourcesItem.U_OcrCode = routingOperationResources.U_OcrCode;
				if (routingOperationResources.U_OcrCode2 != null)
					routingOperationResourcesItem.U_OcrCode2 = routingOperationResources.U_OcrCode2;
				if (routingOperationResources.U_OcrCode3 != null)
					routingOperationResourcesItem.U_OcrCode3 = routingOperationResources.U_OcrCode3;
				if (routingOperationResources.U_OcrCode4 != null)
					routingOperationResourcesItem.U_OcrCode4 = routingOperationResources.U_OcrCode4;
				if (routingOperationResources.U_OcrCode5 != null)
					routingOperationResourcesItem.U_OcrCode5 = routingOperationResources.U_OcrCode5;
				if (routingOperationResources.U_Freeze.HasValue)
					routingOperationResourcesItem.U_Freeze = routingOperationResources.U_Freeze.Value;
				if (routingOperationResources.U_ActRun.HasValue)
					routingOperationResourcesItem.U_ActRun = routingOperationResources.U_ActRun.Value;
				if (routingOperationResources.U_ActSetup.HasValue)
					routingOperationResourcesItem.U_ActSetup = routingOperationResources.U_ActSetup.Value;
				if (routingOperationResources.U_ActQueue.HasValue)
					routingOperationResourcesItem.U_ActQueue = routingOperationResources.U_ActQueue.Value;
				if (routingOperationResources.U_ActStock.HasValue)
					routingOperationResourcesItem.U_ActStock = routingOperationResources.U_ActStock.Value;
				if (routingOperationResources.U_ActCost.HasValue)
					routingOperationResourcesItem.U_ActCost = routingOperationResources.U_ActCost.Value;
				// A null property list counts as empty, so the delete below still clears every
				// property row linked to this resource and writes none back.
				routingOperationResources.RoutingOperationResourceProperties = (routingOperationResources.RoutingOperationResourceProperties ?? new List<ManufacturingOrderRoutingOperationResourceProperties>());
				// The resource properties table's bean list is read again for each resource, after
				// the rows written for earlier resources in this loop.
				List<IUDOChildBean> routingOperationResourcesPropertiesMasterBean = ((IAdvancedUDOChildBean)udo.RoutingOperationResourceProperties).IMasterBean.Childs;
				// Resource properties are linked by operation codes and by the resource's line, so
				// each pass deletes only this resource's property rows. Deleting in descending
				// position order keeps the positions valid.
				foreach (int pos in routingOperationResourcesPropertiesMasterBean
					.Where(childBean => ((IManufacturingOrderRoutingOperationResourceProperties)childBean).U_OprCode == udoChild.U_OprCode && ((IManufacturingOrderRoutingOperationResourceProperties)childBean).U_RtgCode == udoChild.U_RtgCode && ((IManufacturingOrderRoutingOperationResourceProperties)childBean).U_RtgOprCode == udoChild.U_RtgOprCode && ((IManufacturingOrderRoutingOperationResourceProperties)childBean).U_RtOpRscCode == routingOperationResourcesItem.U_RtgOprRscCode)
					.Select(childBean => childBean.Pos)
					.OrderByDescending(pos => pos))
				{
					((IUDOChildBean)udo.RoutingOperationResourceProperties).DelRowAtPos(pos);
				}
				// Each model property is appended at the end of the table with the same last-line
				// rule. None is matched by line number, because all of this resource's rows were
				// just deleted.
				routingOperationResources.RoutingOperationResourceProperties.ForEach(delegate(ManufacturingOrderRoutingOperationResourceProperties routingOperationResourcesProperties)
				{
					((IUDOChildBean)udo.RoutingOperationResourceProperties).SetCurrentLine(((IUDOChildBean)udo.RoutingOperationResourceProperties).Count - 1);
					if (((IAdvancedUDOChildBean)udo.RoutingOperationResourceProperties).IsRowFilled())
					{
						((IUDOChildBean)udo.RoutingOperationResourceProperties).Add();
						((IUDOChildBean)udo.RoutingOperationResourceProperties).SetCurrentLine(((IUDOChildBean)udo.RoutingOperationResourceProperties).Count - 1);
					}
					IManufacturingOrderRoutingOperationResourceProperties routingOperationResourcesPropertiesItem = udo.RoutingOperationResourceProperties;
					// Only the routing-operation and operation codes are stamped from the
					// operation row. The routing code is not set on these rows.
					routingOperationResourcesPropertiesItem.U_RtgOprCode = udoChild.U_RtgOprCode;
					routingOperationResourcesPropertiesItem.U_OprCode = udoChild.U_OprCode;
					// The link to the parent resource comes only from the model property's own
					// U_RtOpRscCode, not from the document resource row. When the model leaves it
					// empty, no link is written here, and the delete step for this resource will
					// not find the row next time.
					if (routingOperationResourcesProperties.U_RtOpRscCode.HasValue) routingOperationResourcesPropertiesItem.U_RtOpRscCode = routingOperationResourcesProperties.U_RtOpRscCode.Value;
					routingOperationResourcesPropertiesItem.U_PrpCode = routingOperationResourcesProperties.U_PrpCode;
					routingOperationResourcesPropertiesItem.U_MorCode = routingOperationResourcesProperties.U_MorCode;
					routingOperationResourcesPropertiesItem.U_RevCode = routingOperationResourcesProperties.U_RevCode;
					if (routingOperationResourcesProperties.U_PrpConType.HasValue) routingOperationResourcesPropertiesItem.U_PrpConType = routingOperationResourcesProperties.U_PrpConType.Value;
					if (routingOperationResourcesProperties.U_PrpConValue.HasValue) routingOperationResourcesPropertiesItem.U_PrpConValue = routingOperationResourcesProperties.U_PrpConValue.Value;
					if (routingOperationResourcesProperties.U_PrpConValueTo.HasValue) routingOperationResourcesPropertiesItem.U_PrpConValueTo = routingOperationResourcesProperties.U_PrpConValueTo.Value;
					// Unit, word code and remarks are copied as they are, null included, unlike
					// the guarded resource fields above.
					routingOperationResourcesPropertiesItem.U_UnitOfMeasure = routingOperationResourcesProperties.U_UnitOfMeasure;
					routingOperationResourcesPropertiesItem.U_WordCode = routingOperationResourcesProperties.U_WordCode;
					routingOperationResourcesPropertiesItem.U_Remarks = routingOperationResourcesProperties.U_Remarks;
					// The model property's line number is written onto the new row as given, then
					// its user-defined fields.
					routingOperationResourcesPropertiesItem.U_LineNum = routingOperationResourcesProperties.U_LineNum;
					this.UDFsToUdo(routingOperationResourcesPropertiesItem, routingOperationResourcesProperties);
				});
			});
			// The operation row's own user-defined fields are written after every child table has
			// been rewritten.
			this.UDFsToUdo(udoChild, model);
		}
	}
}
