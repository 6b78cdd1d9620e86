/*
 * Defines a fixed catalogue of named parameters as static key/label pairs. Each key begins with @
 * and has the form of a SQL parameter name. Each value is a readable description of what the
 * parameter carries, such as a warehouse, a bin, a document entry, a line number, a user or a
 * batch setting. Several fields share one key, so different document kinds use the same token;
 * where that happens, only the description tells them apart, and anything looking pairs up by key
 * alone will find both.
 */
using System.Collections.Generic;

namespace CylaLia.Tools.ExtraFieldSQL
{
    public static class Parameters
    {
        public static KeyValuePair<string, string> CardCode = new KeyValuePair<string, string>("@CardCode", "Card Code");
        public static KeyValuePair<string, string> WhsCode = new KeyValuePair<string, string>("@WhsCode",
            "Warehouse Code");

        public static KeyValuePair<string, string> ToWhsCode = new KeyValuePair<string, string>("@ToWhsCode",
            "To Warehouse Code");

        public static KeyValuePair<string, string> WhsCodeOrBinCode = new KeyValuePair<string, string>("@Loc",
            "Warehouse Code or Bin Code");

        public static KeyValuePair<string, string> BinAbsEntry = new KeyValuePair<string, string>("@BinAbsEntry",
            "AbsEntry from OBIN");

        public static KeyValuePair<string, string> BinAbs = new KeyValuePair<string, string>("@BinAbs",
            "AbsEntry from OBIN");

        public static KeyValuePair<string, string> BinCode = new KeyValuePair<string, string>("@BinCode",
            "BinCode from OBIN");
        public static KeyValuePair<string, string> ItemCode = new KeyValuePair<string, string>("@ItemCode",
            "Item Code");

        public static KeyValuePair<string, string> PFPickOrderDocEntry = new KeyValuePair<string, string>(
            "@PickOrderDocEntry", "Pick Order Doc Entry");

        public static KeyValuePair<string, string> PFPickOrderLineNum = new KeyValuePair<string, string>(
            "@LineNum", "Pick Order Line Num");

        public static KeyValuePair<string, string> PFPickReceiptDocEntry = new KeyValuePair<string, string>(
            "@DocEntry", "Pick Receipt Doc Entry");

        public static KeyValuePair<string, string> PFPickReceiptLineNum = new KeyValuePair<string, string>(
            "@LineNum", "Pick Receipt Line Num");

        public static KeyValuePair<string, string> SAPIssueForProductionDocEntry = new KeyValuePair<string, string>(
            "@DocEntry", "Issue For Production Doc Entry");

        public static KeyValuePair<string, string> SAPIssueForProductionLineNum = new KeyValuePair<string, string>(
            "@LineNum", "Issue For Production Line Num");

        public static KeyValuePair<string, string> SAPReceiptFromProductionDocEntry = new KeyValuePair<string, string>(
            "@DocEntry", "Receipt From Production Doc Entry");

        public static KeyValuePair<string, string> SAPReceiptFromProductionLineNum = new KeyValuePair<string, string>(
            "@LineNum", "Receipt From Production Line Num");
        
        public static KeyValuePair<string, string> BaseDocEntry = new KeyValuePair<string, string>(
           "@BaseDocEntry", "Base Document Doc Entry");

        public static KeyValuePair<string, string> BaseDocLineNum = new KeyValuePair<string, string>(
            "@BaseDocLineNum", "Base Document Line Num");

        public static KeyValuePair<string, string> PickAbsEntry = new KeyValuePair<string, string>(
            "@PickAbsEntry", "Pick List Doc Entry");

        public static KeyValuePair<string, string> PickLineNum = new KeyValuePair<string, string>(
            "@PickLineNum", "Pick List Line Num");

        public static KeyValuePair<string, string> MorDocEntry = new KeyValuePair<string, string>(
            "@MorDocEntry", "Manufacture Order Doc Entry");

