/*
 * Reads scheduling data through QueryManager: the receipted quantity of one MOR line, the last
 * team code, and resource codes from @CT_PF_ORSC filtered by group or by an infinite flag. The
 * first two methods load their SQL text from QueryResourceManager, keyed by the method's own name.
 * The last two build simple queries that match a field against an IN list made from the given
 * codes. Each method creates its own QueryManager, so calls share no state.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Scheduling;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.Scheduling
{
    public partial class SchedulingBaseQueries
    {
        [PostSharp.Patterns.Diagnostics.Log]
        public CTRecordset GEtReceiptedQuantityForMORLine(string Token, int DocEntry, int LineNum)
        {
            QueryManager qm = new QueryManager();
            string sql = QueryResourceManager.GetResurce(nameof(GEtReceiptedQuantityForMORLine));
            qm.CommandText = sql;
            qm.AddParameter("DocEntry", DocEntry);
            qm.AddParameter("LineNum", LineNum);
            // The recordset is returned open, so the caller owns it and must dispose it.
            return qm.Execute(Token);
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public string GetLastTeamCode(string token)
        {
            string sql = QueryResourceManager.GetResurce(nameof(GetLastTeamCode));
            var qm = new QueryManager() { CommandText = sql };
            using (CTRecordset recordset = qm.Execute(token))
            {
                // An empty result gives an empty string, not null.
                if (recordset.RecordCount == 0)
                {
                    return "";
                }
                // Only column 0 of the current record is read; any further rows are ignored.
                return recordset.Fields.Item(0).Value;
            }
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public List<string> GetAllResourcesInCertainGroup(string Token, List<string> groups)
        {
            var result = new List<string>();
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_ORSC";
            qm.SetSimpleWhereFields(new string[] { "U_RscGrpCode" });
            qm.SetSimpleResultFields(new string[] { "U_RscCode" });

            // The group list becomes an IN statement matched against U_RscGrpCode.
            using (var rec = qm.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(groups)))
            {
                rec.MoveFirst();
                // RecordCount bounds the loop, and MoveNext after each read advances the cursor.
                for (int i = 0; i < rec.RecordCount; i++)
                {
                    string RscCode = rec.Fields.Item("U_RscCode").Value;
                    result.Add(RscCode);
                    rec.MoveNext();
                }
                return result;
            }
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public List<string> GetAllInfiniteResources(string Token, List<string> RscCodes)
        {
            var result = new List<string>();
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_ORSC";
            qm.SetSimpleWhereFields(new string[] { "U_RscCode" });
            qm.SetSimpleResultFields(new string[] { "U_RscCode", "U_Infinite" });
            using (var rec = qm.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(RscCodes)))
            {
                rec.MoveFirst();
                for (int i = 0; i < rec.RecordCount; i++)
                {
                    // Only an exact "Y" counts: for codes A (Y) and B (N) the result is [A]. Codes
                    // missing from the table are dropped too.
                    if (rec.Fields.Item("U_Infinite").Value == "Y")
                    {
                        string RscCode = rec.Fields.Item("U_RscCode").Value;
                        result.Add(RscCode);
                    }
                    rec.MoveNext();
                }
                return result;
            }
        }
    }
}
