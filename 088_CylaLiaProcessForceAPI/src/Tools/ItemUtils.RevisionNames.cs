/*
 * Looks up descriptions for pairs of parent item code and code in the user table @CT_PF_IDT1, and
 * reads the receipt evaluation type from @CT_PF_CONFIG. GetRevisionNames fetches all wanted rows
 * in one query and returns triples, which GetRevisionName then searches in memory, so many pairs
 * resolve after a single fetch.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools
{
    [Log]
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        internal static IEnumerable<Tuple<string, string, string>> GetRevisionNames(IEnumerable<Tuple<string, string>> revisionCodes, string Token)
        {
            var dbList = new List<Tuple<string, string, string>>();

            // Empty input returns an empty list without running a query.
            if (revisionCodes.Count() == 0)
                return dbList;

            // Pairs with a null or empty part are dropped, and each single quote is doubled, so a
            // code like A'B becomes N'A''B' in the condition.
            var values = revisionCodes.Where(x => !string.IsNullOrEmpty(x.Item1) && !string.IsNullOrEmpty(x.Item2))
                .Select(x => string.Format(@"(""U_ParentItemCode""=N'{0}' AND ""U_Code""=N'{1}')", x.Item1.Replace("'", "''"), x.Item2.Replace("'", "''")));
            // If every pair was dropped, no query runs, since the WHERE clause would be empty.
            if (!values.Any())
                return dbList;

            // Joining the conditions with OR covers every pair in one round trip. Rows come back
            // in whatever order the database returns them.
            var query = $@"SELECT ""U_ParentItemCode"", ""U_Code"", ""U_Description"" FROM ""@CT_PF_IDT1"" WHERE {String.Join(" OR ", values)}";

            using (var recordSet = new QueryManager() { CommandText = query }.Execute(Token))
            {
                int count = recordSet.RecordCount;
                if (count == 0)
                    return dbList;

                for (int i = 0; i < count; i++)
                {
                    dbList.Add(new Tuple<string, string, string>((string)recordSet.Fields.Item("U_ParentItemCode").Value,
                        (string)recordSet.Fields.Item("U_Code").Value,
                        (string)recordSet.Fields.Item("U_Description").Value
                        )
                    );
                    // Advances the cursor. Without it, the first row would be added count times.
                    recordSet.MoveNext();
                }
                return dbList;
            }
        }

        internal static string GetRevisionName(IEnumerable<Tuple<string, string, string>> revisionCodes, string itemCode, string revisionCode)
        {
            string itemCodeS = itemCode;
            string revisionCodeS = revisionCode;

            // A null or empty list gives an empty string, the same result as no match.
            if (revisionCodes == null || revisionCodes.Count() == 0)
                return "";

            // Both codes must match exactly. If there are duplicates, the first match wins.
            var tuple = (Tuple<string, string, string>)revisionCodes
                .Where(x => x.Item1 == itemCodeS && x.Item2 == revisionCodeS).FirstOrDefault();

            if (tuple == null)
                return "";
            return tuple.Item3;
        }
        public static ReceiptEvaluationType GetReceiptReevaluationType(string Token)
        {
            var queryManager = new QueryManager() { SimpleTableName = @"@CT_PF_CONFIG" };
            queryManager.SetSimpleResultFields(new[] { "U_EvalType" });
            using (var recordSet = queryManager.ExecuteSimpleParameters(Token))
            {
                // Any value other than "I" or "D" maps to Costing.
                return (string)recordSet.Fields.Item("U_EvalType").Value switch
                {
                    "I" => ReceiptEvaluationType.ItemCosting,
                    "D" => ReceiptEvaluationType.Dynamic,
                    _ => ReceiptEvaluationType.Costing,
                };
            }
        }
    }
}
