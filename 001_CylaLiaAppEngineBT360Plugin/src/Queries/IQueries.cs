/*
 * Declares queries that return a CTRecordset: batch transactions by item and system number, and
 * batch details by a list of AbsEntry values.
 */
using System;
using System.Collections.Generic;

using CylaLia.Core2.DI.Database;

namespace CylaLia.AppEngine.BT360Plugin.Queries
{
    public partial interface IQueries
    {
        CTRecordset GetBatchTransactions(String token, String itemCode, int sysNum);

        CTRecordset GetBatchDetails(String token, List<int> absEntries);
    }
}
