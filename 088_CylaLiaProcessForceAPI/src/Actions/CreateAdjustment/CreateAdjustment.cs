/*
 * Adjusts the inventory documents already posted for one operation line of a manufacturing order,
 * or of a maintenance order when the manufacturing order has no saved entry. DoAction reads the
 * order's journal data into a recordset and builds document records from it. If the adjustment is
 * valid, it narrows them to the chosen operation and loads batch or serial numbers and backflush
 * flags. It then runs the goods issue or goods receipt adjustment inside a transaction, updating
 * document references and the order. The protected fields carry this state between the helper
 * methods, and CleanUp runs after every attempt. CancelGRPO cancels a Goods Receipt PO by its
 * entry and records the reference to the cancellation document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SAPbobsCOM;
using CylaLia.Core.Connection;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Helpers;
using ManufacturingOrder = CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures;
using CylaLia.Core.Connection.Transaction;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Exceptions;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Database;
using CylaLia.Core;
using CylaLia.Core.DI;
using static CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.AdjustmentEnums;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using MOR = CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.MaintenanceOrder;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{
    [Log("detailed")]
    internal partial class CreateAdjustment : PFAction, ICreateAdjustment
    {
        /// <summary>
        /// Recreated empty at the start of every DoAction call, so nothing carries over from an
        /// earlier run.
        /// </summary>
        internal BatchSerialNumbers bsNumbers { get; set; }
        public IManufacturingOrder ManufacturingOrder { get; set; }
        public IMaintenanceOrder MaintenanceOrder { get; set; }
        public string ItemCode { get; set; }
        /// <summary>
        /// OperEntry selects which document records are adjusted, and together with OperLine and
        /// AdjustmentType it selects the batch and serial numbers read for the item.
        /// </summary>
        public int OperEntry { get; set; }
        public int OperLine { get; set; }
        public AdjustmentType AdjustmentType { get; set; }
        /// <summary>
        /// Query to get Operation Completion and Operation Issue data
        /// </summary>
        public CTRecordset RecordSet { get; set; }
        public DocumentEntriesUpdater documentEntriesUpdater { get; set; }
        public DateTime documentsDate { get; set; }
        public DateTime TaxDate { get; set; }
        public string DocMemo { get; set; }
        public string JrnlMemo { get; set; }
        public int seriesForIssueForProduction { get; set; }
        public int seriesForReceiptFromProduction { get; set; }
        public int seriesForJournalEntries { get; set; }





        /// <summary>
        /// Every document record built from the order's journal data; documentsToAdjust is the
        /// subset tied to OperEntry.
        /// </summary>
        protected List<DocumentsRecord> documentsCollection;
        protected List<DocumentsRecord> documentsToAdjust;
        protected List<SerialNumber> serialNumbers;
        protected List<BatchNumber> batchNumbers;
        protected BoUniqueSerialNumber uniqueSerialNo;
        protected ManageType manageType;
        protected bool backflush;
        /// <summary>
        /// Created empty by DoAction when still null, so entries passed in through SetFields are
        /// kept and added to.
        /// </summary>
        protected Dictionary<int, Dictionary<int, string>> documentNumbers;
        protected Dictionary<int, int> timeBookingAdjustment;
        /// <summary>
        /// True when a caller's transaction was already open; DoAction then neither starts nor
        /// commits one.
        /// </summary>
        protected bool wasInTransaction;
        protected MasterItem masterItem;
        protected Tuple<int, int> NonStockItemAdjustmentReferences;

        public CreateAdjustment()
        {
        }


        /// <summary>
        /// Presets the shared state in one call. DoAction still overwrites documentsCollection,
        /// documentsToAdjust and backflush whenever the adjustment is valid, and overwrites the
        /// batch or serial lists only for items managed that way.
        /// </summary>
        protected void SetFields(
              List<DocumentsRecord> documentsCollection
            , List<DocumentsRecord> documentsToAdjust
            , List<SerialNumber> serialNumbers
            , List<BatchNumber> batchNumbers
            , BoUniqueSerialNumber uniqueSerialNo
            , ManageType manageType
            , bool backflush
            , Dictionary<int, Dictionary<int,string>> documentNumbers
            , Dictionary<int, int> timeBookingAdjustment
            )
        {
            this.documentsCollection = documentsCollection;
            this.documentsToAdjust = documentsToAdjust;
            this.serialNumbers = serialNumbers;
            this.batchNumbers = batchNumbers;
            this.uniqueSerialNo = uniqueSerialNo;
            this.manageType = manageType;
            this.backflush = backflush;
            this.documentNumbers = documentNumbers;
            this.timeBookingAdjustment = timeBookingAdjustment;
        }

       


        [Log("extreeme")]
        public override bool DoAction(out object documentNumer)
        {
            bool result;
            // The out value starts as an empty List<int>, so a caller gets an empty list when
            // validation fails or the adjustment type has no case below.
            documentNumer = new List<int>();
            result = true;            
            bsNumbers = new BatchSerialNumbers();
            // Both branches below need a non-null ManufacturingOrder, so this check runs even when
            // the maintenance order is the one being adjusted.
            if (ManufacturingOrder == null || string.IsNullOrEmpty(ItemCode))
            {
                result = false;
                throw new Exception("No adjustment details assigned");
            }
            SetMaintenenceOrderCurrentLineIfNotSet();
            // Describes the adjusted item by its code, operation entry, operation line and
            // adjustment type.
            masterItem = new MasterItem(ItemCode, OperEntry, OperLine, AdjustmentType);
            // A positive DocEntry means the manufacturing order is saved. The cast on the next
            // line needs the concrete ManufacturingOrder class, or it throws InvalidCastException.
            if (this.ManufacturingOrder.DocEntry > 0)
            {
                ((ManufacturingOrder)this.ManufacturingOrder).inventoryTransaction = true;
                if (documentNumbers == null)
                {
                    documentNumbers = new Dictionary<int, Dictionary<int, string>>();
                }
                if (timeBookingAdjustment == null)
                {
                    timeBookingAdjustment = new Dictionary<int, int>();
                }
                // The recordset is created before the try so the finally block can always release
                // it.
                CTRecordset rs = GetJournalData(SourceForDocumentsRecord.ManufacturingOrderObject);
                try
                {
                    documentsCollection = GetDocumentsCollection(SourceForDocumentsRecord.ManufacturingOrderObject, rs);
                    if (IsValidForAdjustment(rs))
                    {
                        // Keeps records of the operation itself and records based on it. A record
                        // matching both conditions appears only once, because Union drops
                        // duplicates and both queries read the same list.
                        documentsToAdjust = documentsCollection.Where(e => e.OperationEntry == OperEntry).Union(documentsCollection.Where(e => e.BaseOperationEntry == OperEntry)).ToList();
                        #region Serial/ Batch
                        ManageType manageType = GetManageType(ItemCode);
                        if (manageType == ManageType.ByBatch)
                        {
                            batchNumbers = GetBatchNumbers(OperEntry, OperLine, AdjustmentType);
                        }
                        if (manageType == ManageType.BySerial)
                        {
                            uniqueSerialNo = GetUniqueSerialNumType();
                            serialNumbers = GetSerialNumbers(OperEntry, OperLine, AdjustmentType);
                        }
                        #endregion
                        // Both backflush flags are read before the transaction starts. For a goods
                        // receipt, both must be true before the issue side is adjusted too.
                        backflush = HasBackflush(OperEntry, AdjustmentType);
                        bool hasBackflushType60 = HasBackflushType60(OperEntry, AdjustmentType);
                        // Opens a transaction only when none is active, so this action can join a
                        // caller's transaction instead of committing it early.
                        if (ConnectionHolder.InTransaction(Token))
                        {
                            wasInTransaction = true;
                        }
                        else
                        {
                            ConnectionHolder.StartTransaction(Token);
                            wasInTransaction = false;
                        }
                        DocumentEntriesUpdater docUpd = new DocumentEntriesUpdater();
                        #region AdjustmentToDocuments
                        switch (AdjustmentType)
                        {
                            case AdjustmentType.GoodsIssue:
                                // For GoodsReceipt the out value holds only the receipt's result;
                                // the backflush issue adjustment's return value is discarded.
                                documentNumer = AdjustGoodsIssueDocument(rs, docUpd);
                                break;
                            case AdjustmentType.GoodsReceipt:
                                documentNumer = AdjustGoodsReceiptDocument(rs, docUpd);
                                if (backflush && hasBackflushType60)
                                {
                                    AdjustGoodsIssueDocument(rs, docUpd);
                                }
                                break;                                                                                       
                            // Any other adjustment type posts no document, but references and the
                            // order are still updated below.
                            default:
                                break;
                        }
                        #endregion
                        // References gathered by both adjustment calls are written in one step,
                        // before the order itself is updated.
                        docUpd.UpdateDocumentReferences(Token);
                        UpdateManufacturingOrder(AdjustmentType, rs, hasBackflushType60);
                        // With a caller's transaction, GRPO cancellation is handed to a
                        // TransactionClosedInvoker for that transaction and is not run here. If
                        // the transaction this method opened is no longer active, neither a commit
                        // nor a cancellation happens here.
                        if (wasInTransaction || !ConnectionHolder.InTransaction(Token))
                        {
                            if (wasInTransaction)
                            {
                                var otrans = new TransactionClosedInvoker(Token, () => { CancelDocumentsGRPO(AdjustmentType, rs); }, null);
                            }
                        }
                        else
                        {
                            // The cancellation runs only after the commit, outside this method's
                            // transaction.
                            ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                            CancelDocumentsGRPO(AdjustmentType, rs);
                        }

                        // Only a UIDI connection has open forms to refresh and a status bar for
                        // the success message.
                        if (ConnectionHolder.ConType == ConnectionType.UIDI)
                        {
                            UpdateMORForms(rs);
                            DisplaySuccessMessage();
                        }
                    }
                    else
                    {
                        // A failed validation returns false without opening a transaction or
                        // posting anything.
                        result = false;
                    }
                    return result;
                }
                catch (Exception ex)
                {

                    // Rolls back whatever transaction is active, including one the caller opened,
                    // then rethrows with the same message and the original exception as the inner
                    // exception.
                    if (ConnectionHolder.InTransaction(Token))
                    {
                        ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                    }
                    throw new Exception(ex.Message,ex);
                }
                finally
                {
                    // Runs on return and on throw alike, releasing the recordset and resetting
                    // shared state.
                    rs.CleanMemory();
                    CleanUp();
                }

            }
            else if (this.MaintenanceOrder.DocEntry > 0)
            {
                ((MOR)this.MaintenanceOrder).inventoryTransaction = true;
                // Maintenance order path: it mirrors the manufacturing path but supports only
                // GoodsIssue, uses no DocumentEntriesUpdater and cancels no GRPOs.
                if (documentNumbers == null)
                {
                    documentNumbers = new Dictionary<int, Dictionary<int, string>>();
                }
                if (timeBookingAdjustment == null)
                {
                    timeBookingAdjustment = new Dictionary<int, int>();
                }
                CTRecordset rs = GetJournalData(SourceForDocumentsRecord.MaintenanceOrderObject);
                try
                {
                    documentsCollection = GetDocumentsCollection(SourceForDocumentsRecord.MaintenanceOrderObject, rs);
                    if (IsValidForAdjustment(rs))
                    {
                        documentsToAdjust = documentsCollection.Where(e => e.OperationEntry == OperEntry).Union(documentsCollection.Where(e => e.BaseOperationEntry == OperEntry)).ToList();
                        #region Serial/ Batch
                        ManageType manageType = GetManageType(ItemCode);
                        if (manageType == ManageType.ByBatch)
                        {
                            batchNumbers = GetBatchNumbers(OperEntry, OperLine, AdjustmentType);
                        }
                        if (manageType == ManageType.BySerial)
                        {
                            uniqueSerialNo = GetUniqueSerialNumType();
                            serialNumbers = GetSerialNumbers(OperEntry, OperLine, AdjustmentType);
                        }
                        #endregion
                        backflush = HasBackflush(OperEntry, AdjustmentType);
                        bool hasBackflushType60 = HasBackflushType60(OperEntry, AdjustmentType);
                        if (ConnectionHolder.InTransaction(Token))
                        {
                            wasInTransaction = true;
                        }
                        else
                        {
                            ConnectionHolder.StartTransaction(Token);
                            wasInTransaction = false;
                        }                        
                        #region AdjustmentToDocuments

                        switch (AdjustmentType)
                        {
                            case AdjustmentType.GoodsIssue:
                                // Only this type posts a document; for every other type the out
                                // value stays an empty list.
                                documentNumer = AdjustGoodsIssueDocumentForMainenenceOrder(rs);
                                break;                       
                            default:
                                break;
                        }

                        #endregion                        
                        UpdateMainenenceOrder(AdjustmentType, rs, hasBackflushType60);
                        // Commits only a transaction this method opened and that is still active;
                        // a caller's transaction is left for the caller.
                        if ( (!wasInTransaction && ConnectionHolder.InTransaction(Token)))
                        {
                            ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                        }

                        if (ConnectionHolder.ConType == ConnectionType.UIDI)
                        {
                            UpdateMORForms(rs);
                            DisplaySuccessMessage();
                        }
                    }
                    else
                    {
                        result = false;
                    }
                    return result;
                }
                catch (Exception ex)
                {

                    if (ConnectionHolder.InTransaction(Token))
                    {
                        ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                    }
                    throw new Exception(ex.Message,ex);
                }
                finally
                {
                    rs.CleanMemory();
                    CleanUp();
                }

            }
            // Reached only when neither order has a positive DocEntry: nothing is posted and the
            // result stays true.
            return result;
        }

        #region GRPO Backflush
        /// <summary>
        /// Cancels one Goods Receipt PO (purchase delivery note). Any value at or below zero is
        /// treated as no document, and the method returns without calling the API.
        /// </summary>
        private void CancelGRPO(int docEntry)
        {
            if (docEntry <= 0)
            {
                return;
            }
            try
            {
                SAPbobsCOM.Documents doc = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oPurchaseDeliveryNotes);
                // The cancellation document is created from the document loaded by this key.
                doc.GetByKey(docEntry);
                SAPbobsCOM.Documents cancelDoc = doc.CreateCancellationDocument();
                if (cancelDoc != null)
                    cancelDoc.DocDate = ConnectionHolder.GetCompanyDate(Token);
                // Add returns zero on success. A null cancellation document is reported the same
                // way, through the company's last error.
                if (cancelDoc == null || cancelDoc.Add() != 0)
                {
                    string errMsg;
                    int errCode;
                    ConnectionHolder.GetCompany(Token).GetLastError(out errCode, out errMsg);
                    // An empty Token means a client connection, which shows the error on the
                    // status bar instead of throwing. The exception thrown for other connections
                    // is passed on to the caller by the catch below.
                    if (string.IsNullOrEmpty(Token))
                    { // only if client
                        ConnectionHolder.Application.StatusBar.SetText($"{Translation.GetTranslatedMessage("CT_CantCancelGoodsReceiptPO", docEntry)}: {errCode}; {errMsg}", SAPbouiCOM.BoMessageTime.bmt_Medium, SAPbouiCOM.BoStatusBarMessageType.smt_Error);
                    }
                    else
                        throw new Exception($"{Translation.GetTranslatedMessage("CT_CantCancelGoodsReceiptPO", docEntry)}: {errCode}; {errMsg}");
                }
                else
                {
                    // GetNewObjectKey returns the entry of the cancellation document just added;
                    // that entry, not docEntry, is passed on to update references.
                    int newDocEntyr = int.Parse(ConnectionHolder.GetCompany(Token).GetNewObjectKey());
                    UpdateCanceledDocumentReferences(newDocEntyr);
                    if (string.IsNullOrEmpty(Token))
                    { // only if client
                        ConnectionHolder.Application.StatusBar.SetText($"{ Translation.GetTranslatedMessage("CT_GoodsReceiptPOCanceled", docEntry)}", SAPbouiCOM.BoMessageTime.bmt_Medium, SAPbouiCOM.BoStatusBarMessageType.smt_Success);
                    }

                }
            }
            catch { throw; }
        }
        #endregion


    }

}
