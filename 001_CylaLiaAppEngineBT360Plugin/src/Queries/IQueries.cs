using System;
using System.Collections.Generic;

using CylaLia.Core2.DI.Database;

namespace CylaLia.AppEngine.BT360Plugin.Queries
{
    public interface IQueries
    {
        CTRecordset GetBatchDetails(String token, String itemCode, int sysNum);

        CTRecordset GetBatchTransactions(String token, String itemCode, int sysNum);

        /// <summary>
        /// Overload keyed by a list of AbsEntry values instead of an item code and system number.
        /// </summary>
        CTRecordset GetBatchDetails(String token, List<int> absEntries);

        CTRecordset GetTestProtocolCode(String token, List<String> testProtocolsNumbers);
    }
}
