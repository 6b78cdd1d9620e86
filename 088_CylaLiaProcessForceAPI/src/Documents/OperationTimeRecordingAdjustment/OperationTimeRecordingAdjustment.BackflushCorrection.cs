/*
 * Builds operation time recording adjustment documents from other adjustment documents. One method
 * fills this document with copies of a stored adjustment's filled lines, employee time records and
 * reasons, and points the copied child rows at the new line numbers. The other method writes a
 * second, backflushed adjustment that mirrors this document's filled lines and sets effort to zero
 * for one manufacturing order. It then links the two documents, closes this one and reports any
 * failure as an error in the result. Both methods set ChangingFromUdo before copying rows and
 * clear it in a finally block, so an exception during copying cannot leave the flag set.
 */
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Attributes;
using PostSharp.Patterns.Diagnostics;
using System.Data;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    partial class OperationTimeRecordingAdjustment : UDOBean, IOperationTimeRecordingAdjustment
    {
        public void CreateAdjustmentFromOperationTimeRecordingsAdjustment(int docentry)
        {
            try
            {
                // Copying is refused when the document is in update mode, so lines cannot be added
                // to a document that already exists.
                if (SupportedMethod == SupporteMethod.Update)
                {
                    throw new CantChangeAdjustmentException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_OperTimeRecAdjCantChange"));
                }

                // Existing rows are cleared first, so calling this again rebuilds the rows from
                // the base instead of adding to them.
                ClearAllRows();

                // A separate document instance loads the base adjustment by its key, so reading it
                // does not disturb this document's row cursors.
                IOperationTimeRecordingAdjustment operationTimeRecordAdj = Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.OperationTimeRecordingAdjustment);
                operationTimeRecordAdj.GetByKey(docentry.ToString());

                U_BaseEntry = docentry;
                U_BaseType = operationTimeRecordAdj.Object;

                // The check runs after the header base references are set, so a closed base still
                // throws but leaves U_BaseEntry and U_BaseType already assigned.
                if (operationTimeRecordAdj.U_Closed == YesNoType.Yes)
                {
                    throw new BaseDocumentIsClosedException("CT_PF_OperTimeRecordingAdjBaseDocumentIsClosed");
                }

                var lines = operationTimeRecordAdj.Lines.Where(p => ((OperationTimeRecordingAdjustmentLines)p).IsRowFilled());

                // Holds the base line numbers that CloneLineInformationATR rejected, so employee
                // records and reasons tied to those lines are left out below.
                List<int> closedMorBaseLines = new List<int>();
                // The field is reset before each run, so entries from an earlier call do not carry
                // over.
                manufacturingOrderInFinishedStatus = new List<string>();

                ChangingFromUdo = true;
                try
                {
                    foreach (var oprLine in lines)
                    {
                        // Lines works as a cursor over the current row: fields are set on it, and
                        // Add() then commits that row.
                        var thisLine = this.Lines as OperationTimeRecordingAdjustmentLines;
                        thisLine.U_BaseEntry = docentry;
                        thisLine.U_BaseType = operationTimeRecordAdj.Object;
                        thisLine.U_BaseDocNum = operationTimeRecordAdj.DocNum;
                        thisLine.U_BaseLineNum = oprLine.U_LineNum;
                        thisLine.U_RelatedType = "-1";

                        
                        // Only lines the clone call accepts are committed. A rejected line adds no
                        // row, and its base line number goes into the exclusion list.
                        if (CloneLineInformationATR(ref thisLine, operationTimeRecordAdj))
                        {
                            Lines.Add();
                        }
                        else
                        {
                            closedMorBaseLines.Add(oprLine.U_LineNum);
                        }
                    }

                    var employeeRecords = operationTimeRecordAdj.EmployeeTimeRecords.Where(em => ((OperationTimeRecordingAdjustmentemployeesTimeRecordings)em).IsRowFilled() && !closedMorBaseLines.Any(l=> l==em.U_BaseLine));

                    foreach (var empl in employeeRecords)
                    {
                        this.EmployeeTimeRecords.U_BaseLine = this.Lines.FirstOrDefault(p => p.U_BaseLineNum == empl.U_BaseLine).U_LineNum;
                        this.EmployeeTimeRecords.U_DateFrom = empl.U_DateFrom;
                        this.EmployeeTimeRecords.U_DateTo = empl.U_DateTo;
                        this.EmployeeTimeRecords.U_EmplID = empl.U_EmplID;
                        this.EmployeeTimeRecords.U_TimeFrom = empl.U_TimeFrom;
                        this.EmployeeTimeRecords.U_TimeTo = empl.U_TimeTo;
                        this.EmployeeTimeRecords.U_TeamCode = empl.U_TeamCode;

                        var myUdfNames = EmployeeTimeRecords.UDFItems.getUDFNames();

                        // Only user-defined fields present on both rows are copied. A failure on
                        // one field is ignored, so the other fields and the row are still copied.
                        foreach (var item in empl.UDFItems.getUDFNames())
                        {
                            if (myUdfNames.Contains(item))
                            {
                                try
                                {
                                    EmployeeTimeRecords.UDFItems.Item(item).Value = empl.UDFItems.Item(item).Value;

                                }
                                catch { }
                            }
                        }

                        EmployeeTimeRecords.Add();
                    }

                    var reasonToCopy = operationTimeRecordAdj.Reasons.Where(em => ((OperationTimeRecordingAdjustmentReasons)em).IsRowFilled() && !closedMorBaseLines.Any(l => l == em.U_BaseLine));
                    foreach (var empl in reasonToCopy)
                    {
                        // Reasons use the same line remapping and exclusion rules as the employee
                        // time records above.
                        this.Reasons.U_BaseLine = this.Lines.FirstOrDefault(p => p.U_BaseLineNum == empl.U_BaseLine).U_LineNum;
                        this.Reasons.U_ReasonCode = empl.U_ReasonCode;
                        this.Reasons.U_ReasonType = empl.U_ReasonType;
                        this.Reasons.U_Remarks = empl.U_Remarks;
                        this.Reasons.U_Qty = empl.U_Qty;

                        var myUdfNames = Reasons.UDFItems.getUDFNames();

                        foreach (var item in empl.UDFItems.getUDFNames())
                        {
                            if (myUdfNames.Contains(item))
                            {
                                try
                                {
                                    Reasons.UDFItems.Item(item).Value = empl.UDFItems.Item(item).Value;

                                }
                                catch { }
                            }

                        }

                        Reasons.Add();
                    }

                }
                finally
                {
                    ChangingFromUdo = false;
                }
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged, with its original stack trace.
                throw;
            }
        }

       
        /// <summary>
        /// Returns an empty Result on success, or a Result that holds the exception's message as an
        /// Error. No exception reaches the caller.
        /// </summary>
        public Result CorrectBackflush(DateTime documentDate, int DocEntryToAdjust )
        {
            Result result = null;
          

            try
            {
                // The new document is marked as backflushed and gets documentDate as its posting
                // date. Its lines refer back to this document through DocEntry, DocNum and each
                // source line number.
                IOperationTimeRecordingAdjustment operationTimeRecordAdj = Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.OperationTimeRecordingAdjustment);
                (operationTimeRecordAdj as OperationTimeRecordingAdjustment).U_Backflushed = YesNoType.Yes;
                operationTimeRecordAdj.U_DocDate = documentDate;

                (operationTimeRecordAdj as OperationTimeRecordingAdjustment).ChangingFromUdo = true;
                try
                {
                    // Only filled lines are mirrored, and each one keeps its manufacturing order,
                    // operation, resource, times and cost values.
                    foreach (var oprLine in this.Lines.Where(p => (p as OperationTimeRecordingAdjustmentLines).IsRowFilled()))
                    {
                        var thisLine = operationTimeRecordAdj.Lines as OperationTimeRecordingAdjustmentLines;

                        thisLine.U_BaseDocNum = DocNum;
                        thisLine.U_BaseEntry = DocEntry;
                        thisLine.U_BaseLineNum = oprLine.U_LineNum;
                        thisLine.U_BaseType = "CT_PF_OperTRecAdj";

                        thisLine.U_RelatedType = "-1";
                        thisLine.U_MORDocEntry = oprLine.U_MORDocEntry;
                        thisLine.U_MORDocNum = oprLine.U_MORDocNum;
                        thisLine.U_MORLineNum = oprLine.U_MORLineNum;
                        thisLine.U_OprCode = oprLine.U_OprCode;
                        thisLine.U_EndDate = oprLine.U_EndDate;
                        thisLine.U_EndTime = oprLine.U_EndTime;
                        thisLine.U_StartDate = oprLine.U_StartDate;
                        thisLine.U_StartTime = oprLine.U_StartTime;
                        thisLine.U_TimeType = oprLine.U_TimeType;
                        thisLine.U_RscCode = oprLine.U_RscCode;

                        //Effort is zero when the line's Manufacturing Order is the one being adjusted
                        if (oprLine.U_MORDocEntry == DocEntryToAdjust)
                        {
                            // For example, with DocEntryToAdjust 57, a line whose manufacturing
                            // order entry is 57 gets zero effort. A line on order 58 keeps its
                            // effort, such as 2 hours.
                            thisLine.U_Effort = TimeSpan.Zero;
                        }
                        else
                        {
                            thisLine.U_Effort = oprLine.U_Effort;
                        }
                        (oprLine as OperationTimeRecordingAdjustmentLines).U_TargetLieNum = thisLine.U_LineNum;

                        thisLine.U_AcctCode = oprLine.U_AcctCode;
                        thisLine.U_TimeCost = oprLine.U_TimeCost;
                        thisLine.U_FixedCost = oprLine.U_FixedCost;
                        thisLine.U_VariableCost = oprLine.U_VariableCost;
                        operationTimeRecordAdj.Lines.Add();
                    }
                }
                finally
                {
                    (operationTimeRecordAdj as OperationTimeRecordingAdjustment).ChangingFromUdo = false;

                }

                (operationTimeRecordAdj as OperationTimeRecordingAdjustment).ChangingFromUdo = false;


                // The new document is saved first, because its key from GetLastObjectCode is
                // needed to fill U_TargetEntry on this document's lines.
                operationTimeRecordAdj.Add();

                int objectCode = operationTimeRecordAdj.GetLastObjectCode();
                // Every line gets the target key, not only the filled lines that were mirrored.
                foreach (var oprLine in Lines)
                {
                    (oprLine as OperationTimeRecordingAdjustmentLines).U_TargetEntry = objectCode;
                }

                // This document is closed and then added. If either save throws, the error is only
                // returned in the Result, and the backflushed document added above remains saved.
                U_Closed = YesNoType.Yes;

                this.Add();

                result = new Result();
            }
            catch (Exception ex)
            {
                result = new Result();
                result.Add(new Error(ex.Message));
            }

            return result;
        }

    }
}
