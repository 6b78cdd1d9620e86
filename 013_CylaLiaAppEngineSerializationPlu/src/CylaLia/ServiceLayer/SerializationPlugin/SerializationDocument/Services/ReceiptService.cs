/*
 * Receives a serialization document into stock. It builds and adds one business document from the
 * document's accepted outbound serial rows, grouped into item lines with batch and bin
 * allocations, then creates a serial master data record for each serial and the storage unit tree,
 * closes the serialization document and writes transaction logs. Execute runs these steps inside
 * one company transaction in a fixed order: the business document comes first, because receiving
 * each serial reads its new key and the DocumentLines map of its item lines. ReceiptSerialNumber
 * and SaveStorageUnit only queue log entries in SerializationLogs, and
 * PostSerializationTransactionsLogs writes them last. Batch details are restored and QC test
 * documents generated only after the commit.
 */
using CylaLia.AppEngine.SerializationPlugin.Models;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTransactions;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Tools;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Generators;
using CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
using CylaLia.Serialization.Objects.SerializationMasterData;
using CylaLia.Serialization.Objects.SerializationTransactions;
using CylaLia.WMS.API.BusinessObjects.StorageUnit;
using CylaLia.Core2.Connection;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using SerializationTransactions = CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTransactions.SerializationTransactions;

namespace CylaLia.ServiceLayer.SerializationPlugin.SerializationDocument.Services
{
/// <summary>
/// Holds the parameters of one receipt. DocumentLines and SerializationLogs are created empty in
/// the constructor and are never cleared, so they carry whatever an earlier Execute on the same
/// instance put into them.
/// </summary>
public class ReceiptService
    {
        /// <summary>
        /// Shared by all instances; used to record the error text when adding the business document
        /// fails.
        /// </summary>
        static NLog.Logger _log = NLog.LogManager.GetLogger("AppEngine");
        private IProcessForceCompany PFCompany;
        private string token { get; set; }
        private int docEntry { get; set; }
        private int baseDocumentType { get; set; }
        private string cardCode { get; set; }
        private string whsCode { get; set; }
        private string binCode { get; set; }
        /// <summary>
        /// Set by CreateDocumentGoodsReceiptPO only when the warehouse is bin enabled; otherwise it
        /// stays 0. It is the default bin for batches, serials and storage units that have no
        /// manual bin match.
        /// </summary>
        private int binAbsEntry { get; set; }
        private int series { get; set; }
        private string remarks { get; set; }
        private int user { get; set; }
        /// <summary>
        /// A value of 1 makes ValidateData return at once; base order linking and validation in
        /// CreateDocumentGoodsReceiptPO run only when the value is 0.
        /// </summary>
        private int ignoreError { get; set; }
        /// <summary>
        /// Overwritten in Execute with the key of the newly added document; ReceiptSerialNumber
        /// parses it as an int for each log entry.
        /// </summary>
        private string docEntryGRPO { get; set; }
        /// <summary>
        /// Log entries queued by ReceiptSerialNumber and SaveStorageUnit and written to the
        /// CT_SR_Transactions object by PostSerializationTransactionsLogs.
        /// </summary>
        private List<SerializationTransactions> SerializationLogs { get; set; }
        /// <summary>
        /// Maps an item code and resolved base entry to the index of that item's line in the new
        /// document. CreateDocumentGoodsReceiptPO fills it, and ReceiptSerialNumber reads it to set
        /// the line number of each serial's log entry.
        /// </summary>
        private Dictionary<DocumentLinesKey, int> DocumentLines { get; set; }
        /// <summary>
        /// Optional per batch bin overrides, matched against a batch number through InternalBatch.
        /// When it is null, every batch and serial uses the default bin from binCode.
        /// </summary>
        private List<SerializationReceiptBinData> manualBinLocations { get; set; }

        public ReceiptService(string token,
            IProcessForceCompany PFCompany,
            int docEntry,
            int baseDocumentType,
            string cardCode,
            string whsCode,
            int series,
            string binCode,
            string remarks,
            int user,
            int ignoreError,
            List<SerializationReceiptBinData> manualBinLocations,
            string docEntryGRPO = "")
        {
            this.token = token;
            this.PFCompany = PFCompany;
            this.docEntry = docEntry;
            // A type of 0 or below falls back to 20; for example 0 or -1 becomes 20. The value
            // picks the business object to create, is passed to batch restore and QC generation,
            // and is written into each serial's log entry.
            this.baseDocumentType = baseDocumentType > 0 ? baseDocumentType : 20;
            this.cardCode = cardCode;
            this.whsCode = whsCode;
            this.binCode = binCode;
            this.series = series;
            this.remarks = remarks;
            this.user = user;
            this.ignoreError = ignoreError;
            this.manualBinLocations = manualBinLocations;
            this.docEntryGRPO = docEntryGRPO;
            SerializationLogs = new List<SerializationTransactions>();
            DocumentLines = new Dictionary<DocumentLinesKey, int>();
        }

        public void Execute()
        {
            // The status check runs before the transaction starts, so a document with status C or
            // CL fails without opening one. CloseSerializationDocument sets CL at the end of a
            // successful run, which makes a second receipt of the same document fail here.
            if(GetDocumentStatus(docEntry).Equals("C", StringComparison.CurrentCultureIgnoreCase)
                || GetDocumentStatus(docEntry).Equals("CL", StringComparison.CurrentCultureIgnoreCase))
            {
                throw new Exception("Document is close");
            }
            try
            {
                // The order of the steps matters: the document must be added first because
                // ReceiptSerialNumber parses docEntryGRPO and reads DocumentLines, and the logs
                // are posted last because the two steps before it queue them.
                PFCompany.StartTransaction();
                docEntryGRPO = CreateDocumentGoodsReceiptPO();
                ReceiptSerialNumber();
                CreateStoraUnit();
                CloseSerializationDocument(docEntry);
                PostSerializationTransactionsLogs();
                PFCompany.EndTransaction(StopTransactionType.Commit);

                // Runs after the commit, so a failure here or in QC generation no longer undoes
                // the receipt; the catch below finds no open transaction and only rethrows.
                AdditionalBatchDetailsGenerator.RestoreBatchDetails(token, int.Parse(docEntryGRPO), baseDocumentType);

                PFCompany.GenerateQCTestDocuments(baseDocumentType.ToString(), int.Parse(docEntryGRPO));
            }
            catch (Exception)
            {
                // Rolls back only if the transaction is still open, which is the case for any
                // failure between StartTransaction and the commit.
                if (PFCompany.InTransaction)
                {
                    PFCompany.EndTransaction(StopTransactionType.Rollback);
                }
                throw;
            }
        }

