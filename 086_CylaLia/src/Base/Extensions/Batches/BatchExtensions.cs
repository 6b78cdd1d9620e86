/*
 * Extension methods on WMSConnection that look up batch data with hand-built SQL. They cover batch
 * numbers recorded for a document, bins in a warehouse holding a batch, an item's batch queue
 * type, and whether batch selection is shown for PF pick orders. String arguments pass through
 * EscapeSqlValue before going into N'...' literals, while integers are formatted directly.
 * GetBatchQueueType relies on GetItemBatchQueue when PF is installed and on BatchManagerModel
 * settings otherwise.
 */
using CylaLia.Base.BatchManager;
using CylaLia.Core.DI.Database;
using CylaLia.Tools;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.Connection;
using System;
using System.Collections.Generic;
using System.Net.Http;
using CylaLia.Base.CustomConfig;
using CylaLia.Tools.Documents;

namespace CylaLia.Base.Extensions.Batches
{
    public static class BatchExtensions
    {
        private static string EscapeSqlValue(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Returns distinct batch number and AbsEntry rows whose item-transaction log entries match
        /// the document entry, document type, item and batch number. The row count from ExecuteList
        /// is discarded.
        /// </summary>
        public static List<SimpleBusinessItem> BatchesForDocument(this WMSConnection conection, int docEntry, int docType, string itemCode, string distNumber)
        {
            string sql = string.Format(@"SELECT DISTINCT T2.""DistNumber"", T1.""MdAbsEntry"" AS ""AbsEntry"" FROM ""OITL"" T0
INNER JOIN ""ITL1"" T1 ON T0.""LogEntry"" = T1.""LogEntry""
INNER JOIN ""OBTN"" T2 ON T1.""MdAbsEntry"" = T2.""AbsEntry"" 
WHERE T0.""DocEntry"" = {0} AND T0.""DocType"" = {1} AND T0.""ItemCode"" = N'{2}' AND T2.""DistNumber"" = N'{3}'", docEntry, docType, EscapeSqlValue(itemCode), EscapeSqlValue(distNumber));
            int records = 0;
            return conection.ExecuteList(sql, out records);
        }
        /// <summary>
        /// Counts bins in the warehouse whose OBBQ rows show a positive on-hand quantity of this
        /// item's batch.
        /// </summary>
        public static int BatchBinLocationOnWhsCount(this CylaLia.Connection.WMSConnection connection,
                              string whsCode, string itemCode, string batch)
        {
            return connection.ExecuteScalar<int>($@"SELECT COUNT(*) FROM ""OBIN"" T0 INNER JOIN ""OBBQ"" T1 ON T0.""AbsEntry"" = T1.""BinAbs"" INNER JOIN ""OBTN"" T2 ON T2.""AbsEntry"" = T1.""SnBMDAbs"" WHERE T1.""WhsCode"" = N'{EscapeSqlValue(whsCode)}' AND T1.""ItemCode"" = N'{EscapeSqlValue(itemCode)}'  AND  T1.""OnHandQty"" > 0 AND T2.""DistNumber"" = N'{EscapeSqlValue(batch)}'");
        }
        public static int BatchSingleBinLocationOnWhs(this CylaLia.Connection.WMSConnection connection,
                              string whsCode, string itemCode, string batch)
        {
            // More than one bin is ambiguous, so 0 is returned; otherwise the same joins are
            // queried again for the bin's AbsEntry.
            if (BatchBinLocationOnWhsCount(connection, whsCode, itemCode, batch) > 1)
            {
                return 0;
            }
            return connection.ExecuteScalar<int>($@"SELECT T0.""AbsEntry"" FROM ""OBIN"" T0 INNER JOIN ""OBBQ"" T1 ON T0.""AbsEntry"" = T1.""BinAbs"" INNER JOIN ""OBTN"" T2 ON T2.""AbsEntry"" = T1.""SnBMDAbs"" WHERE T1.""WhsCode"" = N'{EscapeSqlValue(whsCode)}' AND T1.""ItemCode"" = N'{EscapeSqlValue(itemCode)}'  AND  T1.""OnHandQty"" > 0 AND T2.""DistNumber"" = N'{EscapeSqlValue(batch)}'");
        }
        public static string GetItemBatchQueue(this WMSConnection connection, string itemCode)
        {
            var wNoLock = connection.GetWithNoLock();
            // Three rows are unioned in this order: the item's own setting unless it inherits, its
            // item group's setting unless that inherits, then the global config value. A missing
            // queue value becomes 'F' and a missing inherit flag counts as 'N'. The result is
            // whatever ExecuteScalar returns for this row set.
            string sql = $@"select
 COALESCE(t0.""U_BatchQueue"",'F') from ""@CT_PF_OIDT"" t0 {wNoLock}
 where t0.""U_ItemCode""= N'{EscapeSqlValue(itemCode)}' and COALESCE( t0.""U_InheritQueue"",'N')='N'
union all 
select
 COALESCE(t1.""U_BatchQueue"",'F') from OITM t0 {wNoLock}
inner join OITB t1 {wNoLock} on t1.""ItmsGrpCod""=t0.""ItmsGrpCod""
where t0.""ItemCode""= N'{EscapeSqlValue(itemCode)}' and COALESCE( t1.""U_InheritQueue"",'N')='N'
union all
select
COALESCE(""U_BatchQueue"",'F') from ""@CT_PF_CONFIG""
{wNoLock}
";
            return connection.ExecuteScalar<string>(sql);
        }

        public static BatchQueueType GetBatchQueueType(this WMSConnection conn, string itemCode)
        {
            // With PF installed, no item or no stored value means FIFO, 'E' means FEFO and 'M'
            // means FMFO, ignoring case. Any other code, including 'F', falls back to FIFO.
            if (conn.IsPFInstalled)
            {
                if (string.IsNullOrEmpty(itemCode))
                    return BatchQueueType.FIFO;
                string t = conn.GetItemBatchQueue(itemCode);
                if (string.IsNullOrEmpty(t))
                    return BatchQueueType.FIFO;
                if (t.Equals("E", StringComparison.InvariantCultureIgnoreCase))
                    return BatchQueueType.FEFO;
                if (t.Equals("M", StringComparison.InvariantCultureIgnoreCase))
                    return BatchQueueType.FMFO;
                return BatchQueueType.FIFO;
            }
            else
            {
                var value = BatchManagerModel.Manager(conn).DefaultSettings.BatchQueueValue;
                // Without PF the stored number is cast straight to BatchQueueType, with 0 mapped
                // to FIFO.
                return value == 0 ? BatchQueueType.FIFO : (BatchQueueType)value;
            }
        }

        public static bool DisplayBatchAllocatedFromPFPickOrderQuery(this WMSConnection conn, TransactionWMS transaction)
        {
            // Returns false without querying the config table when PF is not installed.
            if (!conn.IsPFInstalled) return false;
            string pickerType = conn.ExecuteScalar<string>($@"SELECT COALESCE(""U_AABPOMth"",'N') FROM ""@CT_PF_CONFIG""");
            string askInBatchAlloc = conn.ExecuteScalar<string>($@"SELECT COALESCE(""U_AskInBatchAlloc"",'N') FROM ""@CT_PF_CONFIG""");


            bool displayBatchSelection = true;

            // Picker type A or B hides batch selection, and any other value shows it.
            if (pickerType.Equals("A", StringComparison.InvariantCultureIgnoreCase)
                || pickerType.Equals("B", StringComparison.InvariantCultureIgnoreCase))
            {
                displayBatchSelection = false;
            }
            else
            {
                displayBatchSelection = true;
            }
            // Two cases turn selection back on: a TransferRequest when U_AskInBatchAlloc is 'N',
            // or a StockTransfer when chbStockTransferSkipPFAllocationQuantity is true. For
            // example, picker A with a TransferRequest gives true if the ask flag is N and false
            // if it is Y. The stock transfer setting is read only when the first case does not
            // apply.
            if (!displayBatchSelection
                && transaction == TransactionWMS.TransferRequest
                && askInBatchAlloc.Equals("N", StringComparison.InvariantCultureIgnoreCase))
            {
                displayBatchSelection = true;
            }
            else
            if (!displayBatchSelection
                && transaction == TransactionWMS.StockTransfer &&
                 Base.CustomConfig.CustomConfigurationManager.GetReader(conn).ReadBoolValue("chbStockTransferSkipPFAllocationQuantity"))
            {
                displayBatchSelection = true;
            }
            return displayBatchSelection;
        }
    }
}
