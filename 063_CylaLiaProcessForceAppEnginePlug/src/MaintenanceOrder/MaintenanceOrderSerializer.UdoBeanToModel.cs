/*
 * Copies the row tables of a maintenance order business object into the plugin's model, producing
 * one model row per source row. Tasks, tools, attachments, documents and route maintenance orders
 * are read row by row. Checklists, route tasks, route checklists, route materials and route tools
 * arrive as flat collections on the object, and the code regroups each one under a parent row by
 * comparing a line number column with that parent's U_LineNum. For each row, the named columns are
 * copied first and UDFsToModel runs after them. No header column of the order is set in this
 * method.
 */
using System.Linq;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    public partial class MaintenanceOrderSerializer : ProcessForceUdoBeanSerializer<Models.Models.MaintenanceOrder.MaintenanceOrder,IMaintenanceOrder>
    {
        /// <summary>
        /// Rows are appended to model.Tasks, Tools, Attachments, Documents and
        /// RouteMaintenanceOrders, so those lists must be non-null on entry. Calling this twice on
        /// the same model adds every top-level row a second time. The nested lists are reassigned
        /// per parent row instead of appended to.
        /// </summary>
        public override void UdoBeanToModel(IMaintenanceOrder udo, Models.Models.MaintenanceOrder.MaintenanceOrder model)
        {
            // Every task row is taken as it stands, with no IsRowFilled() check. Only the nested
            // checklists are filtered.
            foreach (var udoTasks in udo.Tasks)
            {
                var tasks = new Task();
                model.Tasks.Add(tasks);

				tasks.U_LineNum = udoTasks.U_LineNum;
				tasks.U_Sequence = udoTasks.U_Sequence;
				tasks.U_TaskCode = udoTasks.U_TaskCode;
				tasks.U_TaskName = udoTasks.U_TaskName;
				tasks.U_Trade = udoTasks.U_Trade;
				tasks.U_EstimatedDuration = udoTasks.U_EstimatedDuration;
				tasks.U_PeopleRequired = udoTasks.U_PeopleRequired;
				// Enum-valued columns go across with an explicit cast to the model's nullable enum
				// type rather than a lookup by name. The same pattern repeats for every enum
				// column below.
				tasks.U_Done = (Enums.YesNoType?) udoTasks.U_Done;

				// The task's own columns and UDFsToModel are done before its checklists are
				// gathered.
				UDFsToModel(udoTasks, tasks);

				// A fresh list is made per task, so a task with no matching checklist ends up with
				// an empty list, not null.
				tasks.Checklists = new List<Checklist>();

				// For each task, the whole of udo.Checklists is scanned, so the cost grows with
				// tasks times checklists. A row is kept only when its U_TaskLineNum equals this
				// task's U_LineNum and IsRowFilled() is true. For example, tasks 1 and 2 with
				// filled checklists tagged 1, 2, 2 and 7 give task 1 one checklist and task 2 two,
				// and the row tagged 7 lands under no task. ToList() is needed because ForEach
				// exists on List<T>, not on the query.
				udo.Checklists.Where(
					udoChecklists => udoTasks.U_LineNum == udoChecklists.U_TaskLineNum && udoChecklists.IsRowFilled()).ToList().ForEach(udoChecklists =>
				{
					// A new Checklist is built inside each task's pass. If two tasks share a line
					// number, each gets its own copy of the same matching checklists.
					var checklists = new Checklist();
					tasks.Checklists.Add(checklists);

					checklists.U_LineNum = udoChecklists.U_LineNum;
					checklists.U_Sequence = udoChecklists.U_Sequence;
					checklists.U_CheckCode = udoChecklists.U_CheckCode;
					checklists.U_CheckScope = udoChecklists.U_CheckScope;
					// Seven columns of a checklist are cast to enum types: YesNoType,
					// CheckpointType, MeterReadingStatus, InspectionReadingStatus, FollowUpSource,
					// MaintenanceOrderStatus and ConfidenceRating. All other columns are assigned
					// unchanged.
					checklists.U_Type = (Enums.CheckpointType?) udoChecklists.U_Type;
					checklists.U_RequiredEntry = (Enums.YesNoType?) udoChecklists.U_RequiredEntry;
					checklists.U_Done = (Enums.YesNoType?) udoChecklists.U_Done;
					checklists.U_MeterType = udoChecklists.U_MeterType;
					checklists.U_ReadingDocNo = udoChecklists.U_ReadingDocNo;
					checklists.U_InspectionDocNo = udoChecklists.U_InspectionDocNo;
					checklists.U_AspectPointId = udoChecklists.U_AspectPointId;
					checklists.U_AspectPointDescription = udoChecklists.U_AspectPointDescription;
					checklists.U_MethodCode = udoChecklists.U_MethodCode;
					checklists.U_Condition = udoChecklists.U_Condition;
					checklists.U_EMReading = udoChecklists.U_EMReading;
					checklists.U_MRStatus = (Enums.MeterReadingStatus?) udoChecklists.U_MRStatus;
					checklists.U_InspectionValue = udoChecklists.U_InspectionValue;
					checklists.U_InspStatus = (Enums.InspectionReadingStatus?) udoChecklists.U_InspStatus;
					checklists.U_Findings = udoChecklists.U_Findings;
					checklists.U_MICode = udoChecklists.U_MICode;
					checklists.U_FollowUp = (Enums.YesNoType?) udoChecklists.U_FollowUp;
					checklists.U_SourceFollowUp = (Enums.FollowUpSource?) udoChecklists.U_SourceFollowUp;
					checklists.U_MemoFollowUp = udoChecklists.U_MemoFollowUp;
					checklists.U_Remarks = udoChecklists.U_Remarks;
					checklists.U_TemplateMO = udoChecklists.U_TemplateMO;
					checklists.U_MainOrderStatus = (Enums.MaintenanceOrderStatus?) udoChecklists.U_MainOrderStatus;
					checklists.U_MainOrderPriority = udoChecklists.U_MainOrderPriority;
					checklists.U_MainOrderDocument = udoChecklists.U_MainOrderDocument;
					checklists.U_ConfidenceRating = (Enums.ConfidenceRating?) udoChecklists.U_ConfidenceRating;
					checklists.U_Completed = (Enums.YesNoType?) udoChecklists.U_Completed;

					// UDFsToModel receives the source checklist row and its model row, matching
					// the call made for every other row kind in this method.
					UDFsToModel(udoChecklists, checklists);
				});
            }

            // Tools, attachments, documents and route maintenance orders are taken as the
            // collection yields them, with no IsRowFilled() test and no parent matching.
            foreach (var udoTools in udo.Tools)
            {
                var tools = new Tool();
                model.Tools.Add(tools);

				tools.U_ItemCode = udoTools.U_ItemCode;
				tools.U_ItemName = udoTools.U_ItemName;
				tools.U_RevisionCode = udoTools.U_RevisionCode;
				tools.U_MICode = udoTools.U_MICode;
				tools.U_MIName = udoTools.U_MIName;
				tools.U_SerialNo = udoTools.U_SerialNo;
				tools.U_EquipmentCard = udoTools.U_EquipmentCard;
				tools.U_Description = udoTools.U_Description;
				tools.U_Quantity = udoTools.U_Quantity;
				tools.U_UoM = udoTools.U_UoM;
				tools.U_WhsCode = udoTools.U_WhsCode;
				tools.U_IssueType = udoTools.U_IssueType;
				tools.U_Hours = udoTools.U_Hours;
				tools.U_TotalHours = udoTools.U_TotalHours;
				tools.U_MO = udoTools.U_MO;
				tools.U_Duration = udoTools.U_Duration;
				// U_Safety is the only tool column that is cast; U_Quantity, U_Hours, U_TotalHours
				// and the rest are copied as they are.
				tools.U_Safety = (Enums.YesNoType?) udoTools.U_Safety;
				tools.U_LineNum = udoTools.U_LineNum;

                UDFsToModel(udoTools, tools);
            }

            // All five attachment columns, U_AttDate included, are copied with no conversion or
            // check.
            foreach (var udoAttachments in udo.Attachments)
            {
                var attachments = new Attachment();
                model.Attachments.Add(attachments);

				attachments.U_FullPath = udoAttachments.U_FullPath;
				attachments.U_Path = udoAttachments.U_Path;
				attachments.U_FileName = udoAttachments.U_FileName;
				attachments.U_AttDate = udoAttachments.U_AttDate;
				attachments.U_LineNum = udoAttachments.U_LineNum;

                UDFsToModel(udoAttachments, attachments);
            }

            // Document rows are copied column for column with no cast. None of the operation,
            // base, adjustment or pick references is resolved or checked here.
            foreach (var udoDocuments in udo.Documents)
            {
                var documents = new Document();
                model.Documents.Add(documents);

				documents.U_OperEntry = udoDocuments.U_OperEntry;
				documents.U_OperType = udoDocuments.U_OperType;
				documents.U_OperLine = udoDocuments.U_OperLine;
				documents.U_BaseEntry = udoDocuments.U_BaseEntry;
				documents.U_BaseType = udoDocuments.U_BaseType;
				documents.U_BaseLine = udoDocuments.U_BaseLine;
				documents.U_ItemCode = udoDocuments.U_ItemCode;
				documents.U_ItemType = udoDocuments.U_ItemType;
				documents.U_ItemLine = udoDocuments.U_ItemLine;
				documents.U_Quantity = udoDocuments.U_Quantity;
				documents.U_WhsCode = udoDocuments.U_WhsCode;
				documents.U_AdjustEntry = udoDocuments.U_AdjustEntry;
				documents.U_AdjustType = udoDocuments.U_AdjustType;
				documents.U_AdjustLine = udoDocuments.U_AdjustLine;
				documents.U_revTransId = udoDocuments.U_revTransId;
				documents.U_SetlTransId = udoDocuments.U_SetlTransId;
				documents.U_PickEntry = udoDocuments.U_PickEntry;
				documents.U_PickLine = udoDocuments.U_PickLine;
				documents.U_PickType = udoDocuments.U_PickType;
				documents.U_DocSeries = udoDocuments.U_DocSeries;
				documents.U_OperDocNum = udoDocuments.U_OperDocNum;
				documents.U_ResidualQty = udoDocuments.U_ResidualQty;
				documents.U_TimeEntry = udoDocuments.U_TimeEntry;
				documents.U_LineNum = udoDocuments.U_LineNum;

                UDFsToModel(udoDocuments, documents);
            }

            // A route maintenance order is the only top-level row kind that owns nested rows.
            // After its columns and UDFsToModel are done, it gets route tasks (with route
            // checklists under each one), then route materials, then route tools.
            foreach (var udoRouteMaintenanceOrders in udo.RouteMaintenanceOrders)
			{
				var routeMaintenanceOrders = new RouteMaintenanceOrder();
				model.RouteMaintenanceOrders.Add(routeMaintenanceOrders);

				routeMaintenanceOrders.U_LineNum = udoRouteMaintenanceOrders.U_LineNum;
				routeMaintenanceOrders.U_Sequence = udoRouteMaintenanceOrders.U_Sequence;
				routeMaintenanceOrders.U_Code = udoRouteMaintenanceOrders.U_Code;
				routeMaintenanceOrders.U_MICode = udoRouteMaintenanceOrders.U_MICode;
				routeMaintenanceOrders.U_MIName = udoRouteMaintenanceOrders.U_MIName;
				routeMaintenanceOrders.U_ProblemCode = udoRouteMaintenanceOrders.U_ProblemCode;
				routeMaintenanceOrders.U_MIClassCode = udoRouteMaintenanceOrders.U_MIClassCode;
				routeMaintenanceOrders.U_MICategoryCode = udoRouteMaintenanceOrders.U_MICategoryCode;
				// Eight of this row's columns are cast to YesNoType and U_MOType to
				// MaintenanceOrderType. The dates, times, U_Percent and the other columns are
				// copied unchanged.
				routeMaintenanceOrders.U_MI = (Enums.YesNoType?) udoRouteMaintenanceOrders.U_MI;
				routeMaintenanceOrders.U_MODoc = udoRouteMaintenanceOrders.U_MODoc;
				routeMaintenanceOrders.U_MIExclude = (Enums.YesNoType?) udoRouteMaintenanceOrders.U_MIExclude;
				routeMaintenanceOrders.U_MODependent = (Enums.YesNoType?) udoRouteMaintenanceOrders.U_MODependent;
				routeMaintenanceOrders.U_JobScope = udoRouteMaintenanceOrders.U_JobScope;
				routeMaintenanceOrders.U_MOType = (Enums.MaintenanceOrderType?) udoRouteMaintenanceOrders.U_MOType;
				routeMaintenanceOrders.U_HasAdvRelation = (Enums.YesNoType?) udoRouteMaintenanceOrders.U_HasAdvRelation;
				routeMaintenanceOrders.U_AdvRelationType = udoRouteMaintenanceOrders.U_AdvRelationType;
				routeMaintenanceOrders.U_MOPriority = udoRouteMaintenanceOrders.U_MOPriority;
				routeMaintenanceOrders.U_MOClassCode = udoRouteMaintenanceOrders.U_MOClassCode;
				routeMaintenanceOrders.U_MOCategoryCode = udoRouteMaintenanceOrders.U_MOCategoryCode;
				routeMaintenanceOrders.U_Duration = udoRouteMaintenanceOrders.U_Duration;
				routeMaintenanceOrders.U_HoursPerDay = udoRouteMaintenanceOrders.U_HoursPerDay;
				routeMaintenanceOrders.U_Remaining = udoRouteMaintenanceOrders.U_Remaining;
				routeMaintenanceOrders.U_Warranty = (Enums.YesNoType?) udoRouteMaintenanceOrders.U_Warranty;
				routeMaintenanceOrders.U_Complete = (Enums.YesNoType?) udoRouteMaintenanceOrders.U_Complete;
				routeMaintenanceOrders.U_StartDate = udoRouteMaintenanceOrders.U_StartDate;
				routeMaintenanceOrders.U_StartTime = udoRouteMaintenanceOrders.U_StartTime;
				routeMaintenanceOrders.U_EndDate = udoRouteMaintenanceOrders.U_EndDate;
				routeMaintenanceOrders.U_EndTime = udoRouteMaintenanceOrders.U_EndTime;
				routeMaintenanceOrders.U_Percent = udoRouteMaintenanceOrders.U_Percent;
				routeMaintenanceOrders.U_Dependent = (Enums.YesNoType?) udoRouteMaintenanceOrders.U_Dependent;
				routeMaintenanceOrders.U_Source = udoRouteMaintenanceOrders.U_Source;
				routeMaintenanceOrders.U_Dependence = udoRouteMaintenanceOrders.U_Dependence;
				routeMaintenanceOrders.U_Branch = udoRouteMaintenanceOrders.U_Branch;
				routeMaintenanceOrders.U_MO = udoRouteMaintenanceOrders.U_MO;
				routeMaintenanceOrders.U_Print = (Enums.YesNoType?) udoRouteMaintenanceOrders.U_Print;

				UDFsToModel(udoRouteMaintenanceOrders, routeMaintenanceOrders);

				// The list is created fresh per route order, so an order with no matching route
				// tasks keeps an empty list.
				routeMaintenanceOrders.RouteTasks = new List<RouteTask>();

				// A route task belongs to this order when its U_MainOrderLineNo equals the order's
				// U_LineNum and IsRowFilled() is true. For example, an order with U_LineNum 4
				// collects every filled route task tagged 4. A route task tagged with a number
				// that no route order has is left out of the model.
				udo.RouteTasks.Where(
					udoRouteTasks => udoRouteMaintenanceOrders.U_LineNum == udoRouteTasks.U_MainOrderLineNo && udoRouteTasks.IsRowFilled()).ToList().ForEach(udoRouteTasks =>
				{
					var routeTasks = new RouteTask();
					routeMaintenanceOrders.RouteTasks.Add(routeTasks);

					routeTasks.U_LineNum = udoRouteTasks.U_LineNum;
					routeTasks.U_Sequence = udoRouteTasks.U_Sequence;
					routeTasks.U_TaskCode = udoRouteTasks.U_TaskCode;
					routeTasks.U_TaskName = udoRouteTasks.U_TaskName;
					routeTasks.U_Trade = udoRouteTasks.U_Trade;
					routeTasks.U_EstimatedDuration = udoRouteTasks.U_EstimatedDuration;
					routeTasks.U_PeopleRequired = udoRouteTasks.U_PeopleRequired;
					routeTasks.U_Done = (Enums.YesNoType?) udoRouteTasks.U_Done;

					UDFsToModel(udoRouteTasks, routeTasks);

					// The list is built per route task, inside that task's pass, so it is empty
					// when nothing matches.
					routeTasks.RouteChecklists = new List<RouteChecklist>();

					// Route checklists are matched only on U_RouteTaskLineNum against the route
					// task's U_LineNum; the route order is not part of the test. If route tasks
					// under orders 1 and 2 both have U_LineNum 3, a filled checklist tagged 3 is
					// copied under each of them.
					udo.RouteChecklists.Where(
						udoRouteChecklists => udoRouteTasks.U_LineNum == udoRouteChecklists.U_RouteTaskLineNum && udoRouteChecklists.IsRowFilled()).ToList().ForEach(udoRouteChecklists =>
					{
						var routeChecklists = new RouteChecklist();
						routeTasks.RouteChecklists.Add(routeChecklists);

						routeChecklists.U_Sequence = udoRouteChecklists.U_Sequence;
						routeChecklists.U_CheckCode = udoRouteChecklists.U_CheckCode;
						routeChecklists.U_CheckScope = udoRouteChecklists.U_CheckScope;
						routeChecklists.U_Type = (Enums.CheckpointType?) udoRouteChecklists.U_Type;
						routeChecklists.U_RequiredEntry = (Enums.YesNoType?) udoRouteChecklists.U_RequiredEntry;
						routeChecklists.U_Done = (Enums.YesNoType?) udoRouteChecklists.U_Done;
						routeChecklists.U_MeterType = udoRouteChecklists.U_MeterType;
						routeChecklists.U_ReadingDocNo = udoRouteChecklists.U_ReadingDocNo;
						// Route checklists carry U_Aspect and U_PointType with their descriptions,
						// where task checklists carry U_AspectPointId and
						// U_AspectPointDescription. They have no reading status, inspection value,
						// confidence rating or completed column here.
						routeChecklists.U_Aspect = udoRouteChecklists.U_Aspect;
						routeChecklists.U_AspectDescription = udoRouteChecklists.U_AspectDescription;
						routeChecklists.U_PointType = udoRouteChecklists.U_PointType;
						routeChecklists.U_PointTypeDescription = udoRouteChecklists.U_PointTypeDescription;
						routeChecklists.U_MethodCode = udoRouteChecklists.U_MethodCode;
						routeChecklists.U_Condition = udoRouteChecklists.U_Condition;
						routeChecklists.U_Findings = udoRouteChecklists.U_Findings;
						routeChecklists.U_MICode = udoRouteChecklists.U_MICode;
						routeChecklists.U_FollowUp = (Enums.YesNoType?) udoRouteChecklists.U_FollowUp;
						routeChecklists.U_SourceFollowUp = (Enums.FollowUpSource?) udoRouteChecklists.U_SourceFollowUp;
						routeChecklists.U_MemoFollowUp = udoRouteChecklists.U_MemoFollowUp;
						routeChecklists.U_Remarks = udoRouteChecklists.U_Remarks;
						routeChecklists.U_TemplateMO = udoRouteChecklists.U_TemplateMO;
						routeChecklists.U_MainOrderStatus = (Enums.MaintenanceOrderStatus?) udoRouteChecklists.U_MainOrderStatus;
						routeChecklists.U_MainOrderPriority = udoRouteChecklists.U_MainOrderPriority;
						routeChecklists.U_LineNum = udoRouteChecklists.U_LineNum;

						UDFsToModel(udoRouteChecklists, routeChecklists);
					});
				});

				// Route materials hang directly off the route order, not off a route task, and
				// start from an empty list for each order.
				routeMaintenanceOrders.RouteMaterials = new List<RouteMaterial>();

				// Materials use the same rule as route tasks: U_MainOrderLineNo must equal the
				// order's U_LineNum and the row must pass IsRowFilled(). Only U_Safety is cast.
				udo.RouteMaterials.Where(
					udoRouteMaterials => udoRouteMaintenanceOrders.U_LineNum == udoRouteMaterials.U_MainOrderLineNo && udoRouteMaterials.IsRowFilled()).ToList().ForEach(udoRouteMaterials =>
				{
					var routeMaterials = new RouteMaterial();
					routeMaintenanceOrders.RouteMaterials.Add(routeMaterials);

					routeMaterials.U_MaterialListCode = udoRouteMaterials.U_MaterialListCode;
					routeMaterials.U_MaterialListDesc = udoRouteMaterials.U_MaterialListDesc;
					routeMaterials.U_MaterialListClass = udoRouteMaterials.U_MaterialListClass;
					routeMaterials.U_ItemCode = udoRouteMaterials.U_ItemCode;
					routeMaterials.U_ItemName = udoRouteMaterials.U_ItemName;
					routeMaterials.U_RevisionCode = udoRouteMaterials.U_RevisionCode;
					routeMaterials.U_MICode = udoRouteMaterials.U_MICode;
					routeMaterials.U_MIName = udoRouteMaterials.U_MIName;
					routeMaterials.U_SerialNo = udoRouteMaterials.U_SerialNo;
					routeMaterials.U_EquipmentCard = udoRouteMaterials.U_EquipmentCard;
					routeMaterials.U_Quantity = udoRouteMaterials.U_Quantity;
					routeMaterials.U_UoM = udoRouteMaterials.U_UoM;
					routeMaterials.U_WhsCode = udoRouteMaterials.U_WhsCode;
					routeMaterials.U_IssueType = udoRouteMaterials.U_IssueType;
					routeMaterials.U_Hours = udoRouteMaterials.U_Hours;
					routeMaterials.U_TotalHours = udoRouteMaterials.U_TotalHours;
					routeMaterials.U_Safety = (Enums.YesNoType?) udoRouteMaterials.U_Safety;
					routeMaterials.U_LineNum = udoRouteMaterials.U_LineNum;

					UDFsToModel(udoRouteMaterials, routeMaterials);
				});

				// Route tools are also attached per route order, with an empty list when none
				// match.
				routeMaintenanceOrders.RouteTools = new List<RouteTool>();

				// Same matching rule on U_MainOrderLineNo and IsRowFilled(). The copied columns
				// mirror those of top-level tools, with U_Safety again the only cast.
				udo.RouteTools.Where(
					udoRouteTools => udoRouteMaintenanceOrders.U_LineNum == udoRouteTools.U_MainOrderLineNo && udoRouteTools.IsRowFilled()).ToList().ForEach(udoRouteTools =>
				{
					var routeTools = new RouteTool();
					routeMaintenanceOrders.RouteTools.Add(routeTools);

					routeTools.U_ItemCode = udoRouteTools.U_ItemCode;
					routeTools.U_ItemName = udoRouteTools.U_ItemName;
					routeTools.U_RevisionCode = udoRouteTools.U_RevisionCode;
					routeTools.U_MICode = udoRouteTools.U_MICode;
					routeTools.U_MIName = udoRouteTools.U_MIName;
					routeTools.U_SerialNo = udoRouteTools.U_SerialNo;
					routeTools.U_EquipmentCard = udoRouteTools.U_EquipmentCard;
					routeTools.U_Description = udoRouteTools.U_Description;
					routeTools.U_Quantity = udoRouteTools.U_Quantity;
					routeTools.U_UoM = udoRouteTools.U_UoM;
					routeTools.U_WhsCode = udoRouteTools.U_WhsCode;
					routeTools.U_IssueType = udoRouteTools.U_IssueType;
					routeTools.U_Hours = udoRouteTools.U_Hours;
					routeTools.U_TotalHours = udoRouteTools.U_TotalHours;
					routeTools.U_MO = udoRouteTools.U_MO;
					routeTools.U_Duration = udoRouteTools.U_Duration;
					routeTools.U_Safety = (Enums.YesNoType?) udoRouteTools.U_Safety;
					routeTools.U_LineNum = udoRouteTools.U_LineNum;

					// This is the last row kind handled. After this, the route order loop moves on
					// to the next source row.
					UDFsToModel(udoRouteTools, routeTools);
				});
			}
		}
    }
}
