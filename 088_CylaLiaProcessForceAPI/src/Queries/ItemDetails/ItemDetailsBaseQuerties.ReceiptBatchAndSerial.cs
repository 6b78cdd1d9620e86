/*
 * Each method loads a stored query text by a resource key equal to its own name, binds the same
 * two values, runs it with the caller's token and returns the resulting recordset. Every call
 * builds its own QueryManager, so the methods share no state and can be called in any order.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.ItemDetails;

namespace CylaLia.ProcessForce.API.Queries.ItemDetails
{
    public partial class ItemDetailsBaseQuerties : IItemDetailsQueries
    {
        public CTRecordset GetBatchDataPickReceipt(string token, string itemCode, int docEntry)
        {
            CTRecordset rc = null;
            QueryManager qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetBatchDataPickReceipt") };
            // All five methods bind DocEntry and ItemCode under these same names, so any query
            // text loaded here receives the same two values.
            qm.AddParameter("DocEntry", docEntry);
            qm.AddParameter("ItemCode", itemCode);
            // The token is handed unchanged to Execute, and its result is returned as is.
            rc = qm.Execute(token);
            return rc;
        }

        public CTRecordset GetSerialDataGoodsReceipt(string token, string itemCode, int docEntry)
        {
            CTRecordset rc = null;
            QueryManager qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetSerialDataGoodsReceipt") };
            qm.AddParameter("DocEntry", docEntry);
            qm.AddParameter("ItemCode", itemCode);
            rc = qm.Execute(token);
            return rc;
        }

        public CTRecordset GetSerialIdsPickReceipt(string token, string itemCode, int docEntry)
        {
            CTRecordset rc = null;
            QueryManager qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetSerialIdsPickReceipt") };
            qm.AddParameter("DocEntry", docEntry);
            qm.AddParameter("ItemCode", itemCode);
            rc = qm.Execute(token);
            return rc;
        }

        public CTRecordset GetSerialDataPickReceipt(string token, string itemCode, int docEntry)
        {
            CTRecordset rc = null;
            QueryManager qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetSerialDataPickReceipt") };
            qm.AddParameter("DocEntry", docEntry);
            qm.AddParameter("ItemCode", itemCode);
            rc = qm.Execute(token);
            return rc;
        }

        /// <summary>
        /// This differs from GetBatchDataPickReceipt only in the resource key it loads; the binding
        /// and execution steps are the same.
        /// </summary>
        public CTRecordset GetBatchData(string token, string itemCode, int docEntry)
        {
            CTRecordset rc = null;
            QueryManager qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetBatchData") };
            qm.AddParameter("DocEntry", docEntry);
            qm.AddParameter("ItemCode", itemCode);
            rc = qm.Execute(token);
            return rc;
        }
    }
}
