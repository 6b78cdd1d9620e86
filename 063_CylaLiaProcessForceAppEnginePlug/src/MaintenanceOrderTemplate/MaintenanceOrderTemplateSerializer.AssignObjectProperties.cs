/*
 * Copies a maintenance order template read from the UDO into the plugin model and rebuilds its
 * nested structure from flat child tables. Each route template row becomes a model RouteTemplate.
 * Task, material and tool rows attach to the template whose U_LineNum equals their
 * U_TemplateLineNo, and checklist rows attach to the task whose U_LineNum equals their
 * U_RouteTaskLineNum. Task, checklist, material and tool rows that fail IsRowFilled are skipped,
 * but route template rows are copied without that check. UDFsToModel runs after each record's
 * fixed fields so that its user-defined fields are carried across as well.
 */
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrderTemplate
{
    public partial class MaintenanceOrderTemplateSerializer : ProcessForceUdoBeanSerializer<Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate, API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate>
    {
        /// <summary>
        /// Appends to model.RouteTemplates instead of replacing it, so that list must be non-null
        /// and existing entries are kept. Running this twice on the same model would add every
        /// template again.
        /// </summary>
        protected override void AssignObjectProperties(Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate model, API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate udo)
        {
            // Every route template row is copied, including empty ones, because no IsRowFilled
            // filter is applied at this level.
            udo.RouteTemplates.ForEach(udoRouteTemplates =>
            {
                var routeTemplates = new RouteTemplate();
                // The object is added before its fields are set. Because the list holds the same
                // reference, the values assigned afterwards are still visible through the model.
                model.RouteTemplates.Add(routeTemplates);
                // This line number is the join key that the task, material and tool filters below
                // compare against their U_TemplateLineNo.
                routeTemplates.U_LineNum = udoRouteTemplates.U_LineNum;
                routeTemplates.U_Sequence = udoRouteTemplates.U_Sequence;
                routeTemplates.U_TemplateCode = udoRouteTemplates.U_TemplateCode;
                routeTemplates.U_JobScope = udoRouteTemplates.U_JobScope;
                routeTemplates.U_MOType = udoRouteTemplates.U_MOType;
                routeTemplates.U_MICode = udoRouteTemplates.U_MICode;
                routeTemplates.U_MIName = udoRouteTemplates.U_MIName;
                routeTemplates.U_ProblemCode = udoRouteTemplates.U_ProblemCode;
                routeTemplates.U_MIClassCode = udoRouteTemplates.U_MIClassCode;
                routeTemplates.U_MICategoryCode = udoRouteTemplates.U_MICategoryCode;
                routeTemplates.U_MOClassCode = udoRouteTemplates.U_MOClassCode;
                routeTemplates.U_MOCategoryCode = udoRouteTemplates.U_MOCategoryCode;
                routeTemplates.U_Description = udoRouteTemplates.U_Description;
                routeTemplates.U_MIExclude = udoRouteTemplates.U_MIExclude;
                routeTemplates.U_Dependent = udoRouteTemplates.U_Dependent;
                routeTemplates.U_HasAdvRelation = udoRouteTemplates.U_HasAdvRelation;
                routeTemplates.U_AdvRelationType = udoRouteTemplates.U_AdvRelationType;
                routeTemplates.U_Duration = udoRouteTemplates.U_Duration;
                routeTemplates.U_HoursPerDay = udoRouteTemplates.U_HoursPerDay;
                routeTemplates.U_MOPriority = udoRouteTemplates.U_MOPriority;
                routeTemplates.U_ParentMO = udoRouteTemplates.U_ParentMO;
                // Runs after the fixed fields, so any user-defined field with the same name as a
                // fixed one would be the last value written.
                UDFsToModel(udoRouteTemplates, routeTemplates);

                // A fresh list for each template, so child rows from an earlier template never
                // leak into this one.
                routeTemplates.RouteTasks = new List<RouteTask>();
                // Scans the whole task table once per template. For example, with templates
                // numbered 1 and 2, a task with U_TemplateLineNo 2 goes only under template 2, and
                // a task with U_TemplateLineNo 5 is not copied anywhere. ToList is needed because
                // List.ForEach is not defined on the filtered sequence.
                udo.RouteTasks.Where(udoRouteTasks => udoRouteTemplates.U_LineNum == udoRouteTasks.U_TemplateLineNo && udoRouteTasks.IsRowFilled()).ToList().ForEach(udoRouteTasks =>
                {
                    var routeTasks = new RouteTask();
                    routeTemplates.RouteTasks.Add(routeTasks);
                    // The task's own line number is the key the checklist filter below matches
                    // against U_RouteTaskLineNum.
                    routeTasks.U_LineNum = udoRouteTasks.U_LineNum;
                    routeTasks.U_Sequence = udoRouteTasks.U_Sequence;
                    routeTasks.U_TaskCode = udoRouteTasks.U_TaskCode;
                    routeTasks.U_TaskName = udoRouteTasks.U_TaskName;
                    routeTasks.U_Trade = udoRouteTasks.U_Trade;
                    routeTasks.U_EstimatedDuration = udoRouteTasks.U_EstimatedDuration;
                    routeTasks.U_PeopleRequired = udoRouteTasks.U_PeopleRequired;
                    // Copies the task's user-defined fields before its checklists are built.
                    UDFsToModel(udoRouteTasks, routeTasks);
                    routeTasks.RouteChecklists = new List<RouteChecklist>();
                    // Matching uses only the task line number, not the template. A checklist row
                    // is therefore copied under every task, in any template, whose U_LineNum
                    // equals its U_RouteTaskLineNum. A checklist row with no such task is dropped.
                    udo.RouteChecklists.Where(udoRouteChecklists => udoRouteTasks.U_LineNum == udoRouteChecklists.U_RouteTaskLineNum && udoRouteChecklists.IsRowFilled()).ToList().ForEach(udoRouteChecklists =>
                    {
                        var RouteChecklists = new RouteChecklist();
                        // As with the other children, the model object is added first and filled
                        // afterwards through the same reference.
                        routeTasks.RouteChecklists.Add(RouteChecklists);
                        RouteChecklists.U_Sequence = udoRouteChecklists.U_Sequence;
                        RouteChecklists.U_CheckCode = udoRouteChecklists.U_CheckCode;
                        RouteChecklists.U_CheckScope = udoRouteChecklists.U_CheckScope;
                        RouteChecklists.U_Type = udoRouteChecklists.U_Type;
                        RouteChecklists.U_RequiredEntry = udoRouteChecklists.U_RequiredEntry;
                        RouteChecklists.U_Done = udoRouteChecklists.U_Done;
                        RouteChecklists.U_MeterType = udoRouteChecklists.U_MeterType;
                        RouteChecklists.U_Aspect = udoRouteChecklists.U_Aspect;
                        RouteChecklists.U_AspectDescription = udoRouteChecklists.U_AspectDescription;
                        RouteChecklists.U_PointType = udoRouteChecklists.U_PointType;
                        RouteChecklists.U_PointTypeDescription = udoRouteChecklists.U_PointTypeDescription;
                        RouteChecklists.U_Findings = udoRouteChecklists.U_Findings;
                        RouteChecklists.U_MICode = udoRouteChecklists.U_MICode;
                        RouteChecklists.U_FollowUp = udoRouteChecklists.U_FollowUp;
                        RouteChecklists.U_SourceFollowUp = udoRouteChecklists.U_SourceFollowUp;
                        RouteChecklists.U_MemoFollowUp = udoRouteChecklists.U_MemoFollowUp;
                        RouteChecklists.U_Remarks = udoRouteChecklists.U_Remarks;
                        RouteChecklists.U_TemplateMO = udoRouteChecklists.U_TemplateMO;
                        RouteChecklists.U_MainOrderStatus = udoRouteChecklists.U_MainOrderStatus;
                        RouteChecklists.U_MainOrderPriority = udoRouteChecklists.U_MainOrderPriority;
                        RouteChecklists.U_LineNum = udoRouteChecklists.U_LineNum;
                        // Copies the checklist's user-defined fields after its fixed fields.
                        UDFsToModel(udoRouteChecklists, RouteChecklists);
                    });
                });

                // Materials hang directly off the template, not off a task, so they are linked by
                // U_TemplateLineNo alone.
                routeTemplates.RouteMaterials = new List<RouteMaterial>();
                // Empty material rows are filtered out, and rows whose U_TemplateLineNo matches no
                // template are never copied.
                udo.RouteMaterials.Where(udoRouteMaterials => udoRouteTemplates.U_LineNum == udoRouteMaterials.U_TemplateLineNo && udoRouteMaterials.IsRowFilled()).ToList().ForEach(udoRouteMaterials =>
                {
                    var RouteMaterials = new RouteMaterial();
                    routeTemplates.RouteMaterials.Add(RouteMaterials);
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
                    // Quantity, hours and total hours are copied as stored. No total is recomputed
                    // here, so U_TotalHours keeps the UDO's value even if it disagrees with
                    // U_Hours.
                    RouteMaterials.U_Quantity = udoRouteMaterials.U_Quantity;
                    RouteMaterials.U_UoM = udoRouteMaterials.U_UoM;
                    RouteMaterials.U_WhsCode = udoRouteMaterials.U_WhsCode;
                    RouteMaterials.U_IssueType = udoRouteMaterials.U_IssueType;
                    RouteMaterials.U_Hours = udoRouteMaterials.U_Hours;
                    RouteMaterials.U_TotalHours = udoRouteMaterials.U_TotalHours;
                    RouteMaterials.U_Safety = udoRouteMaterials.U_Safety;
                    RouteMaterials.U_LineNum = udoRouteMaterials.U_LineNum;
                    // Copies the material's user-defined fields after its fixed fields.
                    UDFsToModel(udoRouteMaterials, RouteMaterials);
                });

                // Tools follow the same per-template pattern as materials, each in a fresh list.
                routeTemplates.RouteTools = new List<RouteTool>();
                // As with materials, the tool table is scanned once per template. Only filled rows
                // whose U_TemplateLineNo equals this template's U_LineNum are kept.
                udo.RouteTools.Where(udoRouteTools => udoRouteTemplates.U_LineNum == udoRouteTools.U_TemplateLineNo && udoRouteTools.IsRowFilled()).ToList().ForEach(udoRouteTools =>
                {
                    var RouteTools = new RouteTool();
                    routeTemplates.RouteTools.Add(RouteTools);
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
                    RouteTools.U_Safety = udoRouteTools.U_Safety;
                    RouteTools.U_LineNum = udoRouteTools.U_LineNum;
                    // Copies each tool's user-defined fields last, completing the copy for this
                    // template before the outer loop moves on to the next route template row.
                    UDFsToModel(udoRouteTools, RouteTools);
                });
            });
        }
    }
}
