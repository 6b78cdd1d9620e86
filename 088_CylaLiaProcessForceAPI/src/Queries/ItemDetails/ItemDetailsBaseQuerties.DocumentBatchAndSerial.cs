/*
 * Fetches batch and serial number data for one item on one document. Each method creates its own
 * QueryManager, loads SQL text by resource key, binds the item code, the document entry and
 * sometimes a document type as named parameters, and runs the query with the caller's token. No
 * state is kept between calls, so the methods can be called in any order.
 */
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Queries.ItemDetails
{
    public partial class ItemDetailsBaseQuerties : IItemDetailsQueries
    {
        /// <summary>
        /// The docType string is passed to the query unchanged, with no check here; which documents
        /// it selects depends on the resource SQL.
        /// </summary>
        public CTRecordset GetBatchDataByDocumentType(string token, string itemCode, int docEntry, string docType)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = Resources.ItemDetails.QueryResourceManager.GetResurce("GetBatchDataByDocumentType");
            qm.AddParameter("DocType", docType);
            qm.AddParameter("DocEntry", docEntry);
            qm.AddParameter("ItemCode", itemCode);
            // The recordset from Execute goes back to the caller as is, with no filtering or
            // mapping here.
            return qm.Execute(token);
        }

        public CTRecordset GetBatchDataFromMORDocuments(string token, string itemCode, int docEntry)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = Resources.ItemDetails.QueryResourceManager.GetResurce("GetBatchDataFromMORDocuments");
            qm.AddParameter("DocEntry", docEntry);
            qm.AddParameter("ItemCode", itemCode);
            return qm.Execute(token);
        }

        /// <summary>
        /// This method binds the same two parameters as GetBatchDataFromMORDocuments and
        /// GetSerialDataFromMORDocuments; only the resource key differs.
        /// </summary>
        public CTRecordset GetSerialData(string token, string itemCode, int docEntry)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = Resources.ItemDetails.QueryResourceManager.GetResurce("GetSerialData");
            qm.AddParameter("DocEntry", docEntry);
            qm.AddParameter("ItemCode", itemCode);
            return qm.Execute(token);
        }

        /// <summary>
        /// This is the serial counterpart of GetBatchDataByDocumentType, with the same three
        /// parameters.
        /// </summary>
        public CTRecordset GetSerialDataByDocumentType(string token, string itemCode, int docEntry, string docType)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = Resources.ItemDetails.QueryResourceManager.GetResurce("GetSerialDataByDocumentType");
            qm.AddParameter("DocType", docType);
            qm.AddParameter("DocEntry", docEntry);
            qm.AddParameter("ItemCode", itemCode);
            return qm.Execute(token);
        }

        /// <summary>
        /// Nothing is checked before the query runs, so an empty itemCode or zero docEntry is sent
        /// as is.
        /// </summary>
        public CTRecordset GetSerialDataFromMORDocuments(string token, string itemCode, int docEntry)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = Resources.ItemDetails.QueryResourceManager.GetResurce("GetSerialDataFromMORDocuments");
            qm.AddParameter("DocEntry", docEntry);
            qm.AddParameter("ItemCode", itemCode);
            return qm.Execute(token);
        }
    }
}
