/*
 * Each method loads SQL text from a resource keyed by its own name, binds its arguments on a new
 * QueryManager and runs it under the caller's token. Four methods hand back the raw CTRecordset,
 * while GetOprNamesForCodes reads its rows into a dictionary. No state is shared between calls.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.System;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {
        [Log]
        public CTRecordset GetResourceBookedTimeByType(string Token, int DocEntry, IEnumerable<int> LineNums, string Type)
        {
            string sql = QueryResourceManager.GetResurce(nameof(GetResourceBookedTimeByType));
            QueryManager qm = new QueryManager();
            qm.CommandText = sql;
            qm.AddParameter("DocEntry", DocEntry);
            qm.AddParameter("Type", Type);
            // The whole line-number collection is converted by GenerateSqlInStatment into a single
            // parameter value, not bound element by element.
            qm.AddParameter("LineNums", QueryManager.GenerateSqlInStatment(LineNums));

            return qm.Execute(Token);
        }

        [Log]
        public CTRecordset UpdateItemDescOnBOM(string Token, string ItemCode)
        {
            string sql = QueryResourceManager.GetResurce(nameof(UpdateItemDescOnBOM));
            QueryManager qm = new QueryManager();
            qm.CommandText = sql;
            qm.AddParameter("ItemCode", ItemCode);

            return qm.Execute(Token);
        }

        [Log]
        public CTRecordset UpdateItemDescOnBOMAll(string Token)
        {
            // No parameters are bound here, so the query runs without any item filter.
            string sql = QueryResourceManager.GetResurce(nameof(UpdateItemDescOnBOMAll));
            QueryManager qm = new QueryManager();
            qm.CommandText = sql;

            return qm.Execute(Token);
        }


        [Log]
        public CTRecordset GetItemBatchQueue(string Token, string ItemCode)
        {
            string sql = QueryResourceManager.GetResurce(nameof(GetItemBatchQueue));
            QueryManager qm = new QueryManager();
            qm.CommandText = sql;
            qm.AddParameter("ItemCode", ItemCode);

            return qm.Execute(Token);
        }

        [Log]
        public Dictionary<string, string> GetOprNamesForCodes(string token, IEnumerable<string> ocrCodes)
        {
            var oprCodeNames = new Dictionary<string, string>();
            // An empty code list returns an empty dictionary without touching the database.
            if (!ocrCodes.Any())
                return oprCodeNames;

            string sql = QueryResourceManager.GetResurce("GetOprNamesForCodes");

            var qm = new QueryManager { CommandText = sql };

            qm.AddParameter("Codes", QueryManager.GenerateSqlInStatment(ocrCodes));

            // The recordset is disposed once reading ends; MoveNext advances until EoF.
            using (var rs = qm.Execute(token))
                while (!rs.EoF)
                {
                    // Column 0 is the key and column 1 the name; a repeated code keeps the last
                    // row, so rows (A,"Cut") then (A,"Saw") leave A mapped to "Saw".
                    oprCodeNames[rs.Fields.Item(0).Value] = rs.Fields.Item(1).Value;

                    rs.MoveNext();
                }

            return oprCodeNames;
        }
    }
}
