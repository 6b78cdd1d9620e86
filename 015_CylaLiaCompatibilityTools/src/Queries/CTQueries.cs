/*
 * Runs the GetBatchesAndStatuses query for one Code and turns its single result row into a
 * BatchStatusData. The private helper builds the parameterised query and executes it with the
 * session token. The public method disposes the recordset and allows at most one row.
 */
using CylaLia.Compatibility.Tools.Model;
using CylaLia.Compatibility.Tools.Resources;
using CylaLia.Core2.DI.Database;
using System;

namespace CylaLia.Compatibility.Tools.Queries
{
    class CTQueries
    {
        #region GetBatchAndStatuses

        public BatchStatusData GetBatchAndStatuses(string Token, string code)
        {
            BatchStatusData data = null;
            using (CTRecordset recordSet = GetBatchAndStatusesQueryData(Token, code))
            {
                var recordCount = recordSet.RecordCount;
                // Zero rows returns null, and the job treats that as batch data not found.
                if (recordCount == 0) return data;
                // More than one row is an error; the method does not pick the first row.
                if (recordCount > 1) throw new Exception("Query returns more than one row.");

                data = new BatchStatusData()
                {
                    DistNumber = recordSet.Fields.Item("U_DistNumber").Value,
                    OldStatus = recordSet.Fields.Item("U_Status").Value,
                    NewStatus = recordSet.Fields.Item("NewStatus").Value
                };
            }

            return data;
        }

        private CTRecordset GetBatchAndStatusesQueryData(string Token, string code)
        {
            QueryManager queryManager = new QueryManager();
            // The query text comes from the resource set that matches the connected database type,
            // and it must use a Code parameter.
            queryManager.CommandText = CTResourceManager.GetResurce("GetBatchesAndStatuses");
            queryManager.AddParameter("Code", code);

            return queryManager.Execute(Token);
        }
        #endregion
    }
}
