/*
 * Updates the manufacturing orders that an operation time recording's lines point at, and writes
 * backflush corrections as adjustment documents. The status methods group the lines by base entry,
 * which is the order. Each line's operation status is mapped onto the routing operation of the
 * resource row it references. The longer variant also releases scheduled orders and repoints lines
 * whose resource differs from that row, adding a resource row when none fits. Both join a
 * transaction the caller already holds, or else open, commit or roll back their own.
 * CorrectBackflush copies filled lines into a new adjustment, links the lines to it, closes this
 * recording and adds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SAPbobsCOM;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.DI.Attributes;

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    partial class OperationTimeRecording : UDOBean, IOperationTimeRecording
    {
        /// <summary>
        /// It needs Lines whose base entry and base line number refer to order resource rows. It
        /// may change U_BaseLineNum on lines and add resource rows to orders, so code that reads
        /// those values afterwards sees the repointed rows.
        /// </summary>
        private void ChangeStatusInMorAndcheckLabourResources()
        {
            // This flag decides who owns the transaction: only a transaction started here is
            // committed or rolled back here, and a caller's transaction is left for the caller to
            // end.
            var InTrans = ConnectionHolder.InTransaction(this.Token);
            try
            {
                if (!InTrans)
                {
                    ConnectionHolder.StartTransaction(this.Token);
                }
                // Each order is visited once even when several lines share it, and lines with a
                // base entry of 0 or less have no order and are skipped.
                foreach (var moentry in Lines.Where(p => p.U_BaseEntry > 0).Select(k => k.U_BaseEntry).Distinct())
                {
                    var mor = this.getMor(moentry);
                    // Only Scheduled moves to Released; every other status is left as it is.
                    if (mor.U_Status == ManufacturingOrderStatus.Scheduled)
                    {
                        mor.U_Status = ManufacturingOrderStatus.Released;
                        ChangeMORStatusToRequiredUpdate(mor);
                    }
                }

                // Grouping gives one pass per order. For example, lines with base entries 7, 7 and
                // 9 give a group of two for order 7 and a group of one for order 9.
                foreach (var morLine in Lines.Where(m => m.U_BaseEntry > 0).GroupBy(p => p.U_BaseEntry).Select(k => new { key = k.Key, Lines = k }))
                {
                    // Maps a routing operation code to the first status seen for it; later lines
                    // on the same operation do not override it.
                    Dictionary<int, string> routingOperationStatus = new Dictionary<int, string>();

                    var mor = this.getMor(morLine.key);
                    foreach (var lin in morLine.Lines)
                    {
                        // The line's base line number names a resource row of the order. A line
                        // with no matching row is left unchanged and adds no status.
                        var rsc = mor.RoutingOperationResources.FirstOrDefault(p => p.U_LineNum == lin.U_BaseLineNum);

                        if (rsc != null)
                        {
                            // When the resources differ, the line moves to a row of the same
                            // routing operation that carries the line's resource, reusing such a
                            // row when one exists.
                            if (rsc.U_RscCode != lin.U_RscCode)
                            {
                                var anotherResource = mor.RoutingOperationResources.Where(p => p.U_RtgOprCode == rsc.U_RtgOprCode && p.U_RscCode == lin.U_RscCode);
                                if (anotherResource.Any())
                                {
                                    var anotherResourceFirst = anotherResource.FirstOrDefault();
                                    if (anotherResourceFirst != null)
                                    {
                                        // A ResourceNotFoundException from these assignments is
                                        // absorbed by turning off cost-from-resource on the line,
                                        // so the loop carries on.
                                        try
                                        {
                                            // The receipted quantity is read before the repoint
                                            // and written back after it, so the base line change
                                            // leaves it at its earlier value; the old base line is
                                            // kept in BaseMachineLineNum.
                                            var oldQuantity = lin.U_ReceiptedQty;
                                            ((lin as OperationTimeRecordingLines)).BaseMachineLineNum = lin.U_BaseLineNum;
                                            lin.U_BaseLineNum = anotherResourceFirst.U_LineNum;
                                            lin.U_ReceiptedQty = oldQuantity;
                                        }
                                        catch (ResourceNotFoundException)
                                        {
                                            (lin as OperationTimeRecordingLines).SetCostFromResource(false);
                                        }
                                    }
                                }
                                else
                                {
                                    // No row of this routing operation uses the line's resource,
                                    // so a row is appended. The last row is selected, and a new
                                    // one is added only if it is filled, which lets an empty
                                    // trailing row be reused.
                                    mor.RoutingOperationResources.SetCurrentLine(mor.RoutingOperationResources.Count - 1);
                                    if ((mor.RoutingOperationResources as ChildBeans).IsRowFilled())
                                    {
                                        mor.RoutingOperationResources.Add();
                                    }
                                    // Selects the last row again because Add may have created a
                                    // new one. That row takes the routing operation and operation
                                    // codes of the original row and the line's resource.
                                    mor.RoutingOperationResources.SetCurrentLine(mor.RoutingOperationResources.Count - 1);
                                    mor.RoutingOperationResources.U_RtgOprCode = rsc.U_RtgOprCode;
                                    mor.RoutingOperationResources.U_OprCode = rsc.U_OprCode;
                                    mor.RoutingOperationResources.U_RscCode = lin.U_RscCode;
                                    try
                                    {
                                        // The same quantity-preserving repoint as above, now to
                                        // the line number of the row just filled.
                                        var oldQuantity = lin.U_ReceiptedQty;
                                        (lin as OperationTimeRecordingLines).BaseMachineLineNum = lin.U_BaseLineNum;
                                        (lin as OperationTimeRecordingLines).U_BaseLineNum = mor.RoutingOperationResources.U_LineNum;
                                        lin.U_ReceiptedQty = oldQuantity;

                                    }
                                    catch (ResourceNotFoundException)
                                    {
                                        (lin as OperationTimeRecordingLines).SetCostFromResource(false);
                                    }
                                    // The order gained a resource row, so it is flagged for
                                    // update.
                                    ChangeMORStatusToRequiredUpdate(mor);
                                }
                            }


                            // The key is the original row's routing operation code, which the
                            // repointed row shares.
                            if (!routingOperationStatus.ContainsKey(rsc.U_RtgOprCode))
                            {
                                routingOperationStatus.Add(rsc.U_RtgOprCode, lin.OperationStatus);
                            }
                        }
                    }
                    foreach (var dicentry in routingOperationStatus)
                    {
                        var opr = mor.RoutingOperations.FirstOrDefault(p => p.U_RtgOprCode == dicentry.Key);
                        if (opr != null)
                        {
                            var oldStatus = opr.U_Status;
                            // HO sets Holded and FI sets Finished; any other value sets Started.
                            // The order is flagged only when the status actually changes.
                            switch (dicentry.Value)
                            {
                                case "HO":
                                    if (oldStatus == PFOperationStatus.Holded)
                                    {
                                        // Here continue applies to the enclosing foreach, so it
                                        // moves to the next operation without flagging the order.
                                        continue;
                                    }
                                    opr.U_Status = PFOperationStatus.Holded;
                                    ChangeMORStatusToRequiredUpdate(mor);
                                    break;
                                case "FI":
                                    if (oldStatus == PFOperationStatus.Finished)
                                    {
                                        continue;
                                    }
                                    opr.U_Status = PFOperationStatus.Finished;
                                    ChangeMORStatusToRequiredUpdate(mor);
                                    break;
                                default:
                                    if (oldStatus != PFOperationStatus.Started)
                                    {
                                        opr.U_Status = PFOperationStatus.Started;
                                        ChangeMORStatusToRequiredUpdate(mor);
                                    }
                                    break;
                            }
                        }
                    }
                }
                // Commits only when the transaction was opened here; otherwise the changes stay
                // pending in the caller's transaction.
                if (!InTrans)
                {
                    ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                }
            }
            catch (Exception e)
            {
                // Rolls back only a transaction this method opened that is still open. In every
                // case the error is rethrown, wrapped with the same message.
                if (!InTrans && ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                }
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Uses the same status mapping, but with orders the caller supplies and with no release,
        /// repointing or update flagging; each status is written even when unchanged. Every
        /// referenced base entry needs an order in morlist, and every recorded operation code needs
        /// a row in RoutingOperations, because a null lookup throws and ends in the rollback path.
        /// </summary>
        private void ChangeStatusInMor(List<API.Documents.ManufacturingOrder.IManufacturingOrder> morlist)
        {

            var InTrans = ConnectionHolder.InTransaction(this.Token);
            try
            {
                if (!InTrans)
                {
                    ConnectionHolder.StartTransaction(this.Token);
                }

                foreach (var morLine in Lines.Where(m => m.U_BaseEntry > 0).GroupBy(p => p.U_BaseEntry).Select(k => new { key = k.Key, Lines = k }))
                {
                    Dictionary<int, string> routingOperationStatus = new Dictionary<int, string>();

                    var mor = morlist.FirstOrDefault(order => order.DocEntry == morLine.key);
                    foreach (var lin in morLine.Lines)
                    {
                        var rsc = mor.RoutingOperationResources.FirstOrDefault(p => p.U_LineNum == lin.U_BaseLineNum);
                        // As above, the first line for each routing operation decides that
                        // operation's status.
                        if (rsc != null && !routingOperationStatus.ContainsKey(rsc.U_RtgOprCode))
                        {
                            routingOperationStatus.Add(rsc.U_RtgOprCode, lin.OperationStatus);
                        }
                    }
                    foreach (var dicentry in routingOperationStatus)
                    {
                        var opr = mor.RoutingOperations.FirstOrDefault(p => p.U_RtgOprCode == dicentry.Key);
                        switch (dicentry.Value)
                        {
                            case "HO":
                                opr.U_Status = PFOperationStatus.Holded;
                                break;
                            case "FI":
                                opr.U_Status = PFOperationStatus.Finished;
                                break;
                            default:
                                opr.U_Status = PFOperationStatus.Started;
                                break;
                        }
                    }
                }
                if (!InTrans)
                {
                    ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                }
            }
            catch (Exception e)
            {
                if (!InTrans && ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                }
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Builds a backflushed adjustment from the filled lines, gives zero effort to lines based
        /// on DocEntryToAdjust, then closes this recording and adds it. Failures are not thrown;
        /// they come back as a Result holding one Error with the exception message.
        /// </summary>
        public Result CorrectBackflush(DateTime documentDate, int DocEntryToAdjust)
        {        
            try
            {
                // ChangingFromUdo is true only while lines are copied, and the finally block
                // resets it even if copying fails.
                API.Documents.OperationTimeRecordingAdjustment.IOperationTimeRecordingAdjustment opa =
                    UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.OperationTimeRecordingAdjustment);
                ((opa as API.Documents.OperationTimeRecordingAdjustment.OperationTimeRecordingAdjustment)).U_Backflushed = YesNoType.Yes;
                ((opa as API.Documents.OperationTimeRecordingAdjustment.OperationTimeRecordingAdjustment)).ChangingFromUdo = true;
                opa.U_DocDate = documentDate;
                try
                {
                    // Rows that are not filled are skipped, so empty trailing rows produce no
                    // adjustment lines.
                    foreach (var item in Lines.Where(p =>
                       (p as API.Documents.OperationTimeRecordingAdjustment.OperationTimeRecordingAdjustmentLines).IsRowFilled()
                       ))
                    {
                        // opa.Lines is the adjustment's current row; it is filled here, and the
                        // Add at the end of the loop moves on to a fresh row.
                        API.Documents.OperationTimeRecordingAdjustment.OperationTimeRecordingAdjustmentLines opal = opa.Lines as API.Documents.OperationTimeRecordingAdjustment.OperationTimeRecordingAdjustmentLines;

                        // The base fields point back at this recording and its line, while the MOR
                        // fields keep the order and resource row the line was booked against.
                        opal.U_BaseDocNum = this.DocNum;
                        opal.U_BaseEntry = this.DocEntry;
                        opal.U_BaseLineNum = item.U_LineNum;
                        opal.U_BaseType = "CT_PF_OperTimeRec";
                        opal.U_MORDocEntry = item.U_BaseEntry;
                        opal.U_MORDocNum = item.U_BaseDocNum;
                        opal.U_MORLineNum = item.U_BaseLineNum;
                        opal.U_OprCode = item.U_OprCode;
                        opal.U_EndDate = item.U_EndDate;
                        opal.U_EndTime = item.U_EndTime;
                        opal.U_StartDate = item.U_StartDate;
                        opal.U_StartTime = item.U_StartTime;

                        opal.U_TimeType = item.U_TimeType;
                        opal.U_RscCode = item.U_RscCode;
                        // For example, with DocEntryToAdjust 15, a line based on order 15 with 2
                        // hours of effort gets zero effort, while a line based on order 16 keeps
                        // its 2 hours. The source line then stores the adjustment line number in
                        // U_TargetLieNum.
                        opal.U_Effort = item.U_BaseEntry == DocEntryToAdjust ? TimeSpan.Zero : item.U_Effort;
                        (item as OperationTimeRecordingLines).U_TargetLieNum = opal.U_LineNum;


                        // Account and cost values are copied as they stand, not recalculated.
                        opal.U_AcctCode = item.U_AcctCode;
                        opal.U_TimeCost = item.U_TimeCost;
                        opal.U_FixedCost = item.U_FixedCost;
                        opal.U_VariableCost = item.U_VariableCost;
                        opal.U_RelatedType = "-1";



                        opa.Lines.Add();
                    }
                }
                finally
                {
                    ((opa as API.Documents.OperationTimeRecordingAdjustment.OperationTimeRecordingAdjustment)).ChangingFromUdo = false;
                }               
                // The adjustment is added first so its key exists before the lines refer to it.
                opa.Add();
                // GetLastObjectCode returns the key of the adjustment just added. It is stored as
                // U_TargetEntry on every line, filled or not.
                int doce = opa.GetLastObjectCode();
                
                foreach (var item in Lines)
                {
                    (item as OperationTimeRecordingLines).U_TargetEntry = doce;
                }
                // The flag is set before Add, so the recording is added already closed.
                this.U_Closed = YesNoType.Yes;
                this.Add();
                return new Result();                
            }
            catch (Exception e)
            {
                Result r = new Result();
                r.Add(new Error(e.Message));
                return r;                 
            }           
        }
    }
}
