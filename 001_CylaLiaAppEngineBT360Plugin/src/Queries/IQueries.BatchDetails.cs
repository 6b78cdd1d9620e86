/*
 * Declares batch-details and test-protocol-code queries, both returning CTRecordset.
 */
using CylaLia.Core2.DI.Database;
using System.Collections.Generic;


namespace CylaLia.AppEngine.BT360Plugin.Queries
{
    public partial interface IQueries
    {
        CTRecordset GetBatchDetails(string token, string itemCode, int sysNum);
        CTRecordset GetTestProtocolCode(string tokenm, List<string> testProtocolsNumbers);
    }
}
