/*
 * Converts a maintenance order template between its UDO bean form and the plugin's model, in both
 * directions. UdoToModel builds a fresh model from a loaded bean. It copies the header fields,
 * then turns each filled top-level row of tasks, materials, tools and route templates into model
 * objects through the private Parse helpers, which also walk nested checklists, route tasks and
 * route checklists. ModelToUdo works the other way, onto a bean the caller supplies: it writes the
 * header, then for each child collection removes rows the model no longer names, updates rows
 * matched by U_LineNum and appends rows whose U_LineNum is 0. Rows are reached either through the
 * collection object after moving its current line, or through the master bean's Childs list, so
 * each write depends on which line is current at that moment. User-defined fields are copied at
 * each level after that level's fixed fields, through UDFsToModel and UDFsToUdo.
 */
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrderTemplate
{
    /// <summary>
    /// Serializer that pairs the MaintenanceOrderTemplate model with the IMaintenanceOrderTemplate
    /// bean. It overrides the two conversion methods of ProcessForceUdoBeanSerializer and calls the
    /// UDF copy helpers UDFsToModel and UDFsToUdo for the header and for every child row.
    /// </summary>
    public class
        MaintenanceOrderTemplateSerializer : ProcessForceUdoBeanSerializer<Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate, API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate>
    {
        /// <summary>
        /// Reads a bean into a new model and does not write to the bean. Header values are copied
        /// first. Each of the four child collections is converted only when it is non-null and has
        /// at least one row; otherwise this method never assigns the model property. Rows whose
        /// IsRowFilled is false are dropped, so a blank trailing row in the bean never becomes a
        /// model entry.
        /// </summary>
        public override Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate UdoToModel(API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate udo)
        {
            Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate model = new Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate();

            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_ResourceCategory = udo.U_ResourceCategory;
            // The model gets a new Asset object holding copies of Code, Description and ItemCode,
            // not the bean's asset object. udo.U_Asset has to be non-null, because its members are
            // read directly.
            model.U_Asset = new Asset()
            {
                Code = udo.U_Asset.Code,
                Description = udo.U_Asset.Description,
                ItemCode = udo.U_Asset.ItemCode,
            };
            // Integer flags become strings in the model. For example, a U_IsCondition of 1 becomes
            // "1". ModelToUdo parses them back with Convert.ToInt32, so these model strings must
            // stay numeric for a round trip to work.
            model.U_IsCondition = Convert.ToString(udo.U_IsCondition);
            model.U_Type = udo.U_Type;
            model.U_Purpose = udo.U_Purpose;
            model.U_Status = Convert.ToString(udo.U_Status);
            model.U_Priority = udo.U_Priority;
            model.U_ProductionResource = udo.U_ProductionResource;
            // Convert.ToInt32 always yields a value, so U_BranchID is never null after reading,
            // even though ModelToUdo treats it as optional.
            model.U_BranchID = Convert.ToInt32(udo.U_BranchID);
            model.U_Notification = udo.U_Notification;
            model.U_MaxSeconds = udo.U_MaxSeconds;
            model.U_SMQCGroupCode = udo.U_SMQCGroupCode;
            model.U_Description = udo.U_Description;
            model.U_MI_Code = udo.U_MI_Code;
            model.U_JobReceiptBasedOn = udo.U_JobReceiptBasedOn;
            model.U_AssemblyRequired = Convert.ToString(udo.U_AssemblyRequired);
            model.U_AssemblyWhsCode = udo.U_AssemblyWhsCode;
            model.U_AssemblyTypeBOM = udo.U_AssemblyTypeBOM;
            model.U_AssemblyBOMCode = udo.U_AssemblyBOMCode;
            // Run numbers are converted the same way and are always set on the model after
            // reading.
            model.U_AssemblyRunNumber = Convert.ToInt32(udo.U_AssemblyRunNumber);
            model.U_DisassemblyRequired = Convert.ToString(udo.U_DisassemblyRequired);
            model.U_DisassemblyWhsCode = udo.U_DisassemblyWhsCode;
            model.U_DisassemblyTypeBOM = udo.U_DisassemblyTypeBOM;
            model.U_DisassemblyBOMCode = udo.U_DisassemblyBOMCode;
            model.U_DisassemblyRunNumber = Convert.ToInt32(udo.U_DisassemblyRunNumber);
            // Every child collection follows the same three steps: skip it when the bean
            // collection is null or empty, keep only rows where IsRowFilled is true, then map each
            // row through its Parse helper. The bean is cast to IUDOChildBean for Any and to
            // IAdvancedUDOChildBean for IsRowFilled.
            if (udo.Tasks != null && ((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Tasks).Any())
            {
                // ToList materialises the mapped rows at once, so the model list does not depend
                // on the bean's cursor after this line.
                model.Tasks = udo.Tasks.Where(tasks => ((API.Core.IAdvancedUDOChildBean)tasks).IsRowFilled()).Select(ParseTasks).ToList();
            }
            if (udo.Materials != null && ((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Materials).Any())
            {
                model.Materials = udo.Materials.Where(materials => ((API.Core.IAdvancedUDOChildBean)materials).IsRowFilled()).Select(ParseMaterials).ToList();
            }
            if (udo.Tools != null && ((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.Tools).Any())
            {
                model.Tools = udo.Tools.Where(tools => ((API.Core.IAdvancedUDOChildBean)tools).IsRowFilled()).Select(ParseTools).ToList();
            }
            // The threshold is always set on the model, like the other Convert.ToInt32 fields.
            model.U_TemplateMOCreationThreshold = Convert.ToInt32(udo.U_TemplateMOCreationThreshold);
            if (udo.RouteTemplates != null && ((CylaLia.ProcessForce.API.Core.IUDOChildBean)udo.RouteTemplates).Any())
            {
                model.RouteTemplates = udo.RouteTemplates.Where(udoRouteTemplates => ((API.Core.IAdvancedUDOChildBean)udoRouteTemplates).IsRowFilled()).Select(ParseRouteTemplates).ToList();
            }
            // Header UDFs are copied after all fixed fields and collections, through
            // ModelUDFsFilling, which only forwards to UDFsToModel.
            ModelUDFsFilling(udo, model);
            return model;
        }

        /// <summary>
        /// Writes the model onto the given bean and returns that same bean. Header strings are
        /// assigned as they are, so a null in the model overwrites the bean's value. Nullable
        /// numbers and the string-encoded flags are written only when present. Each child
        /// collection is then synchronised by U_LineNum, and header UDFs are written last.
        /// </summary>
        public override API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate ModelToUdo(Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate model, API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate udo)
        {
            // Code, Name and the other plain string fields are copied without a null check, so a
            // null model value clears the bean field.
            udo.Code = model.Code;
            udo.Name = model.Name;
            udo.U_ResourceCategory = model.U_ResourceCategory;
            // The bean's existing asset object is updated field by field instead of being
            // replaced. model.U_Asset must be non-null here.
            udo.U_Asset.Code = model.U_Asset.Code;
            udo.U_Asset.Description = model.U_Asset.Description;
            udo.U_Asset.ItemCode = model.U_Asset.ItemCode;
            // Convert.ToInt32 parses the model string, so "1" becomes 1 and a non-numeric string
            // throws FormatException. A null leaves the bean's current value as it was.
            if (model.U_IsCondition != null)
            {
                udo.U_IsCondition = Convert.ToInt32(model.U_IsCondition);
            }
            udo.U_Type = model.U_Type;
            udo.U_Purpose = model.U_Purpose;
            if (model.U_Status != null)
            {
                udo.U_Status = Convert.ToInt32(model.U_Status);
            }
            udo.U_Priority = model.U_Priority;
            udo.U_ProductionResource = model.U_ProductionResource;
            // Nullable numbers follow one rule throughout this method: when HasValue is true the
            // value is written, and null leaves the bean field unchanged.
            if (model.U_BranchID.HasValue)
            {
                udo.U_BranchID = model.U_BranchID.Value;
            }
            udo.U_Notification = model.U_Notification;
            if (model.U_MaxSeconds.HasValue)
            {
                udo.U_MaxSeconds = model.U_MaxSeconds.Value;
            }
            udo.U_SMQCGroupCode = model.U_SMQCGroupCode;
            udo.U_Description = model.U_Description;
            udo.U_MI_Code = model.U_MI_Code;
            udo.U_JobReceiptBasedOn = model.U_JobReceiptBasedOn;
            // The assembly and disassembly flags use the same string-to-int parse as
            // U_IsCondition.
            if (model.U_AssemblyRequired != null)
            {
                udo.U_AssemblyRequired = Convert.ToInt32(model.U_AssemblyRequired);
            }
            udo.U_AssemblyWhsCode = model.U_AssemblyWhsCode;
            udo.U_AssemblyTypeBOM = model.U_AssemblyTypeBOM;
            udo.U_AssemblyBOMCode = model.U_AssemblyBOMCode;
            if (model.U_AssemblyRunNumber.HasValue)
            {
                udo.U_AssemblyRunNumber = model.U_AssemblyRunNumber.Value;
            }
            if (model.U_DisassemblyRequired != null)
            {
                udo.U_DisassemblyRequired = Convert.ToInt32(model.U_DisassemblyRequired);
            }
            udo.U_DisassemblyWhsCode = model.U_DisassemblyWhsCode;
            udo.U_DisassemblyTypeBOM = model.U_DisassemblyTypeBOM;
            udo.U_DisassemblyBOMCode = model.U_DisassemblyBOMCode;
            if (model.U_DisassemblyRunNumber.HasValue)
            {
                udo.U_DisassemblyRunNumber = model.U_DisassemblyRunNumber.Value;
            }
            // A non-null Tasks list, even an empty one, is taken as the complete set. Bean rows
            // whose U_LineNum is absent from the list are removed first, and so are unfilled rows.
            // An empty list therefore removes every row. The else branch handles a null list.
            if (model.Tasks != null)
            {
                // Childs is the master bean's list of row beans. The removal query is materialised
                // with ToList before Remove is called, so the list is not modified while it is
                // being enumerated.
                var tasksMasterBean = ((API.Core.IAdvancedUDOChildBean)udo.Tasks).IMasterBean.Childs;
                (from childBean in tasksMasterBean
                    where model.Tasks.Any(tasks => ((API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask)childBean).U_LineNum == tasks.U_LineNum) ==
                          false || ((API.Core.IAdvancedUDOChildBean)childBean).IsRowFilled() == false
                    select childBean).ToList().ForEach(icb => tasksMasterBean.Remove(icb));
                // Each model task is then either appended, when U_LineNum is 0, or matched to an
                // existing row. Tasks are processed in model list order.
                model.Tasks.ForEach(tasks =>
                {
                    API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask tasksItem = null;
                    // U_LineNum 0 marks a task that does not have a bean row yet.
                    if (tasks.U_LineNum == 0)
                    {
                        ((API.Core.IUDOChildBean)udo.Tasks).SetCurrentLine(((API.Core.IUDOChildBean)udo.Tasks).Count - 1);
                        // The cursor moves to the last row (Count - 1). If that row already holds
                        // data, a new row is added and selected; otherwise the empty last row is
                        // reused. For example, with 3 rows where index 2 is blank, the task is
                        // written into index 2 and no row is added.
                        if (((API.Core.IAdvancedUDOChildBean)udo.Tasks).IsRowFilled())
                        {
                            ((API.Core.IUDOChildBean)udo.Tasks).Add();
                            ((API.Core.IUDOChildBean)udo.Tasks).SetCurrentLine(((API.Core.IUDOChildBean)udo.Tasks).Count - 1);
                        }
                        // udo.Tasks is the collection positioned on its current line, so writes
                        // through tasksItem land on the row just selected.
                        tasksItem = udo.Tasks;
                    }
                    else
                    {
                        // Existing tasks are found by U_LineNum in the Childs list. If several
                        // rows share a number, FirstOrDefault takes the first.
                        tasksItem = tasksMasterBean.FirstOrDefault(childBean => ((API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask)childBean).U_LineNum == tasks.U_LineNum) as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask;
                        if (tasksItem == null)
                        {
                            // A non-zero line number with no matching row stops the whole
                            // conversion with NotFoundException, which names the property path and
                            // the missing number. Rows already written to the bean before the
                            // throw keep their changes.
                            throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask.U_LineNum", $"{tasks.U_LineNum}");
                        }
                    }
                    // Only fields that are set in the model are written, so a partial task updates
                    // just those fields of the row.
                    if (tasks.U_Sequence.HasValue)
                    {
                        tasksItem.U_Sequence = tasks.U_Sequence.Value;
                    }
                    if (tasks.U_TaskCode != null)
                    {
                        tasksItem.U_TaskCode = tasks.U_TaskCode;
                    }
                    if (tasks.U_TaskName != null)
                    {
                        tasksItem.U_TaskName = tasks.U_TaskName;
                    }
                    if (tasks.U_Trade != null)
                    {
                        tasksItem.U_Trade = tasks.U_Trade;
                    }
                    if (tasks.U_EstimatedDuration.HasValue)
                    {
                        tasksItem.U_EstimatedDuration = tasks.U_EstimatedDuration.Value;
                    }
                    if (tasks.U_PeopleRequired.HasValue)
                    {
                        tasksItem.U_PeopleRequired = tasks.U_PeopleRequired.Value;
                    }
                    // Row UDFs are written after the fixed fields and before the checklists. Every
                    // child row call in this method passes true as the third argument.
                    UDFsToUdo(tasksItem, tasks, true);
                    // A null checklist list is replaced with an empty one so the ForEach below
                    // needs no null check. The replacement is stored on the caller's model object.
                    if (tasks.Checklists == null)
                    {
                        tasks.Checklists = new List<Models.Models.MaintenanceOrderTemplate.Checklist>();
                    }
                    // Checklists are written to the template-level udo.Checklists collection, not
                    // to the task row. Unfilled rows are deleted by position in descending order,
                    // so each deletion leaves the positions still to be deleted unchanged: blanks
                    // at 1 and 4 are removed as 4, then 1. This runs once per task, and it leaves
                    // filled checklist rows that the model does not mention in place.
                    var checklistsMasterBean = ((API.Core.IAdvancedUDOChildBean)udo.Checklists).IMasterBean.Childs;
                    (from i in checklistsMasterBean
                        where ((API.Core.IAdvancedUDOChildBean)i).IsRowFilled() is false
                        select ((API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).ToList().ForEach(i => ((API.Core.IUDOChildBean)udo.Checklists).DelRowAtPos(i));
                    // Each checklist of this task is appended or updated through ParseChecklists,
                    // in list order.
                    tasks.Checklists.ForEach(checklists => ParseChecklists(udo, checklists));
                });
            }
            else
            {
                // A null Tasks list clears the collection: every filled row is removed, while
                // unfilled rows stay.
                var tasksMasterBean = ((API.Core.IAdvancedUDOChildBean)udo.Tasks).IMasterBean.Childs;
                (from icb in tasksMasterBean
                    where ((API.Core.IAdvancedUDOChildBean)icb).IsRowFilled() is true
                    select icb).ToList().ForEach(icb => tasksMasterBean.Remove(icb));
            }
            // Materials follow the same sync as Tasks. Rows that are unfilled or not named by
            // U_LineNum are removed, then each model material is appended or updated.
            if (model.Materials != null)
            {
                // The removal list is built with ToList before Remove runs, as for Tasks.
                var materialsMasterBean = ((API.Core.IAdvancedUDOChildBean)udo.Materials).IMasterBean.Childs;
                (from childBean in materialsMasterBean
                    where model.Materials.Any(materials => ((API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaterial)childBean).U_LineNum == materials.U_LineNum) ==
                          false || ((API.Core.IAdvancedUDOChildBean)childBean).IsRowFilled() == false
                    select childBean).ToList().ForEach(icb => materialsMasterBean.Remove(icb));
                model.Materials.ForEach(materials =>
                {
                    API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaterial materialsItem = null;
                    // Line number 0 appends a row, reusing an empty last row in the same way as
                    // for tasks.
                    if (materials.U_LineNum == 0)
                    {
                        ((API.Core.IUDOChildBean)udo.Materials).SetCurrentLine(((API.Core.IUDOChildBean)udo.Materials).Count - 1);
                        if (((API.Core.IAdvancedUDOChildBean)udo.Materials).IsRowFilled())
                        {
                            ((API.Core.IUDOChildBean)udo.Materials).Add();
                            ((API.Core.IUDOChildBean)udo.Materials).SetCurrentLine(((API.Core.IUDOChildBean)udo.Materials).Count - 1);
                        }
                        materialsItem = udo.Materials;
                    }
                    else
                    {
                        // A non-zero U_LineNum must match a bean row; otherwise NotFoundException
                        // is thrown with the material property path.
                        materialsItem = materialsMasterBean.FirstOrDefault(childBean => ((API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaterial)childBean).U_LineNum == materials.U_LineNum) as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaterial;
                        if (materialsItem == null)
                        {
                            throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaterial.U_LineNum", $"{materials.U_LineNum}");
                        }
                    }
                    if (materials.U_ItemCode != null)
                    {
                        materialsItem.U_ItemCode = materials.U_ItemCode;
                    }
                    if (materials.U_RevisionCode != null)
                    {
                        materialsItem.U_RevisionCode = materials.U_RevisionCode;
                    }
                    if (materials.U_MICode != null)
                    {
                        materialsItem.U_MICode = materials.U_MICode;
                    }
                    if (materials.U_Quantity.HasValue)
                    {
                        // The model keeps quantity and hours as decimal; they are cast to double
                        // for the bean, the reverse of the decimal casts in ParseMaterials.
                        materialsItem.U_Quantity = (double)materials.U_Quantity.Value;
                    }
                    if (materials.U_WhsCode != null)
                    {
                        materialsItem.U_WhsCode = materials.U_WhsCode;
                    }
                    if (materials.U_IssueType != null)
                    {
                        materialsItem.U_IssueType = materials.U_IssueType;
                    }
                    if (materials.U_Hours.HasValue)
                    {
                        materialsItem.U_Hours = (double)materials.U_Hours.Value;
                    }
                    if (materials.U_TotalHours.HasValue)
                    {
                        materialsItem.U_TotalHours = (double)materials.U_TotalHours.Value;
                    }
                    if (materials.U_Safety.HasValue)
                    {
                        materialsItem.U_Safety = materials.U_Safety.Value;
                    }
                    // Material UDFs come last, since materials have no nested collection.
                    UDFsToUdo(materialsItem, materials, true);
                });
            }
            else
            {
                // A null Materials list removes every filled row and keeps the unfilled ones, as
                // for Tasks.
                var materialsMasterBean = ((API.Core.IAdvancedUDOChildBean)udo.Materials).IMasterBean.Childs;
                (from icb in materialsMasterBean
                    where ((API.Core.IAdvancedUDOChildBean)icb).IsRowFilled() is true
                    select icb).ToList().ForEach(icb => materialsMasterBean.Remove(icb));
            }
            // Tools use the same removal and append-or-update steps as Materials and add
            // U_Description, U_MO and U_Duration.
            if (model.Tools != null)
            {
                // Rows that are unfilled or not named in model.Tools are removed before any tool
                // is written.
                var toolsMasterBean = ((API.Core.IAdvancedUDOChildBean)udo.Tools).IMasterBean.Childs;
                (from childBean in toolsMasterBean
                    where model.Tools.Any(tools => ((API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITool)childBean).U_LineNum == tools.U_LineNum) == false ||
                          ((API.Core.IAdvancedUDOChildBean)childBean).IsRowFilled() == false
                    select childBean).ToList().ForEach(icb => toolsMasterBean.Remove(icb));
                model.Tools.ForEach(tools =>
                {
                    API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITool toolsItem = null;
                    // A tool with U_LineNum 0 goes into the last row when that row is empty, or
                    // into a newly added row.
                    if (tools.U_LineNum == 0)
                    {
                        ((API.Core.IUDOChildBean)udo.Tools).SetCurrentLine(((API.Core.IUDOChildBean)udo.Tools).Count - 1);
                        if (((API.Core.IAdvancedUDOChildBean)udo.Tools).IsRowFilled())
                        {
                            ((API.Core.IUDOChildBean)udo.Tools).Add();
                            ((API.Core.IUDOChildBean)udo.Tools).SetCurrentLine(((API.Core.IUDOChildBean)udo.Tools).Count - 1);
                        }
                        toolsItem = udo.Tools;
                    }
                    else
                    {
                        // Lookup by U_LineNum; a missing match throws NotFoundException naming the
                        // tool property path.
                        toolsItem = toolsMasterBean.FirstOrDefault(childBean => ((API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITool)childBean).U_LineNum == tools.U_LineNum) as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITool;
                        if (toolsItem == null)
                        {
                            throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITool.U_LineNum", $"{tools.U_LineNum}");
                        }
                    }
                    if (tools.U_ItemCode != null)
                    {
                        toolsItem.U_ItemCode = tools.U_ItemCode;
                    }
                    if (tools.U_RevisionCode != null)
                    {
                        toolsItem.U_RevisionCode = tools.U_RevisionCode;
                    }
                    if (tools.U_MICode != null)
                    {
                        toolsItem.U_MICode = tools.U_MICode;
                    }
                    if (tools.U_Description != null)
                    {
                        toolsItem.U_Description = tools.U_Description;
                    }
                    if (tools.U_Quantity.HasValue)
                    {
                        toolsItem.U_Quantity = (double)tools.U_Quantity.Value;
                    }
                    if (tools.U_WhsCode != null)
                    {
                        toolsItem.U_WhsCode = tools.U_WhsCode;
                    }
                    if (tools.U_IssueType != null)
                    {
                        toolsItem.U_IssueType = tools.U_IssueType;
                    }
                    if (tools.U_Hours.HasValue)
                    {
                        toolsItem.U_Hours = (double)tools.U_Hours.Value;
                    }
                    if (tools.U_TotalHours.HasValue)
                    {
                        toolsItem.U_TotalHours = (double)tools.U_TotalHours.Value;
                    }
                    if (tools.U_MO != null)
                    {
                        toolsItem.U_MO = tools.U_MO;
                    }
                    if (tools.U_Duration.HasValue)
                    {
                        toolsItem.U_Duration = tools.U_Duration.Value;
                    }
                    if (tools.U_Safety.HasValue)
                    {
                        toolsItem.U_Safety = tools.U_Safety.Value;
                    }
                    // Tool UDFs are written after all fixed tool fields.
                    UDFsToUdo(toolsItem, tools, true);
                });
            }
            else
            {
                // A null Tools list removes every filled row and keeps unfilled ones.
                var toolsMasterBean = ((API.Core.IAdvancedUDOChildBean)udo.Tools).IMasterBean.Childs;
                (from icb in toolsMasterBean
                    where ((API.Core.IAdvancedUDOChildBean)icb).IsRowFilled() is true
                    select icb).ToList().ForEach(icb => toolsMasterBean.Remove(icb));
            }
            // The threshold is written between the Tools and RouteTemplates steps, only when it
            // has a value.
            if (model.U_TemplateMOCreationThreshold.HasValue)
            {
                udo.U_TemplateMOCreationThreshold = model.U_TemplateMOCreationThreshold.Value;
            }
            // Route templates carry two nested levels, route tasks and route checklists. Each
            // level is reached through the row selected at the level above.
            if (model.RouteTemplates != null)
            {
                // The removal rule here differs from the one used for Tasks, Materials and Tools.
                // A row is removed only when it is filled and its U_LineNum is absent from the
                // model, so unfilled rows are kept.
                var routeTemplatesMasterBean = ((API.Core.IAdvancedUDOChildBean)udo.RouteTemplates).IMasterBean.Childs;
                (from childBean in routeTemplatesMasterBean
                    where model.RouteTemplates.Any(routeTemplates => ((API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTemplate)childBean).U_LineNum == routeTemplates.U_LineNum) == false &&
                          ((API.Core.IAdvancedUDOChildBean)childBean).IsRowFilled()
                    select childBean).ToList().ForEach(icb => routeTemplatesMasterBean.Remove(icb));
                // Each route template is appended or updated, then its route tasks are synced
                // against the selected row.
                model.RouteTemplates.ForEach(routeTemplates =>
                {
                    API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTemplate routeTemplatesItem = null;
                    // U_LineNum 0 appends a template, reusing an empty last row as at the other
                    // levels.
                    if (routeTemplates.U_LineNum == 0)
                    {
                        ((API.Core.IUDOChildBean)udo.RouteTemplates).SetCurrentLine(((API.Core.IUDOChildBean)udo.RouteTemplates).Count - 1);
                        if (((API.Core.IAdvancedUDOChildBean)udo.RouteTemplates).IsRowFilled())
                        {
                            ((API.Core.IUDOChildBean)udo.RouteTemplates).Add();
                            ((API.Core.IUDOChildBean)udo.RouteTemplates).SetCurrentLine(((API.Core.IUDOChildBean)udo.RouteTemplates).Count - 1);
                        }
                        routeTemplatesItem = udo.RouteTemplates;
                    }
                    else
                    {
                        // Existing templates are matched by U_LineNum in the Childs list; the
                        // first match wins.
                        routeTemplatesItem = routeTemplatesMasterBean.FirstOrDefault(childBean => ((API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTemplate)childBean).U_LineNum == routeTemplates.U_LineNum) as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTemplate;
                        if (routeTemplatesItem == null)
                        {
                            // nameof yields just "U_LineNum", not the full interface path that the
                            // Tasks, Materials and Tools messages carry.
                            throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException(nameof(API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTemplate.U_LineNum), $"{routeTemplates.U_LineNum}");
                        }
                    }
                    if (routeTemplates.U_BranchID.HasValue)
                    {
                        routeTemplatesItem.U_BranchID = routeTemplates.U_BranchID.Value;
                    }
                    if (routeTemplates.U_Location != null)
                    {
                        routeTemplatesItem.U_Location = routeTemplates.U_Location;
                    }
                    if (routeTemplates.U_RouteCode != null)
                    {
                        routeTemplatesItem.U_RouteCode = routeTemplates.U_RouteCode;
                    }
                    if (routeTemplates.U_RouteDescription != null)
                    {
                        routeTemplatesItem.U_RouteDescription = routeTemplates.U_RouteDescription;
                    }
                    // Template UDFs are written before its route tasks are processed.
                    UDFsToUdo(routeTemplatesItem, routeTemplates, true);
                    // A null RouteTasks list is replaced with an empty one on the caller's model.
                    // With the removal rule below, an empty list then removes every filled route
                    // task of this template.
                    if (routeTemplates.RouteTasks == null)
                    {
                        routeTemplates.RouteTasks = new List<Models.Models.MaintenanceOrderTemplate.RouteTask>();
                    }
                    // routeTemplatesItem is the udo.RouteTemplates collection on its current line
                    // for a new template, and otherwise the matched row bean. RouteTasks is cast
                    // through object to reach IAdvancedUDOChildBean. Removal uses the
                    // route-template rule: only filled rows missing from the model are removed.
                    var routeTasksMasterBean = ((API.Core.IAdvancedUDOChildBean)((object)routeTemplatesItem.RouteTasks)).IMasterBean.Childs;
                    (from childBean in routeTasksMasterBean
                        where routeTemplates.RouteTasks.Any(routeTasks => ((API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTask)childBean).U_LineNum == routeTasks.U_LineNum) == false &&
                              ((API.Core.IAdvancedUDOChildBean)childBean).IsRowFilled()
                        select childBean).ToList().ForEach(icb => routeTasksMasterBean.Remove(icb));
                    // Route tasks are processed in model order within the selected template.
                    routeTemplates.RouteTasks.ForEach(routeTasks =>
                    {
                        API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTask routeTasksItem = null;
                        // The append rule is the same as at the upper levels, applied to the
                        // selected template's RouteTasks collection.
                        if (routeTasks.U_LineNum == 0)
                        {
                            ((API.Core.IUDOChildBean)((object)routeTemplatesItem.RouteTasks)).SetCurrentLine(((API.Core.IUDOChildBean)((object)routeTemplatesItem.RouteTasks)).Count - 1);
                            if (((API.Core.IAdvancedUDOChildBean)((object)routeTemplatesItem.RouteTasks)).IsRowFilled())
                            {
                                ((API.Core.IUDOChildBean)((object)routeTemplatesItem.RouteTasks)).Add();
                                ((API.Core.IUDOChildBean)((object)routeTemplatesItem.RouteTasks)).SetCurrentLine(((API.Core.IUDOChildBean)((object)routeTemplatesItem.RouteTasks)).Count - 1);
                            }
                            // The collection itself, positioned on its current line, becomes the
                            // write target.
                            routeTasksItem = routeTemplatesItem.RouteTasks;
                        }
                        else
                        {
                            // Lookup searches only the Childs of the selected template's
                            // RouteTasks, so line numbers are matched within that template.
                            routeTasksItem = routeTasksMasterBean.FirstOrDefault(childBean => ((API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTask)childBean).U_LineNum == routeTasks.U_LineNum) as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTask;
                            if (routeTasksItem == null)
                            {
                                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException(nameof(API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTask.U_LineNum), $"{routeTasks.U_LineNum}");
                            }
                        }
                        if (routeTasks.U_Sequence.HasValue)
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
                        if (routeTasks.U_EstimatedDuration.HasValue)
                        {
                            routeTasksItem.U_EstimatedDuration = routeTasks.U_EstimatedDuration.Value;
                        }
                        if (routeTasks.U_PeopleRequired.HasValue)
                        {
                            routeTasksItem.U_PeopleRequired = routeTasks.U_PeopleRequired.Value;
                        }
                        // Route task UDFs are written before its route checklists.
                        UDFsToUdo(routeTasksItem, routeTasks, true);
                        // A null RouteChecklists list is replaced with an empty one, so the
                        // ForEach below always runs safely on a list.
                        if (routeTasks.RouteChecklists == null)
                        {
                            routeTasks.RouteChecklists = new List<Models.Models.MaintenanceOrderTemplate.RouteChecklist>();
                        }

                        // Unfilled route checklist rows are deleted by position in descending
                        // order, as for task checklists. Filled rows that the model does not name
                        // are kept.
                        var routeChecklistsMasterBean = ((API.Core.IAdvancedUDOChildBean)routeTasksItem.RouteChecklists).IMasterBean.Childs;
                        (from i in routeChecklistsMasterBean
                            where ((API.Core.IAdvancedUDOChildBean)i).IsRowFilled() is false
                            select ((API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i).ToList().ForEach(i => ((API.Core.IUDOChildBean)routeTasksItem.RouteChecklists)
                            .DelRowAtPos(i));
                        // Each route checklist is appended or updated on the selected route task's
                        // RouteChecklists collection.
                        routeTasks.RouteChecklists.ForEach(udoRouteChecklists =>
                        {
                            // numberOfRows is read at the start of each checklist and is used only
                            // when the cursor moves to the last row.
                            var numberOfRows = ((API.Core.IUDOChildBean)routeTasksItem.RouteChecklists).Count;
                            CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteChecklist routeChecklistsItem = null;
                            if (udoRouteChecklists.U_LineNum == 0)
                            {
                                // The append rule here uses CurrentCount. With rows present and a
                                // filled current row, Add is called and the collection becomes the
                                // target. With CurrentCount 0, the collection is used directly. In
                                // all other cases the cursor moves to the last row, so Count 3
                                // selects index 2, and that row receives the values.
                                if (((API.Core.IUDOChildBean)routeTasksItem.RouteChecklists).CurrentCount > 0 && ((API.Core.IAdvancedUDOChildBean)routeTasksItem.RouteChecklists).IsRowFilled())
                                {
                                    ((API.Core.IUDOChildBean)routeTasksItem.RouteChecklists).Add();
                                    routeChecklistsItem = routeTasksItem.RouteChecklists;
                                }
                                else if (((API.Core.IUDOChildBean)routeTasksItem.RouteChecklists).CurrentCount == 0)
                                {
                                    // No rows yet: the collection itself is written to as it
                                    // stands.
                                    routeChecklistsItem = routeTasksItem.RouteChecklists;
                                }
                                else
                                {
                                    ((API.Core.IUDOChildBean)routeTasksItem.RouteChecklists).SetCurrentLine(numberOfRows - 1);
                                    // The last row is the target here, even when it holds no data.
                                    routeChecklistsItem = routeTasksItem.RouteChecklists;
                                }
                            }
                            else
                            {
                                // A non-zero U_LineNum must match a row of this route task;
                                // otherwise NotFoundException is thrown.
                                routeChecklistsItem = routeChecklistsMasterBean.FirstOrDefault(routeChecklistMaster => ((API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteChecklist)routeChecklistMaster).U_LineNum == udoRouteChecklists.U_LineNum) as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteChecklist;
                                if (routeChecklistsItem == null)
                                {
                                    throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException(nameof(API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteChecklist.U_LineNum), $"{udoRouteChecklists.U_LineNum}");
                                }
                            }

                            if (udoRouteChecklists.U_Sequence.HasValue)
                            {
                                routeChecklistsItem.U_Sequence = udoRouteChecklists.U_Sequence.Value;
                            }
                            if (udoRouteChecklists.U_CheckCode != null)
                            {
                                routeChecklistsItem.U_CheckCode = udoRouteChecklists.U_CheckCode;
                            }
                            if (udoRouteChecklists.U_CheckScope != null)
                            {
                                routeChecklistsItem.U_CheckScope = udoRouteChecklists.U_CheckScope;
                            }
                            if (udoRouteChecklists.U_Type != null)
                            {
                                routeChecklistsItem.U_Type = udoRouteChecklists.U_Type;
                            }
                            // U_RequiredEntry, U_FollowUp, U_SourceFollowUp and U_MainOrderStatus
                            // are nullable in the model and are unwrapped with Value. The other
                            // checklist fields are assigned as they are when non-null.
                            if (udoRouteChecklists.U_RequiredEntry != null)
                            {
                                routeChecklistsItem.U_RequiredEntry = udoRouteChecklists.U_RequiredEntry.Value;
                            }
                            if (udoRouteChecklists.U_Done != null)
                            {
                                routeChecklistsItem.U_Done = udoRouteChecklists.U_Done;
                            }
                            if (udoRouteChecklists.U_MeterType != null)
                            {
                                routeChecklistsItem.U_MeterType = udoRouteChecklists.U_MeterType;
                            }
                            if (udoRouteChecklists.U_Aspect != null)
                            {
                                routeChecklistsItem.U_Aspect = udoRouteChecklists.U_Aspect;
                            }
                            if (udoRouteChecklists.U_AspectDescription != null)
                            {
                                routeChecklistsItem.U_AspectDescription = udoRouteChecklists.U_AspectDescription;
                            }
                            if (udoRouteChecklists.U_PointType != null)
                            {
                                routeChecklistsItem.U_PointType = udoRouteChecklists.U_PointType;
                            }
                            if (udoRouteChecklists.U_PointTypeDescription != null)
                            {
                                routeChecklistsItem.U_PointTypeDescription = udoRouteChecklists.U_PointTypeDescription;
                            }
                            if (udoRouteChecklists.U_Findings != null)
                            {
                                routeChecklistsItem.U_Findings = udoRouteChecklists.U_Findings;
                            }
                            if (udoRouteChecklists.U_MICode != null)
                            {
                                routeChecklistsItem.U_MICode = udoRouteChecklists.U_MICode;
                            }
                            if (udoRouteChecklists.U_FollowUp != null)
                            {
                                routeChecklistsItem.U_FollowUp = udoRouteChecklists.U_FollowUp.Value;
                            }
                            if (udoRouteChecklists.U_SourceFollowUp != null)
                            {
                                routeChecklistsItem.U_SourceFollowUp = udoRouteChecklists.U_SourceFollowUp.Value;
                            }
                            if (udoRouteChecklists.U_MemoFollowUp != null)
                            {
                                routeChecklistsItem.U_MemoFollowUp = udoRouteChecklists.U_MemoFollowUp;
                            }
                            if (udoRouteChecklists.U_Remarks != null)
                            {
                                routeChecklistsItem.U_Remarks = udoRouteChecklists.U_Remarks;
                            }
                            if (udoRouteChecklists.U_TemplateMO != null)
                            {
                                routeChecklistsItem.U_TemplateMO = udoRouteChecklists.U_TemplateMO;
                            }
                            if (udoRouteChecklists.U_MainOrderStatus != null)
                            {
                                routeChecklistsItem.U_MainOrderStatus = udoRouteChecklists.U_MainOrderStatus.Value;
                            }
                            if (udoRouteChecklists.U_MainOrderPriority != null)
                            {
                                routeChecklistsItem.U_MainOrderPriority = udoRouteChecklists.U_MainOrderPriority;
                            }
                            // Route checklist UDFs are written after its fixed fields.
                            UDFsToUdo(routeChecklistsItem, udoRouteChecklists, true);
                        });
                    });
                });
            }
            else
            {
                // A null RouteTemplates list removes every filled template row and keeps unfilled
                // ones.
                var routeTemplatesMasterBean = ((API.Core.IAdvancedUDOChildBean)udo.RouteTemplates).IMasterBean.Childs;
                (from icb in routeTemplatesMasterBean
                    where ((API.Core.IAdvancedUDOChildBean)icb).IsRowFilled() is true
                    select icb).ToList().ForEach(icb => routeTemplatesMasterBean.Remove(icb));
            }
            // Header UDFs are written after every child collection, through UdoUDFsFilling.
            UdoUDFsFilling(model, udo);
            return udo;
        }

        /// <summary>
        /// Wrapper that forwards to UDFsToModel, with the bean first and the model second.
        /// </summary>
        private void ModelUDFsFilling(API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate udo, Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate model)
        {
            UDFsToModel(udo, model);
        }

        /// <summary>
        /// Wrapper that forwards to UDFsToUdo, with the bean first and the model second and no
        /// third argument, unlike the row-level calls.
        /// </summary>
        private void UdoUDFsFilling(Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate model, API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate udo)
        {
            UDFsToUdo(udo, model);
        }

        /// <summary>
        /// Builds a Task model from one task row, with all the checklists that the row's Checklists
        /// yields. UdoToModel calls it through Select only for filled task rows.
        /// </summary>
        private Task ParseTasks(API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask udoTasks)
        {
            Task tasks = new Task();
            tasks.U_Sequence = udoTasks.U_Sequence;
            tasks.U_TaskCode = udoTasks.U_TaskCode;
            tasks.U_TaskName = udoTasks.U_TaskName;
            tasks.U_Trade = udoTasks.U_Trade;
            // Duration and people count are converted with Convert.ToInt32, so they are always set
            // on the model.
            tasks.U_EstimatedDuration = Convert.ToInt32(udoTasks.U_EstimatedDuration);
            tasks.U_PeopleRequired = Convert.ToInt32(udoTasks.U_PeopleRequired);
            // U_LineNum comes from the IUDOChildBean view of the row. ModelToUdo later uses it to
            // find the same row again.
            tasks.U_LineNum = ((API.Core.IUDOChildBean)udoTasks).U_LineNum;
            // Task UDFs are copied before the checklists are read.
            UDFsToModel(udoTasks, tasks);
            // Checklists always starts as an empty list, so a task read here never has null
            // checklists.
            tasks.Checklists = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Checklist>();
            // Checklist rows are not filtered by IsRowFilled here, so every row that the bean's
            // ForEach yields becomes a model checklist.
            if (udoTasks.Checklists != null && ((API.Core.IUDOChildBean)udoTasks.Checklists).Any())
            {
                udoTasks.Checklists.ForEach(udoChecklists =>
                {
                    Checklist checklist = new Checklist();
                    // Sequence is always set through Convert.ToInt32. The nullable fields such as
                    // U_RequiredEntry and U_FollowUp are copied as they are.
                    checklist.U_Sequence = Convert.ToInt32(udoChecklists.U_Sequence);
                    checklist.U_CheckCode = udoChecklists.U_CheckCode;
                    checklist.U_CheckScope = udoChecklists.U_CheckScope;
                    checklist.U_Type = udoChecklists.U_Type;
                    checklist.U_RequiredEntry = udoChecklists.U_RequiredEntry;
                    checklist.U_Done = udoChecklists.U_Done;
                    checklist.U_MeterType = udoChecklists.U_MeterType;
                    checklist.U_Aspect = udoChecklists.U_Aspect;
                    checklist.U_AspectDescription = udoChecklists.U_AspectDescription;
                    checklist.U_PointType = udoChecklists.U_PointType;
                    checklist.U_PointTypeDescription = udoChecklists.U_PointTypeDescription;
                    checklist.U_Findings = udoChecklists.U_Findings;
                    checklist.U_MICode = udoChecklists.U_MICode;
                    checklist.U_FollowUp = udoChecklists.U_FollowUp;
                    checklist.U_SourceFollowUp = udoChecklists.U_SourceFollowUp;
                    checklist.U_MemoFollowUp = udoChecklists.U_MemoFollowUp;
                    checklist.U_Remarks = udoChecklists.U_Remarks;
                    checklist.U_TemplateMO = udoChecklists.U_TemplateMO;
                    checklist.U_MainOrderStatus = udoChecklists.U_MainOrderStatus;
                    checklist.U_MainOrderPriority = udoChecklists.U_MainOrderPriority;
                    // The checklist's U_LineNum lets ParseChecklists match this row again when the
                    // model is written back.
                    checklist.U_LineNum = ((API.Core.IUDOChildBean)udoChecklists).U_LineNum;
                    UDFsToModel(udoChecklists, checklist);
                    tasks.Checklists.Add(checklist);
                });
            }

            return tasks;
        }

        /// <summary>
        /// Writes one model checklist into the template-level udo.Checklists collection. U_LineNum
        /// 0 appends a row or reuses an empty last row; any other value updates the row with that
        /// number or throws NotFoundException. Only non-null model fields are written, then row
        /// UDFs.
        /// </summary>
        private void ParseChecklists(API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate udo, Checklist checklists)
        {
            // The lookup for non-zero line numbers searches this Childs list.
            var checklistsMasterBean = ((API.Core.IAdvancedUDOChildBean)udo.Checklists).IMasterBean.Childs;
            API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IChecklist checklistsItem = null;

            // A zero line number means the checklist has no bean row yet.
            if (checklists.U_LineNum == 0)
            {
                ((API.Core.IUDOChildBean)udo.Checklists).SetCurrentLine(((API.Core.IUDOChildBean)udo.Checklists).Count - 1);
                // The cursor is on the last row. If that row is filled, a new row is added and
                // selected; if it is blank, it is reused. With 2 filled rows, a third row is added
                // at index 2.
                if (((API.Core.IAdvancedUDOChildBean)udo.Checklists).IsRowFilled())
                {
                    ((API.Core.IUDOChildBean)udo.Checklists).Add();
                    ((API.Core.IUDOChildBean)udo.Checklists).SetCurrentLine(((API.Core.IUDOChildBean)udo.Checklists).Count - 1);
                }

                checklistsItem = udo.Checklists;
            }
            else
            {
                // The first row whose U_LineNum matches is updated.
                checklistsItem = checklistsMasterBean.FirstOrDefault(checklistsMaster => ((API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IChecklist)checklistsMaster).U_LineNum == checklists.U_LineNum) as API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IChecklist;
                if (checklistsItem == null)
                {
                    // nameof gives "U_LineNum" as the property name in the exception.
                    throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException(nameof(API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IChecklist.U_LineNum), $"{checklists.U_LineNum}");
                }
            }

            // Each field is written only when the model has a value, so omitted fields keep the
            // bean's current content.
            if (checklists.U_Sequence.HasValue)
            {
                checklistsItem.U_Sequence = checklists.U_Sequence.Value;
            }

            if (checklists.U_CheckCode != null)
            {
                checklistsItem.U_CheckCode = checklists.U_CheckCode;
            }

            if (checklists.U_CheckScope != null)
            {
                checklistsItem.U_CheckScope = checklists.U_CheckScope;
            }

            if (checklists.U_Type != null)
            {
                checklistsItem.U_Type = checklists.U_Type;
            }

            // Nullable checklist flags are unwrapped with Value after the null check.
            if (checklists.U_RequiredEntry != null)
            {
                checklistsItem.U_RequiredEntry = checklists.U_RequiredEntry.Value;
            }

            if (checklists.U_Done != null)
            {
                checklistsItem.U_Done = checklists.U_Done;
            }

            if (checklists.U_MeterType != null)
            {
                checklistsItem.U_MeterType = checklists.U_MeterType;
            }

            if (checklists.U_Aspect != null)
            {
                checklistsItem.U_Aspect = checklists.U_Aspect;
            }

            if (checklists.U_AspectDescription != null)
            {
                checklistsItem.U_AspectDescription = checklists.U_AspectDescription;
            }

            if (checklists.U_PointType != null)
            {
                checklistsItem.U_PointType = checklists.U_PointType;
            }

            if (checklists.U_PointTypeDescription != null)
            {
                checklistsItem.U_PointTypeDescription = checklists.U_PointTypeDescription;
            }

            if (checklists.U_Findings != null)
            {
                checklistsItem.U_Findings = checklists.U_Findings;
            }

            if (checklists.U_MICode != null)
            {
                checklistsItem.U_MICode = checklists.U_MICode;
            }

            if (checklists.U_FollowUp != null)
            {
                checklistsItem.U_FollowUp = checklists.U_FollowUp.Value;
            }

            if (checklists.U_SourceFollowUp != null)
            {
                checklistsItem.U_SourceFollowUp = checklists.U_SourceFollowUp.Value;
            }

            if (checklists.U_MemoFollowUp != null)
            {
                checklistsItem.U_MemoFollowUp = checklists.U_MemoFollowUp;
            }

            if (checklists.U_Remarks != null)
            {
                checklistsItem.U_Remarks = checklists.U_Remarks;
            }

            if (checklists.U_TemplateMO != null)
            {
                checklistsItem.U_TemplateMO = checklists.U_TemplateMO;
            }

            if (checklists.U_MainOrderStatus != null)
            {
                checklistsItem.U_MainOrderStatus = checklists.U_MainOrderStatus.Value;
            }

            if (checklists.U_MainOrderPriority != null)
            {
                checklistsItem.U_MainOrderPriority = checklists.U_MainOrderPriority;
            }

            // Checklist UDFs are written last, with the same third argument as the other row-level
            // calls.
            UDFsToUdo(checklistsItem, checklists, true);
        }

        /// <summary>
        /// Converts one material row into a Material model. UdoToModel calls it only for filled
        /// rows.
        /// </summary>
        private Material ParseMaterials(API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaterial udoMaterials)
        {
            Material materials = new Material();
            materials.U_ItemCode = udoMaterials.U_ItemCode;
            materials.U_RevisionCode = udoMaterials.U_RevisionCode;
            materials.U_MICode = udoMaterials.U_MICode;
            // Quantity and hours are cast to decimal?, the reverse of the double casts in
            // ModelToUdo.
            materials.U_Quantity = (decimal?)udoMaterials.U_Quantity;
            materials.U_WhsCode = udoMaterials.U_WhsCode;
            materials.U_IssueType = udoMaterials.U_IssueType;
            materials.U_Hours = (decimal?)udoMaterials.U_Hours;
            materials.U_TotalHours = (decimal?)udoMaterials.U_TotalHours;
            // Safety is converted with Convert.ToInt32, so it is always set on the model.
            materials.U_Safety = Convert.ToInt32(udoMaterials.U_Safety);
            // The row's U_LineNum is kept so that ModelToUdo can find this material again.
            materials.U_LineNum = ((API.Core.IUDOChildBean)udoMaterials).U_LineNum;
            UDFsToModel(udoMaterials, materials);
            return materials;
        }

        /// <summary>
        /// Converts one tool row into a Tool model. UdoToModel calls it only for filled rows.
        /// </summary>
        private Tool ParseTools(API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITool udoTools)
        {
            Tool tools = new Tool();
            tools.U_ItemCode = udoTools.U_ItemCode;
            tools.U_RevisionCode = udoTools.U_RevisionCode;
            tools.U_MICode = udoTools.U_MICode;
            tools.U_Description = udoTools.U_Description;
            // Numeric quantities are cast to decimal?, the reverse of the double casts in
            // ModelToUdo.
            tools.U_Quantity = (decimal?)udoTools.U_Quantity;
            tools.U_WhsCode = udoTools.U_WhsCode;
            tools.U_IssueType = udoTools.U_IssueType;
            tools.U_Hours = (decimal?)udoTools.U_Hours;
            tools.U_TotalHours = (decimal?)udoTools.U_TotalHours;
            tools.U_MO = udoTools.U_MO;
            // Duration and safety are always set on the model through Convert.ToInt32.
            tools.U_Duration = Convert.ToInt32(udoTools.U_Duration);
            tools.U_Safety = Convert.ToInt32(udoTools.U_Safety);
            tools.U_LineNum = ((API.Core.IUDOChildBean)udoTools).U_LineNum;
            UDFsToModel(udoTools, tools);
            return tools;
        }

        /// <summary>
        /// Converts one route template row, with its route tasks and their route checklists, into a
        /// nested model. The nested rows are taken as they come, with no IsRowFilled filter.
        /// </summary>
        private RouteTemplate ParseRouteTemplates(API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTemplate udoRouteTemplates)
        {
            RouteTemplate routeTemplates = new RouteTemplate();
            // Convert.ToInt32 makes U_BranchID always set on the model.
            routeTemplates.U_BranchID = Convert.ToInt32(udoRouteTemplates.U_BranchID);
            routeTemplates.U_Location = udoRouteTemplates.U_Location;
            routeTemplates.U_RouteCode = udoRouteTemplates.U_RouteCode;
            routeTemplates.U_RouteDescription = udoRouteTemplates.U_RouteDescription;
            routeTemplates.U_LineNum = ((API.Core.IUDOChildBean)udoRouteTemplates).U_LineNum;
            UDFsToModel(udoRouteTemplates, routeTemplates);
            // RouteTasks always starts as an empty list, so a route template read here never has
            // null route tasks.
            routeTemplates.RouteTasks = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.RouteTask>();
            // The route tasks are read only when the collection is non-null and has rows.
            if (udoRouteTemplates.RouteTasks != null && ((API.Core.IUDOChildBean)udoRouteTemplates.RouteTasks).Any())
            {
                udoRouteTemplates.RouteTasks.ForEach(udoRouteTasks =>
                {
                    RouteTask routeTasks = new RouteTask();
                    // Sequence, duration and people count are converted with Convert.ToInt32 and
                    // are always set.
                    routeTasks.U_Sequence = Convert.ToInt32(udoRouteTasks.U_Sequence);
                    routeTasks.U_TaskCode = udoRouteTasks.U_TaskCode;
                    routeTasks.U_TaskName = udoRouteTasks.U_TaskName;
                    routeTasks.U_Trade = udoRouteTasks.U_Trade;
                    routeTasks.U_EstimatedDuration = Convert.ToInt32(udoRouteTasks.U_EstimatedDuration);
                    routeTasks.U_PeopleRequired = Convert.ToInt32(udoRouteTasks.U_PeopleRequired);
                    routeTasks.U_LineNum = ((API.Core.IUDOChildBean)udoRouteTasks).U_LineNum;
                    UDFsToModel(udoRouteTasks, routeTasks);
                    // Each route task also gets an empty RouteChecklists list before its rows are
                    // read.
                    routeTasks.RouteChecklists = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.RouteChecklist>();
                    // Route checklists are read only when the collection is non-null and has at
                    // least one row.
                    if (udoRouteTasks.RouteChecklists != null && ((API.Core.IUDOChildBean)udoRouteTasks.RouteChecklists).Any())
                    {
                        udoRouteTasks.RouteChecklists.ForEach(udoRouteChecklists =>
                        {
                            RouteChecklist routeChecklists = new RouteChecklist();
                            routeChecklists.U_Sequence = Convert.ToInt32(udoRouteChecklists.U_Sequence);
                            routeChecklists.U_CheckCode = udoRouteChecklists.U_CheckCode;
                            routeChecklists.U_CheckScope = udoRouteChecklists.U_CheckScope;
                            routeChecklists.U_Type = udoRouteChecklists.U_Type;
                            routeChecklists.U_RequiredEntry = udoRouteChecklists.U_RequiredEntry;
                            routeChecklists.U_Done = udoRouteChecklists.U_Done;
                            routeChecklists.U_MeterType = udoRouteChecklists.U_MeterType;
                            routeChecklists.U_Aspect = udoRouteChecklists.U_Aspect;
                            routeChecklists.U_AspectDescription = udoRouteChecklists.U_AspectDescription;
                            routeChecklists.U_PointType = udoRouteChecklists.U_PointType;
                            routeChecklists.U_PointTypeDescription = udoRouteChecklists.U_PointTypeDescription;
                            routeChecklists.U_Findings = udoRouteChecklists.U_Findings;
                            routeChecklists.U_MICode = udoRouteChecklists.U_MICode;
                            routeChecklists.U_FollowUp = udoRouteChecklists.U_FollowUp;
                            routeChecklists.U_SourceFollowUp = udoRouteChecklists.U_SourceFollowUp;
                            routeChecklists.U_MemoFollowUp = udoRouteChecklists.U_MemoFollowUp;
                            routeChecklists.U_Remarks = udoRouteChecklists.U_Remarks;
                            routeChecklists.U_TemplateMO = udoRouteChecklists.U_TemplateMO;
                            routeChecklists.U_MainOrderStatus = udoRouteChecklists.U_MainOrderStatus;
                            routeChecklists.U_MainOrderPriority = udoRouteChecklists.U_MainOrderPriority;
                            // U_LineNum from the IUDOChildBean view lets ModelToUdo match this
                            // route checklist within its route task.
                            routeChecklists.U_LineNum = ((API.Core.IUDOChildBean)udoRouteChecklists).U_LineNum;
                            UDFsToModel(udoRouteChecklists, routeChecklists);
                            routeTasks.RouteChecklists.Add(routeChecklists);
                        });
                    }

                    // The route task is added after all its checklists, so the model keeps the
                    // bean's nesting order.
                    routeTemplates.RouteTasks.Add(routeTasks);
                });
            }

            return routeTemplates;
        }
    }
}
