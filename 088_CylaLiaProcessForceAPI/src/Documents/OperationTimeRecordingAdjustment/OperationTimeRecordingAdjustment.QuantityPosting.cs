/*
 * Once an operation time recording adjustment has been added, this code posts its changed
 * receipted and reason quantities as time quantity registrations against manufacturing order
 * lines. It also saves the documents queued in documentsToUpdate, can post time corrections, and
 * then ends the transaction it may have opened. Quantities are compared with the base document,
 * which is either an operation time recording or an earlier adjustment. After that, costing is
 * refreshed for each referenced manufacturing order. A separate helper sets the active flag of
 * routing resources and carries it between a machine and the resources tied to it.
 */
using System;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.API.Documents.Production_Planing.Manufacturing_Order.TimeQuantityRegistration;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustment : UDOBean, IOperationTimeRecordingAdjustment
    {
        /// <summary>
        /// Walks the tuples from getMor16ToChange: Item1 picks the manufacturing order, Item2 the
        /// resource line number and Item3 whether that line becomes active.
        /// </summary>
        private void CheckOpenCloseResourceTask()
        {
            foreach (var item in getMor16ToChange())
            {
                var mor = getMor(item.Item1);
                // First throws when the order has no resource with that line number, so each tuple
                // must point at an existing line.
                var rsc = mor.RoutingOperationResources.First(resource => resource.U_LineNum == item.Item2);
                long lineNumOfThisLine = rsc.U_LineNum;
                if (lineNumOfThisLine > 0)
                {
                    if (mor.RoutingOperationResources.Any(resource => resource.U_LineNum == rsc.U_LineNum - 1))
                    {
                        continue;
                    }
                }
                ((ManufacturingOrderRoutingOperationResources)rsc).U_Active = item.Item3 ? YesNoType.Yes : YesNoType.No;
                var activeStatus = ((ManufacturingOrderRoutingOperationResources)rsc).U_Active;
                // For a machine, every other resource with the same resource code whose
                // U_MachineLineNum equals this machine's line number takes the new status; ToList
                // fixes that set before any flag is written.
                if (rsc.U_RscType == ResourceType.Machine)
                {
                    foreach (var line in mor.RoutingOperationResources.Where(resource => resource.U_RscCode == rsc.U_RscCode && resource.U_LineNum != rsc.U_LineNum && resource.U_MachineLineNum == rsc.U_LineNum).ToList())
                    {
                        if (((ManufacturingOrderRoutingOperationResources)line).U_Active != activeStatus)
                        {
                            ((ManufacturingOrderRoutingOperationResources)line).U_Active = activeStatus;
                        }
                    }
                }
                else if (rsc.U_RscType != ResourceType.Machine && !string.IsNullOrEmpty(rsc.U_MachineCode) && rsc.U_MachineLineNum > 0)
                {
                    // For a non-machine resource bound to a machine, the linked line is the one
                    // whose resource code equals U_MachineCode and whose line number equals
                    // U_MachineLineNum; if none matches, nothing else changes.
                    var machineLine = mor.RoutingOperationResources.FirstOrDefault(resource => resource.U_RscCode == rsc.U_MachineCode && resource.U_LineNum != rsc.U_LineNum && rsc.U_MachineLineNum == resource.U_LineNum);
                    if (machineLine != null)
                    {
                        if (((ManufacturingOrderRoutingOperationResources)machineLine).U_Active != activeStatus)
                        {
                            ((ManufacturingOrderRoutingOperationResources)machineLine).U_Active = activeStatus;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Posting runs only on success, while the configuration refresh, transaction end, costing
        /// update and base call run in both cases.
        /// </summary>
        public override void AfterAdd(bool sucess)
        {
            try
            {
                if (sucess)
                {
                    // The key of the document just added is read back as an int, both for the
                    // overload below and for the DocNum lookup.
                    int intDocEntry = (int)GetLastObjectCode();
                    AfterAdd(intDocEntry);
                    DocNum = QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_OATR", "DocNum", "DocEntry", intDocEntry);
                    // Quantity postings and queued document updates run before the commit further
                    // down, inside the same open transaction.
                    PostQuantityEntires();
                    foreach (var doc in documentsToUpdate)
                    {
                        doc.Update();
                    }
                    if (Configuration.ConfigurationHolder.Configuration[Token].PostResourcesConfirmation)
                    {
                        TimeCorrectionsPosting();
                    }
                }
                Configuration.ConfigurationHolder.Configuration[Token].Refresh();
                if (sucess)
                {
                    // The transaction is ended here only when WasTransaction is false; a
                    // transaction already open beforehand is not ended here.
                    if (!(WasTransaction) && CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
                    {
                        CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                    }
                }
                else if (!(WasTransaction) && CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
                {
                    // On a failed add, the open transaction is rolled back instead, discarding the
                    // work done in it.
                    CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                // Costing is recalculated once per distinct manufacturing order, taken only from
                // lines with a base entry above zero, whether or not the add succeeded.
                foreach (var doc in Lines.Where(p => p.U_BaseEntry > 0).Select(k => k.U_MORDocEntry).Distinct())
                {
                    CylaLia.ProcessForce.API.Queries.Query.CostingQueries.UpdateAccountCostingOnSpecificMOR(Token, doc);
                }
                base.AfterAdd(sucess);
            }
            finally
            {
                // The queue is cleared and dropped even when a step above throws, so queued
                // documents do not carry over.
                if (documentsToUpdate != null)
                {
                    documentsToUpdate.Clear();
                    documentsToUpdate = null;
                }
            }
        }

        /// <summary>
        /// Adds one time quantity registration per changed quantity, reusing a single registration
        /// object whose fields are overwritten before each Add.
        /// </summary>
        private void PostQuantityEntires()
        {
            dynamic docEntry = GetLastObjectCode();
            var tqr = UdoFactoryClass.CreateDocument(Token, ObjectTypes.TimeQuantityRegistration) as ITimeQuantityRegistration;
            // Only these two base types produce postings; any other U_BaseType posts nothing.
            if (U_BaseType.Equals("CT_PF_OperTimeRec"))
            {
                var ortDoc = UdoFactoryClass.CreateDocument(Token, ObjectTypes.OperationTimeRecording) as IOperationTimeRecording;
                ((IUDOBean)ortDoc).GetByKey(U_BaseEntry.ToString());
                // Lines of this document and of the base are paired by position i, so both must
                // hold the same lines in the same order.
                for (int i = 0; i < Lines.Count; i++)
                {
                    Lines.SetCurrentLine(i);
                    ortDoc.Lines.SetCurrentLine(i);
                    if (Lines.U_TimeType == RecordingTimeType.RunTime || Lines.U_TimeType == RecordingTimeType.SetupTime)
                    {
                        if (ortDoc.Lines.U_TimeType == RecordingTimeType.RunTime || ortDoc.Lines.U_TimeType == RecordingTimeType.SetupTime)
                        {
                            // A registration is added only when both paired lines are run or setup
                            // time and their receipted quantities differ.
                            if (ortDoc.Lines.U_ReceiptedQty != Lines.U_ReceiptedQty)
                            {
                                tqr.U_BaseEntry = Lines.U_MORDocEntry;
                                tqr.U_BaseLine = Lines.U_MORLineNum;
                                // The posted quantity is the adjusted value minus the base value:
                                // base 10 and adjusted 7 give -1 * (10 - 7) = -3, while adjusted
                                // 12 gives +2.
                                tqr.U_Quantity = -1 * (ortDoc.Lines.U_ReceiptedQty - Lines.U_ReceiptedQty);
                                tqr.U_Type = TimeBookingTools.GetCharTimeType(Lines.U_TimeType).ToString();
                                tqr.U_Remarks = Lines.U_Remarks;
                                tqr.U_SourceEntry = docEntry;
                                tqr.U_SourceLine = Lines.U_LineNum;
                                tqr.U_SourceType = "CT_PF_OperTRecAdj";
                                tqr.Add();
                            }
                        }
                    }
                }
                // Reason rows are also paired by position, and a row counts only if it is filled
                // and its quantity differs from the base row.
                for (int i = 0; i < Reasons.Count; i++)
                {
                    Reasons.SetCurrentLine(i);
                    ortDoc.Reasons.SetCurrentLine(i);
                    if (((ChildBeans)Reasons).IsRowFilled() && ortDoc.Reasons.U_Qty != Reasons.U_Qty)
                    {
                        // The reason's U_BaseLine selects the line that supplies the order entry,
                        // order line, time type and remarks; a reason with no such line is
                        // skipped.
                        var line = Lines.FirstOrDefault(f => f.U_LineNum == Reasons.U_BaseLine);
                        if (line != null)
                        {
                            tqr.U_BaseEntry = line.U_MORDocEntry;
                            tqr.U_BaseLine = line.U_MORLineNum;
                            tqr.U_Quantity = -1 * (ortDoc.Reasons.U_Qty - Reasons.U_Qty);
                            tqr.U_Type = TimeBookingTools.GetCharTimeType(line.U_TimeType).ToString();
                            tqr.U_Remarks = line.U_Remarks;
                            tqr.U_SourceEntry = docEntry;
                            tqr.U_SourceLine = line.U_LineNum;
                            tqr.U_SourceType = "CT_PF_OperTRecAdj";
                            // Reason code and type are set only in this loop; because tqr is
                            // reused, they stay set for later reason postings.
                            tqr.U_ReasonCode = Reasons.U_ReasonCode;
                            tqr.U_ReasonType = Reasons.U_ReasonType;
                            tqr.Add();
                        }
                    }
                }
            }
            else if (U_BaseType.Equals("CT_PF_OperTRecAdj"))
            {
                // Same comparison as above, but against an earlier adjustment, so a chained
                // adjustment posts only the difference from the previous one.
                var otrDoc = UdoFactoryClass.CreateDocument(Token, ObjectTypes.OperationTimeRecordingAdjustment) as IOperationTimeRecordingAdjustment;
                ((IUDOBean)otrDoc).GetByKey(U_BaseEntry.ToString());
                for (int i = 0; i < Lines.Count; i++)
                {
                    Lines.SetCurrentLine(i);
                    otrDoc.Lines.SetCurrentLine(i);
                    if (Lines.U_TimeType == RecordingTimeType.RunTime || Lines.U_TimeType == RecordingTimeType.SetupTime)
                    {
                        if (otrDoc.Lines.U_TimeType == RecordingTimeType.RunTime || otrDoc.Lines.U_TimeType == RecordingTimeType.SetupTime)
                        {
                            if (otrDoc.Lines.U_ReceiptedQty != Lines.U_ReceiptedQty)
                            {
                                tqr.U_BaseEntry = Lines.U_MORDocEntry;
                                tqr.U_BaseLine = Lines.U_MORLineNum;
                                tqr.U_Quantity = -1 * (otrDoc.Lines.U_ReceiptedQty - Lines.U_ReceiptedQty);
                                tqr.U_Type = TimeBookingTools.GetCharTimeType(Lines.U_TimeType).ToString();
                                tqr.U_Remarks = Lines.U_Remarks;
                                tqr.U_SourceEntry = docEntry;
                                tqr.U_SourceLine = Lines.U_LineNum;
                                tqr.U_SourceType = "CT_PF_OperTRecAdj";
                                tqr.Add();
                            }
                        }
                    }
                }
                for (int i = 0; i < Reasons.Count; i++)
                {
                    Reasons.SetCurrentLine(i);
                    otrDoc.Reasons.SetCurrentLine(i);
                    if (((ChildBeans)Reasons).IsRowFilled() && otrDoc.Reasons.U_Qty != Reasons.U_Qty)
                    {
                        var line = Lines.FirstOrDefault(f => f.U_LineNum == Reasons.U_BaseLine);
                        if (line != null)
                        {
                            tqr.U_BaseEntry = line.U_MORDocEntry;
                            tqr.U_BaseLine = line.U_MORLineNum;
                            tqr.U_Quantity = -1 * (otrDoc.Reasons.U_Qty - Reasons.U_Qty);
                            tqr.U_Type = TimeBookingTools.GetCharTimeType(line.U_TimeType).ToString();
                            tqr.U_Remarks = line.U_Remarks;
                            tqr.U_SourceEntry = docEntry;
                            tqr.U_SourceLine = line.U_LineNum;
                            tqr.U_SourceType = "CT_PF_OperTRecAdj";
                            tqr.U_ReasonCode = Reasons.U_ReasonCode;
                            tqr.U_ReasonType = Reasons.U_ReasonType;
                            tqr.Add();
                        }
                    }
                }
            }
        }

        #region Events
        public override void AfterLoadToForm(SAPbouiCOM.Form frm)
        {
            if (frm.TypeEx == "CT_PF_OperTRecAdj")
            {
                // The CpyTo item is enabled only while U_Backflushed is No.
                frm.Items.Item("CpyTo").Enabled = (U_Backflushed == YesNoType.No);
            }
            base.AfterLoadToForm(frm);
        }
        #endregion
    }
}
