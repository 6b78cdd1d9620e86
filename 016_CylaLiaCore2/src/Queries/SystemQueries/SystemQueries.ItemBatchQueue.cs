/*
 * Runs named SQL commands from the query resource store through QueryManager with the caller's
 * token. Each method builds its own QueryManager, sets the command text, binds any parameters and
 * executes, so no state is shared between calls. Two methods return the raw recordset, and two
 * read column 0 as key and column 1 as value into a dictionary.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Resources;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Core2.Queries.SystemQueries
{
    internal partial class SystemQueries : ISystemQueries
    {
        public CTRecordset UpdateItemDescOnBOMAll(string Token)
        {
            QueryManager qr = new QueryManager();
            string cmd = QueryResourceManager.GetResurce("UpdateItemDescOnBOMAll");
            qr.CommandText = cmd;
            return qr.Execute(Token);
        }

        public CTRecordset GetItemBatchQueue(string Token, string ItemCode)
        {
            QueryManager qr = new QueryManager();
            string cmd = QueryResourceManager.GetResurce("GetItemBatchQueue");
            qr.CommandText = cmd;
            qr.AddParameter("ItemCode", ItemCode);
            return qr.Execute(Token);
        }

        public Dictionary<string, string> GetOprNamesForCodes(string token, IEnumerable<string> ocrCodes)
        {

            var result = new Dictionary<string, string>();
            // An empty code list returns an empty dictionary without running a query.
            if (!ocrCodes.Any())
                return result;
            var qr = new QueryManager();
            qr.CommandText = QueryResourceManager.GetResurce("GetOprNamesForCodes");
            // All codes are bound as a single parameter value built by GenerateSqlInStatment, not
            // as one parameter per code.
            qr.AddParameter("Codes", QueryManager.GenerateSqlInStatment(ocrCodes));
            using (var recordset = qr.Execute(token))
            {
                while (!recordset.EoF)
                {
                    // Indexer assignment means a code returned on several rows keeps the name from
                    // the last row instead of throwing.
                    result[recordset.Fields.Item(0).Value] = recordset.Fields.Item(1).Value;
                    recordset.MoveNext();
                }
            }
            return result;
        }

        public Dictionary<string, double> GetBatchQuantity(string token, string ItemCode, string DistNumber)
        {
            var Query = new Dictionary<string, double>();
            var QueryManager = new QueryManager();
            QueryManager.CommandText = QueryResourceManager.GetResurce("GetBatchQuantity");
            QueryManager.AddParameter("ItemCode", ItemCode);
            QueryManager.AddParameter("DistNumber", DistNumber);

            using (var recordset = QueryManager.Execute(token))
            {
                while (!recordset.EoF)
                {
                    // Add throws ArgumentException if a key repeats, unlike the indexer used for
                    // operation names.
                    Query.Add(recordset.Fields.Item(0).Value, recordset.Fields.Item(1).Value);
                    recordset.MoveNext();
                }
            }
            return Query;

        }
    }
}
