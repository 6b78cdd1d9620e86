/*
 * Loads the query text stored under "RestoreBatchDetails", runs it under the given token without
 * binding any parameters, and returns its recordset.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Resources;

namespace CylaLia.Core2.Queries.SystemQueries
{
    internal partial class SystemQueries : ISystemQueries
    {
        public CTRecordset RestoreBatchDetails(string Token)
        {
            var qm = new QueryManager();
            string QueryText = QueryResourceManager.GetResurce("RestoreBatchDetails");
            qm.CommandText = QueryText;

            CTRecordset rs = qm.Execute(Token);
            return rs;
        }
    }
}
