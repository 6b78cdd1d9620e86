/*
 * Runs the stored "GetMissingBatchesForProdReceipt" query for one document entry under the given
 * token and returns the rows as a recordset.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Resources;

namespace CylaLia.Core2.Queries.SystemQueries
{
    internal partial class SystemQueries : ISystemQueries
    {
        public CTRecordset GetMissingBatchesForProdReceipt(string Token, int PickOrderDocEntry)
        {
            var qm = new QueryManager();
            string QueryText = QueryResourceManager.GetResurce("GetMissingBatchesForProdReceipt");
            qm.CommandText = QueryText;
            // The argument is bound under the name PorDocEntry, so the stored query text must
            // reference that name.
            qm.AddParameter("PorDocEntry", PickOrderDocEntry);
            CTRecordset rs = qm.Execute(Token);
            return rs;
        }
    }
}
