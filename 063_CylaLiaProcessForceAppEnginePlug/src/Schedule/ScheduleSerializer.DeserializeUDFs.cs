/*
 * Copies the filled child rows of a schedule UDO bean into a schedule model, one child collection
 * after another. DeserializeUDFs visits ten collections in a fixed order, from ServicedMIs to
 * Tools. For each source row that passes IsRowFilled, it creates a model row, appends it to the
 * matching model list, copies the named fields one to one, reads U_LineNum through IUDOChildBean
 * and then hands both rows to the inherited UDFsToModel. The only state touched is the model
 * passed in, which is filled in place and returned, so the caller must supply a model whose child
 * lists already exist.
 */
using System.Linq;
using System.Threading.Tasks;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Schedule
{
    public partial class ScheduleSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.Schedule, ISchedule>
    {
        /// <summary>
        /// Parameterless and empty; the only work done on construction is the implicit call to the
        /// base serializer's parameterless constructor.
        /// </summary>
        public ScheduleSerializer()
        {

        }

        /// <summary>
        /// Appends rows to the model's lists and never clears them, so a model that already holds
        /// rows keeps them and gains the new ones after them. The collections are processed
        /// strictly one after another, so every ServicedMIs row is in place before any Tasks row is
        /// made. A null model or udo, or a null child list on either side, makes the call throw
        /// partway through, leaving the collections handled before it already filled. The model
        /// type is written out in full because, inside this namespace, the bare name Schedule
        /// resolves to the enclosing namespace rather than to the model class.
        /// </summary>
        public override CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.Schedule DeserializeUDFs(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.Schedule model, ISchedule udo)
        {
            // IsRowFilled decides which rows count: rows it rejects produce nothing in the model,
            // so an empty or entirely unfilled collection adds no rows. ToList takes a snapshot of
            // the filtered rows before ForEach runs, which is what makes List.ForEach available
            // here; adding to model.ServicedMIs inside the loop does not touch the source
            // sequence.
            udo.ServicedMIs.Where(udoServicedMIs => (udoServicedMIs as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoServicedMIs =>
                {
                    // The row joins model.ServicedMIs before its fields are filled, so the model
                    // list keeps the same order as the filtered UDO rows.
                    CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.ServicedMI modelServicedMIs = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.ServicedMI();
                    model.ServicedMIs.Add(modelServicedMIs);

                    //UDO                            --->                                               Model
                    modelServicedMIs.U_LineCode = udoServicedMIs.U_LineCode;
                    // Values pass straight across by plain assignment with no conversion, trimming
                    // or defaulting, so an empty or null source value arrives unchanged in the
                    // model.
                    modelServicedMIs.U_PMType = udoServicedMIs.U_PMType;
                    modelServicedMIs.U_MICode = udoServicedMIs.U_MICode;
                    modelServicedMIs.U_Description = udoServicedMIs.U_Description;
                    modelServicedMIs.U_MIClassCode = udoServicedMIs.U_MIClassCode;
                    modelServicedMIs.U_MICategoryCode = udoServicedMIs.U_MICategoryCode;
                    modelServicedMIs.U_EMType = udoServicedMIs.U_EMType;
                    modelServicedMIs.U_MeterUnit = udoServicedMIs.U_MeterUnit;
                    modelServicedMIs.U_MOTemplate = udoServicedMIs.U_MOTemplate;
                    modelServicedMIs.U_MOClassCode = udoServicedMIs.U_MOClassCode;
                    modelServicedMIs.U_MOCategoryCode = udoServicedMIs.U_MOCategoryCode;
                    modelServicedMIs.U_MOType = udoServicedMIs.U_MOType;
                    modelServicedMIs.U_MOStatus = udoServicedMIs.U_MOStatus;
                    modelServicedMIs.U_MOPriority = udoServicedMIs.U_MOPriority;
                    modelServicedMIs.U_MODuration = udoServicedMIs.U_MODuration;
                    modelServicedMIs.U_HoursPerDay = udoServicedMIs.U_HoursPerDay;
                    modelServicedMIs.U_TimeBased = udoServicedMIs.U_TimeBased;
                    // Starting, required, trigger and last-service moments each arrive as a
                    // separate date field and time field, and each pair is copied as two
                    // independent values; nothing here joins them or checks that a time has a
                    // matching date.
                    modelServicedMIs.U_StartingDate = udoServicedMIs.U_StartingDate;
                    modelServicedMIs.U_StartingTime = udoServicedMIs.U_StartingTime;
                    modelServicedMIs.U_RequiredDate = udoServicedMIs.U_RequiredDate;
                    modelServicedMIs.U_RequiredTime = udoServicedMIs.U_RequiredTime;
                    modelServicedMIs.U_CurrentTriggerDate = udoServicedMIs.U_CurrentTriggerDate;
                    modelServicedMIs.U_CurrentTriggerTime = udoServicedMIs.U_CurrentTriggerTime;
                    modelServicedMIs.U_LastTriggerDate = udoServicedMIs.U_LastTriggerDate;
                    modelServicedMIs.U_LastTriggerTime = udoServicedMIs.U_LastTriggerTime;
                    modelServicedMIs.U_LastServiceEndDate = udoServicedMIs.U_LastServiceEndDate;
                    modelServicedMIs.U_LastServiceEndTime = udoServicedMIs.U_LastServiceEndTime;
                    modelServicedMIs.U_PerformEvery = udoServicedMIs.U_PerformEvery;
                    modelServicedMIs.U_PerformEveryType = udoServicedMIs.U_PerformEveryType;
                    modelServicedMIs.U_FreqWarning = udoServicedMIs.U_FreqWarning;
                    modelServicedMIs.U_FreqWarningType = udoServicedMIs.U_FreqWarningType;
                    modelServicedMIs.U_MeterBased = udoServicedMIs.U_MeterBased;
                    modelServicedMIs.U_Extluding = udoServicedMIs.U_Extluding;
                    modelServicedMIs.U_TriggeredBy = udoServicedMIs.U_TriggeredBy;
                    // The starting, required, current trigger, last trigger and last service end
                    // meter values are copied as independent fields; nothing here recomputes one
                    // from another, for example a required value from a starting value and
                    // U_MeterInterval.
                    modelServicedMIs.U_StartingValue = udoServicedMIs.U_StartingValue;
                    modelServicedMIs.U_RequiredMeterValue = udoServicedMIs.U_RequiredMeterValue;
                    modelServicedMIs.U_CurrentTriggerValue = udoServicedMIs.U_CurrentTriggerValue;
                    modelServicedMIs.U_LastTriggerValue = udoServicedMIs.U_LastTriggerValue;
                    modelServicedMIs.U_MeterReading = udoServicedMIs.U_MeterReading;
                    modelServicedMIs.U_LastServiceEndValue = udoServicedMIs.U_LastServiceEndValue;
                    modelServicedMIs.U_LastServiceEndMeterReading = udoServicedMIs.U_LastServiceEndMeterReading;
                    modelServicedMIs.U_MeterInterval = udoServicedMIs.U_MeterInterval;
                    modelServicedMIs.U_MeterWarning = udoServicedMIs.U_MeterWarning;
                    modelServicedMIs.U_AssignedTo = udoServicedMIs.U_AssignedTo;
                    modelServicedMIs.U_LastMODocEntry = udoServicedMIs.U_LastMODocEntry;
                    modelServicedMIs.U_DeactivatedDate = udoServicedMIs.U_DeactivatedDate;
                    modelServicedMIs.U_OutOfService = udoServicedMIs.U_OutOfService;

                    // U_LineNum is read through IUDOChildBean, and the explicit cast throws
                    // InvalidCastException for a row that does not implement it. The value is
                    // copied, not renumbered: if the second of three source rows is unfilled, the
                    // model gets two rows carrying the U_LineNum values of the first and third
                    // source rows, so a gap stays a gap.
                    modelServicedMIs.U_LineNum = ((IUDOChildBean)udoServicedMIs).U_LineNum;

                    // UDFsToModel runs last, after the fixed fields and U_LineNum are set, and
                    // receives the same pair of rows; any property it assigns that was already set
                    // above ends up with its value, since the later assignment wins.
                    this.UDFsToModel(udoServicedMIs, modelServicedMIs);
                });
            // Tasks follow the same filter, create, add, copy and line number pattern with five
            // fields; the model's Tasks list is filled only after every ServicedMIs row has been
            // handled.
            udo.Tasks.Where(udoTasks => (udoTasks as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoTasks =>
                {
                    // The full name is required here: both System.Threading.Tasks and the imported
                    // model namespace declare a type called Task, so a bare Task would be
                    // ambiguous and would not compile.
                    CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.Task modelTasks = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.Task();
                    model.Tasks.Add(modelTasks);

                    //UDO                            --->                                               Model
                    modelTasks.U_TaskCode = udoTasks.U_TaskCode;
                    modelTasks.U_TaskName = udoTasks.U_TaskName;
                    modelTasks.U_Trade = udoTasks.U_Trade;
                    modelTasks.U_EstimatedDuration = udoTasks.U_EstimatedDuration;
                    modelTasks.U_PeopleRequired = udoTasks.U_PeopleRequired;

                    modelTasks.U_LineNum = ((IUDOChildBean)udoTasks).U_LineNum;

                    this.UDFsToModel(udoTasks, modelTasks);
                });
            // Checklist rows carry U_TaskLineNum, copied exactly as stored; nothing here checks
            // that a Tasks row with that U_LineNum survived the filter above, and the value is not
            // remapped.
            udo.Checklists.Where(udoChecklists => (udoChecklists as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoChecklists =>
                {
                    CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.Checklist modelChecklists = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.Checklist();
                    model.Checklists.Add(modelChecklists);

                    //UDO                            --->                                               Model
                    modelChecklists.U_TaskLineNum = udoChecklists.U_TaskLineNum;
                    modelChecklists.U_Sequence = udoChecklists.U_Sequence;
                    modelChecklists.U_CheckCode = udoChecklists.U_CheckCode;
                    modelChecklists.U_CheckScope = udoChecklists.U_CheckScope;
                    modelChecklists.U_Type = udoChecklists.U_Type;
                    modelChecklists.U_RequiredEntry = udoChecklists.U_RequiredEntry;
                    modelChecklists.U_Done = udoChecklists.U_Done;
                    modelChecklists.U_MeterType = udoChecklists.U_MeterType;
                    modelChecklists.U_Findings = udoChecklists.U_Findings;
                    modelChecklists.U_MICode = udoChecklists.U_MICode;
                    modelChecklists.U_FollowUp = udoChecklists.U_FollowUp;
                    modelChecklists.U_SourceFollowUp = udoChecklists.U_SourceFollowUp;
                    modelChecklists.U_MemoFollowUp = udoChecklists.U_MemoFollowUp;
                    modelChecklists.U_Remarks = udoChecklists.U_Remarks;

                    modelChecklists.U_LineNum = ((IUDOChildBean)udoChecklists).U_LineNum;

                    this.UDFsToModel(udoChecklists, modelChecklists);
                });
            // Route templates are copied with thirteen fields. The later route collections carry
            // U_TemplateLineNo values that are copied as stored, with no lookup against the line
            // numbers gathered in this block.
            udo.RouteTemplates.Where(udoRouteTemplates => (udoRouteTemplates as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoRouteTemplates =>
                {
                    CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.RouteTemplate modelRouteTemplates = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.RouteTemplate();
                    model.RouteTemplates.Add(modelRouteTemplates);

                    //UDO                            --->                                               Model
                    modelRouteTemplates.U_Sequence = udoRouteTemplates.U_Sequence;
                    modelRouteTemplates.U_TemplateCode = udoRouteTemplates.U_TemplateCode;
                    modelRouteTemplates.U_JobScope = udoRouteTemplates.U_JobScope;
                    modelRouteTemplates.U_MICode = udoRouteTemplates.U_MICode;
                    modelRouteTemplates.U_Description = udoRouteTemplates.U_Description;
                    modelRouteTemplates.U_MIExclude = udoRouteTemplates.U_MIExclude;
                    modelRouteTemplates.U_Dependent = udoRouteTemplates.U_Dependent;
                    modelRouteTemplates.U_HasAdvRelation = udoRouteTemplates.U_HasAdvRelation;
                    modelRouteTemplates.U_AdvRelationType = udoRouteTemplates.U_AdvRelationType;
                    modelRouteTemplates.U_Duration = udoRouteTemplates.U_Duration;
                    modelRouteTemplates.U_HoursPerDay = udoRouteTemplates.U_HoursPerDay;
                    modelRouteTemplates.U_MOPriority = udoRouteTemplates.U_MOPriority;
                    modelRouteTemplates.U_ParentMO = udoRouteTemplates.U_ParentMO;

                    modelRouteTemplates.U_LineNum = ((IUDOChildBean)udoRouteTemplates).U_LineNum;

                    this.UDFsToModel(udoRouteTemplates, modelRouteTemplates);
                });
            // Route tasks carry the same five fields as the Tasks block plus U_TemplateLineNo,
            // which passes through unchanged.
            udo.RouteTasks.Where(udoRouteTasks => (udoRouteTasks as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoRouteTasks =>
                {
                    CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.RouteTask modelRouteTasks = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.RouteTask();
                    model.RouteTasks.Add(modelRouteTasks);

                    //UDO                            --->                                               Model
                    modelRouteTasks.U_TemplateLineNo = udoRouteTasks.U_TemplateLineNo;
                    modelRouteTasks.U_TaskCode = udoRouteTasks.U_TaskCode;
                    modelRouteTasks.U_TaskName = udoRouteTasks.U_TaskName;
                    modelRouteTasks.U_Trade = udoRouteTasks.U_Trade;
                    modelRouteTasks.U_EstimatedDuration = udoRouteTasks.U_EstimatedDuration;
                    modelRouteTasks.U_PeopleRequired = udoRouteTasks.U_PeopleRequired;

                    modelRouteTasks.U_LineNum = ((IUDOChildBean)udoRouteTasks).U_LineNum;

                    this.UDFsToModel(udoRouteTasks, modelRouteTasks);
                });
            // Route checklists follow the Checklists block, except that they carry
            // U_RouteTaskLineNum instead of U_TaskLineNum and have no U_Sequence; the reference
            // value is copied without checking it against any route task row.
            udo.RouteChecklists.Where(udoRouteChecklists => (udoRouteChecklists as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoRouteChecklists =>
                {
                    CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.RouteChecklist modelRouteChecklists = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.RouteChecklist();
                    model.RouteChecklists.Add(modelRouteChecklists);

                    //UDO                            --->                                               Model
                    modelRouteChecklists.U_RouteTaskLineNum = udoRouteChecklists.U_RouteTaskLineNum;
                    modelRouteChecklists.U_CheckCode = udoRouteChecklists.U_CheckCode;
                    modelRouteChecklists.U_CheckScope = udoRouteChecklists.U_CheckScope;
                    modelRouteChecklists.U_Type = udoRouteChecklists.U_Type;
                    modelRouteChecklists.U_RequiredEntry = udoRouteChecklists.U_RequiredEntry;
                    modelRouteChecklists.U_Done = udoRouteChecklists.U_Done;
                    modelRouteChecklists.U_MeterType = udoRouteChecklists.U_MeterType;
                    modelRouteChecklists.U_Findings = udoRouteChecklists.U_Findings;
                    modelRouteChecklists.U_MICode = udoRouteChecklists.U_MICode;
                    modelRouteChecklists.U_FollowUp = udoRouteChecklists.U_FollowUp;
                    modelRouteChecklists.U_SourceFollowUp = udoRouteChecklists.U_SourceFollowUp;
                    modelRouteChecklists.U_MemoFollowUp = udoRouteChecklists.U_MemoFollowUp;
                    modelRouteChecklists.U_Remarks = udoRouteChecklists.U_Remarks;

                    modelRouteChecklists.U_LineNum = ((IUDOChildBean)udoRouteChecklists).U_LineNum;

                    this.UDFsToModel(udoRouteChecklists, modelRouteChecklists);
                });
            // Route materials hold the same item fields as the Materials block plus
            // U_TemplateLineNo and three material list fields; U_Quantity is copied as is, with no
            // unit conversion against U_UoM.
            udo.RouteMaterials.Where(udoRouteMaterials => (udoRouteMaterials as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoRouteMaterials =>
                {
                    CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.RouteMaterial modelRouteMaterials = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.RouteMaterial();
                    model.RouteMaterials.Add(modelRouteMaterials);

                    //UDO                            --->                                               Model
                    modelRouteMaterials.U_TemplateLineNo = udoRouteMaterials.U_TemplateLineNo;
                    modelRouteMaterials.U_MaterialListCode = udoRouteMaterials.U_MaterialListCode;
                    modelRouteMaterials.U_MaterialListDesc = udoRouteMaterials.U_MaterialListDesc;
                    modelRouteMaterials.U_MaterialListClass = udoRouteMaterials.U_MaterialListClass;
                    modelRouteMaterials.U_ItemCode = udoRouteMaterials.U_ItemCode;
                    modelRouteMaterials.U_RevisionCode = udoRouteMaterials.U_RevisionCode;
                    modelRouteMaterials.U_ItemName = udoRouteMaterials.U_ItemName;
                    modelRouteMaterials.U_Quantity = udoRouteMaterials.U_Quantity;
                    modelRouteMaterials.U_UoM = udoRouteMaterials.U_UoM;
                    modelRouteMaterials.U_WhsCode = udoRouteMaterials.U_WhsCode;
                    modelRouteMaterials.U_IssueType = udoRouteMaterials.U_IssueType;

                    modelRouteMaterials.U_LineNum = ((IUDOChildBean)udoRouteMaterials).U_LineNum;

                    this.UDFsToModel(udoRouteMaterials, modelRouteMaterials);
                });
            // Route tools hold the same fields as the Tools block plus U_TemplateLineNo.
            // U_TotalHours is copied from the source row rather than computed here from U_Hours
            // and U_Quantity, so all three values reach the model exactly as stored, even if they
            // disagree.
            udo.RouteTools.Where(udoRouteTools => (udoRouteTools as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoRouteTools =>
                {
                    CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.RouteTool modelRouteTools = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.RouteTool();
                    model.RouteTools.Add(modelRouteTools);

                    //UDO                            --->                                               Model
                    modelRouteTools.U_TemplateLineNo = udoRouteTools.U_TemplateLineNo;
                    modelRouteTools.U_ItemCode = udoRouteTools.U_ItemCode;
                    modelRouteTools.U_ItemName = udoRouteTools.U_ItemName;
                    modelRouteTools.U_MICode = udoRouteTools.U_MICode;
                    modelRouteTools.U_MIName = udoRouteTools.U_MIName;
                    modelRouteTools.U_SerialNo = udoRouteTools.U_SerialNo;
                    modelRouteTools.U_Description = udoRouteTools.U_Description;
                    modelRouteTools.U_Hours = udoRouteTools.U_Hours;
                    modelRouteTools.U_Quantity = udoRouteTools.U_Quantity;
                    modelRouteTools.U_TotalHours = udoRouteTools.U_TotalHours;
                    modelRouteTools.U_MO = udoRouteTools.U_MO;

                    modelRouteTools.U_LineNum = ((IUDOChildBean)udoRouteTools).U_LineNum;

                    this.UDFsToModel(udoRouteTools, modelRouteTools);
                });
            // Materials carry the same item fields as route materials but without U_TemplateLineNo
            // or the material list fields.
            udo.Materials.Where(udoMaterials => (udoMaterials as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoMaterials =>
                {
                    CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.Material modelMaterials = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.Material();
                    model.Materials.Add(modelMaterials);

                    //UDO                            --->                                               Model
                    modelMaterials.U_ItemCode = udoMaterials.U_ItemCode;
                    modelMaterials.U_RevisionCode = udoMaterials.U_RevisionCode;
                    modelMaterials.U_ItemName = udoMaterials.U_ItemName;
                    modelMaterials.U_Quantity = udoMaterials.U_Quantity;
                    modelMaterials.U_UoM = udoMaterials.U_UoM;
                    modelMaterials.U_WhsCode = udoMaterials.U_WhsCode;
                    modelMaterials.U_IssueType = udoMaterials.U_IssueType;

                    modelMaterials.U_LineNum = ((IUDOChildBean)udoMaterials).U_LineNum;

                    this.UDFsToModel(udoMaterials, modelMaterials);
                });
            // Tools are handled last; when this block finishes, every child list on the model has
            // received the filled rows of its matching UDO collection.
            udo.Tools.Where(udoTools => (udoTools as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoTools =>
                {
                    CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.Tool modelTools = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule.Tool();
                    model.Tools.Add(modelTools);

                    //UDO                            --->                                               Model
                    modelTools.U_ItemCode = udoTools.U_ItemCode;
                    modelTools.U_ItemName = udoTools.U_ItemName;
                    modelTools.U_MICode = udoTools.U_MICode;
                    modelTools.U_MIName = udoTools.U_MIName;
                    modelTools.U_SerialNo = udoTools.U_SerialNo;
                    modelTools.U_Description = udoTools.U_Description;
                    modelTools.U_Hours = udoTools.U_Hours;
                    modelTools.U_Quantity = udoTools.U_Quantity;
                    modelTools.U_TotalHours = udoTools.U_TotalHours;
                    modelTools.U_MO = udoTools.U_MO;

                    modelTools.U_LineNum = ((IUDOChildBean)udoTools).U_LineNum;

                    this.UDFsToModel(udoTools, modelTools);
                });
            // Returns the same model instance that was passed in, not a copy, so the caller's
            // reference and the return value see the same filled lists.
            return model;
        }
    }
}