        public static KeyValuePair<string, string> MorLineNum = new KeyValuePair<string, string>(
            "@MorLineNum", "Manufacture Order Line Num");

        public static KeyValuePair<string, string> BatchOrSerialAbsEntry = new KeyValuePair<string, string>(
            "@AbsEntry", "Batch or Serial  AbsEntry");

        /// <summary>
        /// The two storage unit pairs name the U_Code and U_SSCC fields given in their labels.
        /// </summary>
        public static KeyValuePair<string, string> SUCode = new KeyValuePair<string, string>("@SUCode",
            "U_Code in Storage Unit");

        public static KeyValuePair<string, string> SSCC = new KeyValuePair<string, string>("@SSCC",
            "U_SSCC in Storage Unit");

        public static KeyValuePair<string, string> DistNumber = new KeyValuePair<string, string>("@DistNumber",
            "Batch Number");

        public static KeyValuePair<string, string> PrinterName = new KeyValuePair<string, string>(
            "@PrinterName", "Printer Name");

        public static KeyValuePair<string, string> DocumentSeries = new KeyValuePair<string, string>(
            "@Series", "Document Series");

        /// <summary>
        /// The label of this pair and of the next one describes a query rather than a plain value:
        /// a batch status query and a batch ordering by queue.
        /// </summary>
        public static KeyValuePair<string, string> StatusBatchForTransaction = new KeyValuePair<string, string>(
            "@StatusBatchForTransaction", "Query Status batch for transaction WMS");

        public static KeyValuePair<string, string> WMSSettingQueueByBatch = new KeyValuePair<string, string>(
            "@WMSSettingQueueByBatch", "Query Batch order by queue from WMS");

        public static KeyValuePair<string, string> BinEnabled = new KeyValuePair<string, string>(
            "@BinEnabled", "Warehouse has bin location");

        public static KeyValuePair<string, string> RevisionPickingBasedOnBaseDoc = new KeyValuePair<string, string>(
            "@RevisionPickingBasedOnBaseDoc", "ProcessForce Revision based picking from base document");

        public static KeyValuePair<string, string> Guid = new KeyValuePair<string, string>(
            "@Guid", "Unique number for transaction");

        public static KeyValuePair<string, string> TransactionWMS = new KeyValuePair<string, string>(
            "@TransactionWMS", "WMS Transaction Id");

        public static KeyValuePair<string, string> SapObjType = new KeyValuePair<string, string>(
            "@ObjType", "SAP Transaction Object Type");

        /// <summary>
        /// These are three user parameters: an id from OUSR, and separate SAP and WMS user names.
        /// </summary>
        public static KeyValuePair<string, string> UserId = new KeyValuePair<string, string>(
            "@UserId", "User Id from OUSR");

        public static KeyValuePair<string, string> UserNameSAP = new KeyValuePair<string, string>(
            "@UserNameSAP", "User name SAP");

        public static KeyValuePair<string, string> UserNameWMS = new KeyValuePair<string, string>(
            "@UserNameWMS", "User name WMS");

        public static KeyValuePair<string, string> DeviceId = new KeyValuePair<string, string>(
            "@DeviceId", "Requester device Id adress");

        public static KeyValuePair<string, string> BaseDocumentType = new KeyValuePair<string, string>(
            "@BaseDocumentType", "SAP Object Type");

        /// <summary>
        /// The label expects the text 'true' when the semaphor is enabled and false otherwise.
        /// </summary>
        public static KeyValuePair<string, string> SemaphorEnabled = new KeyValuePair<string, string>(
            "@SemaphorEnabled", "If Semaphor enabled value 'true' else false");
        
        public static KeyValuePair<string, string> PickDateString = new KeyValuePair<string, string>(
            "@PickDateString", "Date for search Pick List");

        public static KeyValuePair<string, string> Quantity = new KeyValuePair<string, string>(
            "@Quantity", "Quantity");

