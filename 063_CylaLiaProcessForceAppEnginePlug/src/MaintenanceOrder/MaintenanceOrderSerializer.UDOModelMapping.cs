/*
 * Copies a maintenance order between the plugin's model and the ProcessForce UDO document, in both
 * directions. ModelToUDO wraps its work in the model's before and after callbacks. Between them it
 * writes the header through SerializeFather, hands six child collections to
 * UDOHelper.FillTableRows, and then runs modelToUDOCallback. UDOToModel reads the header's
 * user-defined fields and standard fields, then turns every filled UDO child row into a new model
 * child and appends it. Route maintenance orders are rebuilt as a tree: route tasks, materials and
 * tools go under the route order whose line number they reference, and route checklists go under
 * the route task whose line number they reference.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using ChildModels = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
	public partial class MaintenanceOrderSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.MaintenanceOrder, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IMaintenanceOrder>
	{
		/// <summary>
		/// Steps run in a fixed order: before-callback, header, child tables, serializer callback,
		/// after-callback. Each later step therefore sees whatever the earlier ones wrote to the
		/// model or the UDO.
		/// </summary>
		public override void ModelToUDO(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.MaintenanceOrder model, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IMaintenanceOrder udo)
		{
			// Runs before any value reaches the UDO, so any change it makes to the model is what
			// the header and child-table steps below read.
			model.Callbacks.BeforeSerializeToUDO();

			// The header goes first, ahead of the child tables. Both arguments are passed by ref
			// to SerializeFather.
			SerializeFather(ref model, ref udo);

			#region UDO CHILDREN

			// Each child table gets its own list, passed by ref to the matching FillTableRows
			// call. The lists are locals, and this method does not read them again after the
			// fills.
			var tasksMasterBean = new List<IUDOChildBean>();
			var materialsMasterBean = new List<IUDOChildBean>();
			var toolsMasterBean = new List<IUDOChildBean>();
			var attachmentsMasterBean = new List<IUDOChildBean>();
			var documentsMasterBean = new List<IUDOChildBean>();
			var routeMaintenanceOrdersMasterBean = new List<IUDOChildBean>();

			// FillTableRows gets five things: the UDO task rows, the model tasks, the list, a test
			// that counts a UDO row as in use only when IsRowFilled is true, and a selector for
			// the row's CurrentPosition. The last argument, i => i, passes each UDO row through
			// unchanged.
			UDOHelper.FillTableRows<CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.ITask>(udo.Tasks, model.Tasks, ref tasksMasterBean,
            udoTasks => ((IAdvancedUDOChildBean) udoTasks).IsRowFilled(), i => ((IAdvancedUDOChildBean) i).CurrentPosition,
                i => i);
			// The remaining five calls follow the same pattern as tasks. Only the row interface
			// and the pair of collections differ: materials, tools, attachments, documents and
			// route maintenance orders.
			UDOHelper.FillTableRows<CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IMaterial>(udo.Materials, model.Materials, ref materialsMasterBean,
            udoMaterials => ((IAdvancedUDOChildBean) udoMaterials).IsRowFilled(), i => ((IAdvancedUDOChildBean) i).CurrentPosition,
                i => i);
			UDOHelper.FillTableRows<CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.ITool>(udo.Tools, model.Tools, ref toolsMasterBean,
            udoTools => ((IAdvancedUDOChildBean) udoTools).IsRowFilled(), i => ((IAdvancedUDOChildBean) i).CurrentPosition,
                i => i);
			UDOHelper.FillTableRows<CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IAttachment>(udo.Attachments, model.Attachments, ref attachmentsMasterBean,
            udoAttachments => ((IAdvancedUDOChildBean) udoAttachments).IsRowFilled(), i => ((IAdvancedUDOChildBean) i).CurrentPosition,
                i => i);
			UDOHelper.FillTableRows<CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IDocument>(udo.Documents, model.Documents, ref documentsMasterBean,
            udoDocuments => ((IAdvancedUDOChildBean) udoDocuments).IsRowFilled(), i => ((IAdvancedUDOChildBean) i).CurrentPosition,
                i => i);
			UDOHelper.FillTableRows<CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IRouteMaintenanceOrder>(udo.RouteMaintenanceOrders, model.RouteMaintenanceOrders, ref routeMaintenanceOrdersMasterBean,
            udoRouteMaintenanceOrders => ((IAdvancedUDOChildBean) udoRouteMaintenanceOrders).IsRowFilled(), i => ((IAdvancedUDOChildBean) i).CurrentPosition,
                i => i);

			#endregion

			// Runs after the header and all six child tables are written, so it sees the fully
			// filled UDO. It also runs before AfterSerializeToUDO.
			modelToUDOCallback(ref model, ref udo);

			model.Callbacks.AfterSerializeToUDO();
		}

		/// <summary>
		/// Rows are appended to the model's Tasks, Materials, Tools, Attachments, Documents and
		/// RouteMaintenanceOrders collections. This method never creates those collections, so they
		/// must already exist, and anything already in them stays. Unlike ModelToUDO, it calls no
		/// model.Callbacks hooks.
		/// </summary>
		public override void UDOToModel(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IMaintenanceOrder udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.MaintenanceOrder model)
		{
			
			#region UDO

			

			// The header's user-defined fields are copied before DeserializeFather runs. If both
			// write the same model property, the value from DeserializeFather is the one that
			// remains.
			UDFsToModel(udo, model);

		

			// The header is complete before any child rows are built, so nothing below depends on
			// child data being present on the header.
			DeserializeFather(ref udo, ref model);

			#region UDO CHILDREN

			// Only rows whose IsRowFilled is true become model tasks. For example, a UDO with
			// three task rows where the third is blank yields two model tasks, in the UDO's row
			// order.
			udo.Tasks.ToList().Where(udoTasks => ((IAdvancedUDOChildBean) udoTasks).IsRowFilled()).ToList().ForEach(udoTasks =>
				{
					var tasks = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Task();

					model.Tasks.Add(tasks);
					tasks.U_LineNum = udoTasks.U_LineNum;
					tasks.U_Status = udoTasks.U_Status;
					tasks.U_TaskCode = udoTasks.U_TaskCode;
					tasks.U_TaskName = udoTasks.U_TaskName;
					tasks.U_Trade = udoTasks.U_Trade;
					tasks.U_EstimatedDuration = udoTasks.U_EstimatedDuration;
					tasks.U_PeopleRequired = udoTasks.U_PeopleRequired;
					tasks.U_StartDate = udoTasks.U_StartDate;
					tasks.U_StartTime = udoTasks.U_StartTime;
					tasks.U_EndDate = udoTasks.U_EndDate;
					tasks.U_EndTime = udoTasks.U_EndTime;
					tasks.U_Worker = udoTasks.U_Worker;
					tasks.U_Comments = udoTasks.U_Comments;
					tasks.U_Value = udoTasks.U_Value;
					tasks.U_Duration = udoTasks.U_Duration;
					tasks.U_Unit = udoTasks.U_Unit;


					// Runs after the fixed U_ copies for this row and puts the row's user-defined
					// fields onto the same model task.
					UDFsToModel(udoTasks, tasks);
				});
	
			// Materials keep U_TaskLineNo as a plain value copied from the row. No link to a model
			// Task object is built here.
			udo.Materials.ToList().Where(udoMaterials => ((IAdvancedUDOChildBean) udoMaterials).IsRowFilled()).ToList().ForEach(udoMaterials =>
				{
					var materials = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Material();

					model.Materials.Add(materials);
					materials.U_ItemCode = udoMaterials.U_ItemCode;
					materials.U_ItemName = udoMaterials.U_ItemName;
					materials.U_RevisionCode = udoMaterials.U_RevisionCode;
					materials.U_MICode = udoMaterials.U_MICode;
					materials.U_MIName = udoMaterials.U_MIName;
					materials.U_SerialNo = udoMaterials.U_SerialNo;
					materials.U_EquipmentCard = udoMaterials.U_EquipmentCard;
					materials.U_Quantity = udoMaterials.U_Quantity;
					materials.U_UoM = udoMaterials.U_UoM;
					materials.U_WhsCode = udoMaterials.U_WhsCode;
					materials.U_IssueType = udoMaterials.U_IssueType;
					materials.U_Hours = udoMaterials.U_Hours;
					materials.U_TotalHours = udoMaterials.U_TotalHours;
					materials.U_MaterialListCode = udoMaterials.U_MaterialListCode;
					materials.U_MaterialListDesc = udoMaterials.U_MaterialListDesc;
					materials.U_MaterialListClass = udoMaterials.U_MaterialListClass;
					materials.U_LineNum = udoMaterials.U_LineNum;
					materials.U_TaskLineNo = udoMaterials.U_TaskLineNo;
					materials.U_Safety = udoMaterials.U_Safety;


					UDFsToModel(udoMaterials, materials);
				});
	
			// Tools are copied flat in the same way. U_TaskLineNo and U_MO are carried over only
			// as values.
			udo.Tools.ToList().Where(udoTools => ((IAdvancedUDOChildBean) udoTools).IsRowFilled()).ToList().ForEach(udoTools =>
				{
					var tools = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Tool();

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
					tools.U_LineNum = udoTools.U_LineNum;
					tools.U_TaskLineNo = udoTools.U_TaskLineNo;
					tools.U_Safety = udoTools.U_Safety;


					UDFsToModel(udoTools, tools);
				});
	
			// Attachments are copied flat. U_Date, U_Size and the path and link fields are taken
			// as they stand on the UDO row.
			udo.Attachments.ToList().Where(udoAttachments => ((IAdvancedUDOChildBean) udoAttachments).IsRowFilled()).ToList().ForEach(udoAttachments =>
				{
					var attachments = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Attachment();

					model.Attachments.Add(attachments);
					attachments.U_Name = udoAttachments.U_Name;
					attachments.U_Extension = udoAttachments.U_Extension;
					attachments.U_Date = udoAttachments.U_Date;
					attachments.U_ContentType = udoAttachments.U_ContentType;
					attachments.U_Size = udoAttachments.U_Size;
					attachments.U_Comment = udoAttachments.U_Comment;
					attachments.U_FilePath = udoAttachments.U_FilePath;
					attachments.U_Link = udoAttachments.U_Link;
					attachments.U_Attachment = udoAttachments.U_Attachment;
					attachments.U_LineNum = udoAttachments.U_LineNum;


					UDFsToModel(udoAttachments, attachments);
				});
	
			// Documents are copied flat. The several line-number references (template item, main
			// order, route document, attachment) are copied as values, and no link to other model
			// rows is resolved.
			udo.Documents.ToList().Where(udoDocuments => ((IAdvancedUDOChildBean) udoDocuments).IsRowFilled()).ToList().ForEach(udoDocuments =>
				{
					var documents = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Document();

					model.Documents.Add(documents);
					documents.U_Name = udoDocuments.U_Name;
					documents.U_Desc = udoDocuments.U_Desc;
					documents.U_File = udoDocuments.U_File;
					documents.U_Date = udoDocuments.U_Date;
					documents.U_LineNum = udoDocuments.U_LineNum;
					documents.U_TemplateItemLineNum = udoDocuments.U_TemplateItemLineNum;
					documents.U_MainOrderLineNum = udoDocuments.U_MainOrderLineNum;
					documents.U_TemplateMO = udoDocuments.U_TemplateMO;
					documents.U_RouteDocLineNum = udoDocuments.U_RouteDocLineNum;
					documents.U_Link = udoDocuments.U_Link;
					documents.U_FilePath = udoDocuments.U_FilePath;
					documents.U_Sequence = udoDocuments.U_Sequence;
					documents.U_AttachLineNum = udoDocuments.U_AttachLineNum;


					UDFsToModel(udoDocuments, documents);
				});
	
			// Route maintenance orders are the only children rebuilt with nesting. Inside this
			// loop, each route order's U_LineNum is the key for selecting its route tasks, route
			// materials and route tools.
			udo.RouteMaintenanceOrders.ToList().Where(udoRouteMaintenanceOrders => ((IAdvancedUDOChildBean) udoRouteMaintenanceOrders).IsRowFilled()).ToList().ForEach(udoRouteMaintenanceOrders =>
				{
					var routeMaintenanceOrders = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.RouteMaintenanceOrder();

					model.RouteMaintenanceOrders.Add(routeMaintenanceOrders);
					routeMaintenanceOrders.U_ActivityCode = udoRouteMaintenanceOrders.U_ActivityCode;
					routeMaintenanceOrders.U_ActivityName = udoRouteMaintenanceOrders.U_ActivityName;
					routeMaintenanceOrders.U_MainOrderCode = udoRouteMaintenanceOrders.U_MainOrderCode;
					routeMaintenanceOrders.U_MainOrderName = udoRouteMaintenanceOrders.U_MainOrderName;
					routeMaintenanceOrders.U_PriorityCode = udoRouteMaintenanceOrders.U_PriorityCode;
					routeMaintenanceOrders.U_PriorityName = udoRouteMaintenanceOrders.U_PriorityName;
					routeMaintenanceOrders.U_AspectCode = udoRouteMaintenanceOrders.U_AspectCode;
					routeMaintenanceOrders.U_AspectName = udoRouteMaintenanceOrders.U_AspectName;
					routeMaintenanceOrders.U_Workcenter = udoRouteMaintenanceOrders.U_Workcenter;
					routeMaintenanceOrders.U_Resource = udoRouteMaintenanceOrders.U_Resource;
					routeMaintenanceOrders.U_MainPersonnel = udoRouteMaintenanceOrders.U_MainPersonnel;
					routeMaintenanceOrders.U_Team = udoRouteMaintenanceOrders.U_Team;
					routeMaintenanceOrders.U_PlanType = udoRouteMaintenanceOrders.U_PlanType;
					routeMaintenanceOrders.U_PlanCode = udoRouteMaintenanceOrders.U_PlanCode;
					routeMaintenanceOrders.U_PlanVersion = udoRouteMaintenanceOrders.U_PlanVersion;
					routeMaintenanceOrders.U_PlanDate = udoRouteMaintenanceOrders.U_PlanDate;

					// The route order's user-defined fields are copied before its sub-collections
					// are filled.
					UDFsToModel(udoRouteMaintenanceOrders, routeMaintenanceOrders);
				

				// A new list is assigned for each route order, so its RouteTasks holds exactly the
				// rows matched below.
				routeMaintenanceOrders.RouteTasks = new List<ChildModels.RouteTask>();
				// A route task row joins this order when its U_MainOrderLineNo equals the order's
				// U_LineNum and the row is filled. For example, a route order with U_LineNum 3
				// gets every filled RouteTasks row whose U_MainOrderLineNo is 3. A row matching no
				// route order is not placed in the model. The whole RouteTasks table is scanned
				// once per route order.
				udo.RouteTasks.ToList().Where(udoRouteTasks => udoRouteMaintenanceOrders.U_LineNum ==  udoRouteTasks.U_MainOrderLineNo && ((IAdvancedUDOChildBean) udoRouteTasks).IsRowFilled()).ToList().ForEach(udoRouteTasks =>
				{
					var routeTasks = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.RouteTask();

					routeMaintenanceOrders.RouteTasks.Add(routeTasks);
					routeTasks.U_LineNum = udoRouteTasks.U_LineNum;
					routeTasks.U_Sequence = udoRouteTasks.U_Sequence;
					routeTasks.U_TaskCode = udoRouteTasks.U_TaskCode;
					routeTasks.U_TaskName = udoRouteTasks.U_TaskName;
					routeTasks.U_Trade = udoRouteTasks.U_Trade;
					routeTasks.U_EstimatedDuration = udoRouteTasks.U_EstimatedDuration;
					routeTasks.U_PeopleRequired = udoRouteTasks.U_PeopleRequired;
					routeTasks.U_Done = udoRouteTasks.U_Done;


					// The user-defined fields are copied before the checklists are attached, after
					// the fixed fields of this route task.
					UDFsToModel(udoRouteTasks, routeTasks);

				

				// A fresh checklist list is made per route task, so each task holds only the
				// checklist rows matched next.
				routeTasks.RouteChecklists = new List<ChildModels.RouteChecklist>();
				// The test compares a checklist's U_RouteTaskLineNum with this route task's
				// U_LineNum, plus the IsRowFilled check. For example, a filled checklist row with
				// U_RouteTaskLineNum 5 is added under each route task whose U_LineNum is 5.
				udo.RouteChecklists.Where(udoRouteChecklists => udoRouteTasks.U_LineNum == udoRouteChecklists.U_RouteTaskLineNum && ((IAdvancedUDOChildBean) udoRouteChecklists).IsRowFilled()).ToList().ForEach(udoRouteChecklists =>
				{
					var checklists = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.RouteChecklist();

					routeTasks.RouteChecklists.Add(checklists);
					checklists.U_Sequence = udoRouteChecklists.U_Sequence;
					checklists.U_CheckCode = udoRouteChecklists.U_CheckCode;
					checklists.U_CheckScope = udoRouteChecklists.U_CheckScope;
					checklists.U_Type = udoRouteChecklists.U_Type;
					checklists.U_RequiredEntry = udoRouteChecklists.U_RequiredEntry;
					checklists.U_Done = udoRouteChecklists.U_Done;
					checklists.U_MeterType = udoRouteChecklists.U_MeterType;
					checklists.U_ReadingDocNo = udoRouteChecklists.U_ReadingDocNo;
					checklists.U_Aspect = udoRouteChecklists.U_Aspect;
					checklists.U_AspectDescription = udoRouteChecklists.U_AspectDescription;
					checklists.U_PointType = udoRouteChecklists.U_PointType;
					checklists.U_PointTypeDescription = udoRouteChecklists.U_PointTypeDescription;
					checklists.U_MethodCode = udoRouteChecklists.U_MethodCode;
					checklists.U_Condition = udoRouteChecklists.U_Condition;
					checklists.U_Findings = udoRouteChecklists.U_Findings;
					checklists.U_MICode = udoRouteChecklists.U_MICode;
					checklists.U_FollowUp = udoRouteChecklists.U_FollowUp;
					checklists.U_SourceFollowUp = udoRouteChecklists.U_SourceFollowUp;
					checklists.U_MemoFollowUp = udoRouteChecklists.U_MemoFollowUp;
					checklists.U_Remarks = udoRouteChecklists.U_Remarks;
					checklists.U_TemplateMO = udoRouteChecklists.U_TemplateMO;
					checklists.U_MainOrderStatus = udoRouteChecklists.U_MainOrderStatus;
					checklists.U_MainOrderPriority = udoRouteChecklists.U_MainOrderPriority;
					// U_LineNum is read through the IUDOChildBean view of the row. Route materials
					// and route tools below do the same.
					checklists.U_LineNum = ((IUDOChildBean) udoRouteChecklists).U_LineNum;


					UDFsToModel(udoRouteChecklists, checklists);
				});
					});
	
			// This call is still inside the route order loop. It runs after the route tasks and
			// uses the same match: a row's U_MainOrderLineNo must equal this order's U_LineNum,
			// and the row must be filled.
			udo.RouteMaterials.ToList().Where(udoRouteMaterials => udoRouteMaintenanceOrders.U_LineNum ==  udoRouteMaterials.U_MainOrderLineNo && ((IAdvancedUDOChildBean) udoRouteMaterials).IsRowFilled()).ToList().ForEach(udoRouteMaterials =>
				{
					var routeMaterials = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.RouteMaterial();

					// Unlike RouteTasks, RouteMaterials is not assigned a new list here. Rows go
					// into whatever collection a new RouteMaintenanceOrder already holds, so that
					// collection must exist from construction.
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
					routeMaterials.U_Safety = udoRouteMaterials.U_Safety;
					routeMaterials.U_LineNum = ((IUDOChildBean) udoRouteMaterials).U_LineNum;


					UDFsToModel(udoRouteMaterials, routeMaterials);
				});
	
			// Route tools are matched on U_MainOrderLineNo and IsRowFilled in the same way. Like
			// route materials, they are added to the route order's existing RouteTools collection.
			udo.RouteTools.ToList().Where(udoRouteTools => udoRouteMaintenanceOrders.U_LineNum ==  udoRouteTools.U_MainOrderLineNo && ((IAdvancedUDOChildBean) udoRouteTools).IsRowFilled()).ToList().ForEach(udoRouteTools =>
				{
					var routeTools = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.RouteTool();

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
					routeTools.U_Safety = udoRouteTools.U_Safety;
					routeTools.U_LineNum = ((IUDOChildBean) udoRouteTools).U_LineNum;


					UDFsToModel(udoRouteTools, routeTools);
				});
					});

			#endregion


			#endregion

			// Runs last, after the header, every flat child table and the full route tree are in
			// place, so it sees the completely built model.
			udoToModelCallback(ref udo, ref model);
		}
	}
}
