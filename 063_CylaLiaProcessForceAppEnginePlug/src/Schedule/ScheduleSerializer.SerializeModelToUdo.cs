/*
 * Copies a schedule model onto the schedule UDO object passed in and returns that same object,
 * header fields first and then ten collections of child lines. Each child collection goes through
 * UdoChildBeansToModel with a callback that either takes a new row or finds a stored row by
 * U_LineNum, then writes only the values the model line carries. Six of the collections (route
 * tasks, route checklists, route materials, route tools, materials and tools) are pruned before
 * that callback runs, so the stored rows end up matching the lines sent. The other four are only
 * added to or updated.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Schedule
{
    public partial class ScheduleSerializer : ProcessForceUdoBeanSerializer<Models.Models.Schedule.Schedule, CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.ISchedule>
    {
        /// <summary>
        /// Fills the given UDO from the model and hands back the same instance, so a caller can
        /// keep using the object it passed in. A model child line with U_LineNum 0 becomes a new
        /// row. A nonzero U_LineNum must match a stored row, otherwise a NotFoundException stops
        /// the method. Collections processed before the failing one have already been changed on
        /// the UDO when that happens.
        /// </summary>
        public override CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.ISchedule SerializeModelToUdo(
            CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.Schedule model,
            CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.ISchedule udo)
{
    // The base serializer runs first. Whatever it writes to a field that is also assigned below is
    // replaced by the model's value, so these assignments win for those fields.
    base.SerializeModelToUdo(model, udo);
    // Header fields are copied without a null check. A null or default value in the model
    // therefore overwrites the stored header value, unlike the child lines further down, where an
    // absent value leaves the stored one in place.
    udo.U_Version = model.U_Version;
    udo.U_Blocked = model.U_Blocked;
    udo.U_Validity = model.U_Validity;
    // Description is the only header field with a fallback: a null description is stored as an
    // empty string rather than passed through as null.
    udo.U_Description = model.U_Description ?? string.Empty;
    udo.U_MaterialListCode = model.U_MaterialListCode;
    udo.U_MaterialListClass = model.U_MaterialListClass;
    udo.U_RouteCode = model.U_RouteCode;
    udo.U_RouteDescription = model.U_RouteDescription;
    udo.U_RouteRevision = model.U_RouteRevision;
    udo.U_ResetCounters = model.U_ResetCounters;
    udo.U_EstimatedDuration = model.U_EstimatedDuration;
    udo.U_Priority = model.U_Priority;
    udo.U_ScheduleType = model.U_ScheduleType;
    udo.U_PreCheck = model.U_PreCheck;
    udo.U_Remarks = model.U_Remarks;
    udo.U_Yield = model.U_Yield;
    udo.U_YieldSelection = model.U_YieldSelection;
    udo.U_SupervisorCode = model.U_SupervisorCode;
    udo.U_SupervisorName = model.U_SupervisorName;
    udo.U_OperationBlocked = model.U_OperationBlocked;
    udo.U_MIStatus = model.U_MIStatus;
    udo.U_Status = model.U_Status;
    udo.U_UpdateMIStatus = model.U_UpdateMIStatus;
    udo.U_DocRef = model.U_DocRef;
    udo.U_AssignByCode = model.U_AssignByCode;
    udo.U_RepSpecEq = model.U_RepSpecEq;
    udo.U_MCClass = model.U_MCClass;

    // A null list leaves the stored serviced items untouched. Serviced items, tasks, checklists
    // and route templates are not pruned, so stored lines that are not sent again are
    // kept as they are.
    if (model.ServicedMIs != null)
    {
        // UdoChildBeansToModel receives the UDO's serviced-item rows, the model's serviced items
        // and a callback that handles one model line at a time. The callback first chooses the row
        // to write to and then copies that line's values onto it.
        this.UdoChildBeansToModel(udo.ServicedMIs, model.ServicedMIs, servicedMIs =>
        {
            CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IServicedMI newUdo = null;
            // U_LineNum 0 marks a line that is not stored yet and must get a row. Any other number
            // has to name a row that already exists in the collection.
            if (servicedMIs.U_LineNum == 0)
            {
                // The cursor moves to the last row first, so that the filled check looks at the
                // end of the collection. For example, with Count 3 the cursor goes to index 2. If
                // that row is filled, Add makes Count 4 and the cursor moves to index 3. If it is
                // empty, index 2 is reused.
                udo.ServicedMIs.SetCurrentLine(udo.ServicedMIs.Count - 1);
                // This check stops a blank trailing row from being skipped over. Without it, each
                // new line would be added after an empty row, which would stay in the collection.
                if ((udo.ServicedMIs as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.ServicedMIs.Add();
                    udo.ServicedMIs.SetCurrentLine(udo.ServicedMIs.Count - 1);
                }
                // The collection object itself serves as the row here. After SetCurrentLine, the
                // property writes below go to the line the cursor was just moved to.
                newUdo = udo.ServicedMIs;
            }
            else
            {
                // The stored rows in MasterBean are searched for the first one whose U_LineNum
                // equals the model line's number. The match is then edited in place, without
                // moving the collection's cursor.
                var servicedMIMasterBean = udo.ServicedMIs.MasterBean.FirstOrDefault(childBean => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IServicedMI).U_LineNum == servicedMIs.U_LineNum) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IServicedMI;
                if (servicedMIMasterBean == null)
                    throw new NotFoundException(nameof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IServicedMI) + "." + nameof(servicedMIs.U_LineNum), string.Format("{0}", servicedMIs.U_LineNum));

                newUdo = servicedMIMasterBean;
            }

            // Only values the model line actually carries are written. A null string or an empty
            // nullable leaves the stored value as it is, so a caller can send just the fields it
            // wants to change. An empty string is not null and does overwrite.
            if (servicedMIs.U_MICode != null)
                newUdo.U_MICode = servicedMIs.U_MICode;
            if (servicedMIs.U_MIName != null)
                newUdo.U_MIName = servicedMIs.U_MIName;
            if (servicedMIs.U_WorkCenterCode != null)
                newUdo.U_WorkCenterCode = servicedMIs.U_WorkCenterCode;
            if (servicedMIs.U_WorkCenterName != null)
                newUdo.U_WorkCenterName = servicedMIs.U_WorkCenterName;
            // Branch is a nullable value type, so HasValue rather than a null test decides whether
            // the stored branch is replaced.
            if (servicedMIs.U_Branch.HasValue)
                newUdo.U_Branch = servicedMIs.U_Branch.Value;
            if (servicedMIs.U_Department != null)
                newUdo.U_Department = servicedMIs.U_Department;
            if (servicedMIs.U_CounterCode != null)
                newUdo.U_CounterCode = servicedMIs.U_CounterCode;

            // UDFsToUdo runs after the named fields, on the same chosen row and model line, and
            // here with two arguments.
            UDFsToUdo(newUdo, servicedMIs);
        });
    }

    if (model.Tasks != null)
    {
        // Tasks follow the same scheme as serviced items. A new line fills an empty last row or
        // gets an added one, a numbered line must match a stored task, and stored tasks absent
        // from the model stay in place.
        this.UdoChildBeansToModel(udo.Tasks, model.Tasks, tasks =>
        {
            CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.ITask newUdo = null;
            if (tasks.U_LineNum == 0)
            {
                // The cursor is positioned on the last task row before the filled check, as for
                // serviced items.
                udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);
                if ((udo.Tasks as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Tasks.Add();
                    udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);
                }
                newUdo = udo.Tasks;
            }
            else
            {
                // The lookup runs over all stored task rows. A model line whose number appears
                // twice updates the same stored row twice, and the later line's values win.
                var taskMasterBean = udo.Tasks.MasterBean.FirstOrDefault(childBean => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.ITask).U_LineNum == tasks.U_LineNum) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.ITask;
                // The exception key is built from nameof, giving "ITask.U_LineNum" together with
                // the missing line number as text.
                if (taskMasterBean == null)
                    throw new NotFoundException(nameof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.ITask) + "." + nameof(tasks.U_LineNum), string.Format("{0}", tasks.U_LineNum));

                newUdo = taskMasterBean;
            }

            // Task code, name and trade are written only when not null, so a partial task line
            // updates just those columns.
            if (tasks.U_TaskCode != null)
                newUdo.U_TaskCode = tasks.U_TaskCode;
            if (tasks.U_TaskName != null)
                newUdo.U_TaskName = tasks.U_TaskName;
            if (tasks.U_Trade != null)
                newUdo.U_Trade = tasks.U_Trade;
            // Estimated duration and people required are nullable numbers. A line without them
            // keeps the stored figures.
            if (tasks.U_EstimatedDuration.HasValue)
                newUdo.U_EstimatedDuration = tasks.U_EstimatedDuration.Value;
            if (tasks.U_PeopleRequired.HasValue)
                newUdo.U_PeopleRequired = tasks.U_PeopleRequired.Value;

            // Fields beyond the named ones go through UDFsToUdo on the same row, again without the
            // third argument that the route and material collections pass.
            UDFsToUdo(newUdo, tasks);
        });
    }

    if (model.Checklists != null)
    {
        // Checklist lines use the same new-or-match logic. They are not pruned either, so stored
        // checklist rows not listed in the model survive.
        this.UdoChildBeansToModel(udo.Checklists, model.Checklists, checklists =>
        {
            CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IChecklist newUdo = null;
            if (checklists.U_LineNum == 0)
            {
                // The last checklist row is selected, so a blank row left at the end is filled
                // before any new row is added.
                udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                if ((udo.Checklists as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Checklists.Add();
                    udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                }
                newUdo = udo.Checklists;
            }
            else
            {
                // The matching checklist row is found by U_LineNum among the stored rows. A number
                // with no match ends in the exception below.
                var checklistMasterBean = udo.Checklists.MasterBean.FirstOrDefault(childBean => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IChecklist).U_LineNum == checklists.U_LineNum) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IChecklist;
                if (checklistMasterBean == null)
                    throw new NotFoundException(nameof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IChecklist) + "." + nameof(checklists.U_LineNum), string.Format("{0}", checklists.U_LineNum));

                newUdo = checklistMasterBean;
            }

            // Each checklist column is written only when the model line supplies it. This includes
            // the flags, which are nullable and checked with HasValue.
            if (checklists.U_CheckCode != null)
                newUdo.U_CheckCode = checklists.U_CheckCode;
            if (checklists.U_CheckScope != null)
                newUdo.U_CheckScope = checklists.U_CheckScope;
            if (checklists.U_Type.HasValue)
                newUdo.U_Type = checklists.U_Type.Value;
            if (checklists.U_RequiredEntry.HasValue)
                newUdo.U_RequiredEntry = checklists.U_RequiredEntry.Value;
            if (checklists.U_Done.HasValue)
                newUdo.U_Done = checklists.U_Done.Value;
            if (checklists.U_MeterType != null)
                newUdo.U_MeterType = checklists.U_MeterType;
            // The lower limit, upper limit, measuring point and tolerance limit values are cast
            // explicitly to double before they are stored.
            if (checklists.U_LowerLimit.HasValue)
                newUdo.U_LowerLimit = (double)checklists.U_LowerLimit.Value;
            if (checklists.U_UpperLimit.HasValue)
                newUdo.U_UpperLimit = (double)checklists.U_UpperLimit.Value;
            if (checklists.U_MIMeasuringPoint.HasValue)
                newUdo.U_MIMeasuringPoint = (double)checklists.U_MIMeasuringPoint.Value;
            if (checklists.U_Findings != null)
                newUdo.U_Findings = checklists.U_Findings;
            if (checklists.U_MICode != null)
                newUdo.U_MICode = checklists.U_MICode;
            // Follow-up and source follow-up are nullable. A line without them leaves the row's
            // stored values unchanged.
            if (checklists.U_FollowUp.HasValue)
                newUdo.U_FollowUp = checklists.U_FollowUp.Value;
            if (checklists.U_SourceFollowUp.HasValue)
                newUdo.U_SourceFollowUp = checklists.U_SourceFollowUp.Value;
            if (checklists.U_MemoFollowUp != null)
                newUdo.U_MemoFollowUp = checklists.U_MemoFollowUp;
            if (checklists.U_Remarks != null)
                newUdo.U_Remarks = checklists.U_Remarks;
            if (checklists.U_CounterStatus != null)
                newUdo.U_CounterStatus = checklists.U_CounterStatus;
            if (checklists.U_ToleranceLimit.HasValue)
                newUdo.U_ToleranceLimit = (double)checklists.U_ToleranceLimit.Value;
            if (checklists.U_CustomCheck.HasValue)
                newUdo.U_CustomCheck = checklists.U_CustomCheck.Value;

            // The checklist row's extra fields are copied by UDFsToUdo with the two-argument form.
            UDFsToUdo(newUdo, checklists);
        });
    }

    if (model.RouteTemplates != null)
    {
        // Route template lines take the same path as the three collections above. They are added
        // or matched, never removed, by this method.
        this.UdoChildBeansToModel(udo.RouteTemplates, model.RouteTemplates, routeTemplates =>
        {
            CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTemplate newUdo = null;
            if (routeTemplates.U_LineNum == 0)
            {
                // The last route-template row is selected before the filled check, so an empty
                // trailing row is used for the first new template line.
                udo.RouteTemplates.SetCurrentLine(udo.RouteTemplates.Count - 1);
                if ((udo.RouteTemplates as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RouteTemplates.Add();
                    udo.RouteTemplates.SetCurrentLine(udo.RouteTemplates.Count - 1);
                }
                newUdo = udo.RouteTemplates;
            }
            else
            {
                // An existing route template is found by U_LineNum. A number that is not stored
                // raises a NotFoundException keyed "IRouteTemplate.U_LineNum".
                var routeTemplateMasterBean = udo.RouteTemplates.MasterBean.FirstOrDefault(childBean => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTemplate).U_LineNum == routeTemplates.U_LineNum) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTemplate;
                if (routeTemplateMasterBean == null)
                    throw new NotFoundException(nameof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTemplate) + "." + nameof(routeTemplates.U_LineNum), string.Format("{0}", routeTemplates.U_LineNum));

                newUdo = routeTemplateMasterBean;
            }

            // Template and version are nullable values and are copied only when present. Template
            // code and description are copied only when not null.
            if (routeTemplates.U_Template.HasValue)
                newUdo.U_Template = routeTemplates.U_Template.Value;
            if (routeTemplates.U_TemplateCode != null)
                newUdo.U_TemplateCode = routeTemplates.U_TemplateCode;
            if (routeTemplates.U_TemplateDesc != null)
                newUdo.U_TemplateDesc = routeTemplates.U_TemplateDesc;
            if (routeTemplates.U_Version.HasValue)
                newUdo.U_Version = routeTemplates.U_Version.Value;

            // UDFsToUdo is still called with two arguments here. The collections after this one
            // pass true as a third argument.
            UDFsToUdo(newUdo, routeTemplates);
        });
    }

    // From here on, each collection is pruned before it is written. Rows whose line number the
    // model does not list, and rows that are not filled, are removed from MasterBean, so the
    // stored route tasks end up matching the model's list.
    if (model.RouteTasks != null)
    {
        var routeTasksMasterBean = udo.RouteTasks.MasterBean;
        routeTasksMasterBean.RemoveAll(childBean => !model.RouteTasks.Any(routeTasks => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTask).U_LineNum == routeTasks.U_LineNum) || !(childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());
        // Pruning happens before the callback, so the rows appended for new lines in this call are
        // not tested by the filter above.
        this.UdoChildBeansToModel(udo.RouteTasks, model.RouteTasks, routeTasks =>
        {
            CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTask newUdo = null;
            if (routeTasks.U_LineNum == 0)
            {
                // After pruning, the cursor goes to the last remaining row, and a new row is added
                // only if that row is filled.
                udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                if ((udo.RouteTasks as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RouteTasks.Add();
                    udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                }
                newUdo = udo.RouteTasks;
            }
            else
            {
                // The lookup uses the MasterBean reference taken before pruning, which is the list
                // RemoveAll has just filtered. Any number the model sends survived the filter
                // unless its stored row was not filled, and in that case the exception below is
                // raised.
                var routeTaskMasterBean = routeTasksMasterBean.FirstOrDefault(childBean => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTask).U_LineNum == routeTasks.U_LineNum) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTask;
                // Unlike the four collections above, the key here is a fully qualified literal
                // string rather than a nameof expression, so the exception reports the full
                // interface path.
                if (routeTaskMasterBean == null)
                    throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTask.U_LineNum", string.Format("{0}", routeTasks.U_LineNum));

                newUdo = routeTaskMasterBean;
            }

            // Template line number, duration and people required are nullable and copied only when
            // present. The string columns below are copied only when not null.
            if (routeTasks.U_TemplateLineNo.HasValue)
                newUdo.U_TemplateLineNo = routeTasks.U_TemplateLineNo.Value;
            if (routeTasks.U_TaskCode != null)
                newUdo.U_TaskCode = routeTasks.U_TaskCode;
            if (routeTasks.U_TaskName != null)
                newUdo.U_TaskName = routeTasks.U_TaskName;
            if (routeTasks.U_Trade != null)
                newUdo.U_Trade = routeTasks.U_Trade;
            if (routeTasks.U_EstimatedDuration.HasValue)
                newUdo.U_EstimatedDuration = routeTasks.U_EstimatedDuration.Value;
            if (routeTasks.U_PeopleRequired.HasValue)
                newUdo.U_PeopleRequired = routeTasks.U_PeopleRequired.Value;

            // UDFsToUdo gets true as a third argument here, as it does for every pruned collection
            // below.
            UDFsToUdo(newUdo, routeTasks, true);
        });
    }

    if (model.RouteChecklists != null)
    {
        var routeChecklistsMasterBean = udo.RouteChecklists.MasterBean;
        // The same filter as for route tasks applies. A stored filled row whose U_LineNum is 0 is
        // kept only when the model also carries a new line numbered 0, because Any compares the
        // numbers directly.
        routeChecklistsMasterBean.RemoveAll(childBean => !model.RouteChecklists.Any(routeChecklists => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteChecklist).U_LineNum == routeChecklists.U_LineNum) || !(childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());
        // Each route checklist line is then either placed in a new row or matched against the
        // pruned list.
        this.UdoChildBeansToModel(udo.RouteChecklists, model.RouteChecklists, routeChecklists =>
        {
            CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteChecklist newUdo = null;
            if (routeChecklists.U_LineNum == 0)
            {
                // The last route-checklist row is selected, and a new row is added only when that
                // row is filled.
                udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                if ((udo.RouteChecklists as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RouteChecklists.Add();
                    udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                }
                newUdo = udo.RouteChecklists;
            }
            else
            {
                // A numbered route checklist is looked up among the rows left after pruning. If
                // none is found, the literal key below is used.
                var routeChecklistMasterBean = routeChecklistsMasterBean.FirstOrDefault(childBean => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteChecklist).U_LineNum == routeChecklists.U_LineNum) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteChecklist;
                if (routeChecklistMasterBean == null)
                    throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteChecklist.U_LineNum", string.Format("{0}", routeChecklists.U_LineNum));

                newUdo = routeChecklistMasterBean;
            }

            // Route task line number, type, required entry, done, follow-up and source follow-up
            // are nullable and written only when present, so an omitted flag keeps its stored
            // value.
            if (routeChecklists.U_RouteTaskLineNum.HasValue)
                newUdo.U_RouteTaskLineNum = routeChecklists.U_RouteTaskLineNum.Value;
            if (routeChecklists.U_CheckCode != null)
                newUdo.U_CheckCode = routeChecklists.U_CheckCode;
            if (routeChecklists.U_CheckScope != null)
                newUdo.U_CheckScope = routeChecklists.U_CheckScope;
            if (routeChecklists.U_Type.HasValue)
                newUdo.U_Type = routeChecklists.U_Type.Value;
            if (routeChecklists.U_RequiredEntry.HasValue)
                newUdo.U_RequiredEntry = routeChecklists.U_RequiredEntry.Value;
            if (routeChecklists.U_Done.HasValue)
                newUdo.U_Done = routeChecklists.U_Done.Value;
            if (routeChecklists.U_MeterType != null)
                newUdo.U_MeterType = routeChecklists.U_MeterType;
            // The lower limit, upper limit and measuring point values are cast explicitly to
            // double.
            if (routeChecklists.U_LowerLimit.HasValue)
                newUdo.U_LowerLimit = (double)routeChecklists.U_LowerLimit.Value;
            if (routeChecklists.U_UpperLimit.HasValue)
                newUdo.U_UpperLimit = (double)routeChecklists.U_UpperLimit.Value;
            if (routeChecklists.U_MeasuringPoint.HasValue)
                newUdo.U_MeasuringPoint = (double)routeChecklists.U_MeasuringPoint.Value;
            if (routeChecklists.U_Findings != null)
                newUdo.U_Findings = routeChecklists.U_Findings;
            if (routeChecklists.U_MICode != null)
                newUdo.U_MICode = routeChecklists.U_MICode;
            if (routeChecklists.U_FollowUp.HasValue)
                newUdo.U_FollowUp = routeChecklists.U_FollowUp.Value;
            if (routeChecklists.U_SourceFollowUp.HasValue)
                newUdo.U_SourceFollowUp = routeChecklists.U_SourceFollowUp.Value;
            if (routeChecklists.U_MemoFollowUp != null)
                newUdo.U_MemoFollowUp = routeChecklists.U_MemoFollowUp;
            if (routeChecklists.U_Remarks != null)
                newUdo.U_Remarks = routeChecklists.U_Remarks;

            // Extra fields are copied through UDFsToUdo with true as the third argument, as for
            // route tasks.
            UDFsToUdo(newUdo, routeChecklists, true);
        });
    }

    // Route materials are synchronised in the same way: unlisted or unfilled stored rows are
    // removed, then the model lines are applied.
    if (model.RouteMaterials != null)
    {
        var routeMaterialsMasterBean = udo.RouteMaterials.MasterBean;
        routeMaterialsMasterBean.RemoveAll(childBean => !model.RouteMaterials.Any(routeMaterials => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteMaterial).U_LineNum == routeMaterials.U_LineNum) || !(childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());
        this.UdoChildBeansToModel(udo.RouteMaterials, model.RouteMaterials, routeMaterials =>
        {
            CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteMaterial newUdo = null;
            // A line numbered 0 goes to the empty last row or to a newly added row, as in the
            // other collections.
            if (routeMaterials.U_LineNum == 0)
            {
                udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                if ((udo.RouteMaterials as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RouteMaterials.Add();
                    udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                }
                newUdo = udo.RouteMaterials;
            }
            else
            {
                // An existing route material must be among the rows kept by the filter. Otherwise
                // a NotFoundException names the line number.
                var routeMaterialMasterBean = routeMaterialsMasterBean.FirstOrDefault(childBean => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteMaterial).U_LineNum == routeMaterials.U_LineNum) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteMaterial;
                if (routeMaterialMasterBean == null)
                    throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteMaterial.U_LineNum", string.Format("{0}", routeMaterials.U_LineNum));

                newUdo = routeMaterialMasterBean;
            }

            // The template line number is nullable and copied only when present. The material
            // list, item, revision, unit of measure, warehouse and issue-type strings are copied
            // only when not null.
            if (routeMaterials.U_TemplateLineNo.HasValue)
                newUdo.U_TemplateLineNo = routeMaterials.U_TemplateLineNo.Value;
            if (routeMaterials.U_MaterialListCode != null)
                newUdo.U_MaterialListCode = routeMaterials.U_MaterialListCode;
            if (routeMaterials.U_MaterialListDesc != null)
                newUdo.U_MaterialListDesc = routeMaterials.U_MaterialListDesc;
            if (routeMaterials.U_MaterialListClass != null)
                newUdo.U_MaterialListClass = routeMaterials.U_MaterialListClass;
            if (routeMaterials.U_ItemCode != null)
                newUdo.U_ItemCode = routeMaterials.U_ItemCode;
            if (routeMaterials.U_RevisionCode != null)
                newUdo.U_RevisionCode = routeMaterials.U_RevisionCode;
            if (routeMaterials.U_ItemName != null)
                newUdo.U_ItemName = routeMaterials.U_ItemName;
            // The quantity is cast explicitly to double and written only when the model line has
            // one.
            if (routeMaterials.U_Quantity.HasValue)
                newUdo.U_Quantity = (double)routeMaterials.U_Quantity.Value;
            if (routeMaterials.U_UoM != null)
                newUdo.U_UoM = routeMaterials.U_UoM;
            if (routeMaterials.U_WhsCode != null)
                newUdo.U_WhsCode = routeMaterials.U_WhsCode;
            if (routeMaterials.U_IssueType != null)
                newUdo.U_IssueType = routeMaterials.U_IssueType;

            // UDFsToUdo is called with true for route materials.
            UDFsToUdo(newUdo, routeMaterials, true);
        });
    }

    // Route tools are pruned against the model list and then written in the same way.
    if (model.RouteTools != null)
    {
        var routeToolsMasterBean = udo.RouteTools.MasterBean;
        // Stored route-tool rows not listed by U_LineNum in the model, or not filled, are removed
        // before any row is written.
        routeToolsMasterBean.RemoveAll(childBean => !model.RouteTools.Any(routeTools => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTool).U_LineNum == routeTools.U_LineNum) || !(childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());
        this.UdoChildBeansToModel(udo.RouteTools, model.RouteTools, routeTools =>
        {
            CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTool newUdo = null;
            // A new route tool line reuses an empty last row or adds one.
            if (routeTools.U_LineNum == 0)
            {
                udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                if ((udo.RouteTools as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RouteTools.Add();
                    udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                }
                newUdo = udo.RouteTools;
            }
            else
            {
                // The lookup for a numbered tool line runs over the pruned list, so a row removed
                // above can no longer be targeted.
                var routeToolMasterBean = routeToolsMasterBean.FirstOrDefault(childBean => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTool).U_LineNum == routeTools.U_LineNum) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTool;
                if (routeToolMasterBean == null)
                    throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IRouteTool.U_LineNum", string.Format("{0}", routeTools.U_LineNum));

                newUdo = routeToolMasterBean;
            }

            // Every route-tool column is guarded. Nullable numbers use HasValue and strings use a
            // null test, so an omitted value keeps what is stored.
            if (routeTools.U_TemplateLineNo.HasValue)
                newUdo.U_TemplateLineNo = routeTools.U_TemplateLineNo.Value;
            if (routeTools.U_ItemCode != null)
                newUdo.U_ItemCode = routeTools.U_ItemCode;
            if (routeTools.U_ItemName != null)
                newUdo.U_ItemName = routeTools.U_ItemName;
            if (routeTools.U_MICode != null)
                newUdo.U_MICode = routeTools.U_MICode;
            if (routeTools.U_MIName != null)
                newUdo.U_MIName = routeTools.U_MIName;
            if (routeTools.U_SerialNo != null)
                newUdo.U_SerialNo = routeTools.U_SerialNo;
            if (routeTools.U_Description != null)
                newUdo.U_Description = routeTools.U_Description;
            // The hours, quantity and total hours values are each cast explicitly to double. Total
            // hours is copied as given and not worked out from hours and quantity here.
            if (routeTools.U_Hours.HasValue)
                newUdo.U_Hours = (double)routeTools.U_Hours.Value;
            if (routeTools.U_Quantity.HasValue)
                newUdo.U_Quantity = (double)routeTools.U_Quantity.Value;
            if (routeTools.U_TotalHours.HasValue)
                newUdo.U_TotalHours = (double)routeTools.U_TotalHours.Value;
            if (routeTools.U_MO != null)
                newUdo.U_MO = routeTools.U_MO;

            // UDFsToUdo is called with true for route tools.
            UDFsToUdo(newUdo, routeTools, true);
        });
    }

    // Materials on the schedule itself are pruned and written with the same rules as the route
    // collections.
    if (model.Materials != null)
    {
        var materialsMasterBean = udo.Materials.MasterBean;
        // A stored material row is kept only if it is filled and its U_LineNum is present in the
        // model's materials. An empty model list therefore removes every stored material row.
        materialsMasterBean.RemoveAll(childBean => !model.Materials.Any(materials => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IMaterial).U_LineNum == materials.U_LineNum) || !(childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());
        this.UdoChildBeansToModel(udo.Materials, model.Materials, materials =>
        {
            CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IMaterial newUdo = null;
            // A material line numbered 0 is written to the empty trailing row, or to a new row if
            // the last one is filled.
            if (materials.U_LineNum == 0)
            {
                udo.Materials.SetCurrentLine(udo.Materials.Count - 1);
                if ((udo.Materials as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Materials.Add();
                    udo.Materials.SetCurrentLine(udo.Materials.Count - 1);
                }
                newUdo = udo.Materials;
            }
            else
            {
                // A numbered material line must match a row still in the pruned list, or a
                // NotFoundException carries that number.
                var materialMasterBean = materialsMasterBean.FirstOrDefault(childBean => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IMaterial).U_LineNum == materials.U_LineNum) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IMaterial;
                if (materialMasterBean == null)
                    throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.IMaterial.U_LineNum", string.Format("{0}", materials.U_LineNum));

                newUdo = materialMasterBean;
            }

            // Item, revision, name, unit of measure, warehouse and issue type are copied only when
            // not null. Quantity is copied only when it has a value.
            if (materials.U_ItemCode != null)
                newUdo.U_ItemCode = materials.U_ItemCode;
            if (materials.U_RevisionCode != null)
                newUdo.U_RevisionCode = materials.U_RevisionCode;
            if (materials.U_ItemName != null)
                newUdo.U_ItemName = materials.U_ItemName;
            // The quantity is cast explicitly to double before it is stored.
            if (materials.U_Quantity.HasValue)
                newUdo.U_Quantity = (double)materials.U_Quantity.Value;
            if (materials.U_UoM != null)
                newUdo.U_UoM = materials.U_UoM;
            if (materials.U_WhsCode != null)
                newUdo.U_WhsCode = materials.U_WhsCode;
            if (materials.U_IssueType != null)
                newUdo.U_IssueType = materials.U_IssueType;

            // UDFsToUdo is called with true for materials.
            UDFsToUdo(newUdo, materials, true);
        });
    }

    // Tools are the last collection and follow the same prune-then-apply steps.
    if (model.Tools != null)
    {
        var toolsMasterBean = udo.Tools.MasterBean;
        // Stored tool rows whose U_LineNum the model does not send, or that are not filled, are
        // dropped. An empty model list removes them all, while a null list skips this whole block.
        toolsMasterBean.RemoveAll(childBean => !model.Tools.Any(tools => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.ITool).U_LineNum == tools.U_LineNum) || !(childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());
        this.UdoChildBeansToModel(udo.Tools, model.Tools, tools =>
        {
            CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.ITool newUdo = null;
            if (tools.U_LineNum == 0)
            {
                // A new tool line takes the last row when it is empty, or otherwise an added row.
                udo.Tools.SetCurrentLine(udo.Tools.Count - 1);
                if ((udo.Tools as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Tools.Add();
                    udo.Tools.SetCurrentLine(udo.Tools.Count - 1);
                }
                newUdo = udo.Tools;
            }
            else
            {
                // A numbered tool line is looked up among the rows that remain after pruning.
                var toolMasterBean = toolsMasterBean.FirstOrDefault(childBean => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.ITool).U_LineNum == tools.U_LineNum) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.ITool;
                if (toolMasterBean == null)
                    throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.ITool.U_LineNum", string.Format("{0}", tools.U_LineNum));

                newUdo = toolMasterBean;
            }

            if (tools.U_ItemCode != null)
                newUdo.U_ItemCode = tools.U_ItemCode;
            if (tools.U_ItemName != null)
                newUdo.U_ItemName = tools.U_ItemName;
            if (tools.U_MICode != null)
                newUdo.U_MICode = tools.U_MICode;
            if (tools.U_MIName != null)
                newUdo.U_MIName = tools.U_MIName;
            if (tools.U_SerialNo != null)
                newUdo.U_SerialNo = tools.U_SerialNo;
            if (tools.U_Description != null)
                newUdo.U_Description = tools.U_Description;
            // The hours, quantity and total hours values are cast explicitly to double. Each is
            // written only when present, so one can be changed without resending the others.
            if (tools.U_Hours.HasValue)
                newUdo.U_Hours = (double)tools.U_Hours.Value;
            if (tools.U_Quantity.HasValue)
                newUdo.U_Quantity = (double)tools.U_Quantity.Value;
            if (tools.U_TotalHours.HasValue)
                newUdo.U_TotalHours = (double)tools.U_TotalHours.Value;
            if (tools.U_MO != null)
                newUdo.U_MO = tools.U_MO;

            // UDFsToUdo is called with true for tools, completing the last collection.
            UDFsToUdo(newUdo, tools, true);
        });
    }

    // The instance returned is the udo argument itself, now carrying the header values and every
    // applied child line.
    return udo;
}

    }
}
