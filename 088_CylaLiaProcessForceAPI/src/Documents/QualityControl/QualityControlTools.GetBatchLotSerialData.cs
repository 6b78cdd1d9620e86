/*
 * Gathers the batch, lot or serial identifiers for one item on a document so a quality-control
 * test can list them. The transaction type picks which query runs, and the item's manage type
 * picks between the batch query and the serial query. The resulting recordset is walked once,
 * reading only its leading columns. Serial IDs are then resolved into full serial records. The
 * recordset is released on every exit.
 */
using System;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Queries.ItemDetails;

namespace CylaLia.ProcessForce.API.Documents.QualityControl
{
    using static Generators.QCTestDocumentsGenerator;
    using PostSharp.Patterns.Diagnostics;

    internal partial class QualityControlTools
    {
        [Log()]
        public static QcBatchSerialLotData GetBatchLotSerialData(string token, string itemCode, int docEntry,
            string batchNumber, DocumentProperties documentProperties)
        {
            var qcBatchSerialLotData = new QcBatchSerialLotData();
            CTRecordset recordset = null;
            // Looked up before the try, so a failure here is not rewrapped, and no recordset
            // exists yet to clean.
            var itemManageType = ItemUtils.GetItemManageType(token, itemCode);
            try
            {
                // An unlisted transaction type, or a manage type other than "B" or "S", leaves the
                // recordset null, and the method returns an empty result.
                switch (documentProperties.TransactionType)
                {
                    case "GR":
                        if (itemManageType == "B")
                            recordset = new ItemDetailsBaseQuerties().GetBatchDataGoodsReceipt(token, itemCode,
                                docEntry);
                        else if (itemManageType == "S")
                            recordset = new ItemDetailsBaseQuerties().GetSerialDataGoodsReceipt(token, itemCode,
                                docEntry);
                        break;
                    case "PR":
                        if (itemManageType == "B")
                            recordset =
                                new ItemDetailsBaseQuerties().GetBatchDataPickReceipt(token, itemCode, docEntry);
                        else if (itemManageType == "S")
                            recordset =
                                new ItemDetailsBaseQuerties().GetSerialIdsPickReceipt(token, itemCode, docEntry);
                        break;
                    case "PG":
                    // These three types share one query and pass the document type through to tell
                    // them apart.
                    case "PI":
                    case "IT":
                        if (itemManageType == "B")
                            recordset = new ItemDetailsBaseQuerties().GetBatchDataByDocumentType(token, itemCode,
                                docEntry, documentProperties.DocumentType);
                        else if (itemManageType == "S")
                            recordset = new ItemDetailsBaseQuerties().GetSerialDataByDocumentType(token,
                                itemCode, docEntry, documentProperties.DocumentType);
                        break;
                    case "BT":
                        // The caller's batch number is used as is, with no query, so the early
                        // return below hands back just this batch and no lots.
                        qcBatchSerialLotData.Batches.Add(batchNumber);
                        break;
                    case "MN":
                    case "MO":
                        if (itemManageType == "B")
                            recordset = new ItemDetailsBaseQuerties().GetBatchDataFromMORDocuments(token, itemCode,
                                docEntry);
                        else if (itemManageType == "S")
                            recordset = new ItemDetailsBaseQuerties().GetSerialDataFromMORDocuments(token,
                                itemCode, docEntry);
                        break;
                }

                var recordCount = 0;
                // The count is read inside the condition only when a recordset exists. This avoids
                // touching a null recordset.
                if (recordset == null || (recordCount = recordset.RecordCount) == 0) return qcBatchSerialLotData;
                for (var i = 0; i < recordCount; i++)
                {
                    if (itemManageType == "S")
                    {
                        qcBatchSerialLotData.SerialsIDs.Add(recordset.Fields.Item(0).Value);
                    }
                    else
                    {
                        // Rows (B1, L1) and (B1, L1) give Batches [B1, B1] but one lot (L1, B1),
                        // because tuple equality compares values.
                        qcBatchSerialLotData.Batches.Add(recordset.Fields.Item(0).Value);
                        Tuple<string, string> lot =
                            Tuple.Create(recordset.Fields.Item(1).Value, recordset.Fields.Item(0).Value);
                        if (!qcBatchSerialLotData.Lots.Contains(lot))
                            qcBatchSerialLotData.Lots.Add(lot);
                    }

                    // Without this advance, every iteration would reread the first row.
                    recordset.MoveNext();
                }

                // Pick receipts look serials up by document entry rather than by the collected
                // IDs. The other path groups by SystemNumber and keeps the first record of each
                // group, so duplicate rows collapse.
                if (itemManageType == "S")
                    qcBatchSerialLotData.Serials = documentProperties.TransactionType == "PR"
                        ? GetSerialNumbersDataPickReceipt(token, itemCode, docEntry)
                        : GetSerialNumbersData(token, itemCode, qcBatchSerialLotData.SerialsIDs)
                            .GroupBy(x => x.SystemNumber).Select(x => x.FirstOrDefault()).ToList();
                return qcBatchSerialLotData;
            }
            catch (Exception ex)
            {
                // Keeps the original as the inner exception, so its stack trace survives.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Runs after the return and after any exception. The null check covers paths that
                // never built a recordset.
                recordset?.CleanMemory();
            }
        }
    }
}