        /// <summary>
        /// Checks that the receipt's warehouse matches the open order line for the item, and that
        /// the receipt's card code matches the order. A finder that returns no row yields an empty
        /// string, which never equals a non-empty code, so a missing order line also fails here.
        /// </summary>
        private void ValidateData(int baseDocEntry, string itemCode)
        {
            if(ignoreError == 1)
            {
                return;
            }
            string findWhsCode = FindWhsCode(baseDocEntry, itemCode);
            if (!whsCode.Equals(findWhsCode, StringComparison.InvariantCultureIgnoreCase))
            {
                throw new Exception(String.Format("Wrong WhsCode", new object[] { }));
            }


            string findCardCode = FindCardCode(baseDocEntry);
            if (!cardCode.Equals(findCardCode, StringComparison.InvariantCultureIgnoreCase))
            {
                throw new Exception(String.Format("Wrong CardCode", new object[] { }));
            }
        }

        /// <summary>
        /// Builds the business document of type baseDocumentType with one line per grouped item and
        /// base entry. Under each line it adds one batch row per batch and, in bin enabled
        /// warehouses, one bin allocation per batch row. It records each line's index in
        /// DocumentLines and returns the new object key as a string.
        /// </summary>
        private string CreateDocumentGoodsReceiptPO()
        {
            var listDocumentLineToReceipt = GetDocumentLineToReceipt();
            var company = CylaLia.Core2.Connection.ConnectionHolder.GetCompany(token);
            Documents doc = (Documents)company.GetBusinessObject((BoObjectTypes)baseDocumentType);
            Document_Lines lines = doc.Lines;

            // For type 59 no card code is set, and the base order linking further down is skipped
            // as well.
            if(baseDocumentType != 59)
            {
                doc.CardCode = cardCode;
            }
            
            doc.Series = series;
            doc.Comments = remarks;

            // The bin code is resolved only for bin enabled warehouses. Outside them binAbsEntry
            // stays 0 and no bin allocations are written.
            bool isBinEnable = ItemUtils.CkeckBinEbabledWarehouse(token, whsCode);
            if (isBinEnable)
            {
                binAbsEntry = GetBinAbs(binCode);
                // A missing default bin is accepted only when manual bin locations were supplied.
                // In that case batches without a manual match are allocated to bin entry 0.
                if (binAbsEntry <= 0 && manualBinLocations == null)
                {
                    throw new Exception(String.Format("Wrong bin Code", new object[] { }));
                }
            }

            foreach (var documentLine in listDocumentLineToReceipt)
            {
                // The line collection starts with one empty line, so Add is called only once the
                // current line already has an item code. Together with the Add at the end of each
                // pass, every pass fills a fresh line.
                if (!String.IsNullOrEmpty(lines.ItemCode))
                {
                    lines.Add();
                }
                lines.ItemCode = documentLine["ItemCode"];
                lines.InventoryQuantity = documentLine["Quantity"];
                lines.WarehouseCode = whsCode;
                lines.UserFields.Fields.Item("U_Revision").Value = documentLine["U_Revision"];
                lines.UserFields.Fields.Item("U_RevisionName").Value = documentLine["U_RevisionName"];
                // FindBaseDocEntry returns the order entry only if that purchase order is still
                // open, and 0 otherwise. The resolved value, not the raw one, becomes part of the
                // key.
                var baseDocEntry = FindBaseDocEntry(documentLine["BaseDocEntry"]);
                var documentLinesKey = new DocumentLinesKey(lines.ItemCode, baseDocEntry);
                // Count - 1 is the index of the line being filled: the first pass records 0, and
                // the second pass records 1 because the trailing Add has made Count 2.
                // Dictionary.Add throws if two grouped lines resolve to the same item and base
                // entry, for example two revisions of one item from the same order.
                DocumentLines.Add(documentLinesKey, lines.Count - 1);

                // Linking to an order line needs an open order, an order line found for the item,
                // and a type other than 59. A missing order line is an error only when this branch
                // runs.
                if (ignoreError == 0 && baseDocEntry > 0 && baseDocumentType != 59)
                {
                    // Returns the line number of the first matching open line of the order for
                    // this item, or -1 when there is none.
                    var baseLineNum = FindBaseLineNum(baseDocEntry, lines.ItemCode);
                    if (baseLineNum > -1)
                    {
                        ValidateData(baseDocEntry, lines.ItemCode);
                        lines.BaseType = (int)BoObjectTypes.oPurchaseOrders;
                        lines.BaseEntry = baseDocEntry;
                        lines.BaseLine = baseLineNum;
                    }
                    else
                    {
                        throw new Exception(String.Format("Wrong ItemCode", new object[] { }));
                    }
                }

                var binAllocations = lines.BinAllocations;
                var batchNumbers = lines.BatchNumbers;
                // Uses the raw base entry from the serial rows, not the resolved one, so batches
                // are still found for lines whose order is no longer open.
                var listBatchForLine = GetListBatchForLine(documentLine["ItemCode"], documentLine["BaseDocEntry"]);
                
                foreach (var batch in listBatchForLine)
                {
                    // Same first-row pattern as the document lines: the batch collection starts
                    // with an empty row, and the Add at the end of each pass leaves a fresh one.
                    if (!String.IsNullOrEmpty(batchNumbers.BatchNumber))
                    {
                        batchNumbers.Add();
                    }
                    batchNumbers.BatchNumber = batch["DistNumber"];
                    batchNumbers.Quantity = batch["Quantity"];
                    batchNumbers.ExpiryDate = batch["ExpDate"];
                    batchNumbers.UserFields.Fields.Item("U_Revision").Value = batch["U_Revision"];
                    batchNumbers.UserFields.Fields.Item("U_RevisionDesc").Value = batch["U_RevisionDesc"];
                    batchNumbers.UserFields.Fields.Item("U_SupNumber").Value = batch["U_SupNumber"];
                    // Converts the batch status code with GetWMSBatchStatus; for example a stored
                    // "1" is written as "2".
                    batchNumbers.UserFields.Fields.Item("U_WMSStatus").Value = GetWMSBatchStatus(batch["U_Status"]);
                    // The index of the batch row just filled, written into the bin allocation so
                    // that the allocation refers to this batch. The second batch of a line gives
                    // 1.
                    int baseLine = batchNumbers.Count - 1;

                    if (isBinEnable)
                    {
                        // The bin allocations use the same first-row pattern as the batch rows,
                        // with a nonzero BinAbsEntry marking a row as already filled.
                        if (binAllocations.BinAbsEntry != 0)
                        {
                            binAllocations.Add();
                        }
                        int batchBinAbsEntry = binAbsEntry;
                        if (this.manualBinLocations != null)
                        {
                            // The first manual entry whose InternalBatch equals the batch number,
                            // ignoring case, wins; later entries for the same batch are not read.
                            var manual = this.manualBinLocations.Where(x => x.InternalBatch.Equals(batch["DistNumber"], StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                            if (manual != null)
                            {
                                // A manual match sets the bin for this batch only. Batches without
                                // a match keep the default bin.
                                batchBinAbsEntry = manual.BinAbsEntry;
                            }
                        }
                        binAllocations.BinAbsEntry = batchBinAbsEntry;
                        // The allocated quantity is the batch quantity, so each batch goes
                        // entirely to one bin.
                        binAllocations.Quantity = batch["Quantity"];
                        binAllocations.SerialAndBatchNumbersBaseLine = baseLine;
                        binAllocations.Add();
                    }
                    batchNumbers.Add();
                }
                lines.Add();
            }

            // Every failure of Add, including the nonzero result thrown just below, ends in the
            // catch, which reads the company's last error description again, logs it, and throws a
            // new exception carrying only that text.
            try
            {
                if (doc.Add() != 0)
                {
                    string errorDescription = company.GetLastErrorDescription();
                    _log.Error(errorDescription);
                    throw new Exception(errorDescription, innerException: null);
                }
            }
            catch (Exception ex)
            {
                var errorDescription = CylaLia.Core2.Connection.ConnectionHolder.GetCompany(token).GetLastErrorDescription();
                _log.Error(ex, errorDescription);
                throw new Exception(errorDescription, innerException: null);
            }

            // The key of the object just added, read from the same company connection through the
            // token; Execute parses it as an int.
            return CylaLia.Core2.Connection.ConnectionHolder.GetCompany(token).GetNewObjectKey();
        }

        /// <summary>
        /// Maps stored batch status codes to the status written on the document's batch rows: "0"
        /// gives "1", "1" gives "2", "2" gives "3", and any other value, including null, gives an
        /// empty string.
        /// </summary>
        private string GetWMSBatchStatus(string aeBatchStatus)
        {
            string output = string.Empty;
            switch (aeBatchStatus)
            {
                case "0":
                    output = "1";
                    break;
                case "1":
                    output = "2";
                    break;
                case "2":
                    output = "3";
                    break;
                default:
                    break;
            }
            return output;
        }

        private int FindBaseDocEntry(int baseDocEntry)
        {
            // Looks up the purchase order by entry and an open status "O"; the caller treats the
            // result as 0 when no open order matches.
            return QueryManager.ExecuteSimpleQuery<int>(token, "OPOR", "DocEntry", new string[] { "DocEntry", "DocStatus" }, new object[] { baseDocEntry, "O" });
        }

        private int FindBaseLineNum(int baseDocEntry, string itemCode)
        {
            // When several open lines of the order hold the same item, the recordset is read only
            // at its first row.
            var query = $@"
SELECT COALESCE(""LineNum"", -1) AS ""LineNum""
FROM ""POR1""
WHERE ""DocEntry"" = {Parameters.ParseParameter(baseDocEntry)}
    AND ""LineStatus"" = {Parameters.ParseParameter("O")}
    AND ""ItemCode"" = {Parameters.ParseParameter(itemCode)}
";
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            using (CTRecordset ctRecordset = queryManager.Execute(token))
            {
                // No open line for the item gives -1, which CreateDocumentGoodsReceiptPO turns
                // into an error.
                if (ctRecordset.EoF)
                    return -1;

                return ctRecordset.Fields.Item("LineNum").Value;
            }
        }

        private string FindWhsCode(int baseDocEntry, string itemCode)
        {
            // Reads the warehouse of the first open line of the order for the item; ValidateData
            // compares it with the receipt's warehouse.
            var query = $@"
SELECT ""WhsCode""
FROM ""POR1""
WHERE ""DocEntry"" = {Parameters.ParseParameter(baseDocEntry)}
    AND ""LineStatus"" = {Parameters.ParseParameter("O")}
    AND ""ItemCode"" = {Parameters.ParseParameter(itemCode)}
";
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            using (CTRecordset ctRecordset = queryManager.Execute(token))
            {
                if (ctRecordset.EoF)
                    return string.Empty;

                return ctRecordset.Fields.Item("WhsCode").Value;
            }
        }

        private string FindCardCode(int baseDocEntry)
        {
            // Unlike the line queries, this one does not filter on status, so it reads the card
            // code of any order with this entry.
            var query = $@"
SELECT ""CardCode""
FROM ""OPOR""
WHERE ""DocEntry"" = {Parameters.ParseParameter(baseDocEntry)}
";
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            using (CTRecordset ctRecordset = queryManager.Execute(token))
            {
                if (ctRecordset.EoF)
                    return string.Empty;

                return ctRecordset.Fields.Item("CardCode").Value;
            }
        }

        /// <summary>
        /// Returns one entry per item, base entry and revision found among the accepted outbound
        /// serial rows of this document. Quantity is the number of serial rows in the group: three
        /// accepted rows for one item, one order and one revision become a single entry with
        /// quantity 3.
        /// </summary>
        private List<Dictionary<string, dynamic>> GetDocumentLineToReceipt()
        {
            List<Dictionary<string, dynamic>> listItem = new List<Dictionary<string, dynamic>>();
            // The left join only adds the revision's description; items with no matching revision
            // row still appear, with an empty or null name.
            var query = $@"
SELECT 
	DISTINCT
	T0.""U_ItemCode"",
	T0.""U_BaseDocEntry"",
	T0.""U_Revision"",
	T1.""U_Description"" as ""U_RevisionName"",
	COUNT(T0.""U_ItemCode"") AS ""Quantity""
FROM ""@CT_SR_OSDS"" T0
LEFT JOIN ""@CT_PF_IDT1"" T1 ON T1.""U_ParentItemCode"" = T0.""U_ItemCode"" AND T1.""U_Code"" = T0.""U_Revision"" 
WHERE
	T0.""U_BaseEntry"" = {Parameters.ParseParameter(docEntry)}
	AND T0.""U_Direction"" = {Parameters.ParseParameter("Out")}
	AND T0.""U_Accepted"" = {Parameters.ParseParameter("Y")}
GROUP BY
	T0.""U_ItemCode"", T0.""U_BaseDocEntry"", T0.""U_Revision"", T1.""U_Description""
";
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            using (CTRecordset ctRecordset = queryManager.Execute(token))
            {
                while (!ctRecordset.EoF)
                {
                    Dictionary<string, dynamic> item = new Dictionary<string, dynamic>();
                    item.Add("ItemCode", ctRecordset.Fields.Item("U_ItemCode").Value);
                    item.Add("BaseDocEntry", ctRecordset.Fields.Item("U_BaseDocEntry").Value);
                    item.Add("Quantity", ctRecordset.Fields.Item("Quantity").Value);
                    item.Add("U_Revision", ctRecordset.Fields.Item("U_Revision").Value);
                    item.Add("U_RevisionName", ctRecordset.Fields.Item("U_RevisionName").Value);
                    listItem.Add(item);
                    ctRecordset.MoveNext();
                }
            }

            return listItem;
        }

        /// <summary>
        /// Returns one entry per batch of the item within this document and base entry. Quantity
        /// counts the accepted outbound serial rows in that batch: five serials in one batch give
        /// quantity 5, which becomes both the batch row quantity and its bin allocation quantity.
        /// </summary>
        private List<Dictionary<string, dynamic>> GetListBatchForLine(string itemCode, int baseDocEntry)
        {
            List<Dictionary<string, dynamic>> listItem = new List<Dictionary<string, dynamic>>();
            // Serial rows are joined on item, batch number and document, so batches without
            // accepted outbound serials drop out. The batch attributes come from the batch table
            // rows.
            var query = $@"
SELECT
	DISTINCT
	T0.""U_ItemCode"",
	T0.""U_DistNumber"",
    COUNT(T1.""Code"") ""Quantity"",
	T0.""U_Revision"",
	T0.""U_RevisionDesc"",
    T0.""U_ExpiryDate"",
    T0.""U_SupNumber"",
    T0.""U_Status""    
FROM ""@CT_SR_OSDB"" T0
    INNER JOIN ""@CT_SR_OSDS"" T1 ON T1.""U_ItemCode"" = T0.""U_ItemCode""
                                    AND T1.""U_DistNumber"" = T0.""U_DistNumber""
                                    AND T1.""U_BaseEntry""  = T0.""U_BaseEntry"" 
                                    AND T1.""U_Accepted"" = {Parameters.ParseParameter("Y")}
                                    AND T1.""U_Direction"" = {Parameters.ParseParameter("Out")}
WHERE 
	T0.""U_BaseEntry"" = {Parameters.ParseParameter(docEntry)}
    AND T1.""U_BaseDocEntry"" = {Parameters.ParseParameter(baseDocEntry)}
	AND T0.""U_ItemCode"" = {Parameters.ParseParameter(itemCode)}
GROUP BY T0.""U_ItemCode"", T0.""U_DistNumber"", T0.""U_Revision"", T0.""U_RevisionDesc"", T0.""U_ExpiryDate"", T0.""U_SupNumber"",  T0.""U_Status""
";
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            using (CTRecordset ctRecordset = queryManager.Execute(token))
            {
                while (!ctRecordset.EoF)
                {
                    Dictionary<string, dynamic> item = new Dictionary<string, dynamic>();
                    item.Add("ItemCode", ctRecordset.Fields.Item("U_ItemCode").Value);
                    item.Add("DistNumber", ctRecordset.Fields.Item("U_DistNumber").Value);
                    item.Add("Quantity", ctRecordset.Fields.Item("Quantity").Value);
                    item.Add("U_Revision", ctRecordset.Fields.Item("U_Revision").Value);
                    item.Add("U_RevisionDesc", ctRecordset.Fields.Item("U_RevisionDesc").Value);
                    item.Add("ExpDate", ctRecordset.Fields.Item("U_ExpiryDate").Value);
                    item.Add("U_SupNumber", ctRecordset.Fields.Item("U_SupNumber").Value);
                    item.Add("U_Status", ctRecordset.Fields.Item("U_Status").Value);
                    listItem.Add(item);
                    ctRecordset.MoveNext();
                }
            }

            return listItem;
        }

        /// <summary>
        /// For each accepted serial, registers a key with the serial's item and base entry 0 that
        /// points at line index 0, unless that key already exists. This prepares the fallback key
        /// that ReceiptSerialNumber looks up when a serial's own base entry has no line.
        /// </summary>
        internal void AddDefaultKeys()
        {
            var snList = GetSerialNumberList();

            foreach (var sn in snList)
            {
                var udoSource = (ITransactionSerialNumber)CylaLia.Core2.CoreManager.GetUDO(token, "CT_SR_Doc_SN");
                // A nonzero result from GetByKey is treated as the serial row not being found and
                // aborts with KeyNotFoundException.
                if (udoSource.GetByKey(sn) != 0)
                {
                    throw new KeyNotFoundException();
                }
                var itemCode = udoSource.U_ItemCode;
                var baseDocEntry = 0;
                var documentLinesKey = new DocumentLinesKey(itemCode, baseDocEntry);
                if (!DocumentLines.ContainsKey(documentLinesKey))
                {
                    DocumentLines.Add(documentLinesKey, 0);
                }
            }
        }

        /// <summary>
        /// For each accepted serial row, creates a serial master data record from that row's
        /// values, placed in the receipt's warehouse and in its bin, and queues a log entry linking
        /// the serial to its line of the new document. It must run after
        /// CreateDocumentGoodsReceiptPO, which sets docEntryGRPO and fills DocumentLines.
        /// </summary>
        internal void ReceiptSerialNumber()
        {
            var snList = GetSerialNumberList();
            foreach (var sn in snList)
            {
                // New object instances are taken for each serial, so no field values carry over
                // from the previous serial's record.
                var udoMasterData = (ISerializationMasterData)CylaLia.Core2.CoreManager.GetUDO(token, "CT_SR_MasterData");
                var udoSource = (ITransactionSerialNumber)CylaLia.Core2.CoreManager.GetUDO(token, "CT_SR_Doc_SN");
                if (udoSource.GetByKey(sn) != 0)
                {
                    throw new KeyNotFoundException();
                }
                udoMasterData.U_WhsCode = whsCode;
                // As in the document lines, a manual bin match sets the bin for this serial only.
                var serialBinCode = binCode;
                var serialBinAbsEntry = binAbsEntry;
                if (manualBinLocations != null)
                {
                    var manual = this.manualBinLocations.Where(x => x.InternalBatch.Equals(udoSource.U_DistNumber, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    if (manual != null)
                    {
                        serialBinCode = manual.BinCode;
                        serialBinAbsEntry = manual.BinAbsEntry;
                    }
                }
                udoMasterData.U_BinCode = serialBinCode;
                udoMasterData.U_ItemCode = udoSource.U_ItemCode;
                udoMasterData.U_Revision = udoSource.U_Revision;
                udoMasterData.U_Remarks = udoSource.U_Remarks;
                udoMasterData.U_DistNumber = udoSource.U_DistNumber;
                // The storage unit code is looked up through the serial's SSCC among this
                // document's outbound storage unit rows.
                udoMasterData.U_SUCode = GetSUCodeUDF(udoSource.U_SSCC,docEntry);
                udoMasterData.U_SSCC = udoSource.U_SSCC;
                udoMasterData.U_SN = udoSource.U_SN;
                udoMasterData.U_STempl = udoSource.U_STempl;
                udoMasterData.U_PoolCode = udoSource.U_PoolCode;
                udoMasterData.U_Status = udoSource.U_Status;
                // Each new master data record is written with life status 5;
                // PostSerializationTransactionsLogs sets the same value again on records it finds.
                udoMasterData.U_LStatus = 5;
                udoMasterData.U_PStatus = udoSource.U_PStatus;
                udoMasterData.U_ProdDate = udoSource.U_ProdDate;
                udoMasterData.U_SAttr1 = udoSource.U_SAttr1;
                udoMasterData.U_SAttr2 = udoSource.U_SAttr2;
                udoMasterData.U_SAttr3 = udoSource.U_SAttr3;
                udoMasterData.U_SAttr4 = udoSource.U_SAttr4;
                udoMasterData.U_SAttr5 = udoSource.U_SAttr5;
                udoMasterData.U_SAttr6 = udoSource.U_SAttr6;
                udoMasterData.U_SAttr7 = udoSource.U_SAttr7;
                udoMasterData.U_SAttr8 = udoSource.U_SAttr8;
                udoMasterData.U_SAttr9 = udoSource.U_SAttr9;
                udoMasterData.U_SAttr10 = udoSource.U_SAttr10;
                udoMasterData.U_DAttr1 = udoSource.U_DAttr1;
                udoMasterData.U_DAttr2 = udoSource.U_DAttr2;
                udoMasterData.U_DAttr3 = udoSource.U_DAttr3;
                udoMasterData.U_DAttr4 = udoSource.U_DAttr4;
                udoMasterData.U_DAttr5 = udoSource.U_DAttr5;
                udoMasterData.U_DAttr6 = udoSource.U_DAttr6;
                udoMasterData.U_DAttr7 = udoSource.U_DAttr7;
                udoMasterData.U_DAttr8 = udoSource.U_DAttr8;
                udoMasterData.U_DAttr9 = udoSource.U_DAttr9;
                udoMasterData.U_DAttr10 = udoSource.U_DAttr10;
                udoMasterData.U_TAttr1 = udoSource.U_TAttr1;
                udoMasterData.U_TAttr2 = udoSource.U_TAttr2;
                udoMasterData.U_TAttr3 = udoSource.U_TAttr3;
                udoMasterData.U_TAttr4 = udoSource.U_TAttr4;
                udoMasterData.U_TAttr5 = udoSource.U_TAttr5;
                udoMasterData.U_TAttr6 = udoSource.U_TAttr6;
                udoMasterData.U_TAttr7 = udoSource.U_TAttr7;
                udoMasterData.U_TAttr8 = udoSource.U_TAttr8;
                udoMasterData.U_TAttr9 = udoSource.U_TAttr9;
                udoMasterData.U_TAttr10 = udoSource.U_TAttr10;
                udoMasterData.U_IAttr1 = udoSource.U_IAttr1;
                udoMasterData.U_IAttr2 = udoSource.U_IAttr2;
                udoMasterData.U_IAttr3 = udoSource.U_IAttr3;
                udoMasterData.U_IAttr4 = udoSource.U_IAttr4;
                udoMasterData.U_IAttr5 = udoSource.U_IAttr5;
                udoMasterData.U_IAttr6 = udoSource.U_IAttr6;
                udoMasterData.U_IAttr7 = udoSource.U_IAttr7;
                udoMasterData.U_IAttr8 = udoSource.U_IAttr8;
                udoMasterData.U_IAttr9 = udoSource.U_IAttr9;
                udoMasterData.U_IAttr10 = udoSource.U_IAttr10;
                // The numeric attributes are cast to double when copied.
                udoMasterData.U_NAttr1 = (double)udoSource.U_NAttr1;
                udoMasterData.U_NAttr2 = (double)udoSource.U_NAttr2;
                udoMasterData.U_NAttr3 = (double)udoSource.U_NAttr3;
                udoMasterData.U_NAttr4 = (double)udoSource.U_NAttr4;
                udoMasterData.U_NAttr5 = (double)udoSource.U_NAttr5;
                udoMasterData.U_NAttr6 = (double)udoSource.U_NAttr6;
                udoMasterData.U_NAttr7 = (double)udoSource.U_NAttr7;
                udoMasterData.U_NAttr8 = (double)udoSource.U_NAttr8;
                udoMasterData.U_NAttr9 = (double)udoSource.U_NAttr9;
                udoMasterData.U_NAttr10 = (double)udoSource.U_NAttr10;
                // Any failed Add throws, and through Execute rolls back everything done so far in
                // the transaction.
                if (udoMasterData.Add() != 0)
                {
                    string errorDescr = udoMasterData.ErrorDescription;
                    throw new Exception(string.Format("Cannot Update : " + errorDescr));
                }

                var baseDocEntry = udoSource.U_BaseDocEntry;
                var documentLinesKey = new DocumentLinesKey(udoMasterData.U_ItemCode, baseDocEntry);
                // Lines whose base entry was not an open order were keyed with base entry 0.
                if (!DocumentLines.ContainsKey(documentLinesKey))
                {
                    documentLinesKey = new DocumentLinesKey(udoMasterData.U_ItemCode, 0);
                }

                // The log entry uses the new document's key and the recorded line index. For
                // example, a serial of item A from order 100 uses the key for A and 100 if that
                // order was open at receipt time, and otherwise the key for A and 0. If neither
                // key exists, the dictionary lookup throws KeyNotFoundException.
                SerializationTransactions transaction = new SerializationTransactions()
                {
                    U_CreateDate = null,
                    U_CreateTime = null,
                    U_Direction = 1,
                    U_EmplID = 0,
                    U_ParentCode = udoMasterData.Code,
                    U_SUCode = udoMasterData.U_SUCode,
                    U_TransEntry = int.Parse(docEntryGRPO),
                    U_TransLineNum = DocumentLines[documentLinesKey],
                    U_TransType = Convert.ToString(baseDocumentType),
                    U_UserID = user,
                    U_WhsCode = this.whsCode,
                    U_BinAbs = serialBinAbsEntry
                };
                SerializationLogs.Add(transaction);
            }
        }

        /// <summary>
        /// Returns the codes of this document's accepted outbound serial rows. ReceiptSerialNumber
        /// and AddDefaultKeys both iterate over this list.
        /// </summary>
        private List<string> GetSerialNumberList()
        {
            List<string> listSerialNumber = new List<string>();
            var query = $@"
SELECT 
    DISTINCT
    T0.""Code""
FROM ""@CT_SR_OSDS"" T0
WHERE
    T0.""U_BaseEntry"" = {Parameters.ParseParameter(docEntry)}
    AND T0.""U_Direction"" = {Parameters.ParseParameter("Out")}
    AND T0.""U_Accepted"" = {Parameters.ParseParameter("Y")}
";
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            using (CTRecordset ctRecordset = queryManager.Execute(token))
            {
                while (!ctRecordset.EoF)
                {
                    listSerialNumber.Add(ctRecordset.Fields.Item("Code").Value);
                    ctRecordset.MoveNext();
                }
            }

            return listSerialNumber;
        }

        /// <summary>
        /// Prepares every storage unit tree of the document in memory first and adds them to the
        /// database only after all of them are built.
        /// </summary>
        private void CreateStoraUnit()
        {
            List<IStorageUnit> listUdoSUObjectToCreate = new List<IStorageUnit>();
            List<string> listTopSUOnSerializationDocument = GetListTopSUOnSerializationDocument();
            FillUpListTopSUOnSerializationDocument(listUdoSUObjectToCreate, listTopSUOnSerializationDocument);
            SaveStorageUnit(listUdoSUObjectToCreate);
        }

        /// <summary>
        /// Adds the storage units in list order, which puts each parent before its children, and
        /// queues one log entry per unit. These entries use the serialization document entry with
        /// line -1, a type of "20" whatever baseDocumentType is, and the default bin.
        /// </summary>
        private void SaveStorageUnit(List<IStorageUnit> listUdoSUObjectToCreate)
        {
            foreach (var udoSUObjectToCreate in listUdoSUObjectToCreate)
            {
                if (udoSUObjectToCreate.Add() != 0)
                {
                    string errorDescr = udoSUObjectToCreate.ErrorDescription;
                    throw new Exception(string.Format("Error save SU : " + errorDescr));
                }

                SerializationTransactions transaction = new SerializationTransactions()
                {
                    U_CreateDate = null,
                    U_CreateTime = null,
                    U_Direction = 1,
                    U_EmplID = 0,
                    U_ParentCode = udoSUObjectToCreate.Code,
                    U_SUCode = udoSUObjectToCreate.Code,
                    U_TransEntry = docEntry,
                    U_TransLineNum = -1,
                    U_TransType = "20",
                    U_UserID = user,
                    U_WhsCode = this.whsCode,
                    U_BinAbs = binAbsEntry
                };
                SerializationLogs.Add(transaction);
            }
        }

        /// <summary>
        /// For each top level SSCC, creates the top unit from its own row in the structure and then
        /// adds its descendants depth first, so the list holds each unit before its children.
        /// </summary>
        private void FillUpListTopSUOnSerializationDocument(List<IStorageUnit> listUdoSUObjectToCreate, List<string> listTopSUOnSerializationDocument)
        {
            foreach (var suTop in listTopSUOnSerializationDocument)
            {
                List<Dictionary<string, dynamic>> structureSU = GetStructureSU(suTop);
                // The top unit's details are the first structure row whose SSCC equals the top
                // SSCC, which is the row returned by the first part of the union query.
                var detailsSU = structureSU.FirstOrDefault(prp => ((string)prp["SSCC"]).Equals(suTop, StringComparison.CurrentCultureIgnoreCase));
                var udoSU = PreparingStoraUnitModel(detailsSU);
                listUdoSUObjectToCreate.Add(udoSU);
                AddSUChild(udoSU, listUdoSUObjectToCreate, structureSU);
            }
        }


        private List<string> GetListTopSUOnSerializationDocument()
        {
            // Top level units are those outbound rows of this document whose parent SSCC is an
            // empty string.
            List<string> listSSCC = new List<string>();
            var query = $@"
SELECT 
    DISTINCT
    T0.""U_SSCC"" AS ""SSCC""
FROM ""@CT_SR_ODSU"" T0
WHERE
    T0.""U_BaseEntry"" = {Parameters.ParseParameter(docEntry)}
    AND T0.""U_Direction"" = {Parameters.ParseParameter("Out")}
    AND T0.""U_ParentSSCC"" = ''
";
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            using (CTRecordset ctRecordset = queryManager.Execute(token))
            {
                while (!ctRecordset.EoF)
                {
                    listSSCC.Add(ctRecordset.Fields.Item("SSCC").Value);
                    ctRecordset.MoveNext();
                }
            }

            return listSSCC;
        }

        private List<Dictionary<string, dynamic>> GetStructureSU(string sscc)
        {
            List<Dictionary<string, dynamic>> listSU = new List<Dictionary<string, dynamic>>();
            // The code of the top unit's row, which the second part of the query matches against
            // the base parent code of the descendant rows.
            var baseParentCode = GetCodeSU(sscc, docEntry);
            // The first select returns the top unit's own row. The second returns every row of
            // this document that names the top unit as its base parent and whose parent SSCC
            // exists as an SSCC somewhere in the table. All levels below the top are returned
            // flat, and AddSUChild rebuilds the tree through ParentSSCC.
            var query = $@"
SELECT 
    T0.""Code"",
    T0.""U_Code"",
    T0.""U_SSCC"",
    T0.""U_ParentSSCC""
FROM ""@CT_SR_ODSU"" T0
WHERE 
    T0.""U_Direction"" = {Parameters.ParseParameter("Out")}
    AND T0.""U_BaseEntry"" = {Parameters.ParseParameter(docEntry)}
    AND T0.""U_SSCC"" = {Parameters.ParseParameter(sscc)}
    AND T0.""U_ParentSSCC"" = {Parameters.ParseParameter("")}
UNION ALL
SELECT 
    T0.""Code"",
    T0.""U_Code"",
    T0.""U_SSCC"" ,
    T0.""U_ParentSSCC""
FROM ""@CT_SR_ODSU"" T0
WHERE
    T0.""U_Direction"" = {Parameters.ParseParameter("Out")}
    AND T0.""U_BaseEntry"" = {Parameters.ParseParameter(docEntry)}
    AND T0.""U_BaseParentCode"" = {Parameters.ParseParameter(baseParentCode)}
    AND EXISTS (SELECT 1 FROM ""@CT_SR_ODSU"" T1 WHERE T1.""U_SSCC"" = T0.""U_ParentSSCC"")
";
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            using (CTRecordset ctRecordset = queryManager.Execute(token))
            {
                while (!ctRecordset.EoF)
                {
                    Dictionary<string, dynamic> item = new Dictionary<string, dynamic>();
                    item.Add("Code", ctRecordset.Fields.Item("Code").Value);
                    item.Add("U_Code", ctRecordset.Fields.Item("U_Code").Value);
                    item.Add("SSCC", ctRecordset.Fields.Item("U_SSCC").Value);
                    item.Add("ParentSSCC", ctRecordset.Fields.Item("U_ParentSSCC").Value);
                    listSU.Add(item);
                    ctRecordset.MoveNext();
                }
            }

            return listSU;
        }

        private IStorageUnit PreparingStoraUnitModel(Dictionary<string, dynamic> detailsSU)
        {
            // The object is handled as dynamic and converted to IStorageUnit only when it is
            // returned, so that conversion happens at run time.
            dynamic udoSU = CylaLia.Core2.CoreManager.GetUDO(token, "CT_WMS_OSTU");
            udoSU.Code = detailsSU["Code"];
            udoSU.U_Code = detailsSU["U_Code"];
            udoSU.U_SSCC = detailsSU["SSCC"];
            // The parent is stored as the code looked up through the parent's SSCC on this
            // document.
            udoSU.U_Parent = GetSUCodeUDF(detailsSU["ParentSSCC"], docEntry);
            udoSU.U_WhsCode = this.whsCode;
            // Every storage unit takes the default warehouse and bin; manual bin locations are
            // applied only to batches and serials.
            udoSU.U_BinCode = this.binCode;
            udoSU.U_BinAbs = this.binAbsEntry;
            udoSU.U_Status = "O";
            return udoSU;
        }

        /// <summary>
        /// Recurses through the flat structure: a unit that has children gets one storage unit line
        /// per child, and a unit with no children gets its batch contents instead. A unit with
        /// children therefore never gets batch lines of its own.
        /// </summary>
        private void AddSUChild(IStorageUnit udoSU, List<IStorageUnit> listUdoSUObjectToCreate, List<Dictionary<string, dynamic>> structureSU)
        {
            // Children are matched by comparing their parent SSCC with this unit's SSCC, ignoring
            // case.
            var childSU = structureSU.Where(prp => ((string)prp["ParentSSCC"]).Equals((string)udoSU.U_SSCC, StringComparison.CurrentCultureIgnoreCase));
            if (childSU.Count() == 0)
            {
                AddBatchToSULines(udoSU);
                return;
            }
            foreach (var prpSU in childSU)
            {
                var udoSUChild = PreparingStoraUnitModel(prpSU);
                listUdoSUObjectToCreate.Add(udoSUChild);
                AddSUToParentSULine(udoSU, udoSUChild);

                AddSUChild(udoSUChild, listUdoSUObjectToCreate, structureSU);
            }
        }

        private void AddSUToParentSULine(IStorageUnit suParent, IStorageUnit SUChild)
        {
            // The unit lines use the first-row pattern: a line that already has a code gets a new
            // line before filling, and each fill ends with Add.
            if (!String.IsNullOrEmpty(suParent.StorageUnitLines.Code))
            {
                suParent.StorageUnitLines.Add();
            }
            suParent.StorageUnitLines.U_ItemCode = SUChild.U_Code;
            // Each child unit appears as one line with quantity 1, using the child's own code as
            // the item code.
            suParent.StorageUnitLines.U_Quantity = 1;
            suParent.StorageUnitLines.U_ManageType = "N";
            suParent.StorageUnitLines.U_ItemType = "SU";
            suParent.StorageUnitLines.Add();
        }

        /// <summary>
        /// Adds one batch line per item and batch of serials packed directly in this SSCC.
        /// </summary>
        private void AddBatchToSULines(IStorageUnit su)
        {
            var listDetailsLine = GetBatchDetailsListInsideSU(su.U_SSCC);
            foreach (var details in listDetailsLine)
            {
                AddBatchToSULine(su, details);
            }
        }

        private void AddBatchToSULine(IStorageUnit su, Dictionary<string, dynamic> lineDetails)
        {
            if (!String.IsNullOrEmpty(su.StorageUnitLines.Code))
            {
                su.StorageUnitLines.Add();
            }

            su.StorageUnitLines.U_ItemCode = lineDetails["ItemCode"];
            su.StorageUnitLines.U_DistNumber = lineDetails["DistNumber"];
            // The batch's AbsEntry is looked up by item code and batch number.
            su.StorageUnitLines.U_SnOrBtnAbs = GetAbsEntryForBatch(lineDetails["ItemCode"], lineDetails["DistNumber"]);
            su.StorageUnitLines.U_Quantity = lineDetails["Quantity"];
            su.StorageUnitLines.U_ManageType = "B";
            su.StorageUnitLines.U_ItemType = "IT";
            su.StorageUnitLines.Add();
        }



        /// <summary>
        /// Groups the accepted outbound serial rows that sit directly in the given SSCC by item and
        /// batch, counting serials: four serials of one item and batch in the SSCC give one row
        /// with quantity 4.
        /// </summary>
        private List<Dictionary<string, dynamic>> GetBatchDetailsListInsideSU(string sscc)
        {
            List<Dictionary<string, dynamic>> listBatchDetails = new List<Dictionary<string, dynamic>>();
            var query = $@"
SELECT 
	DISTINCT 
	T0.""U_ItemCode"" ""ItemCode"",
	T0.""U_DistNumber"" ""DistNumber"",
	COUNT(T0.""Code"") ""Quantity""
FROM ""@CT_SR_OSDS"" T0
WHERE
	T0.""U_BaseEntry"" = {Parameters.ParseParameter(docEntry)}
	AND T0.""U_SSCC"" = {Parameters.ParseParameter(sscc)}
	AND T0.""U_Direction"" = {Parameters.ParseParameter("Out")}
    AND T0.""U_Accepted"" = {Parameters.ParseParameter("Y")}
GROUP BY 
	T0.""U_ItemCode"",
	T0.""U_DistNumber""
";
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            using (CTRecordset ctRecordset = queryManager.Execute(token))
            {
                while (!ctRecordset.EoF)
                {
                    Dictionary<string, dynamic> item = new Dictionary<string, dynamic>();
                    item.Add("ItemCode", ctRecordset.Fields.Item("ItemCode").Value);
                    item.Add("DistNumber", ctRecordset.Fields.Item("DistNumber").Value);
                    item.Add("Quantity", ctRecordset.Fields.Item("Quantity").Value);
                    listBatchDetails.Add(item);
                    ctRecordset.MoveNext();
                }
            }

            return listBatchDetails;
        }

        /// <summary>
        /// Finds the serialization document's code from its entry, loads the record and sets its
        /// status; a failed load or update throws and rolls back the receipt.
        /// </summary>
        private void CloseSerializationDocument(int docEntry)
        {
            var documentMasterData = (IDocumentMasterData)CylaLia.Core2.CoreManager.GetUDO(token, "CT_SR_Document");
            if (documentMasterData.GetByKey(GetDocumentCode(docEntry)) != 0)
            {
                throw new KeyNotFoundException();
            }
            // Setting "CL" marks the document closed. The check at the start of Execute compares
            // against "C" and "CL".
            documentMasterData.U_Status = "CL";
            if (documentMasterData.Update() != 0)
            {
                string errorDescr = documentMasterData.ErrorDescription;
                throw new Exception(string.Format("Cannot Update : " + errorDescr));
            }
        }

        /// <summary>
        /// Writes each queued log entry, turning null numeric fields into 0, and then sets life
        /// status 5 on the master data record whose code matches the entry's parent code. Serial
        /// entries point at the records created by ReceiptSerialNumber, while storage unit entries
        /// point at storage unit codes.
        /// </summary>
        internal void PostSerializationTransactionsLogs()
        {
            foreach (var logTransaction in SerializationLogs)
            {
                var logTransactionUDO = (ISerializationTransactions)CylaLia.Core2.CoreManager.GetUDO(token, "CT_SR_Transactions");

                logTransactionUDO.U_BinAbs = logTransaction.U_BinAbs == null ? 0 : (int)logTransaction.U_BinAbs;
                logTransactionUDO.U_Direction = logTransaction.U_Direction == null ? 0 : (int)logTransaction.U_Direction;
                logTransactionUDO.U_EmplID = logTransaction.U_EmplID == null ? 0 : (int)logTransaction.U_EmplID;
                logTransactionUDO.U_ParentCode = logTransaction.U_ParentCode;
                logTransactionUDO.U_SUCode = logTransaction.U_SUCode;
                logTransactionUDO.U_TransEntry = logTransaction.U_TransEntry == null ? 0 : (int)logTransaction.U_TransEntry;
                logTransactionUDO.U_TransLineNum = logTransaction.U_TransLineNum == null ? 0 : (int)logTransaction.U_TransLineNum;
                logTransactionUDO.U_TransType = logTransaction.U_TransType;
                logTransactionUDO.U_UserID = logTransaction.U_UserID == null ? 0 : (int)logTransaction.U_UserID;
                logTransactionUDO.U_WhsCode = logTransaction.U_WhsCode;
                // The result of Add is not read, so a rejected log entry does not stop the loop.
                logTransactionUDO.Add();

                var parentObjectUDO = (ISerializationMasterData)CylaLia.Core2.CoreManager.GetUDO(token, "CT_SR_MasterData");
                // Pallet Transaction may not exist - we do not care
                try
                {
                    // Only a found record is updated, and the result of Update is not read.
                    if (parentObjectUDO.GetByKey(logTransaction.U_ParentCode) == 0)
                    {
                        parentObjectUDO.U_LStatus = 5;
                        parentObjectUDO.Update();
                    }
                }
                catch (Exception ex)
                {
                    // The match is on the full message text, ignoring case. Any other exception is
                    // thrown again, which ends the loop and, through Execute, rolls back the
                    // transaction.
                    if (ex.Message.Equals("No matching records found (ODBC -2028)", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // If not found, don't do anything.
                        continue;
                    }
                    throw ex;
                }
            }
        }

        private int GetBinAbs(string binCode)
        {
            // Resolves the default bin code to its AbsEntry; CreateDocumentGoodsReceiptPO treats a
            // result of 0 or below as a wrong bin code.
            return QueryManager.ExecuteSimpleQuery<int>(token, "OBIN", "AbsEntry", "BinCode", binCode);
        }

        private string GetSUCodeUDF(string sscc,int docEntry)
        {
            // Reads the U_Code of this document's outbound storage unit row with the given SSCC;
            // used as the serial's storage unit code and as a unit's parent.
            return QueryManager.ExecuteSimpleQuery<string>(token, "@CT_SR_ODSU", "U_Code", new string[] { "U_SSCC", "U_Direction", "U_BaseEntry" }, new object[] { sscc, "Out", docEntry });
        }
        private string GetCodeSU(string sscc,int docEntry)
        {
            // Reads the row Code of this document's outbound storage unit row with the given SSCC;
            // GetStructureSU uses it as the base parent key.
            return QueryManager.ExecuteSimpleQuery<string>(token, "@CT_SR_ODSU", "Code", new string[] { "U_SSCC", "U_Direction", "U_BaseEntry" }, new object[] { sscc, "Out", docEntry });
        }
        
        private int GetAbsEntryForBatch(string itemCode, string distNumber)
        {
            return QueryManager.ExecuteSimpleQuery<int>(token, "OBTN", "AbsEntry", new string[] { "ItemCode", "DistNumber" }, new object[] { itemCode, distNumber });
        }
        private string GetDocumentCode(int docEntry)
        {
            // Maps the serialization document's entry to the record code that
            // CloseSerializationDocument loads.
            return QueryManager.ExecuteSimpleQuery<string>(token, "@CT_SR_OSDO", "Code", "DocEntry", docEntry);
        }
        private string GetDocumentStatus(int docEntry)
        {
            // Reads the document status that Execute checks against "C" and "CL" before anything
            // else runs.
            return QueryManager.ExecuteSimpleQuery<string>(token, "@CT_SR_OSDO", "U_Status", "DocEntry", docEntry);
        }

    }
}
