/*
 * Builds the plugin's MaintenanceOrder model from a ProcessForce IMaintenanceOrder document by
 * copying the header fields and then rebuilding each child table as a list of model rows. ToModel
 * fills the header first, then walks Tasks, Materials, Tools, Attachments, Documents and
 * RouteMaintenanceOrders in that order, skipping rows for which IsRowFilled returns false. Child
 * tables that belong to a parent row are matched by line number rather than read from the parent:
 * checklists go to tasks, route tasks, materials and tools go to route orders, and route
 * checklists go to route tasks. The header and every copied row then pass through UDFsToModel
 * after their named fields are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
    using Material = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Material;
    using Task = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Task;
    using Tool = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Tool;
    using MaintenanceOrder = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.MaintenanceOrder;

    public partial class MaintenanceOrderSerializer : ProcessForceUdoBeanSerializer<MaintenanceOrder, IMaintenanceOrder>
    {
        /// <summary>
        /// Everything built here is held in locals, so each call returns a new model graph. The
        /// document and each child collection it reads are dereferenced without checks.
        /// </summary>
        public override MaintenanceOrder ToModel(IMaintenanceOrder udo)
        {
            // Most header fields are copied as they are. The ten enum properties are converted
            // with plain casts rather than lookups, so the model's enum values must line up
            // numerically with the values coming from the API. Five of the casts target nullable
            // types and five target non-nullable ones, so U_MIExclude, U_MODependent, U_MOType,
            // U_MOStatus and U_Warranty can carry a missing value, while the five U_PmSch enum
            // fields cannot.
            var model = new MaintenanceOrder
            {
                U_TemplateMO = udo.U_TemplateMO,
                U_MIClassCode = udo.U_MIClassCode,
                U_MICategoryCode = udo.U_MICategoryCode,
                U_MICode = udo.U_MICode,
                U_ProblemCode = udo.U_ProblemCode,
                DocEntry = udo.DocEntry,
                DocNum = udo.DocNum,
                Period = udo.Period,
                Instance = udo.Instance,
                Series = udo.Series,
                Object = udo.Object,
                LogInst = udo.LogInst,
                UserSign = udo.UserSign,
                Status = udo.Status,
                U_MIName = udo.U_MIName,
                U_MIExclude = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_MIExclude),
                U_MODependent = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_MODependent),
                U_JobScope = udo.U_JobScope,
                U_MOType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderType?)(udo.U_MOType),
                U_MOStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udo.U_MOStatus),
                U_MOPriority = udo.U_MOPriority,
                U_MOClassCode = udo.U_MOClassCode,
                U_MOCategoryCode = udo.U_MOCategoryCode,
                U_Duration = udo.U_Duration,
                U_HoursPerDay = udo.U_HoursPerDay,
                U_SchStartDate = udo.U_SchStartDate,
                U_SchEndDate = udo.U_SchEndDate,
                U_SchStartTime = udo.U_SchStartTime,
                U_SchEndTime = udo.U_SchEndTime,
                U_MILocation = udo.U_MILocation,
                U_SourceMO = udo.U_SourceMO,
                U_Dependence = udo.U_Dependence,
                U_PMSchedule = udo.U_PMSchedule,
                U_PmSchType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.PMScheduleType)(udo.U_PmSchType),
                U_PmSchLineId = udo.U_PmSchLineId,
                U_PmSchTriggerDate = udo.U_PmSchTriggerDate,
                U_PmSchTriggerTime = udo.U_PmSchTriggerTime,
                U_PmSchRequiredDate = udo.U_PmSchRequiredDate,
                U_PmSchRequiredTime = udo.U_PmSchRequiredTime,
                U_PmSchTriggerValue = udo.U_PmSchTriggerValue,
                U_PmSchRequiredValue = udo.U_PmSchRequiredValue,
                U_PmSchEMType = udo.U_PmSchEMType,
                U_PmSchMeterUnit = udo.U_PmSchMeterUnit,
                U_PmSchTimeBased = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udo.U_PmSchTimeBased),
                U_PmSchMeterBased = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udo.U_PmSchMeterBased),
                U_PmSchExclude = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udo.U_PmSchExclude),
                U_PmSchTriggeredBy = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.PMTriggeredBy)(udo.U_PmSchTriggeredBy),
                U_SourceMOR = udo.U_SourceMOR,
                U_Downtime = udo.U_Downtime,
                U_Warranty = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Warranty),
                U_CreatedBy = udo.U_CreatedBy,
                U_ReportedBy = udo.U_ReportedBy,
                U_ReportDate = udo.U_ReportDate,
                U_ReportTime = udo.U_ReportTime,
                U_AssignedBy = udo.U_AssignedBy,
                U_AssignedTo = udo.U_AssignedTo,
                U_StatusDate = udo.U_StatusDate,
                U_StatusTime = udo.U_StatusTime,
                U_ClosingDate = udo.U_ClosingDate,
                U_ClosingTime = udo.U_ClosingTime,
                U_FinishingDate = udo.U_FinishingDate,
                U_FinishingTime = udo.U_FinishingTime,
                U_CancelingDate = udo.U_CancelingDate,
                U_CancelingTime = udo.U_CancelingTime,
                U_TestingDate = udo.U_TestingDate,
                U_TestingTime = udo.U_TestingTime,
                U_Memo = udo.U_Memo,
                U_MaterialListCode = udo.U_MaterialListCode,
                U_MaterialListName = udo.U_MaterialListName,
                U_MaterialListClass = udo.U_MaterialListClass,
                U_Remarks = udo.U_Remarks,
                U_ClosingProblemCode = udo.U_ClosingProblemCode,
                U_FailureCode = udo.U_FailureCode,
                U_CauseCode = udo.U_CauseCode,
                U_ActionCode = udo.U_ActionCode,
                U_ClosingRemarks = udo.U_ClosingRemarks,
                U_CloseDate = udo.U_CloseDate,
                U_CloseTime = udo.U_CloseTime,
                U_FinancialProject = udo.U_FinancialProject,
                U_Dimension1 = udo.U_Dimension1,
                U_Dimension2 = udo.U_Dimension2,
                U_Dimension3 = udo.U_Dimension3,
                U_Dimension4 = udo.U_Dimension4,
                U_Dimension5 = udo.U_Dimension5,
            };

            // Runs after the initializer, so the model it receives already holds the named header
            // fields. Each child row below follows the same pattern, with the source row first and
            // the model row second.
            UDFsToModel(udo, model);

            // The list is created even when the document has no task rows, so callers get an empty
            // list rather than null. Every child list below, nested ones included, is created the
            // same way before its loop runs.
            model.Tasks = new List<Task>();
            // Only rows for which IsRowFilled returns true are copied. ToList is needed because
            // ForEach is defined on List<T>, not on IEnumerable<T>. Where and ToList keep the
            // source order, so model.Tasks lists the filled tasks in the order the document holds
            // them.
            udo.Tasks.Where(udoTasks => udoTasks.IsRowFilled()).ToList().ForEach(udoTasks =>
            {
                var tasks = new Task();
                // The row is added before its fields are set. The list holds the reference, so the
                // assignments that follow still appear through model.Tasks.
                model.Tasks.Add(tasks);
                // Besides being copied, the task's U_LineNum is the key that the checklist loop
                // below compares with each checklist's U_TaskLineNum.
                tasks.U_LineNum = udoTasks.U_LineNum;
                tasks.U_Sequence = udoTasks.U_Sequence;
                tasks.U_TaskCode = udoTasks.U_TaskCode;
                tasks.U_TaskName = udoTasks.U_TaskName;
                tasks.U_Trade = udoTasks.U_Trade;
                tasks.U_EstimatedDuration = udoTasks.U_EstimatedDuration;
                tasks.U_PeopleRequired = udoTasks.U_PeopleRequired;
                tasks.U_Done = udoTasks.U_Done;

                // Called once the named task fields are filled and before the checklists are
                // attached.
                UDFsToModel(udoTasks, tasks);

                // Each task gets its own list, so checklists of different tasks never share a list
                // instance.
                tasks.Checklists = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Checklist>();
                // For a task with U_LineNum 2, every filled checklist row with U_TaskLineNum 2
                // goes under it. A checklist whose U_TaskLineNum matches no filled task is not
                // copied anywhere, and one that matches two tasks with the same line number is
                // copied under both. The whole Checklists collection is scanned once for each
                // filled task.
                udo.Checklists.Where(udoChecklists => udoTasks.U_LineNum == udoChecklists.U_TaskLineNum && udoChecklists.IsRowFilled()).ToList().ForEach(udoChecklists =>
                {
                    // The fully qualified name selects the model's Checklist type. Only Material,
                    // Task, Tool and MaintenanceOrder have aliases at the top of the file.
                    var checklists = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Checklist();
                    tasks.Checklists.Add(checklists);
                    // Checklist fields are copied one to one with no casts, unlike the enum fields
                    // of the header. Each model property here must therefore accept the source
                    // property's type directly.
                    checklists.U_LineNum = udoChecklists.U_LineNum;
                    checklists.U_Sequence = udoChecklists.U_Sequence;
                    checklists.U_CheckCode = udoChecklists.U_CheckCode;
                    checklists.U_CheckScope = udoChecklists.U_CheckScope;
                    checklists.U_Type = udoChecklists.U_Type;
                    checklists.U_RequiredEntry = udoChecklists.U_RequiredEntry;
                    checklists.U_Done = udoChecklists.U_Done;
                    checklists.U_MeterType = udoChecklists.U_MeterType;
                    checklists.U_ReadingDocNo = udoChecklists.U_ReadingDocNo;
                    checklists.U_InspectionDocNo = udoChecklists.U_InspectionDocNo;
                    checklists.U_AspectPointId = udoChecklists.U_AspectPointId;
                    checklists.U_AspectPointDescription = udoChecklists.U_AspectPointDescription;
                    checklists.U_MethodCode = udoChecklists.U_MethodCode;
                    checklists.U_Condition = udoChecklists.U_Condition;
                    checklists.U_EMReading = udoChecklists.U_EMReading;
                    checklists.U_MRStatus = udoChecklists.U_MRStatus;
                    checklists.U_InspectionValue = udoChecklists.U_InspectionValue; 
                    checklists.U_InspStatus = udoChecklists.U_InspStatus;
                    checklists.U_Findings = udoChecklists.U_Findings;
                    checklists.U_MICode = udoChecklists.U_MICode;
                    checklists.U_FollowUp = udoChecklists.U_FollowUp;
                    checklists.U_SourceFollowUp = udoChecklists.U_SourceFollowUp;
                    checklists.U_MemoFollowUp = udoChecklists.U_MemoFollowUp;
                    checklists.U_Remarks = udoChecklists.U_Remarks;
                    checklists.U_TemplateMO = udoChecklists.U_TemplateMO;
                    checklists.U_MainOrderStatus = udoChecklists.U_MainOrderStatus;
                    checklists.U_MainOrderPriority = udoChecklists.U_MainOrderPriority;
                    checklists.U_MainOrderDocument = udoChecklists.U_MainOrderDocument;
                    checklists.U_ConfidenceRating = udoChecklists.U_ConfidenceRating;
                    checklists.U_Completed = udoChecklists.U_Completed;

                    // Runs last for each checklist, after all its named fields are set.
                    UDFsToModel(udoChecklists, checklists);
                });
            });

            // Materials form a flat table that is not tied to tasks. Every filled row goes
            // straight into model.Materials in source order.
            model.Materials = new List<Material>();
            udo.Materials.Where(udoMaterials => udoMaterials.IsRowFilled()).ToList().ForEach(udoMaterials =>
            {
                var materials = new Material();
                model.Materials.Add(materials);
                materials.U_ItemCode = udoMaterials.U_ItemCode;
                materials.U_ItemName = udoMaterials.U_ItemName;
                materials.U_RevisionCode = udoMaterials.U_RevisionCode;
                materials.U_MICode = udoMaterials.U_MICode;
                materials.U_MIName = udoMaterials.U_MIName;
                materials.U_SerialNo = udoMaterials.U_SerialNo;
                materials.U_EquipmentCard = udoMaterials.U_EquipmentCard;
                materials.U_Quantity = udoMaterials.U_Quantity;
                // Material rows carry both U_Quantity and U_ActualQty, while the tool rows below
                // copy only U_Quantity.
                materials.U_ActualQty = udoMaterials.U_ActualQty;
                materials.U_UoM = udoMaterials.U_UoM;
                materials.U_WhsCode = udoMaterials.U_WhsCode;
                materials.U_IssueType = udoMaterials.U_IssueType;
                materials.U_Hours = udoMaterials.U_Hours;
                materials.U_TotalHours = udoMaterials.U_TotalHours;
                materials.U_Safety = udoMaterials.U_Safety;
                materials.U_Locked = udoMaterials.U_Locked;
                // U_LineNum is set last here, unlike in the task loop. Each assignment is
                // independent, so their order has no effect on the result.
                materials.U_LineNum = udoMaterials.U_LineNum;

                // Same per-row call as for tasks, applied after the material's named fields.
                UDFsToModel(udoMaterials, materials);
            });

            // Tools form a flat table like materials: every filled row is copied in source order
            // with no matching against another table.
            model.Tools = new List<Tool>();
            udo.Tools.Where(udoTools => udoTools.IsRowFilled()).ToList().ForEach(udoTools => {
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
                // U_MO and U_Duration exist on tool rows but not on material rows, and U_ActualQty
                // and U_Locked exist only on material rows. The two loops look alike but copy
                // different field sets.
                tools.U_MO = udoTools.U_MO;
                tools.U_Duration = udoTools.U_Duration;
                tools.U_Safety = udoTools.U_Safety;
                tools.U_LineNum = udoTools.U_LineNum;

                // Same per-row call, made after the tool's named fields are set.
                UDFsToModel(udoTools, tools);
            });

            // Attachments are also a flat table filtered only by IsRowFilled.
            model.Attachments = new List<Attachment>();
            udo.Attachments.Where(udoAttachments => udoAttachments.IsRowFilled()).ToList()
                .ForEach(udoAttachments =>
                {
                    var attachments = new Attachment();
                    model.Attachments.Add(attachments);
                    // U_FullPath, U_Path and U_FileName are each copied as stored. No path is
                    // built or split here, so the model shows whatever the three source fields
                    // hold, even if they disagree.
                    attachments.U_FullPath = udoAttachments.U_FullPath;
                    attachments.U_Path = udoAttachments.U_Path;
                    attachments.U_FileName = udoAttachments.U_FileName;
                    attachments.U_AttDate = udoAttachments.U_AttDate;
                    attachments.U_LineNum = udoAttachments.U_LineNum;

                    // Same per-row call, made after the attachment's named fields are set.
                    UDFsToModel(udoAttachments, attachments);
                });

            // Document rows are copied flat, with no link to any other table in this method.
            model.Documents = new List<Document>();
            udo.Documents.Where(udoDocuments => udoDocuments.IsRowFilled()).ToList().ForEach(udoDocuments =>
            {
                var documents = new Document();
                model.Documents.Add(documents);
                // The Oper, Base, Adjust and Pick groups each arrive as entry, type and line
                // values and are copied field by field. The referenced documents are not looked up
                // or checked here.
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
                // U_ResidualQty is copied as stored and is not derived from U_Quantity or any
                // other field in this method.
                documents.U_ResidualQty = udoDocuments.U_ResidualQty;
                documents.U_TimeEntry = udoDocuments.U_TimeEntry;
                documents.U_LineNum = udoDocuments.U_LineNum;

                // Same per-row call, made after the document row's named fields are set.
                UDFsToModel(udoDocuments, documents);
            });

            // Route orders open a second part of the graph with up to three levels. Each filled
            // route order gets its own lists of route tasks, materials and tools, and each route
            // task gets its own route checklists.
            model.RouteMaintenanceOrders = new List<RouteMaintenanceOrder>();
            udo.RouteMaintenanceOrders.Where(udoRouteMaintenanceOrders => udoRouteMaintenanceOrders.IsRowFilled()).ToList().ForEach(udoRouteMaintenanceOrders =>
            {
                var routeMaintenanceOrders = new RouteMaintenanceOrder();
                model.RouteMaintenanceOrders.Add(routeMaintenanceOrders);
                // The route order's U_LineNum is the key that RouteTasks, RouteMaterials and
                // RouteTools rows point to through U_MainOrderLineNo.
                routeMaintenanceOrders.U_LineNum = udoRouteMaintenanceOrders.U_LineNum;
                routeMaintenanceOrders.U_Sequence = udoRouteMaintenanceOrders.U_Sequence;
                routeMaintenanceOrders.U_Code = udoRouteMaintenanceOrders.U_Code;
                routeMaintenanceOrders.U_MICode = udoRouteMaintenanceOrders.U_MICode;
                routeMaintenanceOrders.U_MIName = udoRouteMaintenanceOrders.U_MIName;
                routeMaintenanceOrders.U_ProblemCode = udoRouteMaintenanceOrders.U_ProblemCode;
                routeMaintenanceOrders.U_MIClassCode = udoRouteMaintenanceOrders.U_MIClassCode;
                routeMaintenanceOrders.U_MICategoryCode = udoRouteMaintenanceOrders.U_MICategoryCode;
                routeMaintenanceOrders.U_MI = udoRouteMaintenanceOrders.U_MI;
                routeMaintenanceOrders.U_MODoc = udoRouteMaintenanceOrders.U_MODoc;
                // The header casts U_MIExclude, U_MODependent and U_MOType to model enums, but
                // these route-level fields of the same names are assigned without any cast. Their
                // model types must match the source types directly.
                routeMaintenanceOrders.U_MIExclude = udoRouteMaintenanceOrders.U_MIExclude;
                routeMaintenanceOrders.U_MODependent = udoRouteMaintenanceOrders.U_MODependent;
                routeMaintenanceOrders.U_JobScope = udoRouteMaintenanceOrders.U_JobScope;
                routeMaintenanceOrders.U_MOType = udoRouteMaintenanceOrders.U_MOType; 
                routeMaintenanceOrders.U_HasAdvRelation = udoRouteMaintenanceOrders.U_HasAdvRelation;
                routeMaintenanceOrders.U_AdvRelationType = udoRouteMaintenanceOrders.U_AdvRelationType;
                routeMaintenanceOrders.U_MOPriority = udoRouteMaintenanceOrders.U_MOPriority;
                routeMaintenanceOrders.U_MOClassCode = udoRouteMaintenanceOrders.U_MOClassCode;
                routeMaintenanceOrders.U_MOCategoryCode = udoRouteMaintenanceOrders.U_MOCategoryCode;
                routeMaintenanceOrders.U_Duration = udoRouteMaintenanceOrders.U_Duration;
                routeMaintenanceOrders.U_HoursPerDay = udoRouteMaintenanceOrders.U_HoursPerDay; 
                routeMaintenanceOrders.U_Remaining = udoRouteMaintenanceOrders.U_Remaining;
                // U_Warranty is also assigned without a cast here, unlike the header's U_Warranty.
                routeMaintenanceOrders.U_Warranty = udoRouteMaintenanceOrders.U_Warranty;
                routeMaintenanceOrders.U_Complete = udoRouteMaintenanceOrders.U_Complete;
                routeMaintenanceOrders.U_StartDate = udoRouteMaintenanceOrders.U_StartDate;
                routeMaintenanceOrders.U_StartTime = udoRouteMaintenanceOrders.U_StartTime;
                routeMaintenanceOrders.U_EndDate = udoRouteMaintenanceOrders.U_EndDate;
                routeMaintenanceOrders.U_EndTime = udoRouteMaintenanceOrders.U_EndTime; 
                routeMaintenanceOrders.U_Percent = udoRouteMaintenanceOrders.U_Percent;
                routeMaintenanceOrders.U_Dependent = udoRouteMaintenanceOrders.U_Dependent;
                routeMaintenanceOrders.U_Source = udoRouteMaintenanceOrders.U_Source;
                routeMaintenanceOrders.U_Dependence = udoRouteMaintenanceOrders.U_Dependence;
                routeMaintenanceOrders.U_Branch = udoRouteMaintenanceOrders.U_Branch;
                routeMaintenanceOrders.U_MO = udoRouteMaintenanceOrders.U_MO; 
                routeMaintenanceOrders.U_Print = udoRouteMaintenanceOrders.U_Print;

                // Runs before the route order's nested lists are built, once its own named fields
                // are set.
                UDFsToModel(udoRouteMaintenanceOrders, routeMaintenanceOrders);

                // Created for every filled route order, so a route order with no route tasks still
                // ends up with an empty list.
                routeMaintenanceOrders.RouteTasks = new List<RouteTask>();
                // A route task with U_MainOrderLineNo 3 is copied only under the route order whose
                // U_LineNum is 3. The whole RouteTasks collection is scanned once for each filled
                // route order, and route tasks that match no filled route order are dropped.
                udo.RouteTasks.Where(udoRouteTasks => udoRouteMaintenanceOrders.U_LineNum == udoRouteTasks.U_MainOrderLineNo && udoRouteTasks.IsRowFilled()).ToList().ForEach(udoRouteTasks => {
                    var routeTasks = new RouteTask();
                    routeMaintenanceOrders.RouteTasks.Add(routeTasks);
                    routeTasks.U_LineNum = udoRouteTasks.U_LineNum;
                    routeTasks.U_Sequence = udoRouteTasks.U_Sequence;
                    routeTasks.U_TaskCode = udoRouteTasks.U_TaskCode;
                    routeTasks.U_TaskName = udoRouteTasks.U_TaskName;
                    routeTasks.U_Trade = udoRouteTasks.U_Trade;
                    routeTasks.U_EstimatedDuration = udoRouteTasks.U_EstimatedDuration;
                    routeTasks.U_PeopleRequired = udoRouteTasks.U_PeopleRequired; 
                    routeTasks.U_Done = udoRouteTasks.U_Done;

                    // Runs before the route task's checklists are attached.
                    UDFsToModel(udoRouteTasks, routeTasks);
 
                    routeTasks.RouteChecklists = new List<RouteChecklist>();
                    // Route checklists are matched on the route task's U_LineNum alone, so the
                    // route order is not part of the key. If route tasks under route orders 1 and
                    // 2 both have U_LineNum 1, a filled route checklist with U_RouteTaskLineNum 1
                    // is copied under both of them.
                    udo.RouteChecklists.Where(udoRouteChecklists => udoRouteTasks.U_LineNum == udoRouteChecklists.U_RouteTaskLineNum && udoRouteChecklists.IsRowFilled()).ToList().ForEach(udoRouteChecklists =>
                    {
                        var routeChecklists = new RouteChecklist();
                        routeTasks.RouteChecklists.Add(routeChecklists);
                        // Route checklists carry U_Aspect and U_PointType with their descriptions,
                        // where task checklists carry U_AspectPointId and
                        // U_AspectPointDescription. They also lack U_InspectionDocNo, U_EMReading,
                        // U_InspectionValue, U_ConfidenceRating and U_Completed, so a field added
                        // to one checklist loop is not picked up by the other.
                        routeChecklists.U_Sequence = udoRouteChecklists.U_Sequence;
                        routeChecklists.U_CheckCode = udoRouteChecklists.U_CheckCode;
                        routeChecklists.U_CheckScope = udoRouteChecklists.U_CheckScope;
                        routeChecklists.U_Type = udoRouteChecklists.U_Type;
                        routeChecklists.U_RequiredEntry = udoRouteChecklists.U_RequiredEntry;
                        routeChecklists.U_Done = udoRouteChecklists.U_Done;
                        routeChecklists.U_MeterType = udoRouteChecklists.U_MeterType;
                        routeChecklists.U_ReadingDocNo = udoRouteChecklists.U_ReadingDocNo;
                        routeChecklists.U_Aspect = udoRouteChecklists.U_Aspect;
                        routeChecklists.U_AspectDescription = udoRouteChecklists.U_AspectDescription;
                        routeChecklists.U_PointType = udoRouteChecklists.U_PointType;
                        routeChecklists.U_PointTypeDescription = udoRouteChecklists.U_PointTypeDescription;
                        routeChecklists.U_MethodCode = udoRouteChecklists.U_MethodCode;
                        routeChecklists.U_Condition = udoRouteChecklists.U_Condition;
                        routeChecklists.U_Findings = udoRouteChecklists.U_Findings;
                        routeChecklists.U_MICode = udoRouteChecklists.U_MICode;
                        routeChecklists.U_FollowUp = udoRouteChecklists.U_FollowUp;
                        routeChecklists.U_SourceFollowUp = udoRouteChecklists.U_SourceFollowUp;
                        routeChecklists.U_MemoFollowUp = udoRouteChecklists.U_MemoFollowUp;
                        routeChecklists.U_Remarks = udoRouteChecklists.U_Remarks;
                        routeChecklists.U_TemplateMO = udoRouteChecklists.U_TemplateMO;
                        routeChecklists.U_MainOrderStatus = udoRouteChecklists.U_MainOrderStatus;
                        routeChecklists.U_MainOrderPriority = udoRouteChecklists.U_MainOrderPriority;
                        routeChecklists.U_LineNum = udoRouteChecklists.U_LineNum;

                        // Same per-row call, made after the route checklist's named fields are
                        // set.
                        UDFsToModel(udoRouteChecklists, routeChecklists);
                    });
                });

                // Route materials hang off the route order, not off a route task, so they sit
                // beside RouteTasks rather than inside it.
                routeMaintenanceOrders.RouteMaterials = new List<RouteMaterial>();
                // For example, a filled route material with U_MainOrderLineNo 3 lands under the
                // route order with U_LineNum 3. The whole RouteMaterials collection is scanned
                // once for each route order.
                udo.RouteMaterials.Where(udoRouteMaterials => udoRouteMaintenanceOrders.U_LineNum ==udoRouteMaterials.U_MainOrderLineNo && udoRouteMaterials.IsRowFilled()).ToList().ForEach(udoRouteMaterials =>
                {
                    var routeMaterials = new RouteMaterial();
                    routeMaintenanceOrders.RouteMaterials.Add(routeMaterials);
                    // Each route material row carries its own material list code, description and
                    // class. The header keeps a single U_MaterialListCode, U_MaterialListName and
                    // U_MaterialListClass for the whole order.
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
                    routeMaterials.U_LineNum = udoRouteMaterials.U_LineNum;

                    // Same per-row call, made after the route material's named fields are set.
                    UDFsToModel(udoRouteMaterials, routeMaterials);
                });

                // Route tools follow the same pattern as route materials and are keyed by
                // U_MainOrderLineNo against the route order's U_LineNum.
                routeMaintenanceOrders.RouteTools = new List<RouteTool>();
                // Route tools that match no filled route order are not copied, and the RouteTools
                // collection is scanned once for each filled route order.
                udo.RouteTools.Where(udoRouteTools => udoRouteMaintenanceOrders.U_LineNum == udoRouteTools.U_MainOrderLineNo  && udoRouteTools.IsRowFilled()).ToList().ForEach(udoRouteTools => {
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
                    // U_MO and U_Duration are copied here as on the top-level tool rows, so route
                    // tools and tools share one field set.
                    routeTools.U_MO = udoRouteTools.U_MO;
                    routeTools.U_Duration = udoRouteTools.U_Duration;
                    routeTools.U_Safety = udoRouteTools.U_Safety;
                    routeTools.U_LineNum = udoRouteTools.U_LineNum;

                    // Same per-row call, made after the route tool's named fields are set.
                    UDFsToModel(udoRouteTools, routeTools);
                });
            });

            // The returned model always has non-null Tasks, Materials, Tools, Attachments,
            // Documents and RouteMaintenanceOrders lists, and every nested list under a copied row
            // is also non-null, even when the matching source table has no filled rows.
            return model;
        }
    }
}
