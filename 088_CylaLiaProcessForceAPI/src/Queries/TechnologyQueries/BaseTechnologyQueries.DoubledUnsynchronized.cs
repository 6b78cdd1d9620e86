/*
 * Runs stored query text against the database reached through the token and turns the rows into
 * collections. The two list methods fetch the same query resource and walk its recordset row by
 * row, reading fields before advancing; one returns the DocEntry values, the other groups them by
 * U_MnfOrdDocEntry. The third method builds a filtered single-table select and returns the open
 * recordset.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Technology;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    public partial class BaseTechnologyQueries
    {
        [Log]
        public List<int> GetDoubledUnsynchronizedMOR_WOR(string Token)
        {
            var resultList = new List<int>();
            using (var ctRecordset = new QueryManager() { CommandText = QueryResourceManager.GetResurce("CT_PF_GetDoubledUnsynchronizedMOR_WOR") }.Execute(Token))
            {
                // The loop runs RecordCount times, reading each row before MoveNext so the first
                // row is not skipped; an empty result gives an empty list.
                for (int i = 0; i < ctRecordset.RecordCount; i++)
                {
                    resultList.Add(ctRecordset.Fields.Item("DocEntry").Value);
                    ctRecordset.MoveNext();
                }
            }
            return resultList;
        }



        [Log]
        public Dictionary<int, List<int>> GetDoubledUnsynchronizedMOR_WORTuple(string Token)
        {
            
            var result = new Dictionary<int, List<int>>();
            using (var ctRecordset = new QueryManager() { CommandText = QueryResourceManager.GetResurce("CT_PF_GetDoubledUnsynchronizedMOR_WOR") }.Execute(Token))
            {
                for (int i = 0; i < ctRecordset.RecordCount; i++)
                {
                    // Rows with the same U_MnfOrdDocEntry share one list in row order, so rows
                    // (5,10), (5,11), (7,12) give {5: [10, 11], 7: [12]}.
                    if (result.ContainsKey(ctRecordset.Fields.Item("U_MnfOrdDocEntry").Value))
                        result[ctRecordset.Fields.Item("U_MnfOrdDocEntry").Value].Add(ctRecordset.Fields.Item("DocEntry").Value);
                    else
                    {
                        result.Add(ctRecordset.Fields.Item("U_MnfOrdDocEntry").Value, new List<int>() { ctRecordset.Fields.Item("DocEntry").Value });
                    }
                    ctRecordset.MoveNext();
                }
            }
            return result;
        }

        [Log]
        public CTRecordset GetOperationAndResourceCodes(string Token, int docEntry, int lineNum)
        {
            var qManager = new QueryManager();
            qManager.SimpleTableName = "@CT_PF_MOR16";
            qManager.SetSimpleResultFields(new string[] { "U_OprCode", "U_RscCode" });
            // The parameter array below lists docEntry and lineNum in the same order as these
            // where fields.
            qManager.SetSimpleWhereFields(new string[] { "DocEntry", "U_LineNum" });
            var ctRecordset = qManager.ExecuteSimpleParameters(Token, new object[] { docEntry, lineNum });
            // Unlike the methods above, this recordset is not disposed here, so the caller owns
            // it.
            return ctRecordset; 
        }
    }
}
