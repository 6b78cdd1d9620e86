/*
 * Fetches batch settings for one item by running the stored "GetGlobalBatchSettings" query with
 * the item code bound as a parameter, and returns its recordset.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Resources;

namespace CylaLia.Core2.Queries.SystemQueries
{
    internal partial class SystemQueries : ISystemQueries
    {
        public CTRecordset GetGlobalBatchSettings(string Token, string ItemCode)
        {
            var qm = new QueryManager();
            string QueryText = QueryResourceManager.GetResurce("GetGlobalBatchSettings");
            // The parameter is bound before CommandText is assigned, and both are in place before
            // Execute runs.
            qm.AddParameter("ItemCode", ItemCode);

            qm.CommandText = QueryText;

            CTRecordset rs = qm.Execute(Token);
            return rs;
        }
    }
}
