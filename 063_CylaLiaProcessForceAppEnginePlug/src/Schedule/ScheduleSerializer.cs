/*
 * Turns a plant-maintenance schedule business object (ISchedule) into a detached model tree of
 * plain objects. ToModel first copies the header fields, turning coded fields into nullable enum
 * types with explicit casts, and then runs UDFsToModel on the header. It then builds ten child
 * lists in a fixed order. Each list keeps only the source rows whose IsRowFilled returns true,
 * copies their fields the same way, and runs UDFsToModel on each row. The method builds fresh
 * objects on every call and writes only to them, so the model keeps no references into the source
 * rows.
 */
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
using System.Linq;
using System.Collections.Generic;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Schedule
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;
    public partial class ScheduleSerializer : ProcessForceUdoBeanSerializer<Models.Models.Schedule.Schedule, ISchedule>
    {
        public override Models.Models.Schedule.Schedule ToModel(ISchedule udo)
        {
            // A new model is created on every call, so the result never holds values left over
            // from an earlier conversion.
            var model = new Models.Models.Schedule.Schedule();
            model.Code = udo.Code;
            model.Name = udo.Name;
            // Coded fields are turned into nullable enums by an explicit cast. If the source value
            // is a nullable that holds null, the lifted cast keeps it null rather than defaulting
            // it. The cast does not check whether the enum defines the number, so an unknown code
            // still arrives as that numeric enum value.
            model.U_PMType = (Enums.PMScheduleType?)udo.U_PMType;
            model.U_PMClassCode = udo.U_PMClassCode;
            model.U_Supervisor = udo.U_Supervisor;
            model.U_DeactivatedDate = udo.U_DeactivatedDate;
            model.U_OutOfService = (Enums.YesNoType?)udo.U_OutOfService;
            model.U_TimeBased = (Enums.YesNoType?)udo.U_TimeBased;
            model.U_MeterBased = (Enums.YesNoType?)udo.U_MeterBased;
            // The property name is spelled as the model and source interface both spell it.
            // Renaming it here alone would not compile.
            model.U_Extluding = (Enums.YesNoType?)udo.U_Extluding;
            model.U_PerformEvery = udo.U_PerformEvery;
            model.U_PerformEveryType = (Enums.PerformEveryType?)udo.U_PerformEveryType;
            model.U_FreqWarning = udo.U_FreqWarning;
            model.U_FreqWarningType = (Enums.FrequencyWarningType?)udo.U_FreqWarningType;
            // The meter-based numbers (starting value, interval, warning) are copied as they are,
            // with no unit conversion. They only make sense together with the U_MeterUnit copied
            // just after them.
            model.U_StartingValue = udo.U_StartingValue;
            model.U_MeterInterval = udo.U_MeterInterval;
            model.U_MeterWarning = udo.U_MeterWarning;
            model.U_MeterUnit = udo.U_MeterUnit;
            // Scope, item and template codes are copied as plain values. The model holds only the
            // codes, not the records they point to, so a caller must look those up itself.
            model.U_PMScope = udo.U_PMScope;
            model.U_MIClassCode = udo.U_MIClassCode;
            model.U_MICategoryCode = udo.U_MICategoryCode;
            model.U_MICode = udo.U_MICode;
            model.U_MIName = udo.U_MIName;
            model.U_MeterType = udo.U_MeterType;
            model.U_MOTemplate = udo.U_MOTemplate;
            model.U_MOClassCode = udo.U_MOClassCode;
            model.U_MOCategoryCode = udo.U_MOCategoryCode;
            model.U_MaterialListCode = udo.U_MaterialListCode;
            model.U_MaterialListName = udo.U_MaterialListName;
            model.U_MaterialListClass = udo.U_MaterialListClass;
            model.U_ManualTrigger = (Enums.YesNoType?)udo.U_ManualTrigger;
            model.U_SkipRules = (Enums.YesNoType?)udo.U_SkipRules;
            model.U_Remarks = udo.U_Remarks;
            // UDFsToModel runs after every fixed header field is set. If it writes any of the same
            // properties, its values take precedence. It runs before the child lists exist, so it
            // cannot see them on the model.
            UDFsToModel(udo, model);
            // Each list is assigned before filling, so the returned model always has a non-null
            // list here, even when the source has no rows. Zero rows gives an empty list.
            model.ServicedMIs = new List<ServicedMI>();
            // Rows whose IsRowFilled returns false are dropped, so placeholder rows do not reach
            // the model. The explicit cast to IAdvancedUDOChildBean throws InvalidCastException
            // for a row that does not implement it, which ends the whole conversion. ToList
            // materializes the filtered rows because ForEach is a List method.
            udo.ServicedMIs.Where(udoServicedMIs => ((IAdvancedUDOChildBean)udoServicedMIs).IsRowFilled()).ToList().ForEach(udoServicedMIs =>
            {
                // The row object is added to the list before its fields are set. The list holds
                // the same reference, so the later assignments show in it.
                var item_model = new ServicedMI();
                model.ServicedMIs.Add(item_model);
                item_model.U_LineCode = udoServicedMIs.U_LineCode;
                item_model.U_PMType = (Enums.PMScheduleType?)udoServicedMIs.U_PMType;
                item_model.U_MICode = udoServicedMIs.U_MICode;
                item_model.U_Description = udoServicedMIs.U_Description;
                item_model.U_MIClassCode = udoServicedMIs.U_MIClassCode;
                item_model.U_MICategoryCode = udoServicedMIs.U_MICategoryCode;
                item_model.U_EMType = udoServicedMIs.U_EMType;
                item_model.U_MeterUnit = udoServicedMIs.U_MeterUnit;
                item_model.U_MOTemplate = udoServicedMIs.U_MOTemplate;
                item_model.U_MOClassCode = udoServicedMIs.U_MOClassCode;
                item_model.U_MOCategoryCode = udoServicedMIs.U_MOCategoryCode;
                item_model.U_MOType = (Enums.MaintenanceOrderType?)udoServicedMIs.U_MOType;
                item_model.U_MOStatus = (Enums.MaintenanceOrderStatus?)udoServicedMIs.U_MOStatus;
                item_model.U_MOPriority = udoServicedMIs.U_MOPriority;
                item_model.U_MODuration = udoServicedMIs.U_MODuration;
                item_model.U_HoursPerDay = udoServicedMIs.U_HoursPerDay;
                item_model.U_TimeBased = (Enums.YesNoType?)udoServicedMIs.U_TimeBased;
                // Dates and times are stored as separate pairs (starting, required, current
                // trigger, last trigger, last service end). Each pair is copied as is and never
                // combined, so any date arithmetic must pair them itself.
                item_model.U_StartingDate = udoServicedMIs.U_StartingDate;
                item_model.U_StartingTime = udoServicedMIs.U_StartingTime;
                item_model.U_RequiredDate = udoServicedMIs.U_RequiredDate;
                item_model.U_RequiredTime = udoServicedMIs.U_RequiredTime;
                item_model.U_CurrentTriggerDate = udoServicedMIs.U_CurrentTriggerDate;
                item_model.U_CurrentTriggerTime = udoServicedMIs.U_CurrentTriggerTime;
                item_model.U_LastTriggerDate = udoServicedMIs.U_LastTriggerDate;
                item_model.U_LastTriggerTime = udoServicedMIs.U_LastTriggerTime;
                item_model.U_LastServiceEndDate = udoServicedMIs.U_LastServiceEndDate;
                item_model.U_LastServiceEndTime = udoServicedMIs.U_LastServiceEndTime;
                item_model.U_PerformEvery = udoServicedMIs.U_PerformEvery;
                item_model.U_PerformEveryType = (Enums.PerformEveryType?)udoServicedMIs.U_PerformEveryType;
                item_model.U_FreqWarning = udoServicedMIs.U_FreqWarning;
                item_model.U_FreqWarningType = (Enums.FrequencyWarningType?)udoServicedMIs.U_FreqWarningType;
                item_model.U_MeterBased = (Enums.YesNoType?)udoServicedMIs.U_MeterBased;
                item_model.U_Extluding = (Enums.YesNoType?)udoServicedMIs.U_Extluding;
                // U_TriggeredBy exists only on serviced-item rows, not on the header. It is cast
                // like the other coded fields.
                item_model.U_TriggeredBy = (Enums.PMTriggeredBy?)udoServicedMIs.U_TriggeredBy;
                item_model.U_StartingValue = udoServicedMIs.U_StartingValue;
                item_model.U_RequiredMeterValue = udoServicedMIs.U_RequiredMeterValue;
                item_model.U_CurrentTriggerValue = udoServicedMIs.U_CurrentTriggerValue;
                item_model.U_LastTriggerValue = udoServicedMIs.U_LastTriggerValue;
                item_model.U_MeterReading = udoServicedMIs.U_MeterReading;
                item_model.U_LastServiceEndValue = udoServicedMIs.U_LastServiceEndValue;
                item_model.U_LastServiceEndMeterReading = udoServicedMIs.U_LastServiceEndMeterReading;
                item_model.U_MeterInterval = udoServicedMIs.U_MeterInterval;
                item_model.U_MeterWarning = udoServicedMIs.U_MeterWarning;
                item_model.U_AssignedTo = udoServicedMIs.U_AssignedTo;
                // U_LastMODocEntry is copied as a plain value. No order document is loaded.
                item_model.U_LastMODocEntry = udoServicedMIs.U_LastMODocEntry;
                item_model.U_DeactivatedDate = udoServicedMIs.U_DeactivatedDate;
                item_model.U_OutOfService = (Enums.YesNoType?)udoServicedMIs.U_OutOfService;
                // U_LineNum is copied unchanged, not renumbered. Because unfilled rows are
                // skipped, numbering can have gaps: source rows 1, 2 and 3 with row 2 unfilled
                // give model rows 1 and 3.
                item_model.U_LineNum = udoServicedMIs.U_LineNum;
                // Row-level UDFs are applied after the fixed fields of that row, the same way as
                // for the header.
                UDFsToModel(udoServicedMIs, item_model);
            });
            // Task resolves to the model type imported inside the namespace.
            // System.Threading.Tasks is not imported, so there is no clash.
            model.Tasks = new List<Task>();
            udo.Tasks.Where(udoTasks => ((IAdvancedUDOChildBean)udoTasks).IsRowFilled()).ToList().ForEach(udoTasks =>
            {
                var item_model = new Task();
                model.Tasks.Add(item_model);
                // Task rows carry only their code, name, trade, estimate and head count. Checklist
                // rows are in a separate flat list, not nested under the task.
                item_model.U_TaskCode = udoTasks.U_TaskCode;
                item_model.U_TaskName = udoTasks.U_TaskName;
                item_model.U_Trade = udoTasks.U_Trade;
                item_model.U_EstimatedDuration = udoTasks.U_EstimatedDuration;
                item_model.U_PeopleRequired = udoTasks.U_PeopleRequired;
                item_model.U_LineNum = udoTasks.U_LineNum;
                UDFsToModel(udoTasks, item_model);
            });
            // Checklists are a flat list, not nested under tasks. Each row's U_TaskLineNum is
            // copied as is. Because task U_LineNum values are not renumbered either, any pairing
            // by those numbers still lines up after filtering.
            model.Checklists = new List<Checklist>();
            udo.Checklists.Where(udoChecklists => ((IAdvancedUDOChildBean)udoChecklists).IsRowFilled()).ToList().ForEach(udoChecklists =>
            {
                var item_model = new Checklist();
                model.Checklists.Add(item_model);
                // If the task row whose U_LineNum matches this value was unfilled and dropped,
                // this checklist row is still kept with the now-unmatched number.
                item_model.U_TaskLineNum = udoChecklists.U_TaskLineNum;
                item_model.U_Sequence = udoChecklists.U_Sequence;
                item_model.U_CheckCode = udoChecklists.U_CheckCode;
                item_model.U_CheckScope = udoChecklists.U_CheckScope;
                item_model.U_Type = (Enums.CheckpointType?)udoChecklists.U_Type;
                item_model.U_RequiredEntry = (Enums.YesNoType?)udoChecklists.U_RequiredEntry;
                item_model.U_Done = (Enums.YesNoType?)udoChecklists.U_Done;
                item_model.U_MeterType = udoChecklists.U_MeterType;
                item_model.U_Findings = udoChecklists.U_Findings;
                item_model.U_MICode = udoChecklists.U_MICode;
                item_model.U_FollowUp = (Enums.YesNoType?)udoChecklists.U_FollowUp;
                item_model.U_SourceFollowUp = (Enums.FollowUpSource?)udoChecklists.U_SourceFollowUp;
                item_model.U_MemoFollowUp = udoChecklists.U_MemoFollowUp;
                item_model.U_Remarks = udoChecklists.U_Remarks;
                item_model.U_LineNum = udoChecklists.U_LineNum;
                UDFsToModel(udoChecklists, item_model);
            });
            // Route templates are a separate flat list. Their tasks, checklists, materials and
            // tools are built in the lists that follow, not nested here.
            model.RouteTemplates = new List<RouteTemplate>();
            udo.RouteTemplates.Where(udoRouteTemplates => ((IAdvancedUDOChildBean)udoRouteTemplates).IsRowFilled()).ToList().ForEach(udoRouteTemplates =>
            {
                var item_model = new RouteTemplate();
                model.RouteTemplates.Add(item_model);
                item_model.U_Sequence = udoRouteTemplates.U_Sequence;
                item_model.U_TemplateCode = udoRouteTemplates.U_TemplateCode;
                item_model.U_JobScope = udoRouteTemplates.U_JobScope;
                item_model.U_MICode = udoRouteTemplates.U_MICode;
                item_model.U_Description = udoRouteTemplates.U_Description;
                item_model.U_MIExclude = (Enums.YesNoType?)udoRouteTemplates.U_MIExclude;
                item_model.U_Dependent = (Enums.YesNoType?)udoRouteTemplates.U_Dependent;
                item_model.U_HasAdvRelation = (Enums.YesNoType?)udoRouteTemplates.U_HasAdvRelation;
                item_model.U_AdvRelationType = udoRouteTemplates.U_AdvRelationType;
                item_model.U_Duration = udoRouteTemplates.U_Duration;
                item_model.U_HoursPerDay = udoRouteTemplates.U_HoursPerDay;
                item_model.U_MOPriority = udoRouteTemplates.U_MOPriority;
                // U_ParentMO is copied as a plain value. No parent object is resolved.
                item_model.U_ParentMO = udoRouteTemplates.U_ParentMO;
                item_model.U_LineNum = udoRouteTemplates.U_LineNum;
                UDFsToModel(udoRouteTemplates, item_model);
            });
            // Route tasks are linked to templates only through the copied U_TemplateLineNo, which
            // matches a template row's unchanged U_LineNum.
            model.RouteTasks = new List<RouteTask>();
            udo.RouteTasks.Where(udoRouteTasks => ((IAdvancedUDOChildBean)udoRouteTasks).IsRowFilled()).ToList().ForEach(udoRouteTasks =>
            {
                var item_model = new RouteTask();
                model.RouteTasks.Add(item_model);
                // The template line number is not checked against the filtered template list, so a
                // route task can refer to a template row that was dropped as unfilled.
                item_model.U_TemplateLineNo = udoRouteTasks.U_TemplateLineNo;
                item_model.U_TaskCode = udoRouteTasks.U_TaskCode;
                item_model.U_TaskName = udoRouteTasks.U_TaskName;
                item_model.U_Trade = udoRouteTasks.U_Trade;
                item_model.U_EstimatedDuration = udoRouteTasks.U_EstimatedDuration;
                item_model.U_PeopleRequired = udoRouteTasks.U_PeopleRequired;
                item_model.U_LineNum = udoRouteTasks.U_LineNum;
                UDFsToModel(udoRouteTasks, item_model);
            });
            // Route checklist rows point at route tasks through U_RouteTaskLineNum, not at
            // templates directly. The link is a copied number, as with the other route lists.
            model.RouteChecklists = new List<RouteChecklist>();
            udo.RouteChecklists.Where(udoRouteChecklists => ((IAdvancedUDOChildBean)udoRouteChecklists).IsRowFilled()).ToList().ForEach(udoRouteChecklists =>
            {
                var item_model = new RouteChecklist();
                model.RouteChecklists.Add(item_model);
                item_model.U_RouteTaskLineNum = udoRouteChecklists.U_RouteTaskLineNum;
                item_model.U_CheckCode = udoRouteChecklists.U_CheckCode;
                item_model.U_CheckScope = udoRouteChecklists.U_CheckScope;
                item_model.U_Type = (Enums.CheckpointType?)udoRouteChecklists.U_Type;
                item_model.U_RequiredEntry = (Enums.YesNoType?)udoRouteChecklists.U_RequiredEntry;
                item_model.U_Done = (Enums.YesNoType?)udoRouteChecklists.U_Done;
                item_model.U_MeterType = udoRouteChecklists.U_MeterType;
                item_model.U_Findings = udoRouteChecklists.U_Findings;
                item_model.U_MICode = udoRouteChecklists.U_MICode;
                item_model.U_FollowUp = (Enums.YesNoType?)udoRouteChecklists.U_FollowUp;
                item_model.U_SourceFollowUp = (Enums.FollowUpSource?)udoRouteChecklists.U_SourceFollowUp;
                item_model.U_MemoFollowUp = udoRouteChecklists.U_MemoFollowUp;
                item_model.U_Remarks = udoRouteChecklists.U_Remarks;
                item_model.U_LineNum = udoRouteChecklists.U_LineNum;
                UDFsToModel(udoRouteChecklists, item_model);
            });
            // Route materials use the same U_TemplateLineNo link as route tasks. They carry their
            // own copy of the item fields rather than pointing at the Materials list built later.
            model.RouteMaterials = new List<RouteMaterial>();
            udo.RouteMaterials.Where(udoRouteMaterials => ((IAdvancedUDOChildBean)udoRouteMaterials).IsRowFilled()).ToList().ForEach(udoRouteMaterials =>
            {
                var item_model = new RouteMaterial();
                model.RouteMaterials.Add(item_model);
                item_model.U_TemplateLineNo = udoRouteMaterials.U_TemplateLineNo;
                item_model.U_MaterialListCode = udoRouteMaterials.U_MaterialListCode;
                item_model.U_MaterialListDesc = udoRouteMaterials.U_MaterialListDesc;
                item_model.U_MaterialListClass = udoRouteMaterials.U_MaterialListClass;
                item_model.U_ItemCode = udoRouteMaterials.U_ItemCode;
                item_model.U_RevisionCode = udoRouteMaterials.U_RevisionCode;
                item_model.U_ItemName = udoRouteMaterials.U_ItemName;
                // Quantity and UoM are copied together and not converted, so the quantity is only
                // meaningful in the unit given on the same row.
                item_model.U_Quantity = udoRouteMaterials.U_Quantity;
                item_model.U_UoM = udoRouteMaterials.U_UoM;
                item_model.U_WhsCode = udoRouteMaterials.U_WhsCode;
                item_model.U_IssueType = udoRouteMaterials.U_IssueType;
                item_model.U_LineNum = udoRouteMaterials.U_LineNum;
                UDFsToModel(udoRouteMaterials, item_model);
            });
            // Route tools follow the same pattern as route materials, with U_TemplateLineNo tying
            // each row to a route template line.
            model.RouteTools = new List<RouteTool>();
            udo.RouteTools.Where(udoRouteTools => ((IAdvancedUDOChildBean)udoRouteTools).IsRowFilled()).ToList().ForEach(udoRouteTools =>
            {
                var item_model = new RouteTool();
                model.RouteTools.Add(item_model);
                item_model.U_TemplateLineNo = udoRouteTools.U_TemplateLineNo;
                item_model.U_ItemCode = udoRouteTools.U_ItemCode;
                item_model.U_ItemName = udoRouteTools.U_ItemName;
                item_model.U_MICode = udoRouteTools.U_MICode;
                item_model.U_MIName = udoRouteTools.U_MIName;
                item_model.U_SerialNo = udoRouteTools.U_SerialNo;
                item_model.U_Description = udoRouteTools.U_Description;
                item_model.U_Hours = udoRouteTools.U_Hours;
                item_model.U_Quantity = udoRouteTools.U_Quantity;
                // U_TotalHours is copied from the source, not computed from U_Hours and
                // U_Quantity. The model shows whatever the source row held, even if it does not
                // equal their product.
                item_model.U_TotalHours = udoRouteTools.U_TotalHours;
                item_model.U_MO = udoRouteTools.U_MO;
                item_model.U_LineNum = udoRouteTools.U_LineNum;
                UDFsToModel(udoRouteTools, item_model);
            });
            // Materials and Tools are the schedule-level lists, with no template line link. They
            // are built after all route lists, but each list is independent, so the order of the
            // list blocks does not change the result.
            model.Materials = new List<Material>();
            udo.Materials.Where(udoMaterials => ((IAdvancedUDOChildBean)udoMaterials).IsRowFilled()).ToList().ForEach(udoMaterials =>
            {
                var item_model = new Material();
                model.Materials.Add(item_model);
                item_model.U_ItemCode = udoMaterials.U_ItemCode;
                item_model.U_RevisionCode = udoMaterials.U_RevisionCode;
                item_model.U_ItemName = udoMaterials.U_ItemName;
                item_model.U_Quantity = udoMaterials.U_Quantity;
                item_model.U_UoM = udoMaterials.U_UoM;
                item_model.U_WhsCode = udoMaterials.U_WhsCode;
                item_model.U_IssueType = udoMaterials.U_IssueType;
                item_model.U_LineNum = udoMaterials.U_LineNum;
                UDFsToModel(udoMaterials, item_model);
            });
            // Tools is the last list filled. Like the others, it ends up empty rather than null
            // when the source has no filled tool rows.
            model.Tools = new List<Tool>();
            udo.Tools.Where(udoTools => ((IAdvancedUDOChildBean)udoTools).IsRowFilled()).ToList().ForEach(udoTools =>
            {
                var item_model = new Tool();
                model.Tools.Add(item_model);
                item_model.U_ItemCode = udoTools.U_ItemCode;
                item_model.U_ItemName = udoTools.U_ItemName;
                item_model.U_MICode = udoTools.U_MICode;
                item_model.U_MIName = udoTools.U_MIName;
                item_model.U_SerialNo = udoTools.U_SerialNo;
                item_model.U_Description = udoTools.U_Description;
                item_model.U_Hours = udoTools.U_Hours;
                item_model.U_Quantity = udoTools.U_Quantity;
                // As on route tool rows, total hours are taken as stored, not derived.
                item_model.U_TotalHours = udoTools.U_TotalHours;
                item_model.U_MO = udoTools.U_MO;
                item_model.U_LineNum = udoTools.U_LineNum;
                UDFsToModel(udoTools, item_model);
            });
            // Only a model with all ten lists built is returned. An exception in any block, such
            // as a failed cast, leaves the caller with no partial model.
            return model;
        }
    }
}
