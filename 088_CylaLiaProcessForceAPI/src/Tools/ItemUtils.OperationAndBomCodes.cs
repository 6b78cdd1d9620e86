/*
 * Looks up ProcessForce operation and bill-of-materials records through simple single-table
 * queries. Each method builds a fresh QueryManager, sets the table, result fields and where
 * fields, then executes with the token followed by the filter values, in the order the where
 * fields are listed. Three methods dispose the recordset and return a string, while
 * GetBillOfMaterialCode hands the open recordset to its caller. Any exception is rethrown
 * unchanged.
 */
using CylaLia.Core.DI.Database;
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI;

namespace CylaLia.ProcessForce.API.Tools
{
    [Log(AttributePriority = 4)]
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class Technology
        {
            public static string GetOperationName(string Tokem, string OprCode)
            {
                try
                {
                    // An empty or null operation code returns an empty string without running a
                    // query.
                    if (string.IsNullOrEmpty(OprCode)) return string.Empty;
                    var q = new QueryManager();
                    q.SimpleTableName = "@CT_PF_OOPR";
                    q.SetSimpleResultFields(new string[] { "U_OprName" });
                    q.SetSimpleWhereFields(new string[] { "U_OprCode" });
                    using (var rs = q.ExecuteSimpleParameters(Tokem, OprCode))
                    {
                        // Reads the operation name from the recordset's current row before the
                        // using block disposes the recordset.
                        return rs.Fields.Item("U_OprName").Value;
                    }
                }
                catch (Exception)
                {
                    // A bare throw rethrows the exception with its original stack trace.
                    throw;
                }
            }

            public static string GetBomCode(string Token, string itemCode, string Revision)
            {
                try
                {
                    var q = new QueryManager();
                    q.SimpleTableName = "@CT_PF_OBOM";
                    q.SetSimpleResultFields(new string[] { "Code" });
                    q.SetSimpleWhereFields(new string[] { "U_ItemCode", "U_Revision" });
                    using (var rs = q.ExecuteSimpleParameters(Token, itemCode, Revision))
                    {
                        // Filters on both item and revision, so item "A" with revision "02"
                        // matches only that revision's BOM. When nothing matches, the result is an
                        // empty string.
                        return rs.RecordCount > 0 ? rs.Fields.Item("Code").Value : string.Empty;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }

            /// <summary>
            /// Filters on item only, so the recordset can hold one Code row per revision of the
            /// item.
            /// </summary>
            public static CTRecordset GetBillOfMaterialCode(string token, string itemCode)
            {
                try
                {
                    var queryManager = new QueryManager();
                    queryManager.SimpleTableName = "@CT_PF_OBOM";
                    queryManager.SetSimpleResultFields(new string[] { "Code" });
                    queryManager.SetSimpleWhereFields(new string[] { "U_ItemCode" });
                    // The recordset is not disposed here. The caller owns it and must dispose it.
                    var billOfMaterialsRecordset = queryManager.ExecuteSimpleParameters(token, itemCode);
                    return billOfMaterialsRecordset;
                }
                catch (Exception)
                {
                    throw;
                }
            }

            public static string GetOperationCode(string Token, string OprCode)
            {
                try
                {
                    var q = new QueryManager();
                    q.SimpleTableName = "@CT_PF_OOPR";
                    q.SetSimpleResultFields(new string[] { "Code" });
                    q.SetSimpleWhereFields(new string[] { "U_OprCode" });
                    using (var rs = q.ExecuteSimpleParameters(Token, OprCode))
                    {
                        // Returns the record's Code rather than its name, or an empty string when
                        // no operation matches.
                        return rs.RecordCount > 0 ? rs.Fields.Item("Code").Value : string.Empty;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
    }
}
