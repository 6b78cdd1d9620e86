/*
 * Reads per-item batch and serial settings from company database tables, keyed by a company token
 * and an item code. Each method runs one query, reads one field from the first returned row and
 * turns it into a plain value: a batch queue type, a code string, an entry number or a flag. Every
 * recordset is disposed in a using block before the method returns. Where the first three methods
 * find no row, they return a default: FIFO, an empty string or zero.
 */
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Tools {
    /// <summary>
    /// Utility class for Item operations
    /// </summary>
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils {
        /// <summary>
        /// Static method: Retrun type of item batch queue
        /// </summary>
        /// <param name="Token">compnay token</param>
        /// <param name="itemCode">ItemCode</param>
        /// <returns>
        /// BatchQueueType
        /// </returns>
        public static BatchQueueType GetBatchQueueType(string Token, string itemCode) {
            // A null or empty item code skips the query entirely and yields FIFO.
            if (string.IsNullOrEmpty(itemCode))
                return BatchQueueType.FIFO;

            var recordsetBatchQueueType = ProcessForce.API.Queries.Query.SystemQueries.GetItemBatchQueue(Token, itemCode);
            BatchQueueType result = BatchQueueType.FIFO;
            // The using block disposes the recordset on every path, and result stays FIFO unless a
            // matching row says otherwise.
            using (recordsetBatchQueueType) {
                if (recordsetBatchQueueType.RecordCount == 0) {
                    result = BatchQueueType.FIFO;
                } else {
                    // Only the first field of the first row is read.
                    string batchQueueTypeDB = (string)recordsetBatchQueueType.Fields.Item(0).Value;
                    // Comparison ignores case, so "E" or "e" maps to FEFO, "M" or "m" to FMFO, and
                    // any other code to FIFO.
                    if (batchQueueTypeDB.Equals("E", System.StringComparison.InvariantCultureIgnoreCase)) {
                        result = BatchQueueType.FEFO;
                    } else if (batchQueueTypeDB.Equals("M", System.StringComparison.InvariantCultureIgnoreCase)) {
                        result = BatchQueueType.FMFO;
                    } else {
                        result = BatchQueueType.FIFO;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Gets the pf abt code.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="itemCode">The item code.</param>
        /// <param name="batch">The batch.</param>
        /// <returns>Pf ABT Code</returns>
        public static string GetAdditionalBatchDetailsTableCode(string token, string itemCode, string batch) {
            string code = "";
            QueryManager qm = new QueryManager();
            // The table is queried for the Code column, filtered on item code and batch number.
            qm.SimpleTableName = "@CT_PF_OABT";
            qm.SetSimpleResultFields(new[] { "Code" });
            qm.SetSimpleWhereFields(new[] { "U_ItemCode", "U_DistNumber" });
            // itemCode and batch are passed in the same order as the where fields U_ItemCode and
            // U_DistNumber.
            CTRecordset rs = qm.ExecuteSimpleParameters(token, itemCode, batch);
            using (rs) 
            {
                if (rs.RecordCount == 0) {
                    // An empty string signals that no batch details row matched.
                    return "";
                }
                code = rs.Fields.Item("Code").Value;
            }
            return code;
        }

        public static int GetSerialAbsEntryCode(string token, string itemCode, int sysNumber)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OSRN";
            qm.SetSimpleResultFields(new[] { "AbsEntry" });
            qm.SetSimpleWhereFields(new[] { "ItemCode", "SysNumber" });
            // itemCode and sysNumber are passed in the same order as the where fields ItemCode and
            // SysNumber.
            CTRecordset rs = qm.ExecuteSimpleParameters(token, itemCode, sysNumber);
            using (rs)
            {
                if (rs.RecordCount == 0)
                {
                    // Zero signals that no serial record matched the item and system number.
                    return 0;
                }

                return rs.Fields.Item("AbsEntry").Value;
            }
        }

        public static bool CheckDefaultWarehouse(string Token, string itemCode)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OITM";
            qm.SetSimpleResultFields(new[] { "DfltWH" });
            qm.SetSimpleWhereFields(new[] { "ItemCode" });
            CTRecordset rs = qm.ExecuteSimpleParameters(Token, itemCode);
            using (rs) {
                // A null or empty DfltWH gives false, while any other value falls through to
                // return true once the recordset is disposed.
                if (string.IsNullOrEmpty(rs.Fields.Item("DfltWH").Value))
                    return false;
            }
            return true;
        }
    }
}
