/*
 * Copies a maintenance order template model onto an existing API object and returns that same
 * object. Header fields are written first, most of them only when the model value is non-null, and
 * the header UDFs follow. The Tasks, Materials, Tools and RouteTemplates tables are then handled
 * in one shared pattern. A null model list becomes empty, existing rows are deleted unless
 * WithDefauls is true, and one row is appended per model line, with that line's UDFs copied last.
 * Each task also appends its checklists to the Checklists table, and RouteTemplateSerializer fills
 * each route template row.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrderTemplate
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;
    public partial class MaintenanceOrderTemplateSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate, IMaintenanceOrderTemplate>
    {
        /// <summary>
        /// Fills udo in place and returns the same instance. The model is changed too: any of the
        /// four child lists that is null is replaced with an empty list, so the caller sees
        /// non-null lists afterwards.
        /// </summary>
        protected override IMaintenanceOrderTemplate FillNewExtended(IMaintenanceOrderTemplate udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate model)
        {
            #region Fill IMaintenanceOrderTemplate
            // DocEntry and U_MIName are written through the indexer without a null check, so a
            // null in the model reaches the object as it is, unlike the guarded fields below.
            udo["DocEntry"] = model.DocEntry;
            udo["U_MIName"] = model.U_MIName;
                // From here each header field is copied only when the model holds a value. A null
                // leaves whatever the object already has, so a partial model updates just the
                // fields it carries.
                if (model.Code != null)
                {
                    udo.Code = model.Code;
                }
                if (model.Name != null)
                {
                    udo.Name = model.Name;
                }
                if (model.U_ProblemCode != null)
                {
                    udo.U_ProblemCode = model.U_ProblemCode;
                }
                if (model.U_MIClassCode != null)
                {
                    udo.U_MIClassCode = model.U_MIClassCode;
                }
                if (model.U_MICategoryCode != null)
                {
                    udo.U_MICategoryCode = model.U_MICategoryCode;
                }
                if (model.U_MICode != null)
                {
                    udo.U_MICode = model.U_MICode;
                }
                if(model.U_MIDefaultsMO != null)
                {
                    // The nullable model value is cast to the API's YesNoType enum only after the
                    // null check, so the unwrap never sees null. U_MIExclude and U_MODependent
                    // follow the same pattern.
                    udo.U_MIDefaultsMO = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_MIDefaultsMO;
                }
                if(model.U_MIExclude != null)
                {
                    udo.U_MIExclude = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_MIExclude;
                }
                if (model.U_JobScope != null)
                {
                    udo.U_JobScope = model.U_JobScope;
                }
                if(model.U_MOClassCode != null)
                {
                    udo.U_MOClassCode = model.U_MOClassCode;
                }
                if(model.U_MOCategoryCode != null)
                {
                    udo.U_MOCategoryCode = model.U_MOCategoryCode;
                }
                
                if(model.U_MODependent != null)
                {
                    udo.U_MODependent = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_MODependent;
                }
                if(model.U_MOType != null)
                {
                    // U_MOType and U_MOStatus are cast to the plant maintenance enums in the same
                    // way, after their null checks.
                    udo.U_MOType = (CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderType)model.U_MOType;
                }
                if(model.U_Duration != null)
                {
                    // Duration and hours per day are TimeSpan values, and a null keeps the
                    // object's current value.
                    udo.U_Duration = (TimeSpan)model.U_Duration;
                }
                if(model.U_HoursPerDay != null)
                {
                    udo.U_HoursPerDay = (TimeSpan)model.U_HoursPerDay;
                }                
                if(model.U_MOStatus != null)
                {
                    udo.U_MOStatus = (CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)model.U_MOStatus;
                }
                if(model.U_MOPriority != null)
                {
                    udo.U_MOPriority = model.U_MOPriority;
                }
                if (model.U_MaterialListCode != null)
                    {
                        udo.U_MaterialListCode = model.U_MaterialListCode;
                    }
                    if (model.U_MaterialListName != null)
                    {
                        udo.U_MaterialListName = model.U_MaterialListName;
                    }
                    if (model.U_MaterialListClass != null)
                    {
                        udo.U_MaterialListClass = model.U_MaterialListClass;
                    }
                if (model.U_Remarks != null)
                {
                    udo.U_Remarks = model.U_Remarks;
                }
             // Header UDFs are copied after the fixed header fields. This call passes true as the
             // extra argument, which the row-level calls below leave out.
             UDFsToUdo(udo, model, true);
            #endregion
            #region Fill Tasks Table
                // Replacing null with an empty list lets the delete step below still run. With
                // WithDefauls false, a model that has no Tasks therefore clears every existing
                // task row.
                if (model.Tasks == null)
                {
                    model.Tasks = new List<Task>();
                }
                #region Delete Lines Not Included In Model                             
                            // The positions to delete are read from the child rows reached through
                            // the Tasks bean's master bean.
                            var tasksLines = ((IAdvancedUDOChildBean)udo.Tasks).IMasterBean.Childs;            
                // When WithDefauls is false, the model is taken as the full set of rows: existing
                // rows are removed and only the model lines remain. When it is true, the model
                // lines are appended after the rows already there.
                if ((bool) model.WithDefauls==false)
                {
                    // Positions are deleted from highest to lowest, so if a removal moves later
                    // rows down, the positions still waiting to be deleted are not affected.
                    // OrderByDescending also buffers every position before the first deletion. For
                    // rows at 0, 1 and 2 the order is 2, 1, 0. With two model tasks added
                    // afterwards, the table ends with two rows, or five if WithDefauls were true.
                    foreach (var i in tasksLines.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                    {
                        udo.Tasks.DelRowAtPos(i);
                    }
                }
                #endregion
                #region Fill Udo.Tasks
                // Rows are appended in the order of the model list, so the row order on the object
                // follows it.
                model.Tasks.ForEach(modelTasks =>
                {
                    // Add appends a row, and the assignments made through udo.Tasks after it go to
                    // that new row. This is why every field of a line is set right after its Add
                    // and before the next line's Add.
                    udo.Tasks.Add(); var udoTasks = udo.Tasks;
                    #region Main Fields
                    ((IUDOChildBean)udoTasks)["U_LineNum"] = modelTasks.U_LineNum;
                    // Task fields are copied without null checks, unlike the header. U_Sequence,
                    // U_EstimatedDuration and U_PeopleRequired are cast straight to int and
                    // TimeSpan, so each task needs those values.
                    udoTasks.U_Sequence = (int)modelTasks.U_Sequence;
                    udoTasks.U_TaskCode = modelTasks.U_TaskCode;
                    udoTasks.U_TaskName = modelTasks.U_TaskName;
                    udoTasks.U_Trade = modelTasks.U_Trade;
                    udoTasks.U_EstimatedDuration = (TimeSpan)modelTasks.U_EstimatedDuration;
                    udoTasks.U_PeopleRequired = (int)modelTasks.U_PeopleRequired;
                    #region UDFs
                        // Task UDFs are copied after the task's main fields and before its
                        // checklists are added.
                        UDFsToUdo(udoTasks, modelTasks);                    
                    #endregion
                    #endregion
                    #region Fill Udo.Tasks.Checklists
                        // The task's checklists in the model are appended to the object's
                        // checklist rows, each linked to this task by U_TaskLineNum. A task sent
                        // without a Checklists list adds none.
                        modelTasks.Checklists?.ForEach(modelChecklist =>
                            {
                                #region Main Fields
                                // Checklists is a table of the template itself, so the checklists
                                // of every task land in one table and are told apart only by
                                // U_TaskLineNum.
                                udo.Checklists.Add(); var udoChecklists = udo.Checklists;
                                #endregion
                                #region Fill IUDOChildBean
                                ((IUDOChildBean)udoChecklists)["U_LineNum"] = modelChecklist.U_LineNum;
                                #endregion
                                #region Main fields
                                // The link reads U_LineNum back from the task row just written
                                // through the indexer, so a checklist takes whatever line number
                                // its task was given in the model. For a task with U_LineNum 3,
                                // each of its checklists gets U_TaskLineNum 3.
                                udoChecklists.U_TaskLineNum = udoTasks.U_LineNum;
                                // The nullable values are written only when present. U_Type,
                                // U_Done and the two description fields are the object's own and
                                // are not written, as in the task serializer.
                                if (modelChecklist.U_Sequence.HasValue) udoChecklists.U_Sequence = modelChecklist.U_Sequence.Value;
                                // Code and text fields are copied as given, nulls included, while
                                // the nullable fields around them are guarded.
                                udoChecklists.U_CheckCode = modelChecklist.U_CheckCode;
                                udoChecklists.U_CheckScope = modelChecklist.U_CheckScope;
                                if (modelChecklist.U_RequiredEntry.HasValue) udoChecklists.U_RequiredEntry = (CylaLia.ProcessForce.API.Enumerators.YesNoType)modelChecklist.U_RequiredEntry.Value;
                                udoChecklists.U_MeterType = modelChecklist.U_MeterType;
                                udoChecklists.U_Aspect = modelChecklist.U_Aspect;
                                udoChecklists.U_PointType = modelChecklist.U_PointType;
                                udoChecklists.U_Findings = modelChecklist.U_Findings;
                                udoChecklists.U_MICode = modelChecklist.U_MICode;
                                if (modelChecklist.U_FollowUp.HasValue) udoChecklists.U_FollowUp = (CylaLia.ProcessForce.API.Enumerators.YesNoType)modelChecklist.U_FollowUp.Value;
                                if (modelChecklist.U_SourceFollowUp.HasValue) udoChecklists.U_SourceFollowUp = (CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)modelChecklist.U_SourceFollowUp.Value;
                                udoChecklists.U_MemoFollowUp = modelChecklist.U_MemoFollowUp;
                                udoChecklists.U_Remarks = modelChecklist.U_Remarks;
                                udoChecklists.U_TemplateMO = modelChecklist.U_TemplateMO;
                                // U_MainOrderStatus uses the same MaintenanceOrderStatus enum as
                                // the header's U_MOStatus.
                                if (modelChecklist.U_MainOrderStatus.HasValue) udoChecklists.U_MainOrderStatus = (CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)modelChecklist.U_MainOrderStatus.Value;
                                udoChecklists.U_MainOrderPriority = modelChecklist.U_MainOrderPriority;
                                #endregion
                                #region UDFs
                            // Checklist UDFs are copied last, after all of the checklist's fixed
                            // fields.
                            UDFsToUdo(udoChecklists, modelChecklist);
                                #endregion
                            });
                    #endregion
                });
                #endregion
            #endregion
            #region Fill Materials Table
                // As with Tasks, a null list is made empty, so existing Materials rows are still
                // removed when WithDefauls is false.
                if (model.Materials == null)
                {
                    model.Materials = new List<Material>();
                }
                #region Delete Lines Not Included In Model                             
                            var materialsLines = ((IAdvancedUDOChildBean)udo.Materials).IMasterBean.Childs;            
                if ((bool) model.WithDefauls==false)
                {
                    // Material rows are deleted highest position first, for the same reason as the
                    // task rows.
                    foreach (var i in materialsLines.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                    {
                        udo.Materials.DelRowAtPos(i);
                    }
                }
                #endregion
                #region Fill Udo.Materials
                model.Materials.ForEach(modelMaterials =>
                {
                    // As with tasks, the fields set after Add go to the material row just
                    // appended.
                    udo.Materials.Add(); var udoMaterials = udo.Materials;
                    #region Fill Material
                    // Item name, item master name, serial number, equipment card, unit of measure
                    // and line number are written through the IUDOChildBean indexer by field name.
                    // The other fields use typed properties.
                    udoMaterials.U_ItemCode=modelMaterials.U_ItemCode; 
                    ((IUDOChildBean)udoMaterials)["U_ItemName"] = modelMaterials.U_ItemName; 
                    udoMaterials.U_RevisionCode=modelMaterials.U_RevisionCode; 
                    udoMaterials.U_MICode=modelMaterials.U_MICode; 
                    ((IUDOChildBean)udoMaterials)["U_MIName"] = modelMaterials.U_MIName; 
                    ((IUDOChildBean)udoMaterials)["U_SerialNo"] = modelMaterials.U_SerialNo; 
                    ((IUDOChildBean)udoMaterials)["U_EquipmentCard"] = modelMaterials.U_EquipmentCard; 
                    // Quantity, hours and total hours are cast to double, and U_Safety to
                    // YesNoType, with no null checks, so each material line needs these values.
                    udoMaterials.U_Quantity=(double)modelMaterials.U_Quantity; 
                    ((IUDOChildBean)udoMaterials)["U_UoM"] = modelMaterials.U_UoM; 
                    udoMaterials.U_WhsCode=modelMaterials.U_WhsCode; 
                    udoMaterials.U_IssueType=modelMaterials.U_IssueType; 
                    udoMaterials.U_Hours=(double)modelMaterials.U_Hours; 
                    udoMaterials.U_TotalHours=(double)modelMaterials.U_TotalHours; 
                    udoMaterials.U_Safety=(CylaLia.ProcessForce.API.Enumerators.YesNoType)modelMaterials.U_Safety; 
                        ((IUDOChildBean)udoMaterials)["U_LineNum"] = (int)modelMaterials.U_LineNum;                    
                    #region UDFs
                        // Material UDFs are copied after the line number is written.
                        UDFsToUdo(udoMaterials, modelMaterials);                    
                    #endregion
                    #endregion
                });
                #endregion
            #endregion
            #region Fill Tools Table
                // Tools follow the Materials pattern, with U_Description, U_MO and U_Duration
                // added.
                if (model.Tools == null)
                {
                    model.Tools = new List<Tool>();
                }
                #region Delete Lines Not Included In Model                             
                            var toolsLines = ((IAdvancedUDOChildBean)udo.Tools).IMasterBean.Childs;            
                if ((bool) model.WithDefauls==false)
                {
                    // Tool rows are deleted highest position first, so lower positions stay valid
                    // while rows are removed.
                    foreach (var i in toolsLines.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                    {
                        udo.Tools.DelRowAtPos(i);
                    }
                }
                #endregion
                #region Fill Udo.Tools
                model.Tools.ForEach(modelTools =>
                {
                    udo.Tools.Add(); var udoTools = udo.Tools;
                    #region Fill Tool
                    udoTools.U_ItemCode=modelTools.U_ItemCode; 
                    ((IUDOChildBean)udoTools)["U_ItemName"] = modelTools.U_ItemName; 
                    udoTools.U_RevisionCode=modelTools.U_RevisionCode; 
                    udoTools.U_MICode=modelTools.U_MICode; 
                    ((IUDOChildBean)udoTools)["U_MIName"] = modelTools.U_MIName; 
                    ((IUDOChildBean)udoTools)["U_SerialNo"] = modelTools.U_SerialNo; 
                    ((IUDOChildBean)udoTools)["U_EquipmentCard"] = modelTools.U_EquipmentCard; 
                    udoTools.U_Description=modelTools.U_Description; 
                    udoTools.U_Quantity=(double)modelTools.U_Quantity; 
                    ((IUDOChildBean)udoTools)["U_UoM"] = modelTools.U_UoM; 
                    udoTools.U_WhsCode=modelTools.U_WhsCode; 
                    udoTools.U_IssueType=modelTools.U_IssueType; 
                    udoTools.U_Hours=(double)modelTools.U_Hours; 
                    udoTools.U_TotalHours=(double)modelTools.U_TotalHours; 
                    udoTools.U_MO=modelTools.U_MO; 
                    // U_Duration is cast to TimeSpan without a null check, like the numeric fields
                    // around it.
                    udoTools.U_Duration=(TimeSpan)modelTools.U_Duration; 
                    udoTools.U_Safety=(CylaLia.ProcessForce.API.Enumerators.YesNoType)modelTools.U_Safety; 
                        ((IUDOChildBean)udoTools)["U_LineNum"] = (int)modelTools.U_LineNum;                    
                    #region UDFs
                        UDFsToUdo(udoTools, modelTools);                    
                    #endregion
                    #endregion
                });
                #endregion
            #endregion
            #region Fill RouteTemplates Table
                if (model.RouteTemplates == null)
                {
                    model.RouteTemplates = new List<RouteTemplate>();
                }
                #region Delete Lines Not Included In Model                             
                            // Route template rows are collected and cleared in the same way as the
                            // other tables.
                            var routeTemplatesLines = ((IAdvancedUDOChildBean)udo.RouteTemplates).IMasterBean.Childs;            
                if ((bool) model.WithDefauls==false)
                {
                    foreach (var i in routeTemplatesLines.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                    {
                        udo.RouteTemplates.DelRowAtPos(i);
                    }
                }
                #endregion
                #region Fill Udo.RouteTemplates
                model.RouteTemplates.ForEach(modelRouteTemplates =>
                {
                    // The line number is set on the new row before RouteTemplateSerializer.FillNew
                    // fills the row, and set again after it. This way the model's U_LineNum
                    // remains even if FillNew writes that field.
                    udo.RouteTemplates.Add(); var udoRouteTemplates = udo.RouteTemplates;
                    #region Fill RouteTemplate
                    ((IUDOChildBean)udoRouteTemplates)["U_LineNum"] = modelRouteTemplates.U_LineNum; 
                    // The route template's own fields are filled by its serializer.
                    new RouteTemplateSerializer().FillNew(udoRouteTemplates, modelRouteTemplates);
                        ((IUDOChildBean)udoRouteTemplates)["U_LineNum"] = (int)modelRouteTemplates.U_LineNum;                    
                    #region UDFs
                        // Route template UDFs are copied after the serializer call and the second
                        // line number write.
                        UDFsToUdo(udoRouteTemplates, modelRouteTemplates);                    
                    #endregion
                    #endregion
                });
                #endregion
            #endregion
            // The returned object is the one passed in, now holding the header fields and the rows
            // of all four tables plus the checklists.
            return udo;
        }
    }
}
