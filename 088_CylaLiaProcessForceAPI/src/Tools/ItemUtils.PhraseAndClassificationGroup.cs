/*
 * Four static lookups read one column from a user table filtered on one code column. Each builds
 * its own QueryManager, names the table, the single result field and the single filter field, then
 * passes token and the code to ExecuteSimpleParameters. The result is the value of that field, or
 * an empty string when no row matches. The methods share no state and can be called in any order.
 */
using PostSharp.Patterns.Diagnostics;

using CylaLia.Core.DI.Database;
namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class ItemDetails
        {
            public static string GetItemPhraseTableCode(string token, string code)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIPH";
                qm.SetSimpleResultFields(new string[] { "Code" });
                qm.SetSimpleWhereFields(new string[] { "U_PhCode" });
                // The using block disposes the record set even if reading a field throws.
                using (var recordSet = qm.ExecuteSimpleParameters(token, code))
                {
                    // Checking RecordCount first avoids reading Fields on an empty result, so a
                    // missing row and an empty value both yield "".
                    return (recordSet.RecordCount == 0 ? "" : recordSet.Fields.Item(0).Value);
                }
            }

            /// <summary>
            /// Same query as GetItemPhraseTableCode, but returns U_PhName.
            /// </summary>
            public static string GetItemPhraseName(string token, string code)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIPH";
                qm.SetSimpleResultFields(new string[] { "U_PhName" });
                qm.SetSimpleWhereFields(new string[] { "U_PhCode" });
                using (var recordSet = qm.ExecuteSimpleParameters(token, code))
                {
                    return (recordSet.RecordCount == 0 ? "" : recordSet.Fields.Item(0).Value);
                }
            }

            public static string GetItemClassificationGroupTableCode(string token, string groupCode)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OICG";
                qm.SetSimpleResultFields(new string[] { "Code" });
                qm.SetSimpleWhereFields(new string[] { "U_GrpCode" });
                using (var recordSet = qm.ExecuteSimpleParameters(token, groupCode))
                {
                    return (recordSet.RecordCount == 0 ? "" : recordSet.Fields.Item(0).Value);
                }
            }

            /// <summary>
            /// Like GetItemClassificationGroupTableCode, but returns U_GrpName.
            /// </summary>
            public static string GetItemClassificationGroupName(string token, string groupCode)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OICG";
                qm.SetSimpleResultFields(new string[] { "U_GrpName" });
                qm.SetSimpleWhereFields(new string[] { "U_GrpCode" });
                using (var recordSet = qm.ExecuteSimpleParameters(token, groupCode))
                {
                    return (recordSet.RecordCount == 0 ? "" : recordSet.Fields.Item(0).Value);
                }
            }
        }
    }
}
