/*
 * Converts one route-template row of a maintenance order template between the API's UDO child
 * beans and the plugin's model classes, along with the task, checklist, material and tool rows
 * that belong to it. Those rows are not nested in the UDO. Each sits in a flat collection on the
 * parent document and points to its owner by a line number: U_TemplateLineNo for the template row,
 * U_RouteTaskLineNum for the task row. So every method first reaches the parent through
 * IAdvancedUDOChildBean.Parent and then filters those flat collections. ToModel builds a model
 * tree from them. Update patches existing rows matched by U_LineNum, deletes rows the model no
 * longer lists, and appends rows whose U_LineNum is 0. FillNew appends every model row as new, and
 * can clear the old rows first.
 */
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrderTemplate
{
    /// <summary>
    /// Serializer for the RouteTemplate model against the IRouteTemplate bean, built on the generic
    /// ProcessForceUdoChildBeanSerializer base. It has no fields of its own. ToModel, Update and
    /// FillNew each work on one template row plus the rows linked to it, and all three call the
    /// inherited UDFsToModel or UDFsToUdo helper once per bean they touch.
    /// </summary>
    public class RouteTemplateSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.MaintenanceOrderTemplate.RouteTemplate, API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTemplate>
    {
        /// <summary>
        /// Reads the template row and gathers its linked rows into lists on the model. Only rows
        /// that pass IsRowFilled are taken, so a blank trailing row never turns into an empty model
        /// entry. Each list is created even when nothing matches, so callers get an empty list
        /// rather than null.
        /// </summary>
        public override Models.Models.MaintenanceOrderTemplate.RouteTemplate ToModel(API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTemplate udoChild)
        {
            // The child bean only exposes its own fields, so the parent document is needed to
            // reach the sibling collections. If udoChild is not an IAdvancedUDOChildBean, or its
            // parent is not an IMaintenanceOrderTemplate, the "as" casts yield null and the first
            // use of udo.RouteTasks throws a NullReferenceException.
            API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate udo = (udoChild as API.Core.IAdvancedUDOChildBean).Parent as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate;
            var model = new Models.Models.MaintenanceOrderTemplate.RouteTemplate();
            model.U_LineNum = udoChild.U_LineNum;
            model.U_Sequence = udoChild.U_Sequence;
            model.U_TemplateCode = udoChild.U_TemplateCode;
            model.U_JobScope = udoChild.U_JobScope;
            // An explicit cast between enum types converts by underlying numeric value, so the API
            // and model enums must keep matching member values. As a nullable cast it turns a null
            // source into null rather than a default member.
            model.U_MOType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderType?)(udoChild.U_MOType);
            // U_MIName, U_ProblemCode, the class and category codes, U_Description,
            // U_HasAdvRelation and U_AdvRelationType are read here, but neither Update nor FillNew
            // writes them back to the bean.
            model.U_MICode = udoChild.U_MICode;
            model.U_MIName = udoChild.U_MIName;
            model.U_ProblemCode = udoChild.U_ProblemCode;
            model.U_MIClassCode = udoChild.U_MIClassCode;
            model.U_MICategoryCode = udoChild.U_MICategoryCode;
            model.U_MOClassCode = udoChild.U_MOClassCode;
            model.U_MOCategoryCode = udoChild.U_MOCategoryCode;
            model.U_Description = udoChild.U_Description;
            model.U_MIExclude = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_MIExclude);
            model.U_Dependent = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Dependent);
            // Cast to the non-nullable YesNoType, unlike the nullable Yes/No casts just above it,
            // so this model field always holds a member value.
            model.U_HasAdvRelation = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoChild.U_HasAdvRelation);
            model.U_AdvRelationType = udoChild.U_AdvRelationType;
            model.U_Duration = udoChild.U_Duration;
            model.U_HoursPerDay = udoChild.U_HoursPerDay;
            model.U_MOPriority = udoChild.U_MOPriority;
            model.U_ParentMO = udoChild.U_ParentMO;
            // Passes the bean and its model to the inherited helper. The same call repeats at
            // every level below, each time with the row's own model object.
            UDFsToModel(udoChild, model);
            model.RouteTasks = new System.Collections.Generic.List<Models.Models.MaintenanceOrderTemplate.RouteTask>();
            // Picks the task rows whose U_TemplateLineNo equals this template row's U_LineNum and
            // that are filled. For example, if this row's U_LineNum is 2 and the task rows carry
            // U_TemplateLineNo 1, 2, 2 with the last one blank, only the middle row is mapped.
            // ToList is needed because ForEach is a List method.
            udo.RouteTasks.Where((udoRouteTasks) => udoChild.U_LineNum == udoRouteTasks.U_TemplateLineNo && (udoRouteTasks as API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach((udoRouteTasks) =>
            {
                var routeTasks = new Models.Models.MaintenanceOrderTemplate.RouteTask();
                // The new task model is added before its fields are set. That is harmless because
                // the list holds a reference to the same object that the lines below fill in.
                model.RouteTasks.Add(routeTasks);
                routeTasks.U_LineNum = udoRouteTasks.U_LineNum;
                routeTasks.U_Sequence = udoRouteTasks.U_Sequence;
                routeTasks.U_TaskCode = udoRouteTasks.U_TaskCode;
                routeTasks.U_TaskName = udoRouteTasks.U_TaskName;
                routeTasks.U_Trade = udoRouteTasks.U_Trade;
                routeTasks.U_EstimatedDuration = udoRouteTasks.U_EstimatedDuration;
                routeTasks.U_PeopleRequired = udoRouteTasks.U_PeopleRequired;
                UDFsToModel(udoRouteTasks, routeTasks);
                routeTasks.RouteChecklists = new System.Collections.Generic.List<Models.Models.MaintenanceOrderTemplate.RouteChecklist>();
                udo.RouteChecklists.Where((udoRouteChecklists) => udoRouteTasks.U_LineNum == udoRouteChecklists.U_RouteTaskLineNum && (udoRouteChecklists as API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach((udoRouteChecklists) =>
                {
                    var routeChecklists = new Models.Models.MaintenanceOrderTemplate.RouteChecklist();
                    routeTasks.RouteChecklists.Add(routeChecklists);
                    // U_AspectDescription and U_PointTypeDescription are read below, but the write
                    // paths never set them.
                    routeChecklists.U_Sequence = udoRouteChecklists.U_Sequence;
                    routeChecklists.U_CheckCode = udoRouteChecklists.U_CheckCode;
                    routeChecklists.U_CheckScope = udoRouteChecklists.U_CheckScope;
                    // U_Type and U_Done are cast to non-nullable enums, while U_RequiredEntry,
                    // U_FollowUp, U_SourceFollowUp and U_MainOrderStatus keep nullable targets.
                    routeChecklists.U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CheckpointType)(udoRouteChecklists.U_Type);
                    routeChecklists.U_RequiredEntry = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRouteChecklists.U_RequiredEntry);
                    routeChecklists.U_Done = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoRouteChecklists.U_Done);
                    routeChecklists.U_MeterType = udoRouteChecklists.U_MeterType;
                    routeChecklists.U_Aspect = udoRouteChecklists.U_Aspect;
                    routeChecklists.U_AspectDescription = udoRouteChecklists.U_AspectDescription;
                    routeChecklists.U_PointType = udoRouteChecklists.U_PointType;
                    routeChecklists.U_PointTypeDescription = udoRouteChecklists.U_PointTypeDescription;
                    routeChecklists.U_Findings = udoRouteChecklists.U_Findings;
                    routeChecklists.U_MICode = udoRouteChecklists.U_MICode;
                    routeChecklists.U_FollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRouteChecklists.U_FollowUp);
                    routeChecklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FollowUpSource?)(udoRouteChecklists.U_SourceFollowUp);
                    routeChecklists.U_MemoFollowUp = udoRouteChecklists.U_MemoFollowUp;
                    routeChecklists.U_Remarks = udoRouteChecklists.U_Remarks;
                    routeChecklists.U_TemplateMO = udoRouteChecklists.U_TemplateMO;
                    routeChecklists.U_MainOrderStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udoRouteChecklists.U_MainOrderStatus);
                    routeChecklists.U_MainOrderPriority = udoRouteChecklists.U_MainOrderPriority;
                    routeChecklists.U_LineNum = udoRouteChecklists.U_LineNum;
                    UDFsToModel(udoRouteChecklists, routeChecklists);
                });
            });
            // Materials hang directly off the template row through U_TemplateLineNo, the same way
            // as tasks. They are collected after all tasks and checklists have been mapped.
            model.RouteMaterials = new System.Collections.Generic.List<Models.Models.MaintenanceOrderTemplate.RouteMaterial>();
            udo.RouteMaterials.Where((udoRouteMaterials) => udoChild.U_LineNum == udoRouteMaterials.U_TemplateLineNo && (udoRouteMaterials as API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach((udoRouteMaterials) =>
            {
                var routeMaterials = new Models.Models.MaintenanceOrderTemplate.RouteMaterial();
                model.RouteMaterials.Add(routeMaterials);
                routeMaterials.U_MaterialListCode = udoRouteMaterials.U_MaterialListCode;
                routeMaterials.U_MaterialListDesc = udoRouteMaterials.U_MaterialListDesc;
                routeMaterials.U_MaterialListClass = udoRouteMaterials.U_MaterialListClass;
                routeMaterials.U_ItemCode = udoRouteMaterials.U_ItemCode;
                // U_ItemName, U_MIName, U_SerialNo and U_UoM are mapped here, but Update and
                // FillNew never copy them back to the material bean.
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
                routeMaterials.U_Safety = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRouteMaterials.U_Safety);
                routeMaterials.U_LineNum = udoRouteMaterials.U_LineNum;
                UDFsToModel(udoRouteMaterials, routeMaterials);
            });
            // Tools are selected by the same U_TemplateLineNo and IsRowFilled test as materials.
            // Like materials, they carry U_ItemName, U_MIName, U_SerialNo and U_UoM, which the
            // write paths do not set.
            model.RouteTools = new System.Collections.Generic.List<Models.Models.MaintenanceOrderTemplate.RouteTool>();
            udo.RouteTools.Where((udoRouteTools) => udoChild.U_LineNum == udoRouteTools.U_TemplateLineNo && (udoRouteTools as API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach((udoRouteTools) =>
            {
                var routeTools = new Models.Models.MaintenanceOrderTemplate.RouteTool();
                model.RouteTools.Add(routeTools);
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
                routeTools.U_Safety = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRouteTools.U_Safety);
                routeTools.U_LineNum = udoRouteTools.U_LineNum;
                UDFsToModel(udoRouteTools, routeTools);
            });
            // The model is complete once all four lists are filled. Nothing on the beans has been
            // changed by the reads.
            return model;
        }

        /// <summary>
        /// Patches an existing template row and makes its linked rows match the model. A null
        /// scalar on the model leaves the bean value as it is. Each linked collection is reconciled
        /// in three steps: delete the rows of this template line that the model no longer lists or
        /// that are blank, update the rows the model names by U_LineNum, and append rows the model
        /// sends with U_LineNum 0. The same bean passed in is returned.
        /// </summary>
        public override API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTemplate Update(API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTemplate udoChild, Models.Models.MaintenanceOrderTemplate.RouteTemplate model)
        {
            // The parent is needed because deleting and adding linked rows are done on the
            // document's collections, not on the template row.
            API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate udo = (udoChild as API.Core.IAdvancedUDOChildBean).Parent as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate;
            // Each field is written only when the model value is non-null. A model with only
            // U_Sequence = 3 therefore changes the sequence and nothing else. U_LineNum itself is
            // never written, because it identifies the row.
            if (model.U_Sequence != null)
            {
                udoChild.U_Sequence = model.U_Sequence.Value;
            }
            if (model.U_TemplateCode != null)
            {
                udoChild.U_TemplateCode = model.U_TemplateCode;
            }
            if (model.U_JobScope != null)
            {
                udoChild.U_JobScope = model.U_JobScope;
            }
            // Converts in the reverse direction from ToModel, again by underlying numeric value.
            // Unwrapping with .Value is safe because of the null check just above.
            if (model.U_MOType != null)
            {
                udoChild.U_MOType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderType)(model.U_MOType.Value);
            }
            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }
            if (model.U_MIExclude != null)
            {
                udoChild.U_MIExclude = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MIExclude.Value);
            }
            if (model.U_Dependent != null)
            {
                udoChild.U_Dependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Dependent.Value);
            }
            if (model.U_Duration != null)
            {
                udoChild.U_Duration = model.U_Duration.Value;
            }
            if (model.U_HoursPerDay != null)
            {
                udoChild.U_HoursPerDay = model.U_HoursPerDay.Value;
            }
            if (model.U_MOPriority != null)
            {
                udoChild.U_MOPriority = model.U_MOPriority;
            }
            if (model.U_ParentMO != null)
            {
                udoChild.U_ParentMO = model.U_ParentMO;
            }
            // The template row's user fields are written before any linked collection is touched.
            // The true argument is passed the same way at every level.
            UDFsToUdo(udoChild, model, true);
            // A null list becomes an empty one. As a result, the delete step below treats every
            // existing task of this template line as no longer listed and removes them all, so
            // omitting RouteTasks clears the tasks rather than leaving them alone.
            if (model.RouteTasks == null)
            {
                model.RouteTasks = new System.Collections.Generic.List<Models.Models.MaintenanceOrderTemplate.RouteTask>();
            }
            // Childs covers the task rows of the whole document, across all template lines. It is
            // used both to find rows to delete and to look up rows by U_LineNum.
            var routeTasksMasterBean = (udo.RouteTasks as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Collects the positions of task rows that belong to this template line and either
            // have no model task with the same U_LineNum or fail IsRowFilled. They are deleted
            // from the highest position down, so removing one row cannot shift a position still
            // waiting to be removed. For example, positions 1, 3 and 4 are deleted in the order 4,
            // 3, 1.
            routeTasksMasterBean.Where((childBean) => (childBean as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTask).U_TemplateLineNo == udoChild.U_LineNum && (!model.RouteTasks.Any((routeTasks) => (childBean as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTask).U_LineNum == routeTasks.U_LineNum) || !(childBean as API.Core.IAdvancedUDOChildBean).IsRowFilled())).Select((i) => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i).ToList().ForEach((i) =>
            {
                ((API.Core.IUDOChildBean)udo.RouteTasks).DelRowAtPos(i);
            });
            // Runs after the deletions, so any rows appended here are never caught by the delete
            // filter above.
            model.RouteTasks.ForEach((routeTasks) =>
            {
                API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTask routeTasksItem = null;
                // U_LineNum 0 marks a task that has no row yet. The cursor moves to the last row,
                // index Count - 1. If that row already holds data, a new row is added and
                // selected; if it is blank, it is reused. With Count 3, row 2 is checked, and if
                // it is filled, Count becomes 4 and row 3 is selected.
                if (routeTasks.U_LineNum == 0)
                {
                    ((API.Core.IUDOChildBean)udo.RouteTasks).SetCurrentLine(((API.Core.IUDOChildBean)udo.RouteTasks).Count - 1);
                    // Reusing a blank last row avoids leaving an empty row between two filled
                    // ones.
                    if ((udo.RouteTasks as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        ((API.Core.IUDOChildBean)udo.RouteTasks).Add();
                        ((API.Core.IUDOChildBean)udo.RouteTasks).SetCurrentLine(((API.Core.IUDOChildBean)udo.RouteTasks).Count - 1);
                    }
                    // The collection accessor works on the row just selected, so the assignments
                    // below land on the new or reused row.
                    routeTasksItem = udo.RouteTasks;
                }
                else
                {
                    // Finds the existing row by U_LineNum among all task rows of the document, not
                    // only this template line's. The U_TemplateLineNo assignment below then ties
                    // the match to this template row.
                    routeTasksItem = routeTasksMasterBean.FirstOrDefault((childBean) => (childBean as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTask).U_LineNum == routeTasks.U_LineNum) as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTask;
                    if (routeTasksItem == null)
                    {
                        // A non-zero U_LineNum with no matching row stops the whole update with
                        // NotFoundException. That exception carries the field path and the
                        // requested number, and any changes made before it stay on the beans.
                        throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTask.U_LineNum", string.Format("{0}", routeTasks.U_LineNum));
                    }
                }
                // Setting the link on every pass is what makes a newly added row belong to this
                // template row. On an existing row it simply restates the link.
                routeTasksItem.U_TemplateLineNo = udoChild.U_LineNum;
                // Same null-means-unchanged rule as the template row. Every task field that
                // ToModel reads, apart from U_LineNum, can be written here.
                if (routeTasks.U_Sequence != null)
                {
                    routeTasksItem.U_Sequence = routeTasks.U_Sequence.Value;
                }
                if (routeTasks.U_TaskCode != null)
                {
                    routeTasksItem.U_TaskCode = routeTasks.U_TaskCode;
                }
                if (routeTasks.U_TaskName != null)
                {
                    routeTasksItem.U_TaskName = routeTasks.U_TaskName;
                }
                if (routeTasks.U_Trade != null)
                {
                    routeTasksItem.U_Trade = routeTasks.U_Trade;
                }
                if (routeTasks.U_EstimatedDuration != null)
                {
                    routeTasksItem.U_EstimatedDuration = routeTasks.U_EstimatedDuration.Value;
                }
                if (routeTasks.U_PeopleRequired != null)
                {
                    routeTasksItem.U_PeopleRequired = routeTasks.U_PeopleRequired.Value;
                }
                // User fields are written once the task row is fully positioned, whether it was
                // found by line number or just appended.
                UDFsToUdo(routeTasksItem, routeTasks, true);
                // As with tasks, a null checklist list becomes empty. The delete step below then
                // removes every existing checklist of this task.
                if (routeTasks.RouteChecklists == null)
                {
                    routeTasks.RouteChecklists = new System.Collections.Generic.List<Models.Models.MaintenanceOrderTemplate.RouteChecklist>();
                }
                // Holds the checklist rows of the whole document. Filtering by task happens in
                // each query below.
                var routeChecklistsMasterBean = (udo.RouteChecklists as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
                // Same delete rule as for tasks, keyed on the task row's U_LineNum through
                // U_RouteTaskLineNum. Checklists of this task that the model does not list, or
                // that are blank, are removed from the highest position down.
                routeChecklistsMasterBean.Where((childBean) => (childBean as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteChecklist).U_RouteTaskLineNum == (routeTasksItem as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTask).U_LineNum && (!routeTasks.RouteChecklists.Any((routeChecklists) => (childBean as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteChecklist).U_LineNum == routeChecklists.U_LineNum) || !(childBean as API.Core.IAdvancedUDOChildBean).IsRowFilled())).Select((i) => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i).ToList().ForEach((i) =>
                {
                    ((API.Core.IUDOChildBean)udo.RouteChecklists).DelRowAtPos(i);
                });
                // Runs inside the task loop, so each task's checklists are reconciled right after
                // that task row is written.
                routeTasks.RouteChecklists.ForEach((routeChecklists) =>
                {
                    API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteChecklist routeChecklistsItem = null;
                    // U_LineNum 0 appends a checklist row with the same last-row reuse rule used
                    // for tasks.
                    if (routeChecklists.U_LineNum == 0)
                    {
                        ((API.Core.IUDOChildBean)udo.RouteChecklists).SetCurrentLine(((API.Core.IUDOChildBean)udo.RouteChecklists).Count - 1);
                        if ((udo.RouteChecklists as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                        {
                            ((API.Core.IUDOChildBean)udo.RouteChecklists).Add();
                            ((API.Core.IUDOChildBean)udo.RouteChecklists).SetCurrentLine(((API.Core.IUDOChildBean)udo.RouteChecklists).Count - 1);
                        }
                        // Like the task case, the accessor now points at the checklist row just
                        // selected.
                        routeChecklistsItem = udo.RouteChecklists;
                    }
                    else
                    {
                        // The lookup spans all checklist rows of the document, and a missing
                        // number throws NotFoundException just as for tasks.
                        routeChecklistsItem = routeChecklistsMasterBean.FirstOrDefault((childBean) => (childBean as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteChecklist).U_LineNum == routeChecklists.U_LineNum) as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteChecklist;
                        if (routeChecklistsItem == null)
                        {
                            throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteChecklist.U_LineNum", string.Format("{0}", routeChecklists.U_LineNum));
                        }
                    }
                    // Links the checklist to its task row's U_LineNum, taken from the bean rather
                    // than the model. This keeps the link correct for a task that was just
                    // appended.
                    routeChecklistsItem.U_RouteTaskLineNum = routeTasksItem.U_LineNum;
                    if (routeChecklists.U_Sequence != null)
                    {
                        routeChecklistsItem.U_Sequence = routeChecklists.U_Sequence.Value;
                    }
                    if (routeChecklists.U_CheckCode != null)
                    {
                        routeChecklistsItem.U_CheckCode = routeChecklists.U_CheckCode;
                    }
                    if (routeChecklists.U_CheckScope != null)
                    {
                        routeChecklistsItem.U_CheckScope = routeChecklists.U_CheckScope;
                    }
                    // Yes/No values are converted to the API enum by numeric value. U_Type and
                    // U_Done, which ToModel reads, are never written on this path.
                    if (routeChecklists.U_RequiredEntry != null)
                    {
                        routeChecklistsItem.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_RequiredEntry.Value);
                    }
                    if (routeChecklists.U_MeterType != null)
                    {
                        routeChecklistsItem.U_MeterType = routeChecklists.U_MeterType;
                    }
                    if (routeChecklists.U_Aspect != null)
                    {
                        routeChecklistsItem.U_Aspect = routeChecklists.U_Aspect;
                    }
                    if (routeChecklists.U_PointType != null)
                    {
                        routeChecklistsItem.U_PointType = routeChecklists.U_PointType;
                    }
                    if (routeChecklists.U_Findings != null)
                    {
                        routeChecklistsItem.U_Findings = routeChecklists.U_Findings;
                    }
                    if (routeChecklists.U_MICode != null)
                    {
                        routeChecklistsItem.U_MICode = routeChecklists.U_MICode;
                    }
                    if (routeChecklists.U_FollowUp != null)
                    {
                        routeChecklistsItem.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_FollowUp.Value);
                    }
                    if (routeChecklists.U_SourceFollowUp != null)
                    {
                        routeChecklistsItem.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(routeChecklists.U_SourceFollowUp.Value);
                    }
                    if (routeChecklists.U_MemoFollowUp != null)
                    {
                        routeChecklistsItem.U_MemoFollowUp = routeChecklists.U_MemoFollowUp;
                    }
                    if (routeChecklists.U_Remarks != null)
                    {
                        routeChecklistsItem.U_Remarks = routeChecklists.U_Remarks;
                    }
                    if (routeChecklists.U_TemplateMO != null)
                    {
                        routeChecklistsItem.U_TemplateMO = routeChecklists.U_TemplateMO;
                    }
                    if (routeChecklists.U_MainOrderStatus != null)
                    {
                        routeChecklistsItem.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(routeChecklists.U_MainOrderStatus.Value);
                    }
                    if (routeChecklists.U_MainOrderPriority != null)
                    {
                        routeChecklistsItem.U_MainOrderPriority = routeChecklists.U_MainOrderPriority;
                    }
                    // User fields of the checklist are written last, after its link and patched
                    // fields.
                    UDFsToUdo(routeChecklistsItem, routeChecklists, true);
                });
            });
            // Materials are reconciled only after every task and checklist is done. A null list
            // again removes all of this template line's material rows.
            if (model.RouteMaterials == null)
            {
                model.RouteMaterials = new System.Collections.Generic.List<Models.Models.MaintenanceOrderTemplate.RouteMaterial>();
            }
            // Holds the material rows of the whole document. Each query filters it by this row's
            // U_LineNum.
            var routeMaterialsMasterBean = (udo.RouteMaterials as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Deletes this template line's materials that are unlisted or blank, highest position
            // first, exactly as for tasks.
            routeMaterialsMasterBean.Where((childBean) => (childBean as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteMaterial).U_TemplateLineNo == udoChild.U_LineNum && (!model.RouteMaterials.Any((routeMaterials) => (childBean as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteMaterial).U_LineNum == routeMaterials.U_LineNum) || !(childBean as API.Core.IAdvancedUDOChildBean).IsRowFilled())).Select((i) => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i).ToList().ForEach((i) =>
            {
                ((API.Core.IUDOChildBean)udo.RouteMaterials).DelRowAtPos(i);
            });
            // Each model material either updates the row with the same U_LineNum or, when
            // U_LineNum is 0, fills a new or reused last row.
            model.RouteMaterials.ForEach((routeMaterials) =>
            {
                API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteMaterial routeMaterialsItem = null;
                // The same add-or-reuse rule as tasks: a filled last row gets a new row after it,
                // and a blank one is overwritten.
                if (routeMaterials.U_LineNum == 0)
                {
                    ((API.Core.IUDOChildBean)udo.RouteMaterials).SetCurrentLine(((API.Core.IUDOChildBean)udo.RouteMaterials).Count - 1);
                    if ((udo.RouteMaterials as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        ((API.Core.IUDOChildBean)udo.RouteMaterials).Add();
                        ((API.Core.IUDOChildBean)udo.RouteMaterials).SetCurrentLine(((API.Core.IUDOChildBean)udo.RouteMaterials).Count - 1);
                    }
                    routeMaterialsItem = udo.RouteMaterials;
                }
                else
                {
                    // Searches all material rows of the document by U_LineNum. A miss throws
                    // NotFoundException.
                    routeMaterialsItem = routeMaterialsMasterBean.FirstOrDefault((childBean) => (childBean as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteMaterial).U_LineNum == routeMaterials.U_LineNum) as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteMaterial;
                    if (routeMaterialsItem == null)
                    {
                        throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteMaterial.U_LineNum", string.Format("{0}", routeMaterials.U_LineNum));
                    }
                }
                // Ties the material to this template row, which is what makes a newly added
                // material row belong to it.
                routeMaterialsItem.U_TemplateLineNo = udoChild.U_LineNum;
                // Patch semantics apply here too. U_ItemName, U_MIName, U_SerialNo and U_UoM are
                // not among the written fields.
                if (routeMaterials.U_MaterialListCode != null)
                {
                    routeMaterialsItem.U_MaterialListCode = routeMaterials.U_MaterialListCode;
                }
                if (routeMaterials.U_MaterialListDesc != null)
                {
                    routeMaterialsItem.U_MaterialListDesc = routeMaterials.U_MaterialListDesc;
                }
                if (routeMaterials.U_MaterialListClass != null)
                {
                    routeMaterialsItem.U_MaterialListClass = routeMaterials.U_MaterialListClass;
                }
                if (routeMaterials.U_ItemCode != null)
                {
                    routeMaterialsItem.U_ItemCode = routeMaterials.U_ItemCode;
                }
                if (routeMaterials.U_RevisionCode != null)
                {
                    routeMaterialsItem.U_RevisionCode = routeMaterials.U_RevisionCode;
                }
                if (routeMaterials.U_MICode != null)
                {
                    routeMaterialsItem.U_MICode = routeMaterials.U_MICode;
                }
                if (routeMaterials.U_EquipmentCard != null)
                {
                    routeMaterialsItem.U_EquipmentCard = routeMaterials.U_EquipmentCard;
                }
                if (routeMaterials.U_Quantity != null)
                {
                    routeMaterialsItem.U_Quantity = routeMaterials.U_Quantity.Value;
                }
                if (routeMaterials.U_WhsCode != null)
                {
                    routeMaterialsItem.U_WhsCode = routeMaterials.U_WhsCode;
                }
                if (routeMaterials.U_IssueType != null)
                {
                    routeMaterialsItem.U_IssueType = routeMaterials.U_IssueType;
                }
                if (routeMaterials.U_Hours != null)
                {
                    routeMaterialsItem.U_Hours = routeMaterials.U_Hours.Value;
                }
                if (routeMaterials.U_TotalHours != null)
                {
                    routeMaterialsItem.U_TotalHours = routeMaterials.U_TotalHours.Value;
                }
                if (routeMaterials.U_Safety != null)
                {
                    routeMaterialsItem.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeMaterials.U_Safety.Value);
                }
                // User fields are copied last for each material.
                UDFsToUdo(routeMaterialsItem, routeMaterials, true);
            });
            // Tools follow materials with the same three-step reconciliation. A null list removes
            // all of this template line's tool rows.
            if (model.RouteTools == null)
            {
                model.RouteTools = new System.Collections.Generic.List<Models.Models.MaintenanceOrderTemplate.RouteTool>();
            }
            // Holds the tool rows of the whole document. Each query below filters it.
            var routeToolsMasterBean = (udo.RouteTools as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Removes this template line's tool rows that the model does not list or that are
            // blank, highest position first.
            routeToolsMasterBean.Where((childBean) => (childBean as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTool).U_TemplateLineNo == udoChild.U_LineNum && (!model.RouteTools.Any((routeTools) => (childBean as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTool).U_LineNum == routeTools.U_LineNum) || !(childBean as API.Core.IAdvancedUDOChildBean).IsRowFilled())).Select((i) => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i).ToList().ForEach((i) =>
            {
                ((API.Core.IUDOChildBean)udo.RouteTools).DelRowAtPos(i);
            });
            // Updates tools by U_LineNum, or appends them when U_LineNum is 0.
            model.RouteTools.ForEach((routeTools) =>
            {
                API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTool routeToolsItem = null;
                // Selects the last tool row and adds a fresh one only when that row already holds
                // data.
                if (routeTools.U_LineNum == 0)
                {
                    ((API.Core.IUDOChildBean)udo.RouteTools).SetCurrentLine(((API.Core.IUDOChildBean)udo.RouteTools).Count - 1);
                    if ((udo.RouteTools as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        ((API.Core.IUDOChildBean)udo.RouteTools).Add();
                        ((API.Core.IUDOChildBean)udo.RouteTools).SetCurrentLine(((API.Core.IUDOChildBean)udo.RouteTools).Count - 1);
                    }
                    routeToolsItem = udo.RouteTools;
                }
                else
                {
                    // Looks the tool up among all tool rows by U_LineNum. A miss throws
                    // NotFoundException.
                    routeToolsItem = routeToolsMasterBean.FirstOrDefault((childBean) => (childBean as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTool).U_LineNum == routeTools.U_LineNum) as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTool;
                    if (routeToolsItem == null)
                    {
                        throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTool.U_LineNum", string.Format("{0}", routeTools.U_LineNum));
                    }
                }
                // Links the tool to this template row, whether it was just appended or already
                // existed.
                routeToolsItem.U_TemplateLineNo = udoChild.U_LineNum;
                // Only non-null model values are written. Tool fields such as U_ItemName and
                // U_SerialNo stay as they are on the bean.
                if (routeTools.U_ItemCode != null)
                {
                    routeToolsItem.U_ItemCode = routeTools.U_ItemCode;
                }
                if (routeTools.U_RevisionCode != null)
                {
                    routeToolsItem.U_RevisionCode = routeTools.U_RevisionCode;
                }
                if (routeTools.U_MICode != null)
                {
                    routeToolsItem.U_MICode = routeTools.U_MICode;
                }
                if (routeTools.U_Description != null)
                {
                    routeToolsItem.U_Description = routeTools.U_Description;
                }
                if (routeTools.U_Quantity != null)
                {
                    routeToolsItem.U_Quantity = routeTools.U_Quantity.Value;
                }
                if (routeTools.U_WhsCode != null)
                {
                    routeToolsItem.U_WhsCode = routeTools.U_WhsCode;
                }
                if (routeTools.U_IssueType != null)
                {
                    routeToolsItem.U_IssueType = routeTools.U_IssueType;
                }
                if (routeTools.U_Hours != null)
                {
                    routeToolsItem.U_Hours = routeTools.U_Hours.Value;
                }
                if (routeTools.U_TotalHours != null)
                {
                    routeToolsItem.U_TotalHours = routeTools.U_TotalHours.Value;
                }
                if (routeTools.U_MO != null)
                {
                    routeToolsItem.U_MO = routeTools.U_MO;
                }
                if (routeTools.U_Duration != null)
                {
                    routeToolsItem.U_Duration = routeTools.U_Duration.Value;
                }
                if (routeTools.U_Safety != null)
                {
                    routeToolsItem.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTools.U_Safety.Value);
                }
                // User fields are copied last for each tool.
                UDFsToUdo(routeToolsItem, routeTools, true);
            });
            // The same bean passed in is returned. All changes were made in place on it and on its
            // parent's collections.
            return udoChild;
        }

        /// <summary>
        /// Fills a template row that is being created, together with its linked rows. Unlike
        /// Update, it never looks rows up by U_LineNum: every model task, checklist, material and
        /// tool is appended as a new row. WithDefauls decides whether rows already linked to this
        /// template line are cleared first or kept alongside the appended ones.
        /// </summary>
        public override API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTemplate FillNew(API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTemplate udoChild, Models.Models.MaintenanceOrderTemplate.RouteTemplate model)
        {
            // The parent is needed to reach the sibling collections, as in the other methods. A
            // failed cast makes udo null and breaks the first collection access.
            API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate udo = (udoChild as API.Core.IAdvancedUDOChildBean).Parent as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate;
            // The header fields follow the same null-means-unchanged rule as Update and write the
            // same set of fields.
            if (model.U_Sequence != null)
            {
                udoChild.U_Sequence = model.U_Sequence.Value;
            }
            if (model.U_TemplateCode != null)
            {
                udoChild.U_TemplateCode = model.U_TemplateCode;
            }
            if (model.U_JobScope != null)
            {
                udoChild.U_JobScope = model.U_JobScope;
            }
            if (model.U_MOType != null)
            {
                udoChild.U_MOType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderType)(model.U_MOType.Value);
            }
            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }
            if (model.U_MIExclude != null)
            {
                udoChild.U_MIExclude = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MIExclude.Value);
            }
            if (model.U_Dependent != null)
            {
                udoChild.U_Dependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Dependent.Value);
            }
            if (model.U_Duration != null)
            {
                udoChild.U_Duration = model.U_Duration.Value;
            }
            if (model.U_HoursPerDay != null)
            {
                udoChild.U_HoursPerDay = model.U_HoursPerDay.Value;
            }
            if (model.U_MOPriority != null)
            {
                udoChild.U_MOPriority = model.U_MOPriority;
            }
            if (model.U_ParentMO != null)
            {
                udoChild.U_ParentMO = model.U_ParentMO;
            }
            // User fields of the template row are written before any linked rows are appended.
            UDFsToUdo(udoChild, model, true);
            // A null list becomes empty, so no tasks are appended. Whether existing tasks survive
            // depends only on WithDefauls.
            if (model.RouteTasks == null)
            {
                model.RouteTasks = new System.Collections.Generic.List<Models.Models.MaintenanceOrderTemplate.RouteTask>();
            }
            // Holds the task rows of the whole document. It is used only for the optional clearing
            // step.
            var routeTasksMasterBean = (udo.RouteTasks as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls is nullable, and reading .Value on null throws
            // InvalidOperationException, so callers must set it. When it is false, every task row
            // already tied to this template line is deleted, filled or not. When it is true, those
            // rows stay and the model tasks are added after them.
            if (!model.WithDefauls.Value)
            {
                // Positions are deleted in descending order so earlier deletions do not move rows
                // still to be deleted.
                routeTasksMasterBean.Where((childBean) => (childBean as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTask).U_TemplateLineNo == udoChild.U_LineNum).Select((i) => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i).ToList().ForEach((i) =>
                {
                    ((API.Core.IUDOChildBean)udo.RouteTasks).DelRowAtPos(i);
                });
            }
            // Each model task becomes a new row. A U_LineNum on the model task is not used to find
            // a row on this path.
            model.RouteTasks.ForEach((routeTasks) =>
            {
                ((API.Core.IUDOChildBean)udo.RouteTasks).SetCurrentLine(((API.Core.IUDOChildBean)udo.RouteTasks).Count - 1);
                // Reuses a blank last row, or adds one when the last row holds data. With Count 2
                // and row 1 filled, Add makes Count 3 and row 2 is selected.
                if ((udo.RouteTasks as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((API.Core.IUDOChildBean)udo.RouteTasks).Add();
                    ((API.Core.IUDOChildBean)udo.RouteTasks).SetCurrentLine(((API.Core.IUDOChildBean)udo.RouteTasks).Count - 1);
                }
                // Writes go straight through udo.RouteTasks, which works on the row just selected.
                // No other row may be selected until this task's fields and checklists are done.
                udo.RouteTasks.U_TemplateLineNo = udoChild.U_LineNum;
                if (routeTasks.U_Sequence != null)
                {
                    udo.RouteTasks.U_Sequence = routeTasks.U_Sequence.Value;
                }
                if (routeTasks.U_TaskCode != null)
                {
                    udo.RouteTasks.U_TaskCode = routeTasks.U_TaskCode;
                }
                if (routeTasks.U_TaskName != null)
                {
                    udo.RouteTasks.U_TaskName = routeTasks.U_TaskName;
                }
                if (routeTasks.U_Trade != null)
                {
                    udo.RouteTasks.U_Trade = routeTasks.U_Trade;
                }
                if (routeTasks.U_EstimatedDuration != null)
                {
                    udo.RouteTasks.U_EstimatedDuration = routeTasks.U_EstimatedDuration.Value;
                }
                if (routeTasks.U_PeopleRequired != null)
                {
                    udo.RouteTasks.U_PeopleRequired = routeTasks.U_PeopleRequired.Value;
                }
                // User fields of the task are written while its row is still selected.
                UDFsToUdo(udo.RouteTasks, routeTasks, true);
                // A null checklist list is replaced so the loop below can run over an empty list.
                if (routeTasks.RouteChecklists == null)
                {
                    routeTasks.RouteChecklists = new System.Collections.Generic.List<Models.Models.MaintenanceOrderTemplate.RouteChecklist>();
                }
                // Holds the checklist rows of the whole document. It is used only when clearing
                // this task's checklists.
                var routeChecklistsMasterBean = (udo.RouteChecklists as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
                // Each task model carries its own WithDefauls, which must also be non-null. When
                // it is false, existing checklists linked to the selected task row are removed
                // before new ones are appended.
                if (!routeTasks.WithDefauls.Value)
                {
                    // Matches checklists by U_RouteTaskLineNum against the line number of the task
                    // row currently selected. This only works because the task row is still
                    // selected at this point.
                    routeChecklistsMasterBean.Where((childBean) => (childBean as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteChecklist).U_RouteTaskLineNum == (udo.RouteTasks as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTask).U_LineNum).Select((i) => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i).ToList().ForEach((i) =>
                    {
                        ((API.Core.IUDOChildBean)udo.RouteChecklists).DelRowAtPos(i);
                    });
                }
                // Nested inside the task loop on purpose: the task row stays selected, so each
                // checklist can read its line number. The next task's Add moves the selection
                // away.
                routeTasks.RouteChecklists.ForEach((routeChecklists) =>
                {
                    ((API.Core.IUDOChildBean)udo.RouteChecklists).SetCurrentLine(((API.Core.IUDOChildBean)udo.RouteChecklists).Count - 1);
                    // The same add-or-reuse rule on the checklist collection. Moving the checklist
                    // selection leaves the task selection unchanged.
                    if ((udo.RouteChecklists as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        ((API.Core.IUDOChildBean)udo.RouteChecklists).Add();
                        ((API.Core.IUDOChildBean)udo.RouteChecklists).SetCurrentLine(((API.Core.IUDOChildBean)udo.RouteChecklists).Count - 1);
                    }
                    // Reads the selected task row's U_LineNum to link the checklist. The link is
                    // made before any checklist field is filled.
                    udo.RouteChecklists.U_RouteTaskLineNum = udo.RouteTasks.U_LineNum;
                    // Checklist fields are written under the same null-means-unchanged rule as
                    // Update.
                    if (routeChecklists.U_Sequence != null)
                    {
                        udo.RouteChecklists.U_Sequence = routeChecklists.U_Sequence.Value;
                    }
                    if (routeChecklists.U_CheckCode != null)
                    {
                        udo.RouteChecklists.U_CheckCode = routeChecklists.U_CheckCode;
                    }
                    if (routeChecklists.U_CheckScope != null)
                    {
                        udo.RouteChecklists.U_CheckScope = routeChecklists.U_CheckScope;
                    }
                    if (routeChecklists.U_RequiredEntry != null)
                    {
                        udo.RouteChecklists.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_RequiredEntry.Value);
                    }
                    if (routeChecklists.U_MeterType != null)
                    {
                        udo.RouteChecklists.U_MeterType = routeChecklists.U_MeterType;
                    }
                    if (routeChecklists.U_Aspect != null)
                    {
                        udo.RouteChecklists.U_Aspect = routeChecklists.U_Aspect;
                    }
                    if (routeChecklists.U_PointType != null)
                    {
                        udo.RouteChecklists.U_PointType = routeChecklists.U_PointType;
                    }
                    if (routeChecklists.U_Findings != null)
                    {
                        udo.RouteChecklists.U_Findings = routeChecklists.U_Findings;
                    }
                    if (routeChecklists.U_MICode != null)
                    {
                        udo.RouteChecklists.U_MICode = routeChecklists.U_MICode;
                    }
                    if (routeChecklists.U_FollowUp != null)
                    {
                        udo.RouteChecklists.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_FollowUp.Value);
                    }
                    if (routeChecklists.U_SourceFollowUp != null)
                    {
                        udo.RouteChecklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(routeChecklists.U_SourceFollowUp.Value);
                    }
                    if (routeChecklists.U_MemoFollowUp != null)
                    {
                        udo.RouteChecklists.U_MemoFollowUp = routeChecklists.U_MemoFollowUp;
                    }
                    if (routeChecklists.U_Remarks != null)
                    {
                        udo.RouteChecklists.U_Remarks = routeChecklists.U_Remarks;
                    }
                    if (routeChecklists.U_TemplateMO != null)
                    {
                        udo.RouteChecklists.U_TemplateMO = routeChecklists.U_TemplateMO;
                    }
                    if (routeChecklists.U_MainOrderStatus != null)
                    {
                        udo.RouteChecklists.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(routeChecklists.U_MainOrderStatus.Value);
                    }
                    if (routeChecklists.U_MainOrderPriority != null)
                    {
                        udo.RouteChecklists.U_MainOrderPriority = routeChecklists.U_MainOrderPriority;
                    }
                    // User fields of the checklist are written last, while its row is still
                    // selected.
                    UDFsToUdo(udo.RouteChecklists, routeChecklists, true);
                });
            });
            // Materials are handled after all tasks. A null list means none are appended.
            if (model.RouteMaterials == null)
            {
                model.RouteMaterials = new System.Collections.Generic.List<Models.Models.MaintenanceOrderTemplate.RouteMaterial>();
            }
            // Holds the material rows of the whole document. It is used only for the optional
            // clearing step.
            var routeMaterialsMasterBean = (udo.RouteMaterials as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // With WithDefauls false, every material row of this template line is deleted, whether
            // filled or blank, before the model's materials are appended.
            if (!model.WithDefauls.Value)
            {
                routeMaterialsMasterBean.Where((childBean) => (childBean as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteMaterial).U_TemplateLineNo == udoChild.U_LineNum).Select((i) => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i).ToList().ForEach((i) =>
                {
                    ((API.Core.IUDOChildBean)udo.RouteMaterials).DelRowAtPos(i);
                });
            }
            // Each model material is appended. Its U_LineNum is not consulted.
            model.RouteMaterials.ForEach((routeMaterials) =>
            {
                ((API.Core.IUDOChildBean)udo.RouteMaterials).SetCurrentLine(((API.Core.IUDOChildBean)udo.RouteMaterials).Count - 1);
                // Reuses a blank last material row, and otherwise adds a new one and selects it.
                if ((udo.RouteMaterials as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((API.Core.IUDOChildBean)udo.RouteMaterials).Add();
                    ((API.Core.IUDOChildBean)udo.RouteMaterials).SetCurrentLine(((API.Core.IUDOChildBean)udo.RouteMaterials).Count - 1);
                }
                // Ties the newly selected material row to this template row through the
                // selected-row accessor.
                udo.RouteMaterials.U_TemplateLineNo = udoChild.U_LineNum;
                // The remaining material fields follow the same null-means-unchanged rule as
                // Update.
                if (routeMaterials.U_MaterialListCode != null)
                {
                    udo.RouteMaterials.U_MaterialListCode = routeMaterials.U_MaterialListCode;
                }
                if (routeMaterials.U_MaterialListDesc != null)
                {
                    udo.RouteMaterials.U_MaterialListDesc = routeMaterials.U_MaterialListDesc;
                }
                if (routeMaterials.U_MaterialListClass != null)
                {
                    udo.RouteMaterials.U_MaterialListClass = routeMaterials.U_MaterialListClass;
                }
                if (routeMaterials.U_ItemCode != null)
                {
                    udo.RouteMaterials.U_ItemCode = routeMaterials.U_ItemCode;
                }
                if (routeMaterials.U_RevisionCode != null)
                {
                    udo.RouteMaterials.U_RevisionCode = routeMaterials.U_RevisionCode;
                }
                if (routeMaterials.U_MICode != null)
                {
                    udo.RouteMaterials.U_MICode = routeMaterials.U_MICode;
                }
                if (routeMaterials.U_EquipmentCard != null)
                {
                    udo.RouteMaterials.U_EquipmentCard = routeMaterials.U_EquipmentCard;
                }
                if (routeMaterials.U_Quantity != null)
                {
                    udo.RouteMaterials.U_Quantity = routeMaterials.U_Quantity.Value;
                }
                if (routeMaterials.U_WhsCode != null)
                {
                    udo.RouteMaterials.U_WhsCode = routeMaterials.U_WhsCode;
                }
                if (routeMaterials.U_IssueType != null)
                {
                    udo.RouteMaterials.U_IssueType = routeMaterials.U_IssueType;
                }
                if (routeMaterials.U_Hours != null)
                {
                    udo.RouteMaterials.U_Hours = routeMaterials.U_Hours.Value;
                }
                if (routeMaterials.U_TotalHours != null)
                {
                    udo.RouteMaterials.U_TotalHours = routeMaterials.U_TotalHours.Value;
                }
                if (routeMaterials.U_Safety != null)
                {
                    udo.RouteMaterials.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeMaterials.U_Safety.Value);
                }
                // User fields are written while the material row is selected.
                UDFsToUdo(udo.RouteMaterials, routeMaterials, true);
            });
            // Tools come last. A null list means no tool rows are appended.
            if (model.RouteTools == null)
            {
                model.RouteTools = new System.Collections.Generic.List<Models.Models.MaintenanceOrderTemplate.RouteTool>();
            }
            // Holds the tool rows of the whole document. It is used only for clearing.
            var routeToolsMasterBean = (udo.RouteTools as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // With WithDefauls false, existing tool rows of this template line are all removed,
            // highest position first, before appending.
            if (!model.WithDefauls.Value)
            {
                routeToolsMasterBean.Where((childBean) => (childBean as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTool).U_TemplateLineNo == udoChild.U_LineNum).Select((i) => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i).ToList().ForEach((i) =>
                {
                    ((API.Core.IUDOChildBean)udo.RouteTools).DelRowAtPos(i);
                });
            }
            // Every model tool becomes a new row at the end of the collection.
            model.RouteTools.ForEach((routeTools) =>
            {
                ((API.Core.IUDOChildBean)udo.RouteTools).SetCurrentLine(((API.Core.IUDOChildBean)udo.RouteTools).Count - 1);
                // A filled last row gets a new row after it, and a blank one is reused for this
                // tool.
                if ((udo.RouteTools as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((API.Core.IUDOChildBean)udo.RouteTools).Add();
                    ((API.Core.IUDOChildBean)udo.RouteTools).SetCurrentLine(((API.Core.IUDOChildBean)udo.RouteTools).Count - 1);
                }
                // Links the selected tool row to this template row before its fields are filled.
                udo.RouteTools.U_TemplateLineNo = udoChild.U_LineNum;
                // The remaining tool fields follow the same null-means-unchanged rule as Update.
                if (routeTools.U_ItemCode != null)
                {
                    udo.RouteTools.U_ItemCode = routeTools.U_ItemCode;
                }
                if (routeTools.U_RevisionCode != null)
                {
                    udo.RouteTools.U_RevisionCode = routeTools.U_RevisionCode;
                }
                if (routeTools.U_MICode != null)
                {
                    udo.RouteTools.U_MICode = routeTools.U_MICode;
                }
                if (routeTools.U_Description != null)
                {
                    udo.RouteTools.U_Description = routeTools.U_Description;
                }
                if (routeTools.U_Quantity != null)
                {
                    udo.RouteTools.U_Quantity = routeTools.U_Quantity.Value;
                }
                if (routeTools.U_WhsCode != null)
                {
                    udo.RouteTools.U_WhsCode = routeTools.U_WhsCode;
                }
                if (routeTools.U_IssueType != null)
                {
                    udo.RouteTools.U_IssueType = routeTools.U_IssueType;
                }
                if (routeTools.U_Hours != null)
                {
                    udo.RouteTools.U_Hours = routeTools.U_Hours.Value;
                }
                if (routeTools.U_TotalHours != null)
                {
                    udo.RouteTools.U_TotalHours = routeTools.U_TotalHours.Value;
                }
                if (routeTools.U_MO != null)
                {
                    udo.RouteTools.U_MO = routeTools.U_MO;
                }
                if (routeTools.U_Duration != null)
                {
                    udo.RouteTools.U_Duration = routeTools.U_Duration.Value;
                }
                if (routeTools.U_Safety != null)
                {
                    udo.RouteTools.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTools.U_Safety.Value);
                }
                // User fields are written while the tool row is selected.
                UDFsToUdo(udo.RouteTools, routeTools, true);
            });
            // Returns the bean it was given. All rows were appended or changed in place on the
            // parent document.
            return udoChild;
        }
    }
}