        public static KeyValuePair<string, string> CheckQuantity = new KeyValuePair<string, string>(
            "@CheckQuantity", "Check Quantity scan user Dispatch Control ");

        /// <summary>
        /// The four Type pairs name item management types for batch and serial items, before and
        /// after translation.
        /// </summary>
        public static KeyValuePair<string, string> TypeBatch = new KeyValuePair<string, string>(
            "@TypeBatch", "Manage Type Item Batch");

        public static KeyValuePair<string, string> TypeSerial = new KeyValuePair<string, string>(
            "@TypeSerial", "Manage Type Item Serial");

        public static KeyValuePair<string, string> TypeTranslateBatch = new KeyValuePair<string, string>(
            "@TypeTranslateBatch", "Manage Type Item after Translate Batch o");

        public static KeyValuePair<string, string> TypeTranslateSerial = new KeyValuePair<string, string>(
            "@TypeTranslateSerial", "Manage Type Item after Translate Serial");

        public static KeyValuePair<string, string> SerialiationInputDocEntry = new KeyValuePair<string, string>(
            "@SerialiationInputDocEntry", "Serialization Input Document DocEntry");

        public static KeyValuePair<string, string> Revision = new KeyValuePair<string, string>(
            "@Revision", "Revision Code");

        public static KeyValuePair<string, string> WMSLineNum = new KeyValuePair<string, string>(
            "@WMSLineNum", "WMS Line Num");

        /// <summary>
        /// The label limits the value to SU or IT.
        /// </summary>
        public static KeyValuePair<string, string> ItemType = new KeyValuePair<string, string>(
            "@ItemType", "Item Type: SU or IT");

        public static KeyValuePair<string, string> SUCount = new KeyValuePair<string, string>(
            "@SUCount", "Number of SU to create");

        public static KeyValuePair<string, string> StockCountingDocEntry = new KeyValuePair<string, string>(
            "@DocEntry", "Stock Counting Doc Entry");

        public static KeyValuePair<string, string> StockTransferDocEntry = new KeyValuePair<string, string>(
            "@BaseDocEntry", "Stock Transfer Base Doc Entry");

        /// <summary>
        /// The two packaging pairs hold a scanned box id and a packing instruction.
        /// </summary>
        public static KeyValuePair<string, string> PackagingScannedBoxId = new KeyValuePair<string, string>(
            "@BoxId", "Scanned Box Id");
        public static KeyValuePair<string, string> PackagingPackIntruction = new KeyValuePair<string, string>(
            "@PackInstruction", "Packaging instruction");

        public static KeyValuePair<string, string> PutAwaySelectedBinAbs = new KeyValuePair<string, string>(
            "@PutAwaySelectedBinAbs", "Put Away selected binAbs");

        public static KeyValuePair<string, string> BatchAndSerialCondition = new KeyValuePair<string, string>(
            "@BatchSerialCondition", "Batches and serials on document");

        public static KeyValuePair<string, string> BaseDocEntries = new KeyValuePair<string, string>(
            "@BaseDocEntries", "Base documents doc entry numbers ");

        public static KeyValuePair<string, string> SeriesObjectCode = new KeyValuePair<string, string>(
            "@SeriesObjectCode", "Series code for ducument series");

        public static KeyValuePair<string, string> AllocUse = new KeyValuePair<string, string>(
            "@AllocUse", "Use allocated quantity");

        /// <summary>
        /// The label names one column, ExpiryTime, while the key speaks of additional columns in
        /// general.
        /// </summary>
        public static KeyValuePair<string, string> AdditionalColsInQuery = new KeyValuePair<string, string>(
            "@AdditionalColsInQuery", "Add ExpiryTime column");

        /// <summary>
        /// Its label speaks only of an ordering for a query.
        /// </summary>
        public static KeyValuePair<string, string> OrderByQueryBatch = new KeyValuePair<string, string>(
            "@OrderByQueryBatch", "Order by query");


    }
}
