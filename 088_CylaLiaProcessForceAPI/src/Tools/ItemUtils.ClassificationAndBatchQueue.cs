/*
 * Runs single-table database lookups, each building a QueryManager query, executing it with the
 * caller's token and reading one field from the returned recordset, which a using block disposes.
 * The lookups cover a configuration flag, an item's batch queue order, an additional batch details
 * code and a serial's AbsEntry. The methods share no state and can be called in any order.
 */
namespace CylaLia.ProcessForce.API.Tools
{
    using System;

    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Enumerators;
    using CylaLia.ProcessForce.API.Queries;

    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        /// <summary>
        /// Returns true only when the U_CopyClsfPickRcpt configuration value is exactly "Y"; this
        /// comparison is case-sensitive, unlike the one in GetBatchQueueType.
        /// </summary>
        public static bool CopyClassificationFromManufacturingOrder(string token)
        {
            QueryManager SqlManager = new QueryManager();
            SqlManager.SimpleTableName = "@CT_PF_CONFIG";
            SqlManager.SetSimpleResultFields(new string[] { "U_CopyClsfPickRcpt" });

            using (CTRecordset retVal = SqlManager.ExecuteSimpleParameters(token))
            {
                return retVal.Fields.Item("U_CopyClsfPickRcpt").Value.ToString() == "Y";
            }
        }
        /// <summary>
        /// Falls back to FIFO for a null or empty item code, when no row comes back, or for any
        /// unrecognized value. For example, "e" or "E" gives FEFO, "m" gives FMFO, and "X" gives
        /// FIFO.
        /// </summary>
        public static BatchQueueType GetBatchQueueType(string Token, string itemCode)
        {
            if (string.IsNullOrEmpty(itemCode))
                return BatchQueueType.FIFO;

            using (CTRecordset retVal = Query.SystemQueries.GetItemBatchQueue(Token, itemCode))
            {
                if (retVal.RecordCount == 0)
                    return BatchQueueType.FIFO;

                string QueueType = retVal.Fields.Item(0).Value;
                if (QueueType.Equals("E", StringComparison.InvariantCultureIgnoreCase))
                    return BatchQueueType.FEFO;
                if (QueueType.Equals("M", StringComparison.InvariantCultureIgnoreCase))
                    return BatchQueueType.FMFO;
                return BatchQueueType.FIFO;
            }
        }
        /// <summary>
        /// Matches on both item code and batch number, and returns an empty string when no row
        /// exists.
        /// </summary>
        public static string GetAdditionalBatchDetailsTableCode(string token, string itemCode, string batch)
        {
            QueryManager Q = new QueryManager();
            Q.SimpleTableName = "@CT_PF_OABT";
            Q.SetSimpleResultFields(new string[] { "Code" });
            Q.SetSimpleWhereFields(new string[] { "U_ItemCode", "U_DistNumber" });
            using (CTRecordset RS = Q.ExecuteSimpleParameters(token, itemCode, batch))
            {
                if (RS.RecordCount == 0)
                    return "";
                return RS.Fields.Item("Code").Value;
            }
        }
        /// <summary>
        /// Matches on item code and system number, and returns 0 when no serial row exists.
        /// </summary>
        public static int GetSerialAbsEntryCode(string token, string itemCode, int sysNumber)
        {
            QueryManager Q = new QueryManager();
            Q.SimpleTableName = "OSRN";
            Q.SetSimpleResultFields(new string[] { "AbsEntry" });
            Q.SetSimpleWhereFields(new string[] { "ItemCode", "SysNumber" });
            using (CTRecordset RS = Q.ExecuteSimpleParameters(token, itemCode, sysNumber))
            {
                if (RS.RecordCount == 0)
                    return 0;
                return RS.Fields.Item("AbsEntry").Value;
            }
        }
    }
}
