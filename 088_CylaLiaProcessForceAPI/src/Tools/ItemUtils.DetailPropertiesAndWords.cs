/*
 * Reads single values for item details, such as group, property and word names, codes, units,
 * default revisions and an MRP setting, from user-defined tables. Most methods build a fresh
 * QueryManager, give it one table, the column to return and the column to match, run it with the
 * session token and the lookup value, and return the first field found. When no row matches, the
 * string lookups return an empty string, the revision lookup returns an empty container and the
 * MRP check returns false. Each call opens and releases its own recordset, so calls share no state
 * and can come in any order.
 */
using CylaLia.Core.DI.Database;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Queries.ItemDetails;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class ItemDetails
        {
            public static string GetItemGroupGroupName(string token, string groupCode)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIGG";
                qm.SetSimpleResultFields("U_GrpName");
                qm.SetSimpleWhereFields("U_GrpCode");
                // The using block disposes the recordset on both the empty and the found path.
                using(var rs = qm.ExecuteSimpleParameters(token, groupCode))
                {
                    int cnt = rs.RecordCount;
                    if (cnt == 0)
                        return "";
                    return rs.Fields.Item(0).Value;
                }
            }
            public static string GetItemPhraseGroupTableCode(string token, string groupCode)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIHG";
                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields("U_GrpCode");
                using(var rs = qm.ExecuteSimpleParameters(token, groupCode))
                {
                    int cnt = rs.RecordCount;
                    if (cnt == 0)
                        return "";
                    return rs.Fields.Item(0).Value;
                }
            }
            public static string GetItemPhraseGroupName(string token, string groupCode)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIHG";
                qm.SetSimpleResultFields("U_GrpName");
                qm.SetSimpleWhereFields("U_GrpCode");
                using(var rs = qm.ExecuteSimpleParameters(token, new object[] { groupCode }))
                {
                    int cnt = rs.RecordCount;
                    if (cnt == 0)
                        return "";
                    return rs.Fields.Item(0).Value;
                }
            }

            /// <summary>
            /// Asks the ItemDetails query class for the item's default revision and maps the first
            /// two result fields, in that order, into a CodeDescriptionContainer. Zero rows give a
            /// container built with no arguments rather than null.
            /// </summary>
            public static CodeDescriptionContainer GetDefaultRevision(string token, string itemCode)
            {
                CTRecordset rs = new ItemDetailsBaseQuerties().GetDefaultRevision(token, itemCode);
                // try/finally ensures CleanMemory runs after either return, and also if reading
                // the fields throws.
                try
                {
                    if (rs.RecordCount == 0)
                        return new CodeDescriptionContainer();
                    return new CodeDescriptionContainer(rs.Fields.Item(0).Value, rs.Fields.Item(1).Value);
                }
                finally
                {
                    rs.CleanMemory();
                }
            }

            /// <summary>
            /// Matches on two columns, and the values are passed in the same order as the where
            /// fields: itemCode for U_ParentItemCode, revCode for U_Code.
            /// </summary>
            public static bool IsRevisionDefaultForMrp(string token, string itemCode, string revCode)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_IDT1";
                qm.SetSimpleWhereFields("U_ParentItemCode", "U_Code");
                qm.SetSimpleResultFields("U_IsMrpDefault");
                using (var rs = qm.ExecuteSimpleParameters(token, new object[] { itemCode, revCode }))
                {
                    if (rs.RecordCount == 0)
                        return false;
                    // Only the exact string "Y" counts as true, so "N", an empty value or a
                    // lowercase "y" all give false, as does a missing row.
                    return rs.Fields.Item("U_IsMrpDefault").Value == "Y";
                }
            }

            public static string GetMrpDumbItemCode(string token)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_CONFIG";
                qm.SetSimpleResultFields("U_MrpCoProdItemCode");
                using (var rs = qm.ExecuteSimpleParameters(token))
                {
                    if (rs.RecordCount == 0)
                        return "";
                    return rs.Fields.Item("U_MrpCoProdItemCode").Value;
                }
            }

            /// <summary>
            /// The methods from here down release the recordset by calling CleanMemory on each
            /// branch instead of using a using block. The value is always read into Result before
            /// that call, so the field is read while the recordset is still open.
            /// </summary>
            public static string GetItemDetailPropertyGroupName(string Token, string GroupCode)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIPG";
                qm.SetSimpleResultFields("U_GrpName");
                qm.SetSimpleWhereFields("U_GrpCode");
                CTRecordset rs = qm.ExecuteSimpleParameters(Token, GroupCode);
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return string.Empty;
                }
                else
                {
                    var Result = rs.Fields.Item(0).Value;
                    rs.CleanMemory();
                    return Result;
                }
            }

            /// <summary>
            /// Runs the ItemDetailsQueries sub-group query for GroupCode and LineNum and returns
            /// its U_SubGrpDescription column by name, or an empty string when no row matches.
            /// </summary>
            public static string GetItemDetailPropertySubGroupDscription(string Token, string GroupCode, int LineNum)
            {
                var rs = CylaLia.ProcessForce.API.Queries.Query.ItemDetailsQueries.GetItemDetailsSubGroupDescription(Token, GroupCode, LineNum);
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return string.Empty;
                }
                else
                {
                    var Result = rs.Fields.Item("U_SubGrpDescription").Value;
                    rs.CleanMemory();
                    return Result;
                }
            }

            /// <summary>
            /// Runs the same sub-group query as the description lookup and reads U_SubGrpName from
            /// it. Fetching description, name and code together therefore runs that query three
            /// times.
            /// </summary>
            public static string GetItemDetailPropertySubGroupName(string Token, string GroupCode, int LineNum)
            {
                var rs = CylaLia.ProcessForce.API.Queries.Query.ItemDetailsQueries.GetItemDetailsSubGroupDescription(Token, GroupCode, LineNum);
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return string.Empty;
                }
                else
                {
                    var Result = rs.Fields.Item("U_SubGrpName").Value;
                    rs.CleanMemory();
                    return Result;
                }
            }

            /// <summary>
            /// Third reader of the same sub-group recordset, returning U_SubGrpCode, or an empty
            /// string when nothing matches.
            /// </summary>
            public static string GetItemDetailPropertySubGroupCode(string Token, string GroupCode, int LineNum)
            {
                var rs = CylaLia.ProcessForce.API.Queries.Query.ItemDetailsQueries.GetItemDetailsSubGroupDescription(Token, GroupCode, LineNum);
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return string.Empty;
                }
                else
                {
                    var Result = rs.Fields.Item("U_SubGrpCode").Value;
                    rs.CleanMemory();
                    return Result;
                }
            }

            /// <summary>
            /// Same table and match column as GetItemDetailPropertyGroupName, but returns
            /// U_GrpDescription instead of U_GrpName.
            /// </summary>
            public static string GetItemDetailPropertyGroupDscription(string Token, string GroupCode)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIPG";
                qm.SetSimpleResultFields("U_GrpDescription");
                qm.SetSimpleWhereFields("U_GrpCode");
                CTRecordset rs = qm.ExecuteSimpleParameters(Token, GroupCode);
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return string.Empty;
                }
                else
                {
                    var Result = rs.Fields.Item(0).Value;
                    rs.CleanMemory();
                    return Result;
                }
            }
            public static string GetItemDetailPropertyName(string Token, string PropertyCode)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIPR";
                qm.SetSimpleResultFields("U_PrpName");
                qm.SetSimpleWhereFields("U_PrpCode");
                CTRecordset rs = qm.ExecuteSimpleParameters(Token, PropertyCode);
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return string.Empty;
                }
                else
                {
                    var Result = rs.Fields.Item(0).Value;
                    rs.CleanMemory();
                    return Result;
                }
            }

            /// <summary>
            /// Returns the row's Code column for the property, not the U_PrpCode passed in, so the
            /// two values can differ.
            /// </summary>
            public static string GetItemDetailPropertyTableCode(string Token, string PropertyCode)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIPR";
                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields("U_PrpCode");
                CTRecordset rs = qm.ExecuteSimpleParameters(Token, PropertyCode);
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return string.Empty;
                }
                else
                {
                    var Result = rs.Fields.Item(0).Value;
                    rs.CleanMemory();
                    return Result;
                }
            }
            public static string GetItemDetailPropertyUOM(string Token, string PropertyCode)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIPR";
                qm.SetSimpleResultFields("U_UoM");
                qm.SetSimpleWhereFields("U_PrpCode");
                CTRecordset rs = qm.ExecuteSimpleParameters(Token, PropertyCode);
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return string.Empty;
                }
                else
                {
                    var Result = rs.Fields.Item(0).Value;
                    rs.CleanMemory();
                    return Result;
                }
            }
            /// <summary>
            /// Uses QueryManager's one-call generic helper with table, result column, match column
            /// and value, in that order. Its result when no row matches comes from that helper, not
            /// from a RecordCount check here.
            /// </summary>
            public static string GetWordCode(string Token, string WordCode)
            {
                return QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OWRD", "Code", "U_WordCode", WordCode);
            }

            /// <summary>
            /// A null or empty ItemCode returns at once without running any query.
            /// </summary>
            public static string GetItemDetailCode(string Token, string ItemCode)
            {
                if (string.IsNullOrEmpty(ItemCode))
                    return string.Empty;

                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIDT";
                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields("U_ItemCode");

                using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, ItemCode))
                {
                    if (rs.RecordCount == 0)
                        return string.Empty;

                    // The field is read by the name "Code", so it must match the result column set
                    // above.
                    return rs.Fields.Item("Code").Value;
                }
            }

            public static string GetItemDetailWordName(string Token, string PropertyCode)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OWRD";
                qm.SetSimpleResultFields("U_WordName");
                qm.SetSimpleWhereFields("U_WordCode");
                CTRecordset rs = qm.ExecuteSimpleParameters(Token, PropertyCode);
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return string.Empty;
                }
                else
                {
                    var Result = rs.Fields.Item(0).Value;
                    rs.CleanMemory();
                    return Result;
                }
            }
            /// <summary>
            /// Same word lookup as GetItemDetailWordName, returning U_WordRemarks, or an empty
            /// string when no word matches.
            /// </summary>
            public static string GetItemDetailWordRemarks(string Token, string PropertyCode)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OWRD";
                qm.SetSimpleResultFields("U_WordRemarks");
                qm.SetSimpleWhereFields("U_WordCode");
                CTRecordset rs = qm.ExecuteSimpleParameters(Token, PropertyCode);
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return string.Empty;
                }
                else
                {
                    var Result = rs.Fields.Item(0).Value;
                    rs.CleanMemory();
                    return Result;
                }
            }
        }
    }
}
