/*
 * Looks up display names for sets of codes in two tables and returns each as a code-to-name
 * dictionary. Both methods build a single-table QueryManager query filtered by an IN list of the
 * distinct codes, then read the record set row by row. Codes with no matching row are simply
 * absent from the result.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class ItemDetails
        {
            [Log("extreeme")]
            public static Dictionary<string, string> GetWarehouseNames(string token, IEnumerable<string> codes)
            {
                var result = new Dictionary<string, string>();
                // Empty input returns an empty dictionary without running any query.
                if (!codes.Any())
                    return result;

                var qm = new QueryManager();
                qm.SimpleTableName = "OWHS";
                qm.SetSimpleResultFields(new[] { "WhsCode", "WhsName" });
                qm.SetSimpleWhereFields(new[] { "WhsCode" });

                // Distinct keeps repeated input codes from being listed twice in the IN statement.
                var rs = qm.ExecuteSimpleParameters(token, QueryManager.GenerateSqlInStatment(codes.Distinct()));

                // The using block disposes the record set on both the early return and the normal
                // exit.
                using (rs)
                {
                    var count = rs.RecordCount;
                    if (count == 0)
                        return result;
                    for (int i = 0; i < count; i++)
                    {
                        result.Add(rs.Fields.Item("WhsCode").Value, rs.Fields.Item("WhsName").Value);
                        // Advancing after each read is required; otherwise the same row is read
                        // again and Add throws on the repeated key.
                        rs.MoveNext();
                    }
                }
                return result;
            }

            [Log("extreeme")]
            public static Dictionary<string, string> GetWordNames(string token, IEnumerable<string> codes)
            {
                var result = new Dictionary<string, string>();
                if (!codes.Any())
                    return result;

                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OWRD";
                qm.SetSimpleResultFields(new[] { "U_WordCode", "U_WordName" });
                qm.SetSimpleWhereFields(new[] { "U_WordCode" });

                // Same pattern as the warehouse lookup, with different table and field names.
                var rs = qm.ExecuteSimpleParameters(token, QueryManager.GenerateSqlInStatment(codes.Distinct()));

                using (rs)
                {
                    var count = rs.RecordCount;
                    if (count == 0)
                        return result;
                    for (int i = 0; i < count; i++)
                    {
                        // Add throws if the table returns the same code on two rows.
                        result.Add(rs.Fields.Item("U_WordCode").Value, rs.Fields.Item("U_WordName").Value);
                        rs.MoveNext();
                    }
                }
                return result;
            }
        }
    }
}
