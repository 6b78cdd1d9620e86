/*
 * Looks up single text values in item classification, group and phrase tables by a code. Each
 * method builds a fresh QueryManager naming one table, one result field and one filter field, then
 * passes the token and code to ExecuteSimpleParameters. It returns the result field from the
 * record set, or an empty string when no record matches.
 */
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        /// <summary>
        /// Hides the base class's nested ItemDetails. Code that names it through
        /// CylaLia.Core.DI.Tools.ItemUtils still reaches the base version, not these methods.
        /// </summary>
        public new class ItemDetails
        {
            public static string GetItemClassificationName(string token, string code)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OICL";
                qm.SetSimpleResultFields("U_ClsName");
                qm.SetSimpleWhereFields("U_ClsCode");

                // The using block disposes the record set on both return paths.
                using (var rs = qm.ExecuteSimpleParameters(token, code))
                {
                    // An empty string, not null, signals no match, so a missing code and a blank
                    // stored value look the same to callers.
                    if (rs.RecordCount == 0)
                        return "";
                    return rs.Fields.Item(0).Value;
                }
            }

            public static string GetItemGroupTableCode(string token, string code)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIGR";
                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields("U_GrpCode");

                using (var rs = qm.ExecuteSimpleParameters(token, code))
                {
                    if (rs.RecordCount == 0)
                        return "";
                    return rs.Fields.Item(0).Value;
                }
            }

            /// <summary>
            /// Uses the same table and filter as GetItemGroupTableCode but returns the name field.
            /// </summary>
            public static string GetItemGroupName(string token, string code)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIGR";
                qm.SetSimpleResultFields("U_GrpName");
                qm.SetSimpleWhereFields("U_GrpCode");

                using (var rs = qm.ExecuteSimpleParameters(token, code))
                {
                    if (rs.RecordCount == 0)
                        return "";
                    return rs.Fields.Item(0).Value;
                }
            }

            public static string GetItemPhraseTableCode(string token, string code)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIPH";
                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields("U_PhCode");

                using (var rs = qm.ExecuteSimpleParameters(token, code))
                {
                    if (rs.RecordCount == 0)
                        return "";
                    return rs.Fields.Item(0).Value;
                }
            }
        }
    }
}
