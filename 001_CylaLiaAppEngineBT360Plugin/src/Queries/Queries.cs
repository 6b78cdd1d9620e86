/*
 * Runs batch queries whose SQL text comes from QueriesResourceManager, so one class serves both
 * database types. Each method builds a QueryManager with the text stored under a resource name,
 * binds named parameters and executes with the caller's token, returning the CTRecordset
 * unchanged.
 */
using System;
using System.Collections.Generic;

using CylaLia.AppEngine.BT360Plugin.Resources;
using CylaLia.Core2.DI.Database;

namespace CylaLia.AppEngine.BT360Plugin.Queries
{
    public class Queries : IQueries
    {
        /// <summary>
        /// Reads the resource named GetBatchDetails and binds ItemCode and SysNumber, the same
        /// parameter names that GetBatchTransactions uses.
        /// </summary>
        public CTRecordset GetBatchDetails(String token, String itemCode, int sysNum)
        {
            QueryManager Qm = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetBatchDetails")
            };
            Qm.AddParameter("ItemCode", itemCode);
            Qm.AddParameter("SysNumber", sysNum);
            return Qm.Execute(token);
        }

        public CTRecordset GetBatchTransactions(String token, String itemCode, int sysNum)
        {
            QueryManager Qm = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetBatchTransactions")
            };
            Qm.AddParameter("ItemCode", itemCode);
            Qm.AddParameter("SysNumber", sysNum);
            return Qm.Execute(token);
        }

        public CTRecordset GetBatchDetails(String token, List<int> absEntries)
        {
            QueryManager Qm = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetBatchDetailsForAbs")
            };
            // The whole list is converted once by GenerateSqlInStatment and bound as a single
            // AbsEntries parameter, under the resource named GetBatchDetailsForAbs.
            Qm.AddParameter("AbsEntries", QueryManager.GenerateSqlInStatment(absEntries));
            return Qm.Execute(token);
        }

        public CTRecordset GetTestProtocolCode(String token, List<string> testProtocolsNumbers)
        {
            QueryManager Qm = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetTestProtocolCode")
            };
            Qm.AddParameter("TestsProtocolsNumbers", QueryManager.GenerateSqlInStatment(testProtocolsNumbers));
            return Qm.Execute(token);
        }
    }
}
