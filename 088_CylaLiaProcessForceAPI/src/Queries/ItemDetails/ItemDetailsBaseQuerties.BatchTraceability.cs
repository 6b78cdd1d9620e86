/*
 * Runs named SQL queries about an item's batch settings and batch traceability. Each method loads
 * its command text from the query resources under a key equal to its own name, binds its arguments
 * as named parameters and executes with the caller's token. The two scalar lookups read field 0
 * and dispose the recordset before returning. The three traceability lookups return the executed
 * recordset to the caller instead.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.ItemDetails;

namespace CylaLia.ProcessForce.API.Queries.ItemDetails
{
    public partial class ItemDetailsBaseQuerties : IItemDetailsQueries
    {
        /// <summary>
        /// Reads the value of field 0 as a string; the using block disposes the recordset once that
        /// value has been assigned.
        /// </summary>
        public string GetItemDetailsBatchTemplate(string token, string itemCode)
        {
            string result;
            using (CTRecordset recordset = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetItemDetailsBatchTemplate")
            }
                .AddParameter("ItemCode", itemCode)
                .Execute(token)
            )
                result = recordset.Fields.Item(0).Value;
            return result;
        }

        /// <summary>
        /// Follows the batch template lookup, but assigns field 0 to an int.
        /// </summary>
        public int GetItemDetailsInspectionInterval(string token, string itemCode)
        {
            int result;
            using (CTRecordset recordset = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetItemDetailsInspectionInterval")
            }
                .AddParameter("ItemCode", itemCode)
                .Execute(token)
            )
                result = recordset.Fields.Item(0).Value;
            return result;
        }

        /// <summary>
        /// The recordset is returned undisposed, so the caller owns it and must dispose it after
        /// reading.
        /// </summary>
        public CTRecordset GetBatchTraceabilityDocumentSqlQuery(string token, string itemCode, string systemNo)
        {
            CTRecordset recordset = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetBatchTraceabilityDocumentSqlQuery")
            }
                .AddParameter("ItemCode", itemCode)
                .AddParameter("SystemNo", systemNo)
                .Execute(token);
            return recordset;
        }



        /// <summary>
        /// Binds four parameters: docNo as an int, the other filters as strings.
        /// </summary>
        public CTRecordset GetBatchTraceabilityComplaintSqlQuery(string token, string itemCode,
            string batch, 
            int docNo, 
            string transType)
        {
            CTRecordset recordset = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetBatchTraceabilityComplaintSqlQuery")
            }
                .AddParameter("ItemCode", itemCode)
                .AddParameter("Batch", batch)
                .AddParameter("DocNo", docNo)
                .AddParameter("TransType", transType)
                .Execute(token);
            return recordset;
        }


        /// <summary>
        /// Unlike the complaint query, the document type here is bound as an int.
        /// </summary>
        public CTRecordset GetBatchTraceabilityManufacturingOrderSqlQuery(string token, 
            string itemCode,
            string batch, 
            int docType, 
            int docNo)
        {
            CTRecordset recordset = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetBatchTraceabilityManufacturingOrderSqlQuery")
            }
                .AddParameter("ItemCode", itemCode)
                .AddParameter("Batch", batch)
                .AddParameter("DocType", docType)
                .AddParameter("DocNo", docNo)
                .Execute(token);
            return recordset;
            
        }
    }
}
