/*
 * Records adjustments to operation time recordings and links each adjustment back to the document
 * it was copied from. After the adjustment is added, AfterAdd reopens that base document (an
 * earlier adjustment or a time recording), closes it, and writes this document's entry and line
 * numbers into the matching base lines. ChangeStatusInMor copies each line's operation status onto
 * the routing operations of its manufacturing order. It fetches orders through getMor, which keeps
 * them in documentsToUpdate so each order is loaded once and edited as one instance.
 * CheckPFStatuses refuses lines whose manufacturing order is already closed or finished.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustment : UDOBean, IOperationTimeRecordingAdjustment
    {
        /// <summary>
        /// IN_DocEntry is the entry of the document just added. U_BaseType picks which kind of base
        /// document to reopen, and any other value leaves everything unchanged.
        /// </summary>
        public void AfterAdd(int IN_DocEntry)
        {
            switch (this.U_BaseType)
            {
                case "CT_PF_OperTRecAdj":
                    {
                        var TRecAdjDoc = (IOperationTimeRecordingAdjustment)CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.OperationTimeRecordingAdjustment);
                        TRecAdjDoc.GetByKey(this.U_BaseEntry.ToString());
                        (TRecAdjDoc as OperationTimeRecordingAdjustment).U_Closed = Enumerators.YesNoType.Yes;
                        (TRecAdjDoc as OperationTimeRecordingAdjustment).InternalUpdate = true;
                        foreach (var item in Lines)
                        {
                            if ((item as OperationTimeRecordingAdjustmentLines).IsRowFilled())
                            {
                                // First throws if no base line carries the line number in
                                // U_BaseLineNum, so every filled line must point at an existing
                                // base line.
                                var baseLine = TRecAdjDoc.Lines.First(p => p.U_LineNum == item.U_BaseLineNum) as OperationTimeRecordingAdjustmentLines;
                                baseLine.U_TargetEntry = IN_DocEntry;
                                baseLine.U_TargetLieNum = item.U_LineNum;
                            }

                            // This runs for every line, filled or not. It closes every filled base
                            // line on the same manufacturing order line, so several base lines for
                            // one operation all close together.
                            foreach (var trline in TRecAdjDoc.Lines.Where(p => (p as OperationTimeRecordingAdjustmentLines).IsRowFilled() && item.U_MORDocEntry == p.U_MORDocEntry && item.U_MORLineNum == p.U_MORLineNum))
                            {
                                (trline as OperationTimeRecordingAdjustmentLines).U_Closed = Enumerators.YesNoType.Yes;
                            }
                        }
                        // A single Update saves the header close together with all the line
                        // changes made above.
                        TRecAdjDoc.Update();
                        break;
                    }
                case "CT_PF_OperTimeRec":
                    {
                        var TRecDoc = (CylaLia.ProcessForce.API.Documents.OperationTimeRecording.IOperationTimeRecording)CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.OperationTimeRecording);
                        TRecDoc.GetByKey(this.U_BaseEntry.ToString());
                        (TRecDoc as CylaLia.ProcessForce.API.Documents.OperationTimeRecording.OperationTimeRecording).U_Closed = Enumerators.YesNoType.Yes;
                        (TRecDoc as CylaLia.ProcessForce.API.Documents.OperationTimeRecording.OperationTimeRecording).InternalUpdate = true;
                        foreach (var item in Lines)
                        {
                            if ((item as OperationTimeRecordingAdjustmentLines).IsRowFilled())
                            {
                                var baseLine = TRecDoc.Lines.First(p => p.U_LineNum == item.U_BaseLineNum) as CylaLia.ProcessForce.API.Documents.OperationTimeRecording.OperationTimeRecordingLines;
                                baseLine.U_TargetEntry = IN_DocEntry;
                                baseLine.U_TargetLieNum = item.U_LineNum;
                            }

                            // Time recording lines keep their manufacturing order reference in
                            // U_BaseEntry and U_BaseLineNum, not in the MOR fields used by
                            // adjustment lines.
                            foreach (var trline in TRecDoc.Lines.Where(p => (p as CylaLia.ProcessForce.API.Documents.OperationTimeRecording.OperationTimeRecordingLines).IsRowFilled() && item.U_MORDocEntry == p.U_BaseEntry && item.U_MORLineNum == p.U_BaseLineNum))
                            {
                                (trline as CylaLia.ProcessForce.API.Documents.OperationTimeRecording.OperationTimeRecordingLines).U_Closed = Enumerators.YesNoType.Yes;
                            }
                        }
                        TRecDoc.Update();
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// itemstoLoad is ignored, and the whole form is loaded.
        /// </summary>
        public override void LoadFromForm(Form frm, string[] itemstoLoad)
        {
            LoadFromForm(frm);
        }

        /// <summary>
        /// Returns the cached order from documentsToUpdate or loads it and caches it. Later calls
        /// for the same entry then return the same instance, so status edits build up on one
        /// object.
        /// </summary>
        private IManufacturingOrder getMor(int docetnry)
        {
            IManufacturingOrder manOrder = documentsToUpdate.FirstOrDefault(p => p.DocEntry == docetnry);

            if (manOrder == null)
            {
                manOrder = (IManufacturingOrder)UdoFactoryClass.CreateDocument(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.ManufacturingOrder);
                manOrder.GetByKey(docetnry.ToString());
                documentsToUpdate.Add(manOrder);
            }
            return manOrder;
        }

        public override void LoadToForm(Form frm)
        {
            // The pre-load hook, the body load and the post-load hook run in this order.
            BeforeLoadToForm(frm);
            LoadToFromBodyNew(frm, true);
            AfterLoadToForm(frm);
        }

        private void ChangeStatusInMor()
        {
            try
            {
                // This pre-loads orders only for lines with a base entry. Orders referenced by
                // other lines are loaded lazily in the loop below.
                var documntsId = Lines.Where(p => p.U_BaseEntry > 0).Select(k => k.U_MORDocEntry).Distinct().ToList();

                foreach (var docid in documntsId)
                {
                    getMor(docid);
                }

                // Lines are grouped by manufacturing order so that each order's operations are
                // resolved against one loaded document.
                foreach (var k in Lines.Where(m => m.U_MORDocEntry > 0).GroupBy(p => p.U_MORDocEntry).Select(k => new { Key = k.Key, Lines = k }))
                {
                    var dict = new Dictionary<int, string>();
                    var document = getMor(k.Key);

                    foreach (var lin in k.Lines)
                    {
                        // Each line's MOR line number must match a resource line. Otherwise
                        // resourceOperation is null, the next access throws, and the catch below
                        // wraps the error.
                        var resourceOperation = document.RoutingOperationResources.FirstOrDefault(p => p.U_LineNum == lin.U_MORLineNum);
                        // The first line for a routing operation code sets its status. For
                        // example, lines with FI then HO on the same operation give FI.
                        if (!dict.ContainsKey(resourceOperation.U_RtgOprCode))
                        {
                            dict.Add(resourceOperation.U_RtgOprCode, lin.OperationStatus);
                        }
                    }

                    foreach (var dicentry in dict)
                    {
                        var operationtostatus = document.RoutingOperations.FirstOrDefault(p => p.U_RtgOprCode == dicentry.Key);
                        // HO becomes Holded and FI becomes Finished. Any other status, including
                        // null, becomes Started.
                        switch (dicentry.Value)
                        {
                            case "HO":
                                operationtostatus.U_Status = Documents.ManufacturingOrder.PFOperationStatus.Holded;
                                break;
                            case "FI":
                                operationtostatus.U_Status = Documents.ManufacturingOrder.PFOperationStatus.Finished;
                                break;

                            default:
                                operationtostatus.U_Status = Documents.ManufacturingOrder.PFOperationStatus.Started;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown with the same message, and the original is kept as the
                // inner exception.
                throw new Exception(ex.Message, ex);
            }
        }

        private void CheckPFStatuses()
        {
            // Only filled lines are checked. Their manufacturing order entries feed the IN list of
            // the query below.
            var morDocEntries = this.Lines.Where(p => (p as OperationTimeRecordingAdjustmentLines).IsRowFilled()).Select(p => p.U_MORDocEntry);
            var queryManager = new QueryManager
            {
                CommandText = "select \"DocEntry\"  from \"@CT_PF_OMOR\" where \"U_Status\" in ('CL','FI') and \"DocEntry\" in (@DocEntry)"
            };

            // All entries go in as one parameter built by GenerateSqlInStatment and substituted
            // for @DocEntry.
            queryManager.AddParameter("DocEntry", QueryManager.GenerateSqlInStatment(morDocEntries));

            using (var resultRecordset = queryManager.Execute(this.Token))
            {
                // If even one returned row exists, a referenced order has status CL or FI, and the
                // whole document is rejected with a translated error.
                if (resultRecordset.RecordCount > 0)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TimeRecordingMorIsClosed"), UDOCode);
                }
            }
        }
    }
}
