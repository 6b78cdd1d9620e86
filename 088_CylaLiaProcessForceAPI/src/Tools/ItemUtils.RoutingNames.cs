/*
 * Looks up technology master data by code: it checks whether a bill of materials exists for an
 * item and revision, and maps a routing code or an input/output property code to a name or row
 * key. Each lookup returns early on a null or empty code without querying. Otherwise it builds its
 * own QueryManager with one table, the result fields and the where fields, runs it with the token
 * and the code values, and disposes the result set after reading. No state is shared between
 * calls. A missing row gives false or an empty string.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class Technology
        {
            public static bool BillOfMaterialExists(string Token, string ItemCode, string Revision, bool returnOnlnewMors = false)
            {
                try
                {
                    if (string.IsNullOrEmpty(ItemCode))
                    {
                        return false;
                    }

                    // Null and empty revisions both go to the dedicated query, which takes only
                    // the token and the item code.
                    if (string.IsNullOrEmpty(Revision))
                    {
                        using (var rs = Query.TechnologyQueries.BillOfMaterialExistsWithEmptyRevision(Token, ItemCode))
                        {
                            return rs.RecordCount > 0;
                        }
                    }
                    else
                    {
                        QueryManager queryManager = new QueryManager();
                        queryManager.SimpleTableName = "@CT_PF_OBOM";
                        queryManager.SetSimpleResultFields(new string[] { "Code" });
                        queryManager.SetSimpleWhereFields(new string[] { "U_ItemCode", "U_Revision" });
                        // ItemCode and Revision are passed in the same order as the where fields
                        // set above, U_ItemCode then U_Revision. A RecordCount of 1 or 2 both
                        // yield true.
                        using (var rs = queryManager.ExecuteSimpleParameters(Token, ItemCode, Revision))
                        {
                            return rs.RecordCount > 0;
                        }
                    }
                }
                catch
                {
                    // A bare throw rethrows the exception unchanged and keeps its original stack
                    // trace, so callers see the query failure itself.
                    throw;
                }
            }

            public static string GetRoutingName(string Token, string RtgCode)
            {
                try
                {
                    if (string.IsNullOrEmpty(RtgCode))
                    {
                        return string.Empty;
                    }

                    QueryManager queryManager = new QueryManager();
                    queryManager.SimpleTableName = "@CT_PF_ORTG";
                    queryManager.SetSimpleResultFields(new string[] { "U_RtgName" });
                    queryManager.SetSimpleWhereFields(new string[] { "U_RtgCode" });

                    using (var rs = queryManager.ExecuteSimpleParameters(Token, RtgCode))
                    {
                        if (rs.RecordCount == 0)
                        {
                            return string.Empty;
                        }

                        // The value is read while rs is still open, before the using block
                        // disposes it.
                        return rs.Fields.Item("U_RtgName").Value;
                    }
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Runs the same table and filter as GetRoutingName but returns the row's Code column
            /// instead of U_RtgName.
            /// </summary>
            public static string GetRoutingCode(string Token, string RtgCode)
            {
                try
                {
                    if (string.IsNullOrEmpty(RtgCode))
                    {
                        return string.Empty;
                    }

                    QueryManager queryManager = new QueryManager();
                    queryManager.SimpleTableName = "@CT_PF_ORTG";
                    queryManager.SetSimpleResultFields(new string[] { "Code" });
                    queryManager.SetSimpleWhereFields(new string[] { "U_RtgCode" });

                    using (var rs = queryManager.ExecuteSimpleParameters(Token, RtgCode))
                    {
                        if (rs.RecordCount == 0)
                        {
                            return string.Empty;
                        }

                        return rs.Fields.Item("Code").Value;
                    }
                }
                catch
                {
                    throw;
                }
            }

            public static string GetIOPropertyName(string Token, string prpCode)
            {
                try
                {
                    if (string.IsNullOrEmpty(prpCode))
                    {
                        return string.Empty;
                    }

                    QueryManager queryManager = new QueryManager();
                    queryManager.SimpleTableName = "@CT_PF_OIOP";
                    queryManager.SetSimpleResultFields(new string[] { "U_PrpName" });
                    queryManager.SetSimpleWhereFields(new string[] { "U_PrpCode" });

                    using (var rs = queryManager.ExecuteSimpleParameters(Token, prpCode))
                    {
                        if (rs.RecordCount == 0)
                        {
                            return string.Empty;
                        }

                        return rs.Fields.Item("U_PrpName").Value;
                    }
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}
