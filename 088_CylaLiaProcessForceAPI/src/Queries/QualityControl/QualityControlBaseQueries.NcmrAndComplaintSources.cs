/*
 * Runs five read-only queries for NCMR transaction and complaint user data sources. Each method
 * fetches SQL text from a resource store by key, wraps it in a fresh QueryManager, binds one
 * integer id as a named parameter and executes it with the caller's token. No state is shared
 * between calls.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.QualityControl;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.QualityControl
{
    public partial class QualityControlBaseQueries
    {
        [Log]
        public CTRecordset GetNcmrTransactionDefectUserDataSources(string token, int docId)
        {
            // The key comes from nameof, so renaming this method changes which query text is
            // fetched, and the resource entry must be renamed with it.
            string getNcmrTransactionDefectUserDataSourcesQuery = QueryResourceManager.GetResurce(nameof(GetNcmrTransactionDefectUserDataSources));
            QueryManager rs = new QueryManager
            {
                CommandText = getNcmrTransactionDefectUserDataSourcesQuery,
            };
            rs.AddParameter("DocId", docId);
            // The token goes straight to Execute, and its recordset is returned unchanged.
            return rs.Execute(token);
        }
        [Log]
        public CTRecordset GetNcmrTransactionReasonUserDataSources(string token, int docId)
        {
            // This key is a literal rather than nameof, so it stays fixed if the method is renamed
            // and must match the resource entry's spelling exactly.
            string getNcmrTransactionReasonUserDataSourcesQuery = QueryResourceManager.GetResurce("GetNcmrTransationReasonUserDataSources");
            QueryManager rs = new QueryManager
            {
                CommandText = getNcmrTransactionReasonUserDataSourcesQuery,
            };
            rs.AddParameter("DocId", docId);
            return rs.Execute(token);
        }
        [Log]
        public CTRecordset GetNcmrTransactionHeaderUserDataSources(string token, int qcDocId)
        {
            string getNcmrTransactionHeaderUserDataSourcesQuery = QueryResourceManager.GetResurce(nameof(GetNcmrTransactionHeaderUserDataSources));
            QueryManager rs = new QueryManager
            {
                CommandText = getNcmrTransactionHeaderUserDataSourcesQuery,
            };
            // Bound as QcDocId, not DocId, to match this query's placeholder.
            rs.AddParameter("QcDocId", qcDocId);
            return rs.Execute(token);
        }
        [Log]
        public CTRecordset GetComplaintReasonsUserDataSources(string token, int docEntry)
        {
            string getComplaintReasonUserDataSourcesQuery = QueryResourceManager.GetResurce(nameof(GetComplaintReasonsUserDataSources));
            QueryManager rs = new QueryManager
            {
                CommandText = getComplaintReasonUserDataSourcesQuery
            };
            // docEntry is bound under the name DocId, which the query text expects.
            rs.AddParameter("DocId", docEntry);
            return rs.Execute(token);
        }
        [Log]
        public CTRecordset GetComplaintSerialNoUserDataSources(string token, int docEntry)
        {
            string getComplaintSerialNoUserDataSources = QueryResourceManager.GetResurce(nameof(GetComplaintSerialNoUserDataSources));
            QueryManager rs = new QueryManager
            {
                CommandText = getComplaintSerialNoUserDataSources
            };
            rs.AddParameter("DocId", docEntry);
            return rs.Execute(token);
        }
    }
}
