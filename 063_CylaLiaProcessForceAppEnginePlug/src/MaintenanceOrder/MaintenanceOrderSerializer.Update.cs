/*
 * Merges a maintenance order model into an existing ProcessForce maintenance order object. Header
 * fields are written only when the model value is non-null, and header user-defined fields are
 * copied after them. Six child collections (tasks, materials, tools, attachments, documents and
 * route maintenance orders) are then reconciled in one repeated pattern: a null model list becomes
 * an empty one, rows the object flags as empty are deleted from the highest position down, and
 * each model row either selects the existing line at Id - 1 or appends a new line whose ID is
 * written back to the model. The same object is returned, and the model is changed as well.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    public partial class MaintenanceOrderSerializer : ProcessForceUdoBeanSerializer<Models.Models.MaintenanceOrder.MaintenanceOrder, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IMaintenanceOrder>
    {
        /// <summary>
        /// Works as a partial update: a null model value leaves the object's current value in
        /// place, so this method cannot clear a field to null. The caller must pass an object
        /// already loaded or created, because child rows are located by position within it. The
        /// returned reference is that same object, and nothing is saved here.
        /// </summary>
        public override IMaintenanceOrder Update(IMaintenanceOrder udo, Models.Models.MaintenanceOrder.MaintenanceOrder model)
        {
            // Each header line follows one pattern: test the model value, then assign. For
            // example, a model with only U_MOStatus set changes that one header field and leaves
            // every other header field in this list as it was.
            if (model.U_TemplateMO != null) { udo.U_TemplateMO = model.U_TemplateMO; };
            if (model.U_MIClassCode != null) { udo.U_MIClassCode = model.U_MIClassCode; };
            if (model.U_MICategoryCode != null) { udo.U_MICategoryCode = model.U_MICategoryCode; };
            if (model.U_MICode != null) { udo.U_MICode = model.U_MICode; };
            if (model.U_ProblemCode != null) { udo.U_ProblemCode = model.U_ProblemCode; };
            // The (int) cast runs only after the null test, so a missing number never reaches the
            // conversion.
            if (model.DocNum != null) { udo.DocNum = (int)model.DocNum; };
            if (model.Series != null) { udo.Series = (int)model.Series; };
            if (model.U_MIName != null) { udo.U_MIName = model.U_MIName; };
            // Yes/no flags are converted with an explicit cast to the object's enum type. As with
            // the other casts, a null model value skips the assignment instead of failing.
            if (model.U_MIExclude != null) { udo.U_MIExclude = (Enums.YesNoType)model.U_MIExclude; };
            if (model.U_MODependent != null) { udo.U_MODependent = (Enums.YesNoType)model.U_MODependent; };
            if (model.U_JobScope != null) { udo.U_JobScope = model.U_JobScope; };
            // Type and status are cast to the object's enum types. The method writes whatever
            // value arrives and applies no check of its own on it.
            if (model.U_MOType != null) { udo.U_MOType = (Enums.MaintenanceOrderType)model.U_MOType; };
            if (model.U_MOStatus != null) { udo.U_MOStatus = (Enums.MaintenanceOrderStatus)model.U_MOStatus; };
            if (model.U_MOPriority != null) { udo.U_MOPriority = model.U_MOPriority; };
            if (model.U_MOClassCode != null) { udo.U_MOClassCode = model.U_MOClassCode; };
            if (model.U_MOCategoryCode != null) { udo.U_MOCategoryCode = model.U_MOCategoryCode; };
            // Duration and hours per day are TimeSpan values, not plain numbers. For example, a
            // model duration of 1.12:00:00 is written as one day and twelve hours.
            if (model.U_Duration != null) { udo.U_Duration = (TimeSpan)model.U_Duration; };
            if (model.U_HoursPerDay != null) { udo.U_HoursPerDay = (TimeSpan)model.U_HoursPerDay; };
            // Scheduled dates and times are separate DateTime fields, each copied under its own
            // null test. A model can therefore move the start time while keeping the stored start
            // date.
            if (model.U_SchStartDate != null) { udo.U_SchStartDate = (DateTime)model.U_SchStartDate; };
            if (model.U_SchEndDate != null) { udo.U_SchEndDate = (DateTime)model.U_SchEndDate; };
            if (model.U_SchStartTime != null) { udo.U_SchStartTime = (DateTime)model.U_SchStartTime; };
            if (model.U_SchEndTime != null) { udo.U_SchEndTime = (DateTime)model.U_SchEndTime; };
            if (model.U_MILocation != null) { udo.U_MILocation = model.U_MILocation; };
            if (model.U_SourceMO != null) { udo.U_SourceMO = model.U_SourceMO; };
            if (model.U_Dependence != null) { udo.U_Dependence = model.U_Dependence; };
            if (model.U_SourceMOR != null) { udo.U_SourceMOR = model.U_SourceMOR; };
            if (model.U_Downtime != null) { udo.U_Downtime = model.U_Downtime; };
            if (model.U_Warranty != null) { udo.U_Warranty = (Enums.YesNoType)model.U_Warranty; };
            if (model.U_CreatedBy != null) { udo.U_CreatedBy = model.U_CreatedBy; };
            if (model.U_ReportedBy != null) { udo.U_ReportedBy = model.U_ReportedBy; };
            // The same independent date/time pairing applies to the report, status, closing,
            // finishing, canceling, testing and close stamps below. Setting one half never fills
            // in the other.
            if (model.U_ReportDate != null) { udo.U_ReportDate = (DateTime)model.U_ReportDate; };
            if (model.U_ReportTime != null) { udo.U_ReportTime = (DateTime)model.U_ReportTime; };
            if (model.U_AssignedBy != null) { udo.U_AssignedBy = model.U_AssignedBy; };
            if (model.U_AssignedTo != null) { udo.U_AssignedTo = model.U_AssignedTo; };
            if (model.U_StatusDate != null) { udo.U_StatusDate = (DateTime)model.U_StatusDate; };
            if (model.U_StatusTime != null) { udo.U_StatusTime = (DateTime)model.U_StatusTime; };
            if (model.U_ClosingDate != null) { udo.U_ClosingDate = (DateTime)model.U_ClosingDate; };
            if (model.U_ClosingTime != null) { udo.U_ClosingTime = (DateTime)model.U_ClosingTime; };
            if (model.U_FinishingDate != null) { udo.U_FinishingDate = (DateTime)model.U_FinishingDate; };
            if (model.U_FinishingTime != null) { udo.U_FinishingTime = (DateTime)model.U_FinishingTime; };
            if (model.U_CancelingDate != null) { udo.U_CancelingDate = (DateTime)model.U_CancelingDate; };
            if (model.U_CancelingTime != null) { udo.U_CancelingTime = (DateTime)model.U_CancelingTime; };
            if (model.U_TestingDate != null) { udo.U_TestingDate = (DateTime)model.U_TestingDate; };
            if (model.U_TestingTime != null) { udo.U_TestingTime = (DateTime)model.U_TestingTime; };
            if (model.U_Memo != null) { udo.U_Memo = model.U_Memo; };
            if (model.U_MaterialListCode != null) { udo.U_MaterialListCode = model.U_MaterialListCode; };
            if (model.U_MaterialListName != null) { udo.U_MaterialListName = model.U_MaterialListName; };
            if (model.U_MaterialListClass != null) { udo.U_MaterialListClass = model.U_MaterialListClass; };
            if (model.U_Remarks != null) { udo.U_Remarks = model.U_Remarks; };
            if (model.U_ClosingProblemCode != null) { udo.U_ClosingProblemCode = model.U_ClosingProblemCode; };
            if (model.U_FailureCode != null) { udo.U_FailureCode = model.U_FailureCode; };
            if (model.U_CauseCode != null) { udo.U_CauseCode = model.U_CauseCode; };
            if (model.U_ActionCode != null) { udo.U_ActionCode = model.U_ActionCode; };
            if (model.U_ClosingRemarks != null) { udo.U_ClosingRemarks = model.U_ClosingRemarks; };
            if (model.U_CloseDate != null) { udo.U_CloseDate = (DateTime)model.U_CloseDate; };
            if (model.U_CloseTime != null) { udo.U_CloseTime = (DateTime)model.U_CloseTime; };
            // The financial project and the five dimension codes are copied as given. No lookup
            // against other data happens here.
            if (model.U_FinancialProject != null) { udo.U_FinancialProject = model.U_FinancialProject; };
            if (model.U_Dimension1 != null) { udo.U_Dimension1 = model.U_Dimension1; };
            if (model.U_Dimension2 != null) { udo.U_Dimension2 = model.U_Dimension2; };
            if (model.U_Dimension3 != null) { udo.U_Dimension3 = model.U_Dimension3; };
            if (model.U_Dimension4 != null) { udo.U_Dimension4 = model.U_Dimension4; };
            if (model.U_Dimension5 != null) { udo.U_Dimension5 = model.U_Dimension5; };
            // Header user-defined fields go through the base-class helper after the fixed fields
            // and before any child collection is touched. Child-row user-defined fields are copied
            // separately, once per row.
            UDFsToUdo(udo, model, true);

            // A null task list is replaced on the model itself, so the caller sees an empty list
            // afterwards. With no tasks in the model, no line is selected or added, yet the
            // empty-row cleanup below still runs and existing non-empty task rows stay.
            if (model.Tasks == null)
                model.Tasks = new System.Collections.Generic.List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Task>();
            // The cast reaches the master bean behind the task collection. Its Childs set lists
            // the task row beans, each with an ID that the code maps to a position by subtracting
            // one, and an IsEmpty flag.
            var tasksMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Tasks).IMasterBean.Childs;
            // Empty rows are turned into positions (ID minus one) and deleted highest first, so
            // earlier deletions cannot move the rows still waiting. For example, empty rows with
            // IDs 2 and 5 give positions 4 and then 1. OrderByDescending reads the whole sequence
            // before yielding anything, so the collection is fully scanned before the first
            // deletion changes it.
            foreach (var row in tasksMasterBean.Where(c => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)c).IsEmpty).Select(c => c.ID - 1).OrderByDescending(c => c))
            {
                udo.Tasks.DelRowAtPos(row);
            }
            // Each model task is matched to a row by its Id: a non-zero Id names an existing row,
            // and zero marks a new one.
            model.Tasks.ForEach(modelItem =>
            {
                if (modelItem.Id != 0)
                {
                    // The Id is mapped to a zero-based position, so Id 3 selects position 2. The
                    // property setters below then write to that current line, which is why this
                    // call must come before them.
                    udo.Tasks.SetCurrentLine(modelItem.Id - 1);
                }
                else
                {
                    // A new row is appended, and its ID is read back from the last row. That ID is
                    // stored on the model item so the caller can match the row later.
                    udo.Tasks.Add();
                    // The setters that follow write to this newly added line.
                    var lastAdded = udo.Tasks.Last();
                    modelItem.Id = lastAdded.ID;
                }


                // Task fields use the same rule as the header: only non-null model values
                // overwrite the current line. Updating an existing task with a sparse model
                // therefore keeps its other values.
                if (modelItem.U_CreateDoc != null) { udo.Tasks.U_CreateDoc = (Enums.YesNoType)modelItem.U_CreateDoc; };
                if (modelItem.U_DocNum != null) { udo.Tasks.U_DocNum = (int)modelItem.U_DocNum; };
                if (modelItem.U_ProductionOrder != null) { udo.Tasks.U_ProductionOrder = (int)modelItem.U_ProductionOrder; };
                // U_Done, U_RouteMORow and U_MISequence are decimal on the object, while document,
                // production order and line references are int.
                if (modelItem.U_Done != null) { udo.Tasks.U_Done = (decimal)modelItem.U_Done; };
                if (modelItem.U_RoutingStage != null) { udo.Tasks.U_RoutingStage = modelItem.U_RoutingStage; };
                if (modelItem.U_TaskMOLineId != null) { udo.Tasks.U_TaskMOLineId = (int)modelItem.U_TaskMOLineId; };
                if (modelItem.U_RouteMOCode != null) { udo.Tasks.U_RouteMOCode = modelItem.U_RouteMOCode; };
                if (modelItem.U_RouteMOName != null) { udo.Tasks.U_RouteMOName = modelItem.U_RouteMOName; };
                if (modelItem.U_RouteMORow != null) { udo.Tasks.U_RouteMORow = (decimal)modelItem.U_RouteMORow; };
                if (modelItem.U_MISequence != null) { udo.Tasks.U_MISequence = (decimal)modelItem.U_MISequence; };
                if (modelItem.U_TaskMandatory != null) { udo.Tasks.U_TaskMandatory = (Enums.YesNoType)modelItem.U_TaskMandatory; };
                if (modelItem.U_Critical != null) { udo.Tasks.U_Critical = (Enums.YesNoType)modelItem.U_Critical; };
                if (modelItem.U_TaskDescription != null) { udo.Tasks.U_TaskDescription = modelItem.U_TaskDescription; };
                if (modelItem.U_TaskClosing != null) { udo.Tasks.U_TaskClosing = modelItem.U_TaskClosing; };
                if (modelItem.U_OperationCode != null) { udo.Tasks.U_OperationCode = modelItem.U_OperationCode; };
                if (modelItem.U_OperationName != null) { udo.Tasks.U_OperationName = modelItem.U_OperationName; };
                // The result type and the result value fields are copied independently of each
                // other. A model may set the result type, a value, or both.
                if (modelItem.U_ResultType != null) { udo.Tasks.U_ResultType = (Enums.TaskResultType)modelItem.U_ResultType; };
                if (modelItem.U_ResultDecimal != null) { udo.Tasks.U_ResultDecimal = (decimal)modelItem.U_ResultDecimal; };
                if (modelItem.U_BalanceOrdered != null) { udo.Tasks.U_BalanceOrdered = (decimal)modelItem.U_BalanceOrdered; };
                if (modelItem.U_ResultAlpha != null) { udo.Tasks.U_ResultAlpha = modelItem.U_ResultAlpha; };
                if (modelItem.U_ResultMin != null) { udo.Tasks.U_ResultMin = (decimal)modelItem.U_ResultMin; };
                if (modelItem.U_ResultMax != null) { udo.Tasks.U_ResultMax = (decimal)modelItem.U_ResultMax; };
                if (modelItem.U_ResultYes != null) { udo.Tasks.U_ResultYes = (Enums.ResultYesType)modelItem.U_ResultYes; };
                if (modelItem.U_ResultList != null) { udo.Tasks.U_ResultList = modelItem.U_ResultList; };
                if (modelItem.U_BalanceUOM != null) { udo.Tasks.U_BalanceUOM = modelItem.U_BalanceUOM; };
                if (modelItem.U_BalanceRequired != null) { udo.Tasks.U_BalanceRequired = (decimal)modelItem.U_BalanceRequired; };
                if (modelItem.U_BalanceIssued != null) { udo.Tasks.U_BalanceIssued = (decimal)modelItem.U_BalanceIssued; };
                if (modelItem.U_Remarks != null) { udo.Tasks.U_Remarks = modelItem.U_Remarks; };
                if (modelItem.U_TaskOwner != null) { udo.Tasks.U_TaskOwner = modelItem.U_TaskOwner; };
                if (modelItem.U_TaskOwnerType != null) { udo.Tasks.U_TaskOwnerType = (Enums.NoteOwnerType)modelItem.U_TaskOwnerType; };
                // Task start and end dates and times are four separate fields, each copied on its
                // own.
                if (modelItem.U_StartDate != null) { udo.Tasks.U_StartDate = (DateTime)modelItem.U_StartDate; };
                if (modelItem.U_StartTime != null) { udo.Tasks.U_StartTime = (DateTime)modelItem.U_StartTime; };
                if (modelItem.U_EndDate != null) { udo.Tasks.U_EndDate = (DateTime)modelItem.U_EndDate; };
                if (modelItem.U_EndTime != null) { udo.Tasks.U_EndTime = (DateTime)modelItem.U_EndTime; };
                if (modelItem.U_MOTaskID != null) { udo.Tasks.U_MOTaskID = (int)modelItem.U_MOTaskID; };
                if (modelItem.U_ProjectMOLineID != null) { udo.Tasks.U_ProjectMOLineID = (int)modelItem.U_ProjectMOLineID; };
                if (modelItem.U_Dimension1 != null) { udo.Tasks.U_Dimension1 = modelItem.U_Dimension1; };
                if (modelItem.U_Dimension2 != null) { udo.Tasks.U_Dimension2 = modelItem.U_Dimension2; };
                if (modelItem.U_Dimension3 != null) { udo.Tasks.U_Dimension3 = modelItem.U_Dimension3; };
                if (modelItem.U_Dimension4 != null) { udo.Tasks.U_Dimension4 = modelItem.U_Dimension4; };
                if (modelItem.U_Dimension5 != null) { udo.Tasks.U_Dimension5 = modelItem.U_Dimension5; };
                if (modelItem.U_FinancialProject != null) { udo.Tasks.U_FinancialProject = modelItem.U_FinancialProject; };
                // Row user-defined fields are copied last, onto the line selected or added above.
                ChildUDFsToUdo(udo.Tasks, modelItem);
            });

            // Materials repeat the task steps. A null list becomes empty, empty material rows are
            // dropped from the highest position first, and each model item either selects line Id
            // - 1 or appends a row whose ID goes back to the model.
            if (model.Materials == null)
                model.Materials = new System.Collections.Generic.List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Material>();
            var materialsMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Materials).IMasterBean.Childs;
            // As with tasks, sorting buffers the whole query, so the deletions below cannot
            // disturb the enumeration.
            foreach (var row in materialsMasterBean.Where(c => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)c).IsEmpty).Select(c => c.ID - 1).OrderByDescending(c => c))
            {
                udo.Materials.DelRowAtPos(row);
            }
            model.Materials.ForEach(modelItem =>
            {
                if (modelItem.Id != 0)
                {
                    // For example, a material with Id 1 selects position 0, the first row.
                    udo.Materials.SetCurrentLine(modelItem.Id - 1);
                }
                else
                {
                    udo.Materials.Add();
                    var lastAdded = udo.Materials.Last();
                    // Writing the new ID back also matters if the same model is passed again. The
                    // next call would then select this row instead of appending a second copy.
                    modelItem.Id = lastAdded.ID;
                }


                // Line and base-line references are int, and quantities and balances are decimal.
                // Each is written only when present.
                if (modelItem.U_MaterialListLineId != null) { udo.Materials.U_MaterialListLineId = (int)modelItem.U_MaterialListLineId; };
                if (modelItem.U_ItemCode != null) { udo.Materials.U_ItemCode = modelItem.U_ItemCode; };
                if (modelItem.U_ItemName != null) { udo.Materials.U_ItemName = modelItem.U_ItemName; };
                if (modelItem.U_ItemClassCode != null) { udo.Materials.U_ItemClassCode = modelItem.U_ItemClassCode; };
                if (modelItem.U_Quantity != null) { udo.Materials.U_Quantity = (decimal)modelItem.U_Quantity; };
                if (modelItem.U_UOM != null) { udo.Materials.U_UOM = modelItem.U_UOM; };
                if (modelItem.U_BaseLine != null) { udo.Materials.U_BaseLine = (int)modelItem.U_BaseLine; };
                if (modelItem.U_Warehouse != null) { udo.Materials.U_Warehouse = modelItem.U_Warehouse; };
                if (modelItem.U_LocationCode != null) { udo.Materials.U_LocationCode = modelItem.U_LocationCode; };
                if (modelItem.U_BatchNumber != null) { udo.Materials.U_BatchNumber = modelItem.U_BatchNumber; };
                if (modelItem.U_SerialNumber != null) { udo.Materials.U_SerialNumber = modelItem.U_SerialNumber; };
                if (modelItem.U_BalanceOrdered != null) { udo.Materials.U_BalanceOrdered = (decimal)modelItem.U_BalanceOrdered; };
                if (modelItem.U_BalanceRequired != null) { udo.Materials.U_BalanceRequired = (decimal)modelItem.U_BalanceRequired; };
                if (modelItem.U_BalanceIssued != null) { udo.Materials.U_BalanceIssued = (decimal)modelItem.U_BalanceIssued; };
                // U_IssueDate is a single DateTime with no separate time field in this mapping.
                if (modelItem.U_IssueDate != null) { udo.Materials.U_IssueDate = (DateTime)modelItem.U_IssueDate; };
                if (modelItem.U_Remarks != null) { udo.Materials.U_Remarks = modelItem.U_Remarks; };
                if (modelItem.U_TUoMIssuedQuantity != null) { udo.Materials.U_TUoMIssuedQuantity = (decimal)modelItem.U_TUoMIssuedQuantity; };
                if (modelItem.U_TUoMCountedQuantity != null) { udo.Materials.U_TUoMCountedQuantity = (decimal)modelItem.U_TUoMCountedQuantity; };
                if (modelItem.U_IssueBaseLine != null) { udo.Materials.U_IssueBaseLine = (int)modelItem.U_IssueBaseLine; };
                if (modelItem.U_Dimension1 != null) { udo.Materials.U_Dimension1 = modelItem.U_Dimension1; };
                if (modelItem.U_Dimension2 != null) { udo.Materials.U_Dimension2 = modelItem.U_Dimension2; };
                if (modelItem.U_Dimension3 != null) { udo.Materials.U_Dimension3 = modelItem.U_Dimension3; };
                if (modelItem.U_Dimension4 != null) { udo.Materials.U_Dimension4 = modelItem.U_Dimension4; };
                if (modelItem.U_Dimension5 != null) { udo.Materials.U_Dimension5 = modelItem.U_Dimension5; };
                if (modelItem.U_FinancialProject != null) { udo.Materials.U_FinancialProject = modelItem.U_FinancialProject; };
                // Copies the material row's user-defined fields onto the line chosen above.
                ChildUDFsToUdo(udo.Materials, modelItem);
            });

            // Tools follow the same reconciliation. Their rows also carry a date/time window and a
            // duration.
            if (model.Tools == null)
                model.Tools = new System.Collections.Generic.List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Tool>();
            var toolsMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Tools).IMasterBean.Childs;
            foreach (var row in toolsMasterBean.Where(c => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)c).IsEmpty).Select(c => c.ID - 1).OrderByDescending(c => c))
            {
                udo.Tools.DelRowAtPos(row);
            }
            model.Tools.ForEach(modelItem =>
            {
                if (modelItem.Id != 0)
                {
                    // Selecting the line here is what directs the tool setters below to the right
                    // row.
                    udo.Tools.SetCurrentLine(modelItem.Id - 1);
                }
                else
                {
                    udo.Tools.Add();
                    var lastAdded = udo.Tools.Last();
                    // The stored ID lets the next call update this tool row in place.
                    modelItem.Id = lastAdded.ID;
                }


                if (modelItem.U_ItemCode != null) { udo.Tools.U_ItemCode = modelItem.U_ItemCode; };
                if (modelItem.U_ItemName != null) { udo.Tools.U_ItemName = modelItem.U_ItemName; };
                if (modelItem.U_ItemClassCode != null) { udo.Tools.U_ItemClassCode = modelItem.U_ItemClassCode; };
                if (modelItem.U_Quantity != null) { udo.Tools.U_Quantity = (decimal)modelItem.U_Quantity; };
                if (modelItem.U_UOM != null) { udo.Tools.U_UOM = modelItem.U_UOM; };
                if (modelItem.U_Warehouse != null) { udo.Tools.U_Warehouse = modelItem.U_Warehouse; };
                if (modelItem.U_LocationCode != null) { udo.Tools.U_LocationCode = modelItem.U_LocationCode; };
                if (modelItem.U_BatchNumber != null) { udo.Tools.U_BatchNumber = modelItem.U_BatchNumber; };
                if (modelItem.U_SerialNumber != null) { udo.Tools.U_SerialNumber = modelItem.U_SerialNumber; };
                // The tool window is stored as four separate values plus a TimeSpan duration. The
                // duration is not derived from the window here, so 08:00 to 12:00 does not set it
                // to four hours unless the model supplies that value.
                if (modelItem.U_DateFrom != null) { udo.Tools.U_DateFrom = (DateTime)modelItem.U_DateFrom; };
                if (modelItem.U_DateTo != null) { udo.Tools.U_DateTo = (DateTime)modelItem.U_DateTo; };
                if (modelItem.U_TimeFrom != null) { udo.Tools.U_TimeFrom = (DateTime)modelItem.U_TimeFrom; };
                if (modelItem.U_TimeTo != null) { udo.Tools.U_TimeTo = (DateTime)modelItem.U_TimeTo; };
                if (modelItem.U_Duration != null) { udo.Tools.U_Duration = (TimeSpan)modelItem.U_Duration; };
                if (modelItem.U_TUoMIssuedQuantity != null) { udo.Tools.U_TUoMIssuedQuantity = (decimal)modelItem.U_TUoMIssuedQuantity; };
                if (modelItem.U_TUoMCountedQuantity != null) { udo.Tools.U_TUoMCountedQuantity = (decimal)modelItem.U_TUoMCountedQuantity; };
                if (modelItem.U_IssueBaseLine != null) { udo.Tools.U_IssueBaseLine = (int)modelItem.U_IssueBaseLine; };
                if (modelItem.U_Remarks != null) { udo.Tools.U_Remarks = modelItem.U_Remarks; };
                if (modelItem.U_Dimension1 != null) { udo.Tools.U_Dimension1 = modelItem.U_Dimension1; };
                if (modelItem.U_Dimension2 != null) { udo.Tools.U_Dimension2 = modelItem.U_Dimension2; };
                if (modelItem.U_Dimension3 != null) { udo.Tools.U_Dimension3 = modelItem.U_Dimension3; };
                if (modelItem.U_Dimension4 != null) { udo.Tools.U_Dimension4 = modelItem.U_Dimension4; };
                if (modelItem.U_Dimension5 != null) { udo.Tools.U_Dimension5 = modelItem.U_Dimension5; };
                if (modelItem.U_FinancialProject != null) { udo.Tools.U_FinancialProject = modelItem.U_FinancialProject; };
                // Copies the tool row's user-defined fields after its fixed fields.
                ChildUDFsToUdo(udo.Tools, modelItem);
            });

            // Attachments are reconciled the same way but carry only three text fields. Paths and
            // attachment values are copied as text, and no file is read or checked here.
            if (model.Attachments == null)
                model.Attachments = new System.Collections.Generic.List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Attachment>();
            var attachmentsMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Attachments).IMasterBean.Childs;
            foreach (var row in attachmentsMasterBean.Where(c => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)c).IsEmpty).Select(c => c.ID - 1).OrderByDescending(c => c))
            {
                udo.Attachments.DelRowAtPos(row);
            }
            model.Attachments.ForEach(modelItem =>
            {
                if (modelItem.Id != 0)
                {
                    // An existing attachment is selected by position Id - 1 before its fields are
                    // written.
                    udo.Attachments.SetCurrentLine(modelItem.Id - 1);
                }
                else
                {
                    udo.Attachments.Add();
                    var lastAdded = udo.Attachments.Last();
                    modelItem.Id = lastAdded.ID;
                }


                if (modelItem.U_FreeText != null) { udo.Attachments.U_FreeText = modelItem.U_FreeText; };
                if (modelItem.U_AttachmentPath != null) { udo.Attachments.U_AttachmentPath = modelItem.U_AttachmentPath; };
                if (modelItem.U_Attachment != null) { udo.Attachments.U_Attachment = modelItem.U_Attachment; };
                ChildUDFsToUdo(udo.Attachments, modelItem);
            });

            // Documents use the same null-list, empty-row cleanup and select-or-append steps as
            // the collections above.
            if (model.Documents == null)
                model.Documents = new System.Collections.Generic.List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Document>();
            var documentsMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Documents).IMasterBean.Childs;
            // Empty document rows are removed from the highest position down, so each pending
            // position stays valid.
            foreach (var row in documentsMasterBean.Where(c => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)c).IsEmpty).Select(c => c.ID - 1).OrderByDescending(c => c))
            {
                udo.Documents.DelRowAtPos(row);
            }
            model.Documents.ForEach(modelItem =>
            {
                if (modelItem.Id != 0)
                {
                    udo.Documents.SetCurrentLine(modelItem.Id - 1);
                }
                else
                {
                    udo.Documents.Add();
                    var lastAdded = udo.Documents.Last();
                    modelItem.Id = lastAdded.ID;
                }


                if (modelItem.U_DocumentDetails != null) { udo.Documents.U_DocumentDetails = modelItem.U_DocumentDetails; };
                // U_DocumentAuthor is an int on the object, unlike the other document fields
                // copied here.
                if (modelItem.U_DocumentAuthor != null) { udo.Documents.U_DocumentAuthor = (int)modelItem.U_DocumentAuthor; };
                if (modelItem.U_Document != null) { udo.Documents.U_Document = modelItem.U_Document; };
                if (modelItem.U_DocumentPath != null) { udo.Documents.U_DocumentPath = modelItem.U_DocumentPath; };
                ChildUDFsToUdo(udo.Documents, modelItem);
            });

            // Route maintenance orders get the same treatment. Each of their rows carries only an
            // order code plus its user-defined fields.
            if (model.RouteMaintenanceOrders == null)
                model.RouteMaintenanceOrders = new System.Collections.Generic.List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.RouteMaintenanceOrder>();
            var routeMaintenanceOrdersMasterBean = ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.RouteMaintenanceOrders).IMasterBean.Childs;
            foreach (var row in routeMaintenanceOrdersMasterBean.Where(c => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)c).IsEmpty).Select(c => c.ID - 1).OrderByDescending(c => c))
            {
                udo.RouteMaintenanceOrders.DelRowAtPos(row);
            }
            model.RouteMaintenanceOrders.ForEach(modelItem =>
            {
                if (modelItem.Id != 0)
                {
                    udo.RouteMaintenanceOrders.SetCurrentLine(modelItem.Id - 1);
                }
                else
                {
                    udo.RouteMaintenanceOrders.Add();
                    var lastAdded = udo.RouteMaintenanceOrders.Last();
                    // As with the other collections, a new route row's ID is written back to the
                    // model item.
                    modelItem.Id = lastAdded.ID;
                }

                if (modelItem.U_MOCode != null) { udo.RouteMaintenanceOrders.U_MOCode = modelItem.U_MOCode; };
                ChildUDFsToUdo(udo.RouteMaintenanceOrders, modelItem);
            }
                 );
            // The updated object is the one passed in. The model has also gained empty lists in
            // place of null collections and IDs for its new rows.
            return udo;
        }
    }
}
