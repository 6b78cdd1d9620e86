/*
 * Looks up single text values from user tables for item details. Each method builds a new
 * QueryManager with one table, one result field and one filter field, runs it with the caller's
 * Token and one key value, and returns the value of the single requested field. Nothing is shared
 * between calls, so they can run in any order. Most of the methods return an empty string when no
 * row matches.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class ItemDetails
        {
            [Log("extreeme")]
            public static string GetItemDetailCode(string Token, string ItemCode)
            {
                // A null or empty item code returns an empty string before any query is built, so
                // no database call is made.
                if (string.IsNullOrEmpty(ItemCode)) return string.Empty;
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIDT";
                qm.SetSimpleResultFields(new[] { "Code" });
                qm.SetSimpleWhereFields(new[] { "U_ItemCode" });
                // The using block disposes the record set on both return paths.
                using (var rs = qm.ExecuteSimpleParameters(Token, ItemCode))
                {
                    // With no matching row, the method returns an empty string instead of reading
                    // a field from an empty set.
                    if (rs.RecordCount == 0)
                        return string.Empty;
                    return rs.Fields.Item("Code").Value;
                }
            }

            [Log("extreeme")]
            public static string GetItemDetailWordName(string Token, string PropertyCode)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OWRD";
                qm.SetSimpleResultFields(new[] { "U_WordName" });
                qm.SetSimpleWhereFields(new[] { "U_WordCode" });
                // The record set is released with CleanMemory on each branch instead of a using
                // block, so any new return path needs its own call.
                var rs = qm.ExecuteSimpleParameters(Token, PropertyCode);
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return string.Empty;
                }
                else
                {
                    // Index 0 is U_WordName, the only field requested.
                    var Code = rs.Fields.Item(0).Value;
                    rs.CleanMemory();
                    return Code;
                }
            }

            [Log("extreeme")]
            public static string GetItemDetailWordRemarks(string Token, string PropertyCode)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OWRD";
                qm.SetSimpleResultFields(new[] { "U_WordRemarks" });
                qm.SetSimpleWhereFields(new[] { "U_WordCode" });
                // This runs the word-name lookup on the same table and key, but returns
                // U_WordRemarks.
                var rs = qm.ExecuteSimpleParameters(Token, PropertyCode);
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return string.Empty;
                }
                else
                {
                    var Code = rs.Fields.Item(0).Value;
                    rs.CleanMemory();
                    return Code;
                }
            }

            [Log("extreeme")]
            public static string GetItemDetailPropertyCode(string Token, string PropertyCode)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIPR";
                qm.SetSimpleResultFields(new[] { "Code" });
                qm.SetSimpleWhereFields(new[] { "U_PrpCode" });
                using (var rs = qm.ExecuteSimpleParameters(Token, PropertyCode))
                {
                    // Index 0 is Code, the only result field requested.
                    return rs.Fields.Item(0).Value;
                }
            }
        }
    }
}
