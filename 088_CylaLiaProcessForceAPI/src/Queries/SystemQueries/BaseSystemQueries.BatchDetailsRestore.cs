/*
 * Runs batch-detail, bill-of-materials and resource-time queries and returns each result as a
 * CTRecordset. Every method builds a fresh QueryManager, sets its command text, binds any named
 * parameters, then calls Execute with the caller's token. Most methods load their SQL from the
 * query resources by key, while ReplicateBatchDetails builds a stored-procedure call inline.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.System;
using System.Collections.Generic;
using CylaLia.Core.Connection;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {
        public CTRecordset RestoreBatchDetails(string Token)
        {
            string query = QueryResourceManager.GetResurce("RestoreBatchDetails");
            // A new QueryManager per call means command text and parameters never carry over
            // between queries.
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            return queryManager.Execute(Token);
        }

        /// <summary>
        /// This works like RestoreBatchDetails but is narrowed by one AbsEntry value bound as a
        /// named parameter.
        /// </summary>
        public CTRecordset RestoreBatchDetailsByAbsEntry(string Token , int absEntry)
        {
            string query = QueryResourceManager.GetResurce("RestoreBatchDetailsByAbsEntry");
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            queryManager.AddParameter("AbsEntry", absEntry);
            return queryManager.Execute(Token);
        }

        public CTRecordset ReplicateBatchDetails(string Token)
        {
            // HANA invokes the procedure with "call", and every other database type uses "exec".
            string query = ConnectionHolder.DbType == DatabaseType.Hana ? @"call ""CT_PF_GetUnsynchronizedBatchDetails""" : @"exec ""CT_PF_GetUnsynchronizedBatchDetails""";
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            return queryManager.Execute(Token);
        }

        public CTRecordset GetFirstBOMToOpen(string Token, string ItemCode)
        {
            string query = QueryResourceManager.GetResurce("GetFirstBOMToOpen");
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            queryManager.AddParameter("ItemCode", ItemCode);
            return queryManager.Execute(Token);
        }

        public CTRecordset GetResourceBookedTime(string Token,int DocEntry, IEnumerable<int> LineNums)
        {
            string query = QueryResourceManager.GetResurce("GetResourceBookedTime");
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            queryManager.AddParameter("DocEntry", DocEntry);
            // All line numbers are condensed by GenerateSqlInStatment into one value and bound
            // under a single parameter, not one parameter per line.
            queryManager.AddParameter("LineNums", QueryManager.GenerateSqlInStatment(LineNums));
            return queryManager.Execute(Token);

        }

    }
}
