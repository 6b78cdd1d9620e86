/*
 * Builds the plugin's maintenance order template model from an IMaintenanceOrderTemplate bean by
 * overriding ToModel of the ProcessForceUdoBeanSerializer base. The bean's header fields are
 * copied first, then each child collection is turned into a model list, keeping only rows for
 * which IsRowFilled returns true. Child collections are flat on the bean, and nesting is rebuilt
 * by key matching. Checklists go under Tasks, RouteTasks, RouteMaterials and RouteTools go under
 * RouteTemplates, and RouteChecklists go under RouteTasks, each by comparing a link field on the
 * child row with the parent's U_LineNum. Every object produced, header and rows alike, gets its
 * own UDFsToModel call after its fixed fields are set.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrderTemplate
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;
	public partial class MaintenanceOrderTemplateSerializer : ProcessForceUdoBeanSerializer<Plugin.Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate, IMaintenanceOrderTemplate>
	{
		/// <summary>
		/// Rows come out in the order the bean's collections enumerate them. Each nested lookup
		/// scans the whole flat child collection once per parent row. For example, 10 task rows and
		/// 50 checklist rows cost 500 key comparisons. A child row whose link value matches no
		/// parent line is left out of the result. A child row whose link value matches several
		/// parents is added under each of them.
		/// </summary>
		public override Plugin.Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate ToModel(IMaintenanceOrderTemplate udo)
		{
			// The model is filled in place and returned at the end, so every list below hangs off
			// this one instance.
			var model = new Plugin.Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate();

			model.Code = udo.Code;
			model.Name = udo.Name;
			model.DocEntry = udo.DocEntry;
			model.U_ProblemCode = udo.U_ProblemCode;
			model.U_MIClassCode = udo.U_MIClassCode;
			model.U_MICategoryCode = udo.U_MICategoryCode;
			model.U_MICode = udo.U_MICode;
			model.U_MIName = udo.U_MIName;
			// The explicit cast reads the bean's value as the model enum by its underlying number.
			// No check is made that the number is a defined member. A null source value stays
			// null.
			model.U_MIDefaultsMO = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_MIDefaultsMO);
			model.U_MIExclude = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_MIExclude);
			model.U_JobScope = udo.U_JobScope;
			model.U_MOClassCode = udo.U_MOClassCode;
			model.U_MOCategoryCode = udo.U_MOCategoryCode;
			model.U_MODependent = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_MODependent);
			// Order type and status use their own enum types, but the conversion works the same
			// way as the YesNoType fields.
			model.U_MOType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderType?)(udo.U_MOType);
			model.U_Duration = udo.U_Duration;
			model.U_HoursPerDay = udo.U_HoursPerDay;
			model.U_MOStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udo.U_MOStatus);
			model.U_MOPriority = udo.U_MOPriority;
			model.U_MaterialListCode = udo.U_MaterialListCode;
			model.U_MaterialListName = udo.U_MaterialListName;
			model.U_MaterialListClass = udo.U_MaterialListClass;
			model.U_Remarks = udo.U_Remarks;
			// User-defined fields of the header are copied into the model through the inherited
			// helper. Child rows get their own separate calls below, so this call covers only the
			// header object.
			UDFsToModel(udo, model);

			// The list is created before filtering, so a template with no filled task rows yields
			// an empty list rather than null.
			model.Tasks = new System.Collections.Generic.List<Task>();
			// Rows are filtered through the IAdvancedUDOChildBean view, and a row that does not
			// implement it makes the explicit cast throw. ToList materialises the filtered rows so
			// that List.ForEach can walk them.
			udo.Tasks.Where(udoTasks => ((IAdvancedUDOChildBean)udoTasks).IsRowFilled()).ToList().ForEach(udoTasks =>
			{
				var Tasks = new Plugin.Models.Models.MaintenanceOrderTemplate.Task();
				// The task model is added to the list before its fields are set. This works
				// because the list holds a reference to the object, and later assignments still
				// show through it.
				model.Tasks.Add(Tasks);

				Tasks.U_LineNum = udoTasks.U_LineNum;
				Tasks.U_Sequence = udoTasks.U_Sequence;
				Tasks.U_TaskCode = udoTasks.U_TaskCode;
				Tasks.U_TaskName = udoTasks.U_TaskName;
				Tasks.U_Trade = udoTasks.U_Trade;
				Tasks.U_EstimatedDuration = udoTasks.U_EstimatedDuration;
				Tasks.U_PeopleRequired = udoTasks.U_PeopleRequired;

				// UDFs for the task are copied before its checklists are built. The checklist
				// lambda only reads the task bean's U_LineNum, so this order does not change which
				// checklists are attached.
				UDFsToModel(udoTasks, Tasks);
				// As with the top-level lists, a task with no matching checklists keeps an empty
				// list.
				Tasks.Checklists = new System.Collections.Generic.List<Checklist>();
				udo.Checklists.Where(udoChecklists => udoTasks.U_LineNum == udoChecklists.U_TaskLineNum && ((IAdvancedUDOChildBean)udoChecklists).IsRowFilled()).ToList().ForEach(udoChecklists =>
				{
					var Checklists = new Plugin.Models.Models.MaintenanceOrderTemplate.Checklist();
					Tasks.Checklists.Add(Checklists);

					Checklists.U_LineNum = udoChecklists.U_LineNum;
					Checklists.U_Sequence = udoChecklists.U_Sequence;
					Checklists.U_CheckCode = udoChecklists.U_CheckCode;
					Checklists.U_CheckScope = udoChecklists.U_CheckScope;
					// U_Type and U_Done are cast to non-nullable enums, unlike the YesNoType?
					// fields around them. If the bean's value were a nullable holding null, these
					// casts would throw instead of passing null through.
					Checklists.U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CheckpointType)(udoChecklists.U_Type);
					Checklists.U_RequiredEntry = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChecklists.U_RequiredEntry);
					Checklists.U_Done = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoChecklists.U_Done);
					Checklists.U_MeterType = udoChecklists.U_MeterType;
					Checklists.U_Aspect = udoChecklists.U_Aspect;
					Checklists.U_AspectDescription = udoChecklists.U_AspectDescription;
					Checklists.U_PointType = udoChecklists.U_PointType;
					Checklists.U_PointTypeDescription = udoChecklists.U_PointTypeDescription;
					Checklists.U_Findings = udoChecklists.U_Findings;
					Checklists.U_MICode = udoChecklists.U_MICode;
					Checklists.U_FollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChecklists.U_FollowUp);
					// The follow-up source keeps its nullable form, so a checklist without a
					// source maps to null.
					Checklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FollowUpSource?)(udoChecklists.U_SourceFollowUp);
					Checklists.U_MemoFollowUp = udoChecklists.U_MemoFollowUp;
					Checklists.U_Remarks = udoChecklists.U_Remarks;
					Checklists.U_TemplateMO = udoChecklists.U_TemplateMO;
					Checklists.U_MainOrderStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udoChecklists.U_MainOrderStatus);
					Checklists.U_MainOrderPriority = udoChecklists.U_MainOrderPriority;

					// UDFs are copied per checklist row, after all of its fixed fields.
					UDFsToModel(udoChecklists, Checklists);
				});
			});

			// Materials are not nested under any parent row. Every filled material row on the bean
			// lands directly on the template model.
			model.Materials = new System.Collections.Generic.List<Material>();
			udo.Materials.Where(udoMaterials => ((IAdvancedUDOChildBean)udoMaterials).IsRowFilled()).ToList().ForEach(udoMaterials =>
			{
				var Materials = new Plugin.Models.Models.MaintenanceOrderTemplate.Material();
				model.Materials.Add(Materials);

				Materials.U_ItemCode = udoMaterials.U_ItemCode;
				Materials.U_ItemName = udoMaterials.U_ItemName;
				Materials.U_RevisionCode = udoMaterials.U_RevisionCode;
				Materials.U_MICode = udoMaterials.U_MICode;
				Materials.U_MIName = udoMaterials.U_MIName;
				Materials.U_SerialNo = udoMaterials.U_SerialNo;
				Materials.U_EquipmentCard = udoMaterials.U_EquipmentCard;
				Materials.U_Quantity = udoMaterials.U_Quantity;
				Materials.U_UoM = udoMaterials.U_UoM;
				Materials.U_WhsCode = udoMaterials.U_WhsCode;
				Materials.U_IssueType = udoMaterials.U_IssueType;
				Materials.U_Hours = udoMaterials.U_Hours;
				Materials.U_TotalHours = udoMaterials.U_TotalHours;
				Materials.U_Safety = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoMaterials.U_Safety);
				// The line number is read through the IUDOChildBean view of the row rather than
				// the typed material row, and this cast also throws if the row does not implement
				// that interface.
				Materials.U_LineNum = ((IUDOChildBean)udoMaterials).U_LineNum;

				UDFsToModel(udoMaterials, Materials);
			});

			// Tools follow the same flat pattern as Materials, adding U_Description, U_MO and
			// U_Duration to the copied fields.
			model.Tools = new System.Collections.Generic.List<Tool>();
			udo.Tools.Where(udoTools => ((IAdvancedUDOChildBean)udoTools).IsRowFilled()).ToList().ForEach(udoTools =>
			{
				var Tools = new Plugin.Models.Models.MaintenanceOrderTemplate.Tool();
				model.Tools.Add(Tools);

				Tools.U_ItemCode = udoTools.U_ItemCode;
				Tools.U_ItemName = udoTools.U_ItemName;
				Tools.U_RevisionCode = udoTools.U_RevisionCode;
				Tools.U_MICode = udoTools.U_MICode;
				Tools.U_MIName = udoTools.U_MIName;
				Tools.U_SerialNo = udoTools.U_SerialNo;
				Tools.U_EquipmentCard = udoTools.U_EquipmentCard;
				Tools.U_Description = udoTools.U_Description;
				Tools.U_Quantity = udoTools.U_Quantity;
				Tools.U_UoM = udoTools.U_UoM;
				Tools.U_WhsCode = udoTools.U_WhsCode;
				Tools.U_IssueType = udoTools.U_IssueType;
				Tools.U_Hours = udoTools.U_Hours;
				Tools.U_TotalHours = udoTools.U_TotalHours;
				Tools.U_MO = udoTools.U_MO;
				Tools.U_Duration = udoTools.U_Duration;
				Tools.U_Safety = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoTools.U_Safety);
				// As with materials, the line number comes from the IUDOChildBean view of the tool
				// row.
				Tools.U_LineNum = ((IUDOChildBean)udoTools).U_LineNum;

				UDFsToModel(udoTools, Tools);
			});

			// Each filled route template row becomes a model that then gathers three nested lists:
			// route tasks, route materials and route tools. All three are keyed by this row's
			// U_LineNum.
			model.RouteTemplates = new System.Collections.Generic.List<RouteTemplate>();
			udo.RouteTemplates.Where(udoRouteTemplates => ((IAdvancedUDOChildBean)udoRouteTemplates).IsRowFilled()).ToList().ForEach(udoRouteTemplates =>
			{
				var RouteTemplates = new Plugin.Models.Models.MaintenanceOrderTemplate.RouteTemplate();
				model.RouteTemplates.Add(RouteTemplates);

				RouteTemplates.U_LineNum = udoRouteTemplates.U_LineNum;
				RouteTemplates.U_Sequence = udoRouteTemplates.U_Sequence;
				RouteTemplates.U_TemplateCode = udoRouteTemplates.U_TemplateCode;
				RouteTemplates.U_JobScope = udoRouteTemplates.U_JobScope;
				RouteTemplates.U_MOType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderType?)(udoRouteTemplates.U_MOType);
				RouteTemplates.U_MICode = udoRouteTemplates.U_MICode;
				RouteTemplates.U_MIName = udoRouteTemplates.U_MIName;
				RouteTemplates.U_ProblemCode = udoRouteTemplates.U_ProblemCode;
				RouteTemplates.U_MIClassCode = udoRouteTemplates.U_MIClassCode;
				RouteTemplates.U_MICategoryCode = udoRouteTemplates.U_MICategoryCode;
				RouteTemplates.U_MOClassCode = udoRouteTemplates.U_MOClassCode;
				RouteTemplates.U_MOCategoryCode = udoRouteTemplates.U_MOCategoryCode;
				RouteTemplates.U_Description = udoRouteTemplates.U_Description;
				RouteTemplates.U_MIExclude = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRouteTemplates.U_MIExclude);
				RouteTemplates.U_Dependent = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRouteTemplates.U_Dependent);
				// U_HasAdvRelation is cast to the non-nullable YesNoType. The neighbouring
				// U_MIExclude and U_Dependent stay nullable.
				RouteTemplates.U_HasAdvRelation = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoRouteTemplates.U_HasAdvRelation);
				RouteTemplates.U_AdvRelationType = udoRouteTemplates.U_AdvRelationType;
				RouteTemplates.U_Duration = udoRouteTemplates.U_Duration;
				RouteTemplates.U_HoursPerDay = udoRouteTemplates.U_HoursPerDay;
				RouteTemplates.U_MOPriority = udoRouteTemplates.U_MOPriority;
				RouteTemplates.U_ParentMO = udoRouteTemplates.U_ParentMO;

				// UDFs for the route template are copied before its nested lists are built,
				// matching the order used for tasks.
				UDFsToModel(udoRouteTemplates, RouteTemplates);

				RouteTemplates.RouteTasks = new System.Collections.Generic.List<RouteTask>();
				udo.RouteTasks.Where(udoRouteTasks => udoRouteTemplates.U_LineNum == udoRouteTasks.U_TemplateLineNo && ((IAdvancedUDOChildBean)udoRouteTasks).IsRowFilled()).ToList().ForEach(udoRouteTasks =>
				{
					var RouteTasks = new Plugin.Models.Models.MaintenanceOrderTemplate.RouteTask();
					RouteTemplates.RouteTasks.Add(RouteTasks);

					RouteTasks.U_LineNum = udoRouteTasks.U_LineNum;
					RouteTasks.U_Sequence = udoRouteTasks.U_Sequence;
					RouteTasks.U_TaskCode = udoRouteTasks.U_TaskCode;
					RouteTasks.U_TaskName = udoRouteTasks.U_TaskName;
					RouteTasks.U_Trade = udoRouteTasks.U_Trade;
					RouteTasks.U_EstimatedDuration = udoRouteTasks.U_EstimatedDuration;
					RouteTasks.U_PeopleRequired = udoRouteTasks.U_PeopleRequired;

					// The route task's UDFs are copied before its route checklists are attached.
					UDFsToModel(udoRouteTasks, RouteTasks);
					RouteTasks.RouteChecklists = new System.Collections.Generic.List<RouteChecklist>();
					// Route checklists are chosen only by comparing U_RouteTaskLineNum with this
					// route task's U_LineNum. The enclosing template's line number is not part of
					// the test. So if two templates each hold a route task with U_LineNum 1, a
					// checklist row whose U_RouteTaskLineNum is 1 is added under both.
					udo.RouteChecklists.Where(udoRouteChecklists => udoRouteTasks.U_LineNum == udoRouteChecklists.U_RouteTaskLineNum && ((IAdvancedUDOChildBean)udoRouteChecklists).IsRowFilled()).ToList().ForEach(udoRouteChecklists =>
					{
						var RouteChecklists = new Plugin.Models.Models.MaintenanceOrderTemplate.RouteChecklist();
						RouteTasks.RouteChecklists.Add(RouteChecklists);

						RouteChecklists.U_Sequence = udoRouteChecklists.U_Sequence;
						RouteChecklists.U_CheckCode = udoRouteChecklists.U_CheckCode;
						RouteChecklists.U_CheckScope = udoRouteChecklists.U_CheckScope;
						// These casts mirror the task checklist mapping above, with U_Type and
						// U_Done cast to non-nullable enums.
						RouteChecklists.U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CheckpointType)(udoRouteChecklists.U_Type);
						RouteChecklists.U_RequiredEntry = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRouteChecklists.U_RequiredEntry);
						RouteChecklists.U_Done = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoRouteChecklists.U_Done);
						RouteChecklists.U_MeterType = udoRouteChecklists.U_MeterType;
						RouteChecklists.U_Aspect = udoRouteChecklists.U_Aspect;
						RouteChecklists.U_AspectDescription = udoRouteChecklists.U_AspectDescription;
						RouteChecklists.U_PointType = udoRouteChecklists.U_PointType;
						RouteChecklists.U_PointTypeDescription = udoRouteChecklists.U_PointTypeDescription;
						RouteChecklists.U_Findings = udoRouteChecklists.U_Findings;
						RouteChecklists.U_MICode = udoRouteChecklists.U_MICode;
						RouteChecklists.U_FollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRouteChecklists.U_FollowUp);
						RouteChecklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FollowUpSource?)(udoRouteChecklists.U_SourceFollowUp);
						RouteChecklists.U_MemoFollowUp = udoRouteChecklists.U_MemoFollowUp;
						RouteChecklists.U_Remarks = udoRouteChecklists.U_Remarks;
						RouteChecklists.U_TemplateMO = udoRouteChecklists.U_TemplateMO;
						RouteChecklists.U_MainOrderStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udoRouteChecklists.U_MainOrderStatus);
						RouteChecklists.U_MainOrderPriority = udoRouteChecklists.U_MainOrderPriority;
						// Unlike the task checklist, which reads U_LineNum from the typed row
						// first, this mapping sets U_LineNum last and reads it through the
						// IUDOChildBean view.
						RouteChecklists.U_LineNum = ((IUDOChildBean)udoRouteChecklists).U_LineNum;

						UDFsToModel(udoRouteChecklists, RouteChecklists);
					});
				});

				// Route materials are keyed by U_TemplateLineNo against this template's line. On
				// top of the item fields shared with Materials, they also carry the material list
				// code, description and class.
				RouteTemplates.RouteMaterials = new System.Collections.Generic.List<RouteMaterial>();
				udo.RouteMaterials.Where(udoRouteMaterials => udoRouteTemplates.U_LineNum == udoRouteMaterials.U_TemplateLineNo && ((IAdvancedUDOChildBean)udoRouteMaterials).IsRowFilled()).ToList().ForEach(udoRouteMaterials =>
				{
					var RouteMaterials = new Plugin.Models.Models.MaintenanceOrderTemplate.RouteMaterial();
					RouteTemplates.RouteMaterials.Add(RouteMaterials);

					RouteMaterials.U_MaterialListCode = udoRouteMaterials.U_MaterialListCode;
					RouteMaterials.U_MaterialListDesc = udoRouteMaterials.U_MaterialListDesc;
					RouteMaterials.U_MaterialListClass = udoRouteMaterials.U_MaterialListClass;
					RouteMaterials.U_ItemCode = udoRouteMaterials.U_ItemCode;
					RouteMaterials.U_ItemName = udoRouteMaterials.U_ItemName;
					RouteMaterials.U_RevisionCode = udoRouteMaterials.U_RevisionCode;
					RouteMaterials.U_MICode = udoRouteMaterials.U_MICode;
					RouteMaterials.U_MIName = udoRouteMaterials.U_MIName;
					RouteMaterials.U_SerialNo = udoRouteMaterials.U_SerialNo;
					RouteMaterials.U_EquipmentCard = udoRouteMaterials.U_EquipmentCard;
					RouteMaterials.U_Quantity = udoRouteMaterials.U_Quantity;
					RouteMaterials.U_UoM = udoRouteMaterials.U_UoM;
					RouteMaterials.U_WhsCode = udoRouteMaterials.U_WhsCode;
					RouteMaterials.U_IssueType = udoRouteMaterials.U_IssueType;
					RouteMaterials.U_Hours = udoRouteMaterials.U_Hours;
					RouteMaterials.U_TotalHours = udoRouteMaterials.U_TotalHours;
					RouteMaterials.U_Safety = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRouteMaterials.U_Safety);
					// The route material's line number is read through IUDOChildBean, as for the
					// top-level materials.
					RouteMaterials.U_LineNum = ((IUDOChildBean)udoRouteMaterials).U_LineNum;

					UDFsToModel(udoRouteMaterials, RouteMaterials);
				});

				// Route tools are keyed to the template the same way as route materials and copy
				// the same field set as the top-level Tools.
				RouteTemplates.RouteTools = new System.Collections.Generic.List<RouteTool>();
				udo.RouteTools.Where(udoRouteTools => udoRouteTemplates.U_LineNum == udoRouteTools.U_TemplateLineNo && ((IAdvancedUDOChildBean)udoRouteTools).IsRowFilled()).ToList().ForEach(udoRouteTools =>
				{
					var RouteTools = new Plugin.Models.Models.MaintenanceOrderTemplate.RouteTool();
					RouteTemplates.RouteTools.Add(RouteTools);

					RouteTools.U_ItemCode = udoRouteTools.U_ItemCode;
					RouteTools.U_ItemName = udoRouteTools.U_ItemName;
					RouteTools.U_RevisionCode = udoRouteTools.U_RevisionCode;
					RouteTools.U_MICode = udoRouteTools.U_MICode;
					RouteTools.U_MIName = udoRouteTools.U_MIName;
					RouteTools.U_SerialNo = udoRouteTools.U_SerialNo;
					RouteTools.U_EquipmentCard = udoRouteTools.U_EquipmentCard;
					RouteTools.U_Description = udoRouteTools.U_Description;
					RouteTools.U_Quantity = udoRouteTools.U_Quantity;
					RouteTools.U_UoM = udoRouteTools.U_UoM;
					RouteTools.U_WhsCode = udoRouteTools.U_WhsCode;
					RouteTools.U_IssueType = udoRouteTools.U_IssueType;
					RouteTools.U_Hours = udoRouteTools.U_Hours;
					RouteTools.U_TotalHours = udoRouteTools.U_TotalHours;
					RouteTools.U_MO = udoRouteTools.U_MO;
					RouteTools.U_Duration = udoRouteTools.U_Duration;
					RouteTools.U_Safety = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRouteTools.U_Safety);
					// The line number is taken from the IUDOChildBean view, in line with the other
					// tool and material mappings.
					RouteTools.U_LineNum = ((IUDOChildBean)udoRouteTools).U_LineNum;

					UDFsToModel(udoRouteTools, RouteTools);
				});
			});

			// The returned graph holds only filled rows; unmatched child rows were dropped during
			// the key matching above.
			return model;
		}
	}
}
