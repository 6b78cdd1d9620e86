/*
 * Looks up item group settings by group code in two user tables, @CT_PF_OIGG and @CT_PF_OIHG. Each
 * method builds its own QueryManager, names a table, one result column and U_GrpCode as the
 * filter, then runs the query with the token and the code. It returns the first field of the
 * result, or an empty string when no row matches, so a missing group looks the same as a stored
 * empty value. No state is shared between calls.
 */
namespace CylaLia.ProcessForce.API.Tools
{
    using CylaLia.Core.DI.Database;

    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        

        public partial class ItemDetails
        {
            public static string GetItemGroupGroupTableCode(string token, string groupCode)
            {
                var queryManager = new QueryManager();

                queryManager.SimpleTableName = "@CT_PF_OIGG";
                queryManager.SetSimpleResultFields("Code");
                queryManager.SetSimpleWhereFields("U_GrpCode");


                var recordSet = queryManager.ExecuteSimpleParameters(token, groupCode);

                // The using block disposes the record set on both return paths.
                using (recordSet)
                {
                    // An unmatched code yields "" rather than null or an exception.
                    if (recordSet.RecordCount == 0)
                        return "";

                    // Item(0) is the single result column set above; no order is set, so if
                    // several rows match, which one is read is not decided here.
                    return recordSet.Fields.Item(0).Value;
                }

            }
            public static string GetItemGroupGroupName(string token, string groupCode)
            {
                var queryManager = new QueryManager();

                queryManager.SimpleTableName = "@CT_PF_OIGG";
                queryManager.SetSimpleResultFields("U_GrpName");
                queryManager.SetSimpleWhereFields("U_GrpCode");


                var recordSet = queryManager.ExecuteSimpleParameters(token, groupCode);

                using (recordSet)
                {
                    if (recordSet.RecordCount == 0)
                        return "";

                    return recordSet.Fields.Item(0).Value;
                }

            }
            public static string GetItemPhraseGroupTableCode(string token, string groupCode)
            {
                var queryManager = new QueryManager();

                queryManager.SimpleTableName = "@CT_PF_OIHG";
                queryManager.SetSimpleResultFields("Code");
                queryManager.SetSimpleWhereFields("U_GrpCode");


                var recordSet = queryManager.ExecuteSimpleParameters(token, groupCode);

                using (recordSet)
                {
                    if (recordSet.RecordCount == 0)
                        return "";

                    return recordSet.Fields.Item(0).Value;
                }


            }
            public static string GetItemPhraseGroupName(string token, string groupCode)
            {
                var queryManager = new QueryManager();

                queryManager.SimpleTableName = "@CT_PF_OIHG";
                queryManager.SetSimpleResultFields("U_GrpName");
                queryManager.SetSimpleWhereFields("U_GrpCode");


                var recordSet = queryManager.ExecuteSimpleParameters(token, groupCode);

                using (recordSet)
                {
                    if (recordSet.RecordCount == 0)
                        return "";

                    return recordSet.Fields.Item(0).Value;
                }
            }
        }
    }
}
