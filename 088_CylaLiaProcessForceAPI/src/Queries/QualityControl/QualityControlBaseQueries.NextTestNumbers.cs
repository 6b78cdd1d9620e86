/*
 * Runs named SQL queries, loaded by key from the quality-control QueryResourceManager, through
 * QueryManager under the caller's token. Two methods read one value, the next test number or the
 * next test pool number, and dispose the recordset before returning. The other three bind their
 * arguments as named parameters and hand the open recordset back, so the caller reads it and must
 * dispose it.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.QualityControl;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.QualityControl
{
    public partial class QualityControlBaseQueries
    {
        public int GetNextQualityControlTestNo(string token)
        {
            using (var cts = new QueryManager() { CommandText = CylaLia.ProcessForce.API.Resources.QualityControl.QueryResourceManager.GetResurce("GetNextQualityControlTestNo") }.Execute(token))
            {
                // An empty result gives 1, so numbering starts at 1 when the query returns no row.
                if (cts.RecordCount == 0)
                    return 1;
                // Only the first field of the current row is read, and it is unboxed straight to
                // int, so a value of another numeric type or DBNull fails the cast.
                return (int)cts.Fields.Item(0).Value;
            }
        }

        public int GetNextQualityControlTestPoolNo(string token)
        {
            using (var cts = new QueryManager() { CommandText = CylaLia.ProcessForce.API.Resources.QualityControl.QueryResourceManager.GetResurce("GetNextQualityControlTestPoolNo") }.Execute(token))
            {
                if (cts.RecordCount == 0)
                    return 1;
                // Same single-field int unboxing as the test number above.
                return (int)cts.Fields.Item(0).Value;
            }
        }

        public CTRecordset GetItemProperties(string token, string  itemCode)
        {
            QueryManager queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetItemProperties")
            };
            queryManager.AddParameter("ItemCode", itemCode);
            // Not wrapped in using, so ownership of the recordset passes to the caller.
            return queryManager.Execute(token);
        }

        public CTRecordset GetManufacturingOrderOperationStatus(string token, int mnfCode, string mnfOprCode)
        {
            QueryManager queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetManufacturingOrderOperationStatus")
            };
            queryManager.AddParameter("MnfCode", mnfCode);
            // The operation code is bound as a string while the order code is bound as an int.
            queryManager.AddParameter("MnfOprCode", mnfOprCode);
            return queryManager.Execute(token);
        }

        public CTRecordset GetTestProtocolTestResults(string token, string testProtocolNo)
        {
            QueryManager queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetTestProtocolTestResults")
            };
            queryManager.AddParameter("TestProtocolNo", testProtocolNo);
            return queryManager.Execute(token);
        }
    }
}
