/*
 * Looks up display names for scrap reasons and item revisions in user tables through QueryManager,
 * and returns an empty string when no row matches. Revision names can be fetched one at a time, or
 * in bulk. For the bulk path, GetRevisionNames loads (item, revision, description) triples with a
 * single OR-joined query. The list overload of GetRevisionName then picks a name from those
 * triples in memory, with no further query.
 */
using CylaLia.Core.DI.Database;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public static string GetScrapReasonName(string Token, string Code)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OSCRS";
            
            qm.SetSimpleResultFields(new string[] { "Name" });
            qm.SetSimpleWhereFields(new string[] { "Code" });
            
            string scrapReasonName = "";
            // The token comes first, then the values in the order of the where fields set above;
            // only the first result field, Name, is read.
            using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, Code))
            {
                if (rs.RecordCount == 0)
                    return scrapReasonName;
                scrapReasonName = rs.Fields.Item(0).Value;
            }
            return scrapReasonName;
        }


        public static string GetRevisionName(string itemcode, string revisionCode, string Token)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_IDT1";

            qm.SetSimpleResultFields(new string[] { "U_Description" });
            qm.SetSimpleWhereFields(new string[] { "U_ParentItemCode", "U_Code" });

            string scrapReasonName = "";
            // itemcode and revisionCode bind to U_ParentItemCode and U_Code in that order,
            // matching the where fields.
            using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, itemcode,revisionCode))
            {
                if (rs.RecordCount == 0)
                    return scrapReasonName;
                scrapReasonName = rs.Fields.Item(0).Value;
            }
            return scrapReasonName;
        }

        internal static IEnumerable<Tuple<string, string, string>> GetRevisionNames(IEnumerable<Tuple<string, string>> revisionCodes, string Token)
        {
            var output = new List<Tuple<string, string, string>>();
            if (revisionCodes.Count() == 0)
                return output;
            
            // Pairs with a null or empty part are dropped, and single quotes are doubled because
            // the values are written into the SQL text, so ("A1", "B'2") becomes
            // ("U_ParentItemCode"=N'A1' AND "U_Code"=N'B''2').
            IEnumerable<string> sqlJoinClause = revisionCodes.Where(x=>!string.IsNullOrEmpty(x.Item1) && !string.IsNullOrEmpty(x.Item2)).
                Select(x => string.Format("(\"U_ParentItemCode\"=N'{0}' AND \"U_Code\"=N'{1}')", x.Item1.Replace("'", "''"), x.Item2.Replace("'", "''")));
            // If every pair was dropped, no query runs and the empty list is returned.
            if (!sqlJoinClause.Any())
                return output;

            string sql = string.Format("SELECT \"U_ParentItemCode\", \"U_Code\", \"U_Description\" FROM \"@CT_PF_IDT1\" WHERE {0}", string.Join(" OR ", sqlJoinClause));

            QueryManager qm = new QueryManager();
            qm.CommandText = sql;

            using (CTRecordset rs = qm.Execute(Token))
            {
                int revisionsCount = rs.RecordCount;
                
                // RecordCount bounds the loop, and MoveNext advances the cursor after each row is
                // read by column name.
                for (int i = 0; i < revisionsCount; i++)
                {
                    output.Add(new Tuple<string, string, string>(rs.Fields.Item("U_ParentItemCode").Value, rs.Fields.Item("U_Code").Value, rs.Fields.Item("U_Description").Value));
                    rs.MoveNext();
                }

            }
            return output;
        }

        internal static string GetRevisionName(IEnumerable<Tuple<string, string, string>> revisionCodes, string itemCode, string revisionCode)
        {
            string revisionName = "";
            if (revisionCodes == null || revisionCodes.Count() == 0)
                return revisionName;

            string itemCodeTemp = itemCode;
            string revisionCodeTemp = revisionCode;
            
            // Matching is exact and case-sensitive; if several triples share the same item and
            // revision, the first one wins.
            Tuple<string, string, string> matching=revisionCodes.Where(x => x.Item1 == itemCodeTemp && x.Item2 == revisionCodeTemp).FirstOrDefault();
            if (matching == null)
                return revisionName;

            revisionName = matching.Item3;
            return revisionName;
        }

        
    }
}
