/*
 * Prepares and runs the document side of an adjustment for a manufacturing order or a maintenance
 * order. It reads FIFO layer data for the current operation and matches recordset rows to linked
 * documents by line number. It then hands the shared state (token, dates, series, collections,
 * master item) to a child goods issue or goods receipt adjustment action and runs it. Afterwards
 * it can cancel goods receipt POs and refresh open manufacturing order forms. An empty Token
 * selects status bar reporting, while a non-empty Token makes errors propagate as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using static CylaLia.ProcessForce.API.Queries.Query;
using SAPbouiCOM;

using SAPbobsCOM;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures;

using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Helpers;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Tools.ManufacturingOrderTools;
using CylaLia.ProcessForce.API.UI;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{
    partial class CreateAdjustment : PFAction, ICreateAdjustment
    {
        /// <summary>
        /// Failure does not stop the caller when Token is empty, because the error only goes to the
        /// status bar. With a Token, it is rethrown as a new exception whose text is the translated
        /// message plus the original message.
        /// </summary>
        private void UpdateCanceledDocumentReferences(int docEntry)
        {
            try
            {
                SystemQueries.UpdateGRPODocumentReferences(this.Token, docEntry);
            }
            catch (Exception e)
            {
                if (string.IsNullOrEmpty(this.Token))
                    ((SAPbouiCOM.StatusBar)CylaLia.Core.Connection.ConnectionHolder.Application.StatusBar).SetText($"{CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_CantUpdateDocumentReferencesInCanceledGoodsReceiptPO", docEntry)}: {e.Message}", SAPbouiCOM.BoMessageTime.bmt_Medium, SAPbouiCOM.BoStatusBarMessageType.smt_Error);
                else
                    throw new Exception($"{CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_CantUpdateDocumentReferencesInCanceledGoodsReceiptPO", docEntry)}: {e.Message}");
            }
        }
        /// <summary>
        /// Does anything only for a goods receipt adjustment when both configuration flags allow
        /// it. Each distinct U_OperEntry from rows whose U_OperType reads 20 is cancelled once.
        /// Example: rows (20, 15), (20, 15), (60, 7) give one CancelGRPO(15) call.
        /// </summary>
        private void CancelDocumentsGRPO(AdjustmentEnums.AdjustmentType adjustmenttype, CTRecordset rs)
        {
            if (adjustmenttype == AdjustmentEnums.AdjustmentType.GoodsReceipt)
                if (CanCancelGRPO())
                {
                    List<int> DocEntries = new List<int>();
                    // Rewinds first, so the caller's cursor position does not matter. On return
                    // the cursor sits at EoF, so later readers must rewind again.
                    rs.MoveFirst();
                    while (!rs.EoF)
                    {
                        if (rs.Fields.Item("U_OperType").Value.ToString().ToString() == "20")
                            DocEntries.Add(rs.Fields.Item("U_OperEntry").Value);
                        rs.MoveNext();
                    }
                    // Distinct keeps a document that appears on several rows from being cancelled
                    // more than once.
                    foreach (var docEntry in DocEntries.Distinct())
                        CancelGRPO(docEntry);
                }
        }

        /// <summary>
        /// Collects every DocEntry in the recordset and refreshes each matching open manufacturing
        /// order form once. The cursor is left at EoF.
        /// </summary>
        private void UpdateMORForms(CTRecordset rs)
        {

            List<int> DocEntries = new List<int>();
            rs.MoveFirst();
            while (!rs.EoF)
            {
                DocEntries.Add(rs.Fields.Item("DocEntry").Value);
                rs.MoveNext();
            }
            foreach (var docEntry in DocEntries.Distinct())
            {
                FormOpener.FindFormAndRefresh("CT_PF_ManufacOrd", "@CT_PF_OMOR", "DocEntry", docEntry.ToString(), ObjectTypes.ManufacturingOrder);
            }
        }
        /// <summary>
        /// Only the first result row is read. Both columns must equal "Y", ignoring case, so ("y",
        /// "Y") gives true and ("Y", "N") gives false.
        /// </summary>
        private bool CanCancelGRPO()
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_CONFIG";
            qm.SetSimpleResultFields("U_SbcntCnlGrPO", "U_SbcntCrtGrPO");
            using (CTRecordset rs = qm.ExecuteSimpleParameters(this.Token))
            {
                return
                rs.Fields.Item(0).Value.ToString().Equals("Y", StringComparison.OrdinalIgnoreCase) &&
                rs.Fields.Item(1).Value.ToString().Equals("Y", StringComparison.OrdinalIgnoreCase);
            }
        }
        /// <summary>
        /// Walks the maintenance order's Documents lines and stops at the first line matching
        /// OperEntry, OperLine and the operation type. That leaves Documents positioned on it,
        /// which GetJournalData relies on. If no line matches, the current line stays on the last
        /// one visited; with no lines it is untouched.
        /// </summary>
        [Obsolete("Table @CT_PF_MTR7 and MaintenanceOrder.Documents have to be deleted like \"MOR5\" ???")]
        private void SetMaintenenceOrderCurrentLineIfNotSet()
        {
            for (int iter = 0; iter < MaintenanceOrder.Documents.Count; iter++)
            {
                MaintenanceOrder.Documents.SetCurrentLine(iter);
                if (MaintenanceOrder.Documents.U_OperEntry == OperEntry && MaintenanceOrder.Documents.U_OperLine == OperLine)
                {
                    // The type is 60 for a goods issue adjustment and 59 for anything else,
                    // compared as text against U_OperType.
                    if ((AdjustmentType == AdjustmentEnums.AdjustmentType.GoodsIssue ? 60 : 59).ToString() == MaintenanceOrder.Documents.U_OperType)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a child goods issue action that shares this action's collections, serial and
        /// batch data, and recordset. It copies dates, memos and series first, then runs the child.
        /// The child's result is returned as the list of created entries.
        /// </summary>
        private List<int> AdjustGoodsIssueDocument(CTRecordset rs, DocumentEntriesUpdater documentEntriesUpdater)
        {
            CreateGoodsIssueAdjustment actionGoodsIssueAdjustment = new CreateGoodsIssueAdjustment();
            AssignAdditionalValuesFromParent(actionGoodsIssueAdjustment);

            actionGoodsIssueAdjustment.Token = this.Token;
            actionGoodsIssueAdjustment.SetFields(documentsCollection, documentsToAdjust, serialNumbers, batchNumbers, uniqueSerialNo, manageType, backflush, documentNumbers, timeBookingAdjustment);
            // A new MasterItem gives the child its own instance with the same values, so changes
            // the child makes to that object do not touch this action's masterItem.
            actionGoodsIssueAdjustment.masterItem = new MasterItem(masterItem.ItemCode, masterItem.OperEntry, masterItem.OperLine, masterItem.AdjustmentType);

            actionGoodsIssueAdjustment.RecordSet = rs;
            actionGoodsIssueAdjustment.documentEntriesUpdater = documentEntriesUpdater;
            actionGoodsIssueAdjustment.bsNumbers = bsNumbers;
            object result;
            actionGoodsIssueAdjustment.DoAction(out result);
            // "as" yields null when the child's result is missing or is not a List<int>, so
            // callers must handle null.
            return result as List<int>;
        }

        /// <summary>
        /// Same flow as AdjustGoodsIssueDocument, but for the maintenance order variant. No
        /// DocumentEntriesUpdater is passed to this child.
        /// </summary>
        private List<int> AdjustGoodsIssueDocumentForMainenenceOrder(CTRecordset rs)
        {
            CreateGoodsIssueAdjustmentForMainenenceOrder actionGoodsIssueAdjustment = new CreateGoodsIssueAdjustmentForMainenenceOrder();
            AssignAdditionalValuesFromParentForMainenenceOrder(actionGoodsIssueAdjustment);

            actionGoodsIssueAdjustment.Token = this.Token;
            actionGoodsIssueAdjustment.SetFields(documentsCollection, documentsToAdjust, serialNumbers, batchNumbers, uniqueSerialNo, manageType, backflush, documentNumbers, timeBookingAdjustment);
            actionGoodsIssueAdjustment.masterItem = new MasterItem(masterItem.ItemCode, masterItem.OperEntry, masterItem.OperLine, masterItem.AdjustmentType);

            actionGoodsIssueAdjustment.RecordSet = rs;
            actionGoodsIssueAdjustment.bsNumbers = bsNumbers;
            object result;
            actionGoodsIssueAdjustment.DoAction(out result);
            return result as List<int>;
        }

        /// <summary>
        /// Separate overloads exist because each child action type is distinct. Each overload
        /// copies the same seven values, so a new shared value must be added to all three.
        /// </summary>
        private void AssignAdditionalValuesFromParent(CreateGoodsIssueAdjustment actionGoodsIssueAdjustment)
        {
            actionGoodsIssueAdjustment.documentsDate = documentsDate;
            actionGoodsIssueAdjustment.TaxDate = TaxDate;
            actionGoodsIssueAdjustment.JrnlMemo = JrnlMemo;
            actionGoodsIssueAdjustment.DocMemo = DocMemo;
            actionGoodsIssueAdjustment.seriesForIssueForProduction = seriesForIssueForProduction;
            actionGoodsIssueAdjustment.seriesForReceiptFromProduction = seriesForReceiptFromProduction;
            actionGoodsIssueAdjustment.seriesForJournalEntries = seriesForJournalEntries;
        }
        private void AssignAdditionalValuesFromParentForMainenenceOrder(CreateGoodsIssueAdjustmentForMainenenceOrder actionGoodsIssueAdjustment)
        {
            actionGoodsIssueAdjustment.documentsDate = documentsDate;
            actionGoodsIssueAdjustment.TaxDate = TaxDate;
            actionGoodsIssueAdjustment.JrnlMemo = JrnlMemo;
            actionGoodsIssueAdjustment.DocMemo = DocMemo;
            actionGoodsIssueAdjustment.seriesForIssueForProduction = seriesForIssueForProduction;
            actionGoodsIssueAdjustment.seriesForReceiptFromProduction = seriesForReceiptFromProduction;
            actionGoodsIssueAdjustment.seriesForJournalEntries = seriesForJournalEntries;
        }

        private void AssignAdditionalValuesFromParent(CreateGoodsReceiptAdjustment actionGoodsReceiptAdjustment)
        {
            actionGoodsReceiptAdjustment.documentsDate = documentsDate;
            actionGoodsReceiptAdjustment.TaxDate = TaxDate;
            actionGoodsReceiptAdjustment.JrnlMemo = JrnlMemo;
            actionGoodsReceiptAdjustment.DocMemo = DocMemo;
            actionGoodsReceiptAdjustment.seriesForIssueForProduction = seriesForIssueForProduction;
            actionGoodsReceiptAdjustment.seriesForReceiptFromProduction = seriesForReceiptFromProduction;
            actionGoodsReceiptAdjustment.seriesForJournalEntries = seriesForJournalEntries;
        }

        /// <summary>
        /// Same flow as the goods issue variant, but also copies NonStockItemAdjustmentReferences
        /// back from the child.
        /// </summary>
        private List<int> AdjustGoodsReceiptDocument(CTRecordset rs, DocumentEntriesUpdater documentEntriesUpdater)
        {
            CreateGoodsReceiptAdjustment actionGoodsReceiptAdjustment = new CreateGoodsReceiptAdjustment();
            AssignAdditionalValuesFromParent(actionGoodsReceiptAdjustment);

            actionGoodsReceiptAdjustment.Token = this.Token;
            actionGoodsReceiptAdjustment.SetFields(documentsCollection, documentsToAdjust, serialNumbers, batchNumbers, uniqueSerialNo, manageType, backflush, documentNumbers, timeBookingAdjustment);
            actionGoodsReceiptAdjustment.masterItem = new MasterItem(masterItem.ItemCode, masterItem.OperEntry, masterItem.OperLine, masterItem.AdjustmentType);

            actionGoodsReceiptAdjustment.RecordSet = rs;
            actionGoodsReceiptAdjustment.documentEntriesUpdater = documentEntriesUpdater;
            actionGoodsReceiptAdjustment.bsNumbers = bsNumbers;
            object result;
            actionGoodsReceiptAdjustment.DoAction(out result);
            // This must run after DoAction, since the child fills these references while it runs.
            this.NonStockItemAdjustmentReferences = actionGoodsReceiptAdjustment.NonStockItemAdjustmentReferences;
            return result as List<int>;
        }

        /// <summary>
        /// For a maintenance order, entry, line and type come from the current Documents line, so
        /// Documents must already be positioned on the right line. For a manufacturing order, they
        /// come from this action's OperEntry and OperLine, with type 60 for goods issue and 59
        /// otherwise. The two sources use different FIFO layer queries, and exceptions pass through
        /// unchanged.
        /// </summary>
        private CTRecordset GetJournalData(SourceForDocumentsRecord sourceForDocumentsRecord)
        {
            try
            {
                bool isMAintenenceOrder = sourceForDocumentsRecord == SourceForDocumentsRecord.MaintenanceOrderObject;
                int DocEntry = sourceForDocumentsRecord == SourceForDocumentsRecord.MaintenanceOrderObject ? MaintenanceOrder.DocEntry : ManufacturingOrder.DocEntry;
                int OperEntry = isMAintenenceOrder ? MaintenanceOrder.Documents.U_OperEntry : this.OperEntry;
                string OperType = isMAintenenceOrder ? MaintenanceOrder.Documents.U_OperType : (AdjustmentType == AdjustmentEnums.AdjustmentType.GoodsIssue ? 60 : 59).ToString();
                int OperLine = isMAintenenceOrder ? MaintenanceOrder.Documents.U_OperLine : this.OperLine;
                return isMAintenenceOrder ? SystemQueries.GetFifoLayersForCorrectionMaintenanceOrder(this.Token, DocEntry, OperType.ToString(), OperEntry, OperLine) : SystemQueries.GetFifoLayersForCorrection(this.Token, DocEntry, OperType.ToString(), OperEntry, OperLine);
            }
            catch (System.Runtime.InteropServices.COMException e) { throw; }
            catch (Exception e) { throw; }
        }
        private List<DocumentsRecord> GetDocumentsCollection(SourceForDocumentsRecord sourceType, CTRecordset DLWBRecordSet)
        {

            List<DocumentsRecord> documentsCollection = new List<DocumentsRecord>();
            DLWBRecordSet.MoveFirst();

            List<DocumentsRecord> linkedDocuemntsCollection = sourceType == SourceForDocumentsRecord.MaintenanceOrderObject ?
                MaintenanceOrderTools.GetLinkedDocumentsCollection(Token, MaintenanceOrder) : DocumentsTools.GetLinkedDocumentsCollection(Token, ManufacturingOrder.DocEntry);

            while (!DLWBRecordSet.EoF)
            {
                int lineId = (int)DLWBRecordSet.Fields.Item("U_LineNum").Value;
                var document = linkedDocuemntsCollection.FirstOrDefault(p => p.LineNum == lineId);

                documentsCollection.Add(GetDocumentsRecord(sourceType, DLWBRecordSet, document));
                DLWBRecordSet.MoveNext();
            }

            return documentsCollection;
        }
    }
}
