/*
 * Converts an operation time recording adjustment document between its API object and a plain
 * model, in both directions. ToModel copies the header and its filled lines. For each line it
 * gathers the employee time records and reasons whose U_BaseLine equals that line's U_LineNum and
 * nests them under the line. Update merges a model into an existing document: it deletes rows the
 * model no longer lists, appends rows whose U_LineNum is 0 and finds the other rows by U_LineNum.
 * FillNew appends each model row, clearing existing rows first when WithDefauls is false. Both
 * write paths copy only values the model actually holds, and they link each child row to its
 * parent line by writing U_BaseLine.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecordingAdjustment;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment;
using System;
using System.Collections.Generic;
using System.Linq;
using udoModel = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecordingAdjustment.OperationTimeRecordingAdjustment;
using childModelLines = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecordingAdjustment.OperationTimeRecordingAdjustmentLines;
using childModelEmployeesTimeRecordings = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecordingAdjustment.OperationTimeRecordingAdjustmentEmployeesTimeRecordings;
using childModelReasons = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecordingAdjustment.OperationTimeRecordingAdjustmentReasons;



namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.OperationTimeRecordingAdjustment
{
    /// <summary>
    /// The three overrides share one row scheme: lines are keyed by U_LineNum, and child rows are
    /// keyed by U_LineNum within the set of rows whose U_BaseLine points at a line.
    /// </summary>
    public class OperationTimeRecordingAdjustmentSerializer:ProcessForceUdoBeanSerializer<udoModel,IOperationTimeRecordingAdjustment>
    {
        /// <summary>
        /// Reads every header field, including DocEntry, DocNum, Status and other values that
        /// Update and FillNew never write back, so a model returned here carries more than a write
        /// will apply.
        /// </summary>
        public override udoModel ToModel(IOperationTimeRecordingAdjustment udo)
        {
            udoModel model = new udoModel();

            model.DocEntry = udo.DocEntry;
            model.DocNum = udo.DocNum;
            model.Period = udo.Period;
            model.Instance = udo.Instance;
            model.Series = udo.Series;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.Status = udo.Status;
            model.U_PFVersion = udo.U_PFVersion;
            model.U_PFDBVersion = udo.U_PFDBVersion;
            model.U_DocDate = udo.U_DocDate;
            // Casts between the API enum and the model's YesNoType by underlying numeric value, so
            // both enums must keep matching member values.
            model.U_Closed = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udo.U_Closed);
            model.U_Ref2 = udo.U_Ref2;
            model.U_BaseEntry = udo.U_BaseEntry;
            model.U_Backflushed = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udo.U_Backflushed);
            model.U_BaseType = udo.U_BaseType;
            model.U_Remarks = udo.U_Remarks;
            model.U_PostingDate = udo.U_PostingDate;
            model.U_TransId = udo.U_TransId;
            model.U_JrnlRemark = udo.U_JrnlRemark;
            // Runs after the fixed fields, so anything UDFsToModel sets on the model comes last.
            UDFsToModel(udo, model);

            // An empty list is created even when the document has no lines, so callers get an
            // empty collection rather than null.
            model.Lines = new List<childModelLines>();
            // Rows that IsRowFilled reports as not filled are left out, and only the remaining
            // rows become model lines. ToList takes a snapshot before ForEach adds to the model.
            udo.Lines.Where(udoLines=>((udoLines as IAdvancedUDOChildBean).IsRowFilled())).ToList().ForEach(udoLines=>{
                var lines = new childModelLines();
                model.Lines.Add(lines);

                lines.U_BaseEntry = udoLines.U_BaseEntry;
                lines.U_BaseType = udoLines.U_BaseType;
                lines.U_BaseLineNum = udoLines.U_BaseLineNum;
                lines.U_TimeType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RecordingTimeType)(udoLines.U_TimeType);
                lines.U_StartDate = udoLines.U_StartDate;
                lines.U_StartTime = udoLines.U_StartTime;
                lines.U_EndDate = udoLines.U_EndDate;
                lines.U_EndTime = udoLines.U_EndTime;
                lines.U_NrOfResources = udoLines.U_NrOfResources;
                lines.U_WorkingHours = udoLines.U_WorkingHours;
                lines.U_ReceiptedQty = udoLines.U_ReceiptedQty;
                lines.U_Yield = udoLines.U_Yield;
                lines.U_NetQty = udoLines.U_NetQty;
                lines.U_ReworkQty = udoLines.U_ReworkQty;
                lines.U_LineNum = udoLines.U_LineNum;
                lines.U_BaseDocNum = udoLines.U_BaseDocNum;
                lines.U_RelatedType = udoLines.U_RelatedType;
                lines.U_RelatedEntry = udoLines.U_RelatedEntry;
                lines.U_RelatedLine = udoLines.U_RelatedLine;
                lines.U_OprCode = udoLines.U_OprCode;
                lines.U_RscCode = udoLines.U_RscCode;
                lines.U_MORDocNum = udoLines.U_MORDocNum;
                lines.U_MORLineNum = udoLines.U_MORLineNum;
                lines.U_MORDocEntry = udoLines.U_MORDocEntry;
                lines.U_Effort = udoLines.U_Effort;
                lines.U_TargetEntry = udoLines.U_TargetEntry;
                lines.U_TargetLieNum = udoLines.U_TargetLieNum;
                lines.U_Remarks = udoLines.U_Remarks;
                lines.U_AcctCode = udoLines.U_AcctCode;
                lines.U_TimeCost = udoLines.U_TimeCost;
                lines.U_FixedCost = udoLines.U_FixedCost;
                lines.U_VariableCost = udoLines.U_VariableCost;
                lines.U_Project = udoLines.U_Project;
                lines.U_OcrCode = udoLines.U_OcrCode;
                lines.U_OcrCode2 = udoLines.U_OcrCode2;
                lines.U_OcrCode3 = udoLines.U_OcrCode3;
                lines.U_OcrCode4 = udoLines.U_OcrCode4;
                lines.U_OcrCode5 = udoLines.U_OcrCode5;
                lines.U_ScrapQty = udoLines.U_ScrapQty;
                // The nullable casts keep a null U_CloseTask or U_IsCleared as null instead of
                // forcing a value.
                lines.U_CloseTask = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoLines.U_CloseTask);
                lines.U_Closed = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoLines.U_Closed);
                lines.U_IsCleared = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoLines.U_IsCleared);
                UDFsToModel(udoLines, lines);

                lines.EmployeeTimeRecords = new List<childModelEmployeesTimeRecordings>();
                // Employee time records sit in one flat collection on the document, and each one
                // goes under the line whose U_LineNum equals its U_BaseLine. For example, a line
                // with U_LineNum 2 collects the filled records whose U_BaseLine is 2. A record
                // whose U_BaseLine matches no filled line appears nowhere in the model. The whole
                // collection is scanned once per line.
                udo.EmployeeTimeRecords.Where(udoEmployeeTimeRecords=>((udoLines.U_LineNum==udoEmployeeTimeRecords.U_BaseLine) && ((udoEmployeeTimeRecords as IAdvancedUDOChildBean).IsRowFilled()))).ToList().ForEach(udoEmployeeTimeRecords=>{
                   var employeeTimeRecords = new childModelEmployeesTimeRecordings();
                   lines.EmployeeTimeRecords.Add(employeeTimeRecords);

                   employeeTimeRecords.U_EmplID = udoEmployeeTimeRecords.U_EmplID;
                   employeeTimeRecords.U_TeamCode = udoEmployeeTimeRecords.U_TeamCode;
                   employeeTimeRecords.U_LineNum = udoEmployeeTimeRecords.U_LineNum;
                   UDFsToModel(udoEmployeeTimeRecords, employeeTimeRecords);
});

                lines.Reasons = new List<childModelReasons>();
                // Reasons are grouped exactly like employee time records: filtered by U_BaseLine
                // against this line's U_LineNum, with unfilled rows skipped.
                udo.Reasons.Where(udoReasons=>((udoLines.U_LineNum==udoReasons.U_BaseLine) && ((udoReasons as IAdvancedUDOChildBean).IsRowFilled()))).ToList().ForEach(udoReasons=>{
                   var reasons = new childModelReasons();
                   lines.Reasons.Add(reasons);

                   reasons.U_ReasonType = udoReasons.U_ReasonType;
                   reasons.U_ReasonCode = udoReasons.U_ReasonCode;
                   reasons.U_Remarks = udoReasons.U_Remarks;
                   reasons.U_Qty = udoReasons.U_Qty;
                   reasons.U_LineNum = udoReasons.U_LineNum;
                   UDFsToModel(udoReasons, reasons);
});
});

            return model;
        }
        /// <summary>
        /// Merges the model into an existing document and returns the same object. A null or
        /// missing value leaves the document field unchanged, so this method cannot clear a field
        /// to null.
        /// </summary>
        public override IOperationTimeRecordingAdjustment Update(IOperationTimeRecordingAdjustment udo, udoModel model)
        {
            if(model.Series.HasValue) udo.Series = model.Series.Value;
            if(model.U_PFVersion!=null) udo.U_PFVersion = model.U_PFVersion;
            if(model.U_PFDBVersion!=null) udo.U_PFDBVersion = model.U_PFDBVersion;
            if(model.U_DocDate.HasValue) udo.U_DocDate = model.U_DocDate.Value;
            if(model.U_Ref2!=null) udo.U_Ref2 = model.U_Ref2;
            if(model.U_Remarks!=null) udo.U_Remarks = model.U_Remarks;
            if(model.U_PostingDate.HasValue) udo.U_PostingDate = model.U_PostingDate.Value;
            if(model.U_TransId.HasValue) udo.U_TransId = model.U_TransId.Value;
            if(model.U_JrnlRemark!=null) udo.U_JrnlRemark = model.U_JrnlRemark;
            // Header user fields are written after the fixed header fields and before any line is
            // touched.
            UDFsToUdo(udo,model,true);

            // A null Lines list is treated as empty, which makes the next step delete every
            // existing line.
            if(model.Lines == null) model.Lines = new List<childModelLines>();
            // The Childs collection of the master bean is used to enumerate the rows by position
            // and to look them up by U_LineNum.
            var linesMasterBean = (udo.Lines as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Deletes each line whose U_LineNum is absent from the model, and each unfilled line.
            // Positions are deleted highest first because removing a lower row would shift the
            // rows after it. For example, to delete positions 1 and 3, row 3 goes first; deleting
            // 1 first would move the old row 3 to position 2.
            foreach (var position in linesMasterBean.Where(childBean => !model.Lines.Any(lines => (childBean as IOperationTimeRecordingAdjustmentLines).U_LineNum == lines.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i=>(i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i=>i))
            {
                udo.Lines.DelRowAtPos(position);
            }
              
            model.Lines.ForEach(lines=>{
                var linesItem = default(CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment.IOperationTimeRecordingAdjustmentLines);
                // A U_LineNum of 0 marks a new line. The cursor moves to the last row, and that
                // row is reused if it is not filled; otherwise a row is added and selected.
                // linesItem then refers to udo.Lines itself, which is the cursor sitting on that
                // row.
                if (lines.U_LineNum == default(int))
                {
                    udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                    if((udo.Lines as IAdvancedUDOChildBean).IsRowFilled())
                    { udo.Lines.Add(); udo.Lines.SetCurrentLine(udo.Lines.Count - 1);}
                    linesItem = udo.Lines;
                }
                else
                {
                    // An existing line is matched by U_LineNum. If no row carries that number,
                    // NotFoundException is raised with the property path and the number, and any
                    // rows already changed stay changed.
                    linesItem = linesMasterBean.FirstOrDefault(childBean => (childBean as IOperationTimeRecordingAdjustmentLines).U_LineNum == lines.U_LineNum) as IOperationTimeRecordingAdjustmentLines;
                    if(linesItem == null) { throw new NotFoundException("CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment.IOperationTimeRecordingAdjustmentLines.U_LineNum", $"{lines.U_LineNum}"); }
                }
				// Only fields with values are copied. U_TimeType, U_Yield, U_OprCode, U_RscCode,
				// the U_MOR fields, the U_Target fields, U_Effort, U_TimeCost, U_FixedCost,
				// U_VariableCost and U_Closed are read by ToModel but never written here.
				if(lines.U_BaseEntry.HasValue) linesItem.U_BaseEntry = lines.U_BaseEntry.Value;
				if(lines.U_BaseType!=null) linesItem.U_BaseType = lines.U_BaseType;
				if(lines.U_BaseLineNum.HasValue) linesItem.U_BaseLineNum = lines.U_BaseLineNum.Value;
				if(lines.U_StartDate.HasValue) linesItem.U_StartDate = lines.U_StartDate.Value;
				if(lines.U_StartTime.HasValue) linesItem.U_StartTime = lines.U_StartTime.Value;
				if(lines.U_EndDate.HasValue) linesItem.U_EndDate = lines.U_EndDate.Value;
				if(lines.U_EndTime.HasValue) linesItem.U_EndTime = lines.U_EndTime.Value;
				if(lines.U_NrOfResources.HasValue) linesItem.U_NrOfResources = lines.U_NrOfResources.Value;
				if(lines.U_WorkingHours.HasValue) linesItem.U_WorkingHours = lines.U_WorkingHours.Value;
				// Quantities are stored into the document through an explicit cast to double.
				if(lines.U_ReceiptedQty.HasValue) linesItem.U_ReceiptedQty = (double)lines.U_ReceiptedQty.Value;
				if(lines.U_NetQty.HasValue) linesItem.U_NetQty = (double)lines.U_NetQty.Value;
				if(lines.U_ReworkQty.HasValue) linesItem.U_ReworkQty = (double)lines.U_ReworkQty.Value;
				if(lines.U_BaseDocNum.HasValue) linesItem.U_BaseDocNum = lines.U_BaseDocNum.Value;
				if(lines.U_RelatedType!=null) linesItem.U_RelatedType = lines.U_RelatedType;
				if(lines.U_RelatedEntry.HasValue) linesItem.U_RelatedEntry = lines.U_RelatedEntry.Value;
				if(lines.U_RelatedLine.HasValue) linesItem.U_RelatedLine = lines.U_RelatedLine.Value;
				if(lines.U_Remarks!=null) linesItem.U_Remarks = lines.U_Remarks;
				if(lines.U_AcctCode!=null) linesItem.U_AcctCode = lines.U_AcctCode;
				if(lines.U_Project!=null) linesItem.U_Project = lines.U_Project;
				if(lines.U_OcrCode!=null) linesItem.U_OcrCode = lines.U_OcrCode;
				if(lines.U_OcrCode2!=null) linesItem.U_OcrCode2 = lines.U_OcrCode2;
				if(lines.U_OcrCode3!=null) linesItem.U_OcrCode3 = lines.U_OcrCode3;
				if(lines.U_OcrCode4!=null) linesItem.U_OcrCode4 = lines.U_OcrCode4;
				if(lines.U_OcrCode5!=null) linesItem.U_OcrCode5 = lines.U_OcrCode5;
				if(lines.U_ScrapQty.HasValue) linesItem.U_ScrapQty = (double)lines.U_ScrapQty.Value;
				// The model enum is cast back to the API YesNoType by numeric value, which mirrors
				// the cast made in ToModel.
				if(lines.U_CloseTask.HasValue) linesItem.U_CloseTask = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(lines.U_CloseTask.Value);
				if(lines.U_IsCleared.HasValue) linesItem.U_IsCleared = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(lines.U_IsCleared.Value);
                UDFsToUdo(linesItem,lines,true);

                // A null list of employee time records counts as empty, so every record under this
                // line is deleted.
                if(lines.EmployeeTimeRecords == null) lines.EmployeeTimeRecords = new List<childModelEmployeesTimeRecordings>();
                var employeeTimeRecordsMasterBean = (udo.EmployeeTimeRecords as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Deletion is limited to records whose U_BaseLine equals this line's U_LineNum, so
                // records belonging to other lines survive. Among this line's records, those whose
                // U_LineNum is missing from the model, or that are unfilled, are removed highest
                // position first.
                foreach (var position in employeeTimeRecordsMasterBean.Where(childBean => ((childBean as IOperationTimeRecordingAdjustmentEmployeesTimeRecordings).U_BaseLine == linesItem.U_LineNum) && (!lines.EmployeeTimeRecords.Any(employeeTimeRecords => (childBean as IOperationTimeRecordingAdjustmentEmployeesTimeRecordings).U_LineNum == employeeTimeRecords.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())).Select(i=>(i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i=>i))
                {
                    udo.EmployeeTimeRecords.DelRowAtPos(position);
                }
                  
                lines.EmployeeTimeRecords.ForEach(employeeTimeRecords=>{
                    var employeeTimeRecordsItem = default(CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment.IOperationTimeRecordingAdjustmentEmployeesTimeRecordings);
                    // Follows the same rule as lines: 0 appends a record or reuses an empty last
                    // record, and any other number finds an existing record.
                    if (employeeTimeRecords.U_LineNum == default(int))
                    {
                        udo.EmployeeTimeRecords.SetCurrentLine(udo.EmployeeTimeRecords.Count - 1);
                        if((udo.EmployeeTimeRecords as IAdvancedUDOChildBean).IsRowFilled())
                        { udo.EmployeeTimeRecords.Add(); udo.EmployeeTimeRecords.SetCurrentLine(udo.EmployeeTimeRecords.Count - 1);}
                        employeeTimeRecordsItem = udo.EmployeeTimeRecords;
                    }
                    else
                    {
                        // The lookup searches all employee time records, not only this line's, and
                        // the U_BaseLine assignment that follows places the found record under
                        // this line.
                        employeeTimeRecordsItem = employeeTimeRecordsMasterBean.FirstOrDefault(childBean => (childBean as IOperationTimeRecordingAdjustmentEmployeesTimeRecordings).U_LineNum == employeeTimeRecords.U_LineNum) as IOperationTimeRecordingAdjustmentEmployeesTimeRecordings;
                        if(employeeTimeRecordsItem == null) { throw new NotFoundException("CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment.IOperationTimeRecordingAdjustmentEmployeesTimeRecordings.U_LineNum", $"{employeeTimeRecords.U_LineNum}"); }
                    }
                   // U_BaseLine is always set from the parent line, whatever the model says, and
                   // this keeps the link that ToModel groups by.
                   employeeTimeRecordsItem.U_BaseLine = linesItem.U_LineNum;
				if(employeeTimeRecords.U_EmplID.HasValue) employeeTimeRecordsItem.U_EmplID = employeeTimeRecords.U_EmplID.Value;
				if(employeeTimeRecords.U_TeamCode!=null) employeeTimeRecordsItem.U_TeamCode = employeeTimeRecords.U_TeamCode;
                    UDFsToUdo(employeeTimeRecordsItem,employeeTimeRecords,true);

});

                // A null list of reasons counts as empty, so all reasons of this line are deleted.
                if(lines.Reasons == null) lines.Reasons = new List<childModelReasons>();
                var reasonsMasterBean = (udo.Reasons as IAdvancedUDOChildBean).IMasterBean.Childs;
                // As with employee time records, only this line's reasons are considered, and
                // those missing from the model or unfilled are deleted highest position first.
                foreach (var position in reasonsMasterBean.Where(childBean => ((childBean as IOperationTimeRecordingAdjustmentReasons).U_BaseLine == linesItem.U_LineNum) && (!lines.Reasons.Any(reasons => (childBean as IOperationTimeRecordingAdjustmentReasons).U_LineNum == reasons.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())).Select(i=>(i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i=>i))
                {
                    udo.Reasons.DelRowAtPos(position);
                }
                  
                lines.Reasons.ForEach(reasons=>{
                    var reasonsItem = default(CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment.IOperationTimeRecordingAdjustmentReasons);
                    // A U_LineNum of 0 appends a reason or reuses an empty last row, and any other
                    // number must match an existing reason or NotFoundException is raised.
                    if (reasons.U_LineNum == default(int))
                    {
                        udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
                        if((udo.Reasons as IAdvancedUDOChildBean).IsRowFilled())
                        { udo.Reasons.Add(); udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);}
                        reasonsItem = udo.Reasons;
                    }
                    else
                    {
                        reasonsItem = reasonsMasterBean.FirstOrDefault(childBean => (childBean as IOperationTimeRecordingAdjustmentReasons).U_LineNum == reasons.U_LineNum) as IOperationTimeRecordingAdjustmentReasons;
                        if(reasonsItem == null) { throw new NotFoundException("CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment.IOperationTimeRecordingAdjustmentReasons.U_LineNum", $"{reasons.U_LineNum}"); }
                    }
                   // Linking the reason to its parent line's U_LineNum is done before the optional
                   // fields are copied.
                   reasonsItem.U_BaseLine = linesItem.U_LineNum;
				if(reasons.U_ReasonType!=null) reasonsItem.U_ReasonType = reasons.U_ReasonType;
				if(reasons.U_ReasonCode!=null) reasonsItem.U_ReasonCode = reasons.U_ReasonCode;
				if(reasons.U_Remarks!=null) reasonsItem.U_Remarks = reasons.U_Remarks;
				if(reasons.U_Qty.HasValue) reasonsItem.U_Qty = (double)reasons.U_Qty.Value;
                    UDFsToUdo(reasonsItem,reasons,true);

});
});

            // Returns the same document instance that was passed in, now modified.
            return udo;
        }
        /// <summary>
        /// Fills a document with the model's header and rows. Every model line and child is
        /// appended, and U_LineNum values in the model are ignored.
        /// </summary>
        public override IOperationTimeRecordingAdjustment FillNew(IOperationTimeRecordingAdjustment udo, udoModel model)
        {
            if(model.Series.HasValue) udo.Series = model.Series.Value;
            if(model.U_PFVersion!=null) udo.U_PFVersion = model.U_PFVersion;
            if(model.U_PFDBVersion!=null) udo.U_PFDBVersion = model.U_PFDBVersion;
            if(model.U_DocDate.HasValue) udo.U_DocDate = model.U_DocDate.Value;
            if(model.U_Ref2!=null) udo.U_Ref2 = model.U_Ref2;
            if(model.U_Remarks!=null) udo.U_Remarks = model.U_Remarks;
            if(model.U_PostingDate.HasValue) udo.U_PostingDate = model.U_PostingDate.Value;
            if(model.U_TransId.HasValue) udo.U_TransId = model.U_TransId.Value;
            if(model.U_JrnlRemark!=null) udo.U_JrnlRemark = model.U_JrnlRemark;
            UDFsToUdo(udo,model,true);

            if(model.Lines == null) model.Lines = new List<childModelLines>();
            var linesMasterBean = (udo.Lines as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls must hold a value. When it is false, every existing line is deleted
            // highest position first. When it is true, existing rows stay and the model lines are
            // appended after them.
            if(!model.WithDefauls.Value)
            {
                foreach (var position in linesMasterBean.Select(i=>(i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i=>i))
                {
                    udo.Lines.DelRowAtPos(position);
                }
                  
            }
            model.Lines.ForEach(lines=>{
                // Appends by moving to the last row and reusing it if it is not filled, otherwise
                // adding a new row. With one empty row present, the first model line fills that
                // row and the second adds a row.
                udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                if((udo.Lines as IAdvancedUDOChildBean).IsRowFilled())
                { udo.Lines.Add(); udo.Lines.SetCurrentLine(udo.Lines.Count - 1);}
				// All writes go through udo.Lines, which is the cursor left on the row just
				// selected.
				if(lines.U_BaseEntry.HasValue) udo.Lines.U_BaseEntry = lines.U_BaseEntry.Value;
				if(lines.U_BaseType!=null) udo.Lines.U_BaseType = lines.U_BaseType;
				if(lines.U_BaseLineNum.HasValue) udo.Lines.U_BaseLineNum = lines.U_BaseLineNum.Value;
				if(lines.U_StartDate.HasValue) udo.Lines.U_StartDate = lines.U_StartDate.Value;
				if(lines.U_StartTime.HasValue) udo.Lines.U_StartTime = lines.U_StartTime.Value;
				if(lines.U_EndDate.HasValue) udo.Lines.U_EndDate = lines.U_EndDate.Value;
				if(lines.U_EndTime.HasValue) udo.Lines.U_EndTime = lines.U_EndTime.Value;
				if(lines.U_NrOfResources.HasValue) udo.Lines.U_NrOfResources = lines.U_NrOfResources.Value;
				if(lines.U_WorkingHours.HasValue) udo.Lines.U_WorkingHours = lines.U_WorkingHours.Value;
				if(lines.U_ReceiptedQty.HasValue) udo.Lines.U_ReceiptedQty = (double)lines.U_ReceiptedQty.Value;
				if(lines.U_NetQty.HasValue) udo.Lines.U_NetQty = (double)lines.U_NetQty.Value;
				if(lines.U_ReworkQty.HasValue) udo.Lines.U_ReworkQty = (double)lines.U_ReworkQty.Value;
				if(lines.U_BaseDocNum.HasValue) udo.Lines.U_BaseDocNum = lines.U_BaseDocNum.Value;
				if(lines.U_RelatedType!=null) udo.Lines.U_RelatedType = lines.U_RelatedType;
				if(lines.U_RelatedEntry.HasValue) udo.Lines.U_RelatedEntry = lines.U_RelatedEntry.Value;
				if(lines.U_RelatedLine.HasValue) udo.Lines.U_RelatedLine = lines.U_RelatedLine.Value;
				if(lines.U_Remarks!=null) udo.Lines.U_Remarks = lines.U_Remarks;
				if(lines.U_AcctCode!=null) udo.Lines.U_AcctCode = lines.U_AcctCode;
				if(lines.U_Project!=null) udo.Lines.U_Project = lines.U_Project;
				if(lines.U_OcrCode!=null) udo.Lines.U_OcrCode = lines.U_OcrCode;
				if(lines.U_OcrCode2!=null) udo.Lines.U_OcrCode2 = lines.U_OcrCode2;
				if(lines.U_OcrCode3!=null) udo.Lines.U_OcrCode3 = lines.U_OcrCode3;
				if(lines.U_OcrCode4!=null) udo.Lines.U_OcrCode4 = lines.U_OcrCode4;
				if(lines.U_OcrCode5!=null) udo.Lines.U_OcrCode5 = lines.U_OcrCode5;
				if(lines.U_ScrapQty.HasValue) udo.Lines.U_ScrapQty = (double)lines.U_ScrapQty.Value;
				if(lines.U_CloseTask.HasValue) udo.Lines.U_CloseTask = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(lines.U_CloseTask.Value);
				if(lines.U_IsCleared.HasValue) udo.Lines.U_IsCleared = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(lines.U_IsCleared.Value);
                // Line user fields are written through the same cursor before the child rows are
                // built.
                UDFsToUdo(udo.Lines,lines,true);

                if(lines.EmployeeTimeRecords == null) lines.EmployeeTimeRecords = new List<childModelEmployeesTimeRecordings>();
                var employeeTimeRecordsMasterBean = (udo.EmployeeTimeRecords as IAdvancedUDOChildBean).IMasterBean.Childs;
                // The per-line WithDefauls decides whether the child rows already linked to this
                // new line's U_LineNum are cleared. Only rows with that U_BaseLine are deleted.
                if(!lines.WithDefauls.Value)
                {
                    foreach (var position in employeeTimeRecordsMasterBean.Where(childBean => (childBean as IOperationTimeRecordingAdjustmentEmployeesTimeRecordings).U_BaseLine == udo.Lines.U_LineNum).Select(i=>(i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i=>i))
                    {
                        udo.EmployeeTimeRecords.DelRowAtPos(position);
                    }
                      
                }
                // Employee time records use the same append-or-reuse rule as the lines above.
                lines.EmployeeTimeRecords.ForEach(employeeTimeRecords=>{
                    udo.EmployeeTimeRecords.SetCurrentLine(udo.EmployeeTimeRecords.Count - 1);
                    if((udo.EmployeeTimeRecords as IAdvancedUDOChildBean).IsRowFilled())
                    { udo.EmployeeTimeRecords.Add(); udo.EmployeeTimeRecords.SetCurrentLine(udo.EmployeeTimeRecords.Count - 1);}
                   // The parent number is read from udo.Lines, so the line cursor must not move
                   // while this line's children are being written.
                   udo.EmployeeTimeRecords.U_BaseLine = udo.Lines.U_LineNum;
				if(employeeTimeRecords.U_EmplID.HasValue) udo.EmployeeTimeRecords.U_EmplID = employeeTimeRecords.U_EmplID.Value;
				if(employeeTimeRecords.U_TeamCode!=null) udo.EmployeeTimeRecords.U_TeamCode = employeeTimeRecords.U_TeamCode;
                    UDFsToUdo(udo.EmployeeTimeRecords,employeeTimeRecords,true);

});

                if(lines.Reasons == null) lines.Reasons = new List<childModelReasons>();
                var reasonsMasterBean = (udo.Reasons as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Reasons follow the same clearing rule, scoped by U_BaseLine to the line just
                // written.
                if(!lines.WithDefauls.Value)
                {
                    foreach (var position in reasonsMasterBean.Where(childBean => (childBean as IOperationTimeRecordingAdjustmentReasons).U_BaseLine == udo.Lines.U_LineNum).Select(i=>(i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i=>i))
                    {
                        udo.Reasons.DelRowAtPos(position);
                    }
                      
                }
                // Each reason is appended after any row that is already filled, and a trailing
                // unfilled row is reused.
                lines.Reasons.ForEach(reasons=>{
                    udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
                    if((udo.Reasons as IAdvancedUDOChildBean).IsRowFilled())
                    { udo.Reasons.Add(); udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);}
                   // U_BaseLine is set on every appended reason so that ToModel can group it under
                   // this line.
                   udo.Reasons.U_BaseLine = udo.Lines.U_LineNum;
				if(reasons.U_ReasonType!=null) udo.Reasons.U_ReasonType = reasons.U_ReasonType;
				if(reasons.U_ReasonCode!=null) udo.Reasons.U_ReasonCode = reasons.U_ReasonCode;
				if(reasons.U_Remarks!=null) udo.Reasons.U_Remarks = reasons.U_Remarks;
				if(reasons.U_Qty.HasValue) udo.Reasons.U_Qty = (double)reasons.U_Qty.Value;
                    UDFsToUdo(udo.Reasons,reasons,true);

});
});

            // Returns the same document instance it was given, now filled.
            return udo;
        }
	}
}
