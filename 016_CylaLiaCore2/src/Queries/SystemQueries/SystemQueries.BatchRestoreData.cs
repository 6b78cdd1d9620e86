/*
 * Loads the query text stored under "RestoreAdditionalBatchDetails", runs it under the caller's
 * token without binding any parameters, and returns the resulting recordset.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Resources;

namespace CylaLia.Core2.Queries.SystemQueries
{
    internal partial class SystemQueries : ISystemQueries
    {
        public CTRecordset GetDataForRestoreAdditionaBatchDetails(string token)
        {
            var qm = new QueryManager();
            string QueryText = QueryResourceManager.GetResurce("RestoreAdditionalBatchDetails");
            qm.CommandText = QueryText;

            CTRecordset rs = qm.Execute(token);
            return rs;
        }
    }
}
