/*
 * Converts one line of an operation time recording adjustment between the API child bean and the
 * plugin model, along with the employee time records and reasons attached to that line. ToModel
 * reads a line into a new model. Update merges a model into an existing line. FillNew writes a
 * model into a newly created line. The employee records and reasons are not stored on the line:
 * they are rows in the parent document's collections, shared by all lines, and a row belongs to a
 * line when its U_BaseLine equals that line's U_LineNum. Rows are written by moving a collection's
 * cursor with SetCurrentLine and then setting the collection's properties, so each cursor move
 * must come right before the writes meant for that row.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecordingAdjustment;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment;
using OperationTimeRecordingAdjustmentLines = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecordingAdjustment.OperationTimeRecordingAdjustmentLines;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.OperationTimeRecordingAdjustment
{
    /// <summary>
    /// The generic base class supplies the UDFsToModel and UDFsToUdo helpers used here, and the
    /// ToModel, Update and FillNew methods overridden below.
    /// </summary>
    public class OperationTimeRecordingAdjustmentLinesSerializer : ProcessForceUdoChildBeanSerializer<OperationTimeRecordingAdjustmentLines, IOperationTimeRecordingAdjustmentLines>
    {
        /// <summary>
        /// Builds a fresh model from the line. It copies the standard fields with enum casts where
        /// the types differ, then collects this line's filled employee records and reasons from the
        /// parent document into new lists.
        /// </summary>
        public override OperationTimeRecordingAdjustmentLines ToModel(IOperationTimeRecordingAdjustmentLines udoChild)
        {
            // The parent document is reached through the IAdvancedUDOChildBean view of the line.
            // Its EmployeeTimeRecords and Reasons collections hold sub-rows for every line of the
            // document, not only this one.
            var udo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IOperationTimeRecordingAdjustment;
            var model = new OperationTimeRecordingAdjustmentLines
            {
                U_BaseEntry = udoChild.U_BaseEntry,
                U_BaseType = udoChild.U_BaseType,
                U_BaseLineNum = udoChild.U_BaseLineNum,
                U_TimeType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RecordingTimeType)(udoChild.U_TimeType),
                U_StartDate = udoChild.U_StartDate,
                U_StartTime = udoChild.U_StartTime,
                U_EndDate = udoChild.U_EndDate,
                U_EndTime = udoChild.U_EndTime,
                U_NrOfResources = udoChild.U_NrOfResources,
                U_WorkingHours = udoChild.U_WorkingHours,
                U_ReceiptedQty = udoChild.U_ReceiptedQty,
                U_Yield = udoChild.U_Yield,
                U_NetQty = udoChild.U_NetQty,
                U_ReworkQty = udoChild.U_ReworkQty,
                U_LineNum = udoChild.U_LineNum,
                U_BaseDocNum = udoChild.U_BaseDocNum,
                U_RelatedType = udoChild.U_RelatedType,
                U_RelatedEntry = udoChild.U_RelatedEntry,
                U_RelatedLine = udoChild.U_RelatedLine,
                U_OprCode = udoChild.U_OprCode,
                U_RscCode = udoChild.U_RscCode,
                U_MORDocNum = udoChild.U_MORDocNum,
                U_MORLineNum = udoChild.U_MORLineNum,
                U_MORDocEntry = udoChild.U_MORDocEntry,
                U_Effort = udoChild.U_Effort,
                U_TargetEntry = udoChild.U_TargetEntry,
                U_TargetLieNum = udoChild.U_TargetLieNum,
                U_Remarks = udoChild.U_Remarks,
                U_AcctCode = udoChild.U_AcctCode,
                U_TimeCost = udoChild.U_TimeCost,
                U_FixedCost = udoChild.U_FixedCost,
                U_VariableCost = udoChild.U_VariableCost,
                U_Project = udoChild.U_Project,
                U_OcrCode = udoChild.U_OcrCode,
                U_OcrCode2 = udoChild.U_OcrCode2,
                U_OcrCode3 = udoChild.U_OcrCode3,
                U_OcrCode4 = udoChild.U_OcrCode4,
                U_OcrCode5 = udoChild.U_OcrCode5,
                U_ScrapQty = udoChild.U_ScrapQty,
                U_CloseTask = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_CloseTask),
                U_Closed = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoChild.U_Closed),
                U_IsCleared = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_IsCleared)
            };
            // User-defined fields are copied after the standard fields, for the line here and for
            // each sub-row below.
            UDFsToModel(udoChild, model);
            
            // The list is created even when the line has no sub-rows, so ToModel returns an empty
            // list rather than null.
            model.EmployeeTimeRecords = new List<OperationTimeRecordingAdjustmentEmployeesTimeRecordings>();
            udo.EmployeeTimeRecords.Where(udoEmployeeTimeRecords => udoChild.U_LineNum == udoEmployeeTimeRecords.U_BaseLine && (udoEmployeeTimeRecords as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoEmployeeTimeRecords =>
            {
                var employeeTimeRecords = new OperationTimeRecordingAdjustmentEmployeesTimeRecordings
                {
                    U_EmplID = udoEmployeeTimeRecords.U_EmplID,
                    U_TeamCode = udoEmployeeTimeRecords.U_TeamCode,
                    U_LineNum = udoEmployeeTimeRecords.U_LineNum
                };
                model.EmployeeTimeRecords.Add(employeeTimeRecords);
                UDFsToModel(udoEmployeeTimeRecords, employeeTimeRecords);
            });
            
            // Reasons are gathered in the same way as employee records, with the same U_BaseLine
            // and filled-row filter.
            model.Reasons = new List<OperationTimeRecordingAdjustmentReasons>();
            udo.Reasons.Where(udoReasons => udoChild.U_LineNum == udoReasons.U_BaseLine && (udoReasons as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoReasons =>
            {
                var reasons = new OperationTimeRecordingAdjustmentReasons
                {
                    U_ReasonType = udoReasons.U_ReasonType,
                    U_ReasonCode = udoReasons.U_ReasonCode,
                    U_Remarks = udoReasons.U_Remarks,
                    U_Qty = udoReasons.U_Qty,
                    U_LineNum = udoReasons.U_LineNum
                };
                model.Reasons.Add(reasons);
                UDFsToModel(udoReasons, reasons);
            });

            return model;
        }

        /// <summary>
        /// Merges a model into an existing line in place. Scalar fields are overwritten only where
        /// the model has a value. Then the employee records and reasons are synchronised: rows the
        /// model no longer lists are deleted, rows with U_LineNum 0 are appended, and the other
        /// rows are found by U_LineNum and updated.
        /// </summary>
        public override IOperationTimeRecordingAdjustmentLines Update(IOperationTimeRecordingAdjustmentLines udoChild, OperationTimeRecordingAdjustmentLines model)
        {
            // The parent document gives access to the shared sub-row collections that the
            // synchronisation steps below read and change.
            var udo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IOperationTimeRecordingAdjustment;

            // A null in the model leaves the stored value as it is and does not clear it. A model
            // whose fields are all null changes none of the line's standard fields.
            if (model.U_BaseEntry.HasValue)
            {
                udoChild.U_BaseEntry = model.U_BaseEntry.Value;
            }

            if (model.U_BaseType != null)
            {
                udoChild.U_BaseType = model.U_BaseType;
            }

            if (model.U_BaseLineNum.HasValue)
            {
                udoChild.U_BaseLineNum = model.U_BaseLineNum.Value;
            }

            if (model.U_StartDate.HasValue)
            {
                udoChild.U_StartDate = model.U_StartDate.Value;
            }

            if (model.U_StartTime.HasValue)
            {
                udoChild.U_StartTime = model.U_StartTime.Value;
            }

            if (model.U_EndDate.HasValue)
            {
                udoChild.U_EndDate = model.U_EndDate.Value;
            }

            if (model.U_EndTime.HasValue)
            {
                udoChild.U_EndTime = model.U_EndTime.Value;
            }

            if (model.U_NrOfResources.HasValue)
            {
                udoChild.U_NrOfResources = model.U_NrOfResources.Value;
            }

            if (model.U_WorkingHours.HasValue)
            {
                udoChild.U_WorkingHours = model.U_WorkingHours.Value;
            }

            if (model.U_ReceiptedQty.HasValue)
            {
                udoChild.U_ReceiptedQty = model.U_ReceiptedQty.Value;
            }

            if (model.U_NetQty.HasValue)
            {
                udoChild.U_NetQty = model.U_NetQty.Value;
            }

            if (model.U_ReworkQty.HasValue)
            {
                udoChild.U_ReworkQty = model.U_ReworkQty.Value;
            }

            if (model.U_BaseDocNum.HasValue)
            {
                udoChild.U_BaseDocNum = model.U_BaseDocNum.Value;
            }

            if (model.U_RelatedType != null)
            {
                udoChild.U_RelatedType = model.U_RelatedType;
            }

            if (model.U_RelatedEntry.HasValue)
            {
                udoChild.U_RelatedEntry = model.U_RelatedEntry.Value;
            }

            if (model.U_RelatedLine.HasValue)
            {
                udoChild.U_RelatedLine = model.U_RelatedLine.Value;
            }
            
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }

            if (model.U_AcctCode != null)
            {
                udoChild.U_AcctCode = model.U_AcctCode;
            }
            
            if (model.U_Project != null)
            {
                udoChild.U_Project = model.U_Project;
            }

            if (model.U_OcrCode != null)
            {
                udoChild.U_OcrCode = model.U_OcrCode;
            }

            if (model.U_OcrCode2 != null)
            {
                udoChild.U_OcrCode2 = model.U_OcrCode2;
            }

            if (model.U_OcrCode3 != null)
            {
                udoChild.U_OcrCode3 = model.U_OcrCode3;
            }

            if (model.U_OcrCode4 != null)
            {
                udoChild.U_OcrCode4 = model.U_OcrCode4;
            }

            if (model.U_OcrCode5 != null)
            {
                udoChild.U_OcrCode5 = model.U_OcrCode5;
            }

            if (model.U_ScrapQty.HasValue)
            {
                udoChild.U_ScrapQty = model.U_ScrapQty.Value;
            }

            // The model's YesNoType is cast back to the API enum by its numeric value, the reverse
            // of the cast in ToModel.
            if (model.U_CloseTask.HasValue)
            {
                udoChild.U_CloseTask = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CloseTask.Value);
            }

            if (model.U_IsCleared.HasValue)
            {
                udoChild.U_IsCleared = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsCleared.Value);
            }

            // U_TimeType, U_Closed, U_LineNum, the cost fields and the other values read in
            // ToModel but not listed above are not written by this method. Changes to them in the
            // model leave the line as it was.
            UDFsToUdo(udoChild, model, true);
            
            // A null list is treated as empty. The deletion step then keeps none of this line's
            // employee records and removes every one of them.
            if (model.EmployeeTimeRecords == null)
            {
                model.EmployeeTimeRecords = new List<OperationTimeRecordingAdjustmentEmployeesTimeRecordings>();
            }

            // Childs exposes each employee record row of the whole document as its own bean. This
            // list is used both to choose the rows to delete and to find an existing row by
            // U_LineNum.
            var employeeTimeRecordsMasterBean = (udo.EmployeeTimeRecords as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // A row of this line is deleted when the model no longer lists its U_LineNum or when
            // it is not filled. Positions are sorted from highest to lowest so that removing one
            // row cannot shift a position still waiting to be removed. For example, with positions
            // 1 and 3, deleting 3 and then 1 is correct, but deleting 1 first would move the old
            // row 3 to position 2. OrderByDescending reads its whole source before yielding
            // anything, so deleting rows inside the loop does not disturb the query.
            foreach (var i in employeeTimeRecordsMasterBean.Where(childBean => (childBean as IOperationTimeRecordingAdjustmentEmployeesTimeRecordings).U_BaseLine == udoChild.U_LineNum && (!model.EmployeeTimeRecords.Any(employeeTimeRecords => childBean.U_LineNum == employeeTimeRecords.U_LineNum) || !(childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())).Select(i => i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Select(i=>i.CurrentPosition).OrderByDescending(i=>i))
            {
                udo.EmployeeTimeRecords.DelRowAtPos(i);
            }

            model.EmployeeTimeRecords.ForEach(employeeTimeRecords =>
            {
                IOperationTimeRecordingAdjustmentEmployeesTimeRecordings udoEmployeeTimeRecords = null;
                // A U_LineNum of 0 means the record has no stored row yet, so it is appended. The
                // cursor moves to the last row; if that row already holds data, a new row is added
                // and selected, and otherwise the empty last row is reused. For example, with
                // Count 3 and row 2 filled, Add makes Count 4 and row 3 is selected.
                if (employeeTimeRecords.U_LineNum == 0)
                {
                    udo.EmployeeTimeRecords.SetCurrentLine(udo.EmployeeTimeRecords.Count - 1);

                    if ((udo.EmployeeTimeRecords as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.EmployeeTimeRecords.Add();
                        udo.EmployeeTimeRecords.SetCurrentLine(udo.EmployeeTimeRecords.Count - 1);
                    }

                    // The collection object itself becomes the write target. Its properties act on
                    // the row that SetCurrentLine just selected.
                    udoEmployeeTimeRecords = udo.EmployeeTimeRecords;
                }
                else
                {
                    // A nonzero U_LineNum must name an existing row. The search matches U_LineNum
                    // across all employee records of the document, not only this line's. If no row
                    // matches, NotFoundException names the field and the value and ends the
                    // method, after the scalar fields and deletions above have already been
                    // applied.
                    udoEmployeeTimeRecords = employeeTimeRecordsMasterBean.FirstOrDefault(childBean => (childBean as IOperationTimeRecordingAdjustmentEmployeesTimeRecordings).U_LineNum == employeeTimeRecords.U_LineNum) as IOperationTimeRecordingAdjustmentEmployeesTimeRecordings;
                    
                    if (udoEmployeeTimeRecords == null)
                    {
                        throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment.IOperationTimeRecordingAdjustmentEmployeesTimeRecordings.U_LineNum", $"{employeeTimeRecords.U_LineNum}");
                    }
                }
                // Setting U_BaseLine links the row to this line, whether it is new or existing, so
                // ToModel and later deletion passes find it here.
                udoEmployeeTimeRecords.U_BaseLine = udoChild.U_LineNum;

                if (employeeTimeRecords.U_EmplID.HasValue)
                {
                    udoEmployeeTimeRecords.U_EmplID = employeeTimeRecords.U_EmplID.Value;
                }

                // As with the line fields, a null in a record leaves the stored value unchanged.
                if (employeeTimeRecords.U_TeamCode != null)
                {
                    udoEmployeeTimeRecords.U_TeamCode = employeeTimeRecords.U_TeamCode;
                }

                UDFsToUdo(udoEmployeeTimeRecords, employeeTimeRecords, true);
            });       
            
            // Reasons go through the same sequence as employee records. A null list becomes empty,
            // and this line's unlisted or unfilled rows are deleted from the highest position
            // down. Then each reason with U_LineNum 0 is appended and each of the others is looked
            // up and updated.
            if (model.Reasons == null)
            {
                model.Reasons = new List<OperationTimeRecordingAdjustmentReasons>();
            }

            var reasonsMasterBean = (udo.Reasons as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Deleting from the highest position down keeps the positions still to be deleted
            // valid, as in the employee record step above.
            foreach (var i in reasonsMasterBean.Where(childBean => (childBean as IOperationTimeRecordingAdjustmentReasons).U_BaseLine == udoChild.U_LineNum && (!model.Reasons.Any(reasons => childBean.U_LineNum == reasons.U_LineNum) || !(childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())).Select(i => i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Select(i=>i.CurrentPosition).OrderByDescending(i=>i))
            {
                udo.Reasons.DelRowAtPos(i);
            }

            model.Reasons.ForEach(reasons =>
            {
                IOperationTimeRecordingAdjustmentReasons udoReasons = null;
                // A U_LineNum of 0 appends a reason by reusing an empty last row or adding a new
                // one, then writes through the collection's cursor.
                if (reasons.U_LineNum == 0)
                {
                    udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);

                    if ((udo.Reasons as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Reasons.Add();
                        udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
                    }

                    udoReasons = udo.Reasons;
                }
                else
                {
                    // The lookup matches U_LineNum across all reasons of the document. If nothing
                    // matches, NotFoundException is thrown and any reasons not yet processed are
                    // left untouched.
                    udoReasons = reasonsMasterBean.FirstOrDefault(childBean => (childBean as IOperationTimeRecordingAdjustmentReasons).U_LineNum == reasons.U_LineNum) as IOperationTimeRecordingAdjustmentReasons;
                    
                    if (udoReasons == null)
                    {
                        throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment.IOperationTimeRecordingAdjustmentReasons.U_LineNum", $"{reasons.U_LineNum}");
                    }
                }
                // Links the reason to this line so that ToModel collects it for this line.
                udoReasons.U_BaseLine = udoChild.U_LineNum;

                if (reasons.U_ReasonType != null)
                {
                    udoReasons.U_ReasonType = reasons.U_ReasonType;
                }

                if (reasons.U_ReasonCode != null)
                {
                    udoReasons.U_ReasonCode = reasons.U_ReasonCode;
                }

                if (reasons.U_Remarks != null)
                {
                    udoReasons.U_Remarks = reasons.U_Remarks;
                }

                if (reasons.U_Qty.HasValue)
                {
                    udoReasons.U_Qty = reasons.U_Qty.Value;
                }

                UDFsToUdo(udoReasons, reasons, true);
            });       
            
            // Returns the same bean it was given. The line was changed in place, and its sub-rows
            // were changed in the parent document's collections.
            return udoChild;
        }
        
        /// <summary>
        /// Fills a newly created line using the same scalar rules as Update. Sub-rows are not
        /// matched by U_LineNum: every record in the model becomes a new row. Whether rows already
        /// linked to this line survive depends on WithDefauls.
        /// </summary>
        public override IOperationTimeRecordingAdjustmentLines FillNew(IOperationTimeRecordingAdjustmentLines udoChild, OperationTimeRecordingAdjustmentLines model)
        {
            // The parent document is needed because the sub-rows are written into its collections,
            // not onto the line.
            var udo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IOperationTimeRecordingAdjustment;
            
            if (model.U_BaseEntry.HasValue)
            {
                udoChild.U_BaseEntry = model.U_BaseEntry.Value;
            }

            if (model.U_BaseType != null)
            {
                udoChild.U_BaseType = model.U_BaseType;
            }

            if (model.U_BaseLineNum.HasValue)
            {
                udoChild.U_BaseLineNum = model.U_BaseLineNum.Value;
            }

            if (model.U_StartDate.HasValue)
            {
                udoChild.U_StartDate = model.U_StartDate.Value;
            }

            if (model.U_StartTime.HasValue)
            {
                udoChild.U_StartTime = model.U_StartTime.Value;
            }

            if (model.U_EndDate.HasValue)
            {
                udoChild.U_EndDate = model.U_EndDate.Value;
            }

            if (model.U_EndTime.HasValue)
            {
                udoChild.U_EndTime = model.U_EndTime.Value;
            }

            if (model.U_NrOfResources.HasValue)
            {
                udoChild.U_NrOfResources = model.U_NrOfResources.Value;
            }

            if (model.U_WorkingHours.HasValue)
            {
                udoChild.U_WorkingHours = model.U_WorkingHours.Value;
            }

            if (model.U_ReceiptedQty.HasValue)
            {
                udoChild.U_ReceiptedQty = model.U_ReceiptedQty.Value;
            }

            if (model.U_NetQty.HasValue)
            {
                udoChild.U_NetQty = model.U_NetQty.Value;
            }

            if (model.U_ReworkQty.HasValue)
            {
                udoChild.U_ReworkQty = model.U_ReworkQty.Value;
            }

            if (model.U_BaseDocNum.HasValue)
            {
                udoChild.U_BaseDocNum = model.U_BaseDocNum.Value;
            }

            if (model.U_RelatedType != null)
            {
                udoChild.U_RelatedType = model.U_RelatedType;
            }

            if (model.U_RelatedEntry.HasValue)
            {
                udoChild.U_RelatedEntry = model.U_RelatedEntry.Value;
            }

            if (model.U_RelatedLine.HasValue)
            {
                udoChild.U_RelatedLine = model.U_RelatedLine.Value;
            }
            
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }

            if (model.U_AcctCode != null)
            {
                udoChild.U_AcctCode = model.U_AcctCode;
            }
            
            if (model.U_Project != null)
            {
                udoChild.U_Project = model.U_Project;
            }

            if (model.U_OcrCode != null)
            {
                udoChild.U_OcrCode = model.U_OcrCode;
            }

            if (model.U_OcrCode2 != null)
            {
                udoChild.U_OcrCode2 = model.U_OcrCode2;
            }

            if (model.U_OcrCode3 != null)
            {
                udoChild.U_OcrCode3 = model.U_OcrCode3;
            }

            if (model.U_OcrCode4 != null)
            {
                udoChild.U_OcrCode4 = model.U_OcrCode4;
            }

            if (model.U_OcrCode5 != null)
            {
                udoChild.U_OcrCode5 = model.U_OcrCode5;
            }

            if (model.U_ScrapQty.HasValue)
            {
                udoChild.U_ScrapQty = model.U_ScrapQty.Value;
            }

            if (model.U_CloseTask.HasValue)
            {
                udoChild.U_CloseTask = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CloseTask.Value);
            }

            if (model.U_IsCleared.HasValue)
            {
                udoChild.U_IsCleared = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsCleared.Value);
            }

            // User-defined fields of the line are written after its standard fields, as in Update.
            UDFsToUdo(udoChild, model, true);
            
            // A null list becomes empty. With WithDefauls false this leaves the line with no
            // employee records; with it true the existing rows are kept unchanged.
            if (model.EmployeeTimeRecords == null)
            {
                model.EmployeeTimeRecords = new List<OperationTimeRecordingAdjustmentEmployeesTimeRecordings>();
            }

            var employeeTimeRecordsMasterBean = (udo.EmployeeTimeRecords as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls is nullable and is read with .Value, so a model without a value makes
            // this line throw InvalidOperationException. When it is false, every row already
            // linked to this line's U_LineNum is deleted, whether filled or not. When it is true,
            // those rows stay and the model's records are added after them.
            if (!model.WithDefauls.Value)
            {
                // Positions are deleted from the highest down so that earlier deletions do not
                // shift later positions. OrderByDescending has already read the full list of
                // positions before the first deletion.
                foreach (var i in employeeTimeRecordsMasterBean.Where(childBean => (childBean as IOperationTimeRecordingAdjustmentEmployeesTimeRecordings).U_BaseLine == udoChild.U_LineNum).Select(i => i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Select(i=>i.CurrentPosition).OrderByDescending(i=>i))
                {
                    udo.EmployeeTimeRecords.DelRowAtPos(i);
                }
            }
            // Each record is written into the last row if that row is empty, or into a newly added
            // row otherwise. For example, in a collection whose only row is empty, the first
            // record fills row 0 and the second causes row 1 to be added.
            model.EmployeeTimeRecords.ForEach(employeeTimeRecords =>
            {
                udo.EmployeeTimeRecords.SetCurrentLine(udo.EmployeeTimeRecords.Count - 1);

                if ((udo.EmployeeTimeRecords as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.EmployeeTimeRecords.Add();
                    udo.EmployeeTimeRecords.SetCurrentLine(udo.EmployeeTimeRecords.Count - 1);
                }

                // Writes go through udo.EmployeeTimeRecords, so they land on the row the cursor
                // just selected. U_BaseLine links that row to this line.
                udo.EmployeeTimeRecords.U_BaseLine = udoChild.U_LineNum;

                if (employeeTimeRecords.U_EmplID.HasValue)
                {
                    udo.EmployeeTimeRecords.U_EmplID = employeeTimeRecords.U_EmplID.Value;
                }

                if (employeeTimeRecords.U_TeamCode != null)
                {
                    udo.EmployeeTimeRecords.U_TeamCode = employeeTimeRecords.U_TeamCode;
                }

                // The row's user-defined fields are set while the cursor is still on it, before
                // the next record moves the cursor.
                UDFsToUdo(udo.EmployeeTimeRecords, employeeTimeRecords, true);
            });       
            
            if (model.Reasons == null)
            {
                model.Reasons = new List<OperationTimeRecordingAdjustmentReasons>();
            }

            var reasonsMasterBean = (udo.Reasons as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Reasons follow the same WithDefauls rule. This is a second .Value read, which throws
            // in the same way if WithDefauls has no value.
            if (!model.WithDefauls.Value)
            {
                foreach (var i in reasonsMasterBean.Where(childBean => (childBean as IOperationTimeRecordingAdjustmentReasons).U_BaseLine == udoChild.U_LineNum).Select(i => i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Select(i=>i.CurrentPosition).OrderByDescending(i=>i))
                {
                    udo.Reasons.DelRowAtPos(i);
                }
            }

            // Every reason is appended by the same last-row-or-new-row rule and linked to this
            // line through U_BaseLine.
            model.Reasons.ForEach(reasons =>
            {
                udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);

                if ((udo.Reasons as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Reasons.Add();
                    udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
                }

                udo.Reasons.U_BaseLine = udoChild.U_LineNum;

                if (reasons.U_ReasonType != null)
                {
                    udo.Reasons.U_ReasonType = reasons.U_ReasonType;
                }

                if (reasons.U_ReasonCode != null)
                {
                    udo.Reasons.U_ReasonCode = reasons.U_ReasonCode;
                }

                if (reasons.U_Remarks != null)
                {
                    udo.Reasons.U_Remarks = reasons.U_Remarks;
                }

                if (reasons.U_Qty.HasValue)
                {
                    udo.Reasons.U_Qty = reasons.U_Qty.Value;
                }

                // The cursor still points at the row just written, so its user-defined fields go
                // to that row.
                UDFsToUdo(udo.Reasons, reasons, true);
            });       
            
            // Returns the line it was given. The sub-rows were written into the parent document's
            // collections.
            return udoChild;
        }
    }
}
