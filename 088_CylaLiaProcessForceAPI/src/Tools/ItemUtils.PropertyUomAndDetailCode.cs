/*
 * Looks up single values in ProcessForce user tables by property, word or item code, running one
 * query per call under the given Token. The property lookups query @CT_PF_OIPR filtered by
 * U_PrpCode and read the one requested field. The word lookup passes the same pattern to
 * QueryManager.ExecuteSimpleQuery. The other three methods return string.Empty when no row
 * matches.
 */
namespace CylaLia.ProcessForce.API.Tools {
    using CylaLia.Core.DI.Database;
    
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils {
        public partial class ItemDetails {
            public static string GetItemDetailPropertyTableCode(string Token, string PropertyCode) {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_OIPR";
                queryManager.SetSimpleResultFields(new string[] {
                            "Code"});
                queryManager.SetSimpleWhereFields(new string[] {
                            "U_PrpCode"});
                CTRecordset recordSet = queryManager.ExecuteSimpleParameters(Token, new object[1] {
                            PropertyCode});
                // CleanMemory runs on both branches, so the recordset is released whether or not a
                // row was found.
                if (recordSet.RecordCount == 0) {
                    recordSet.CleanMemory();
                    return string.Empty;
                }
                else {
                    // Field 0 is the only requested field, read before CleanMemory and then cast
                    // from dynamic to string.
                    dynamic value = recordSet.Fields.Item(0).Value;
                    recordSet.CleanMemory();
                    return ((string)(value));
                }
            }
            
            /// <summary>
            /// Same lookup as above but selects U_UoM, the property's unit of measure.
            /// </summary>
            public static string GetItemDetailPropertyUOM(string Token, string PropertyCode) {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_OIPR";
                queryManager.SetSimpleResultFields(new string[] {
                            "U_UoM"});
                queryManager.SetSimpleWhereFields(new string[] {
                            "U_PrpCode"});
                CTRecordset recordSet = queryManager.ExecuteSimpleParameters(Token, new object[1] {
                            PropertyCode});
                if (recordSet.RecordCount == 0) {
                    recordSet.CleanMemory();
                    return string.Empty;
                }
                else {
                    dynamic value = recordSet.Fields.Item(0).Value;
                    recordSet.CleanMemory();
                    return ((string)(value));
                }
            }

            public static string GetWordCode(string Token, string WordCode) {
                return QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OWRD", "Code", "U_WordCode", WordCode);
            }
            
            public static string GetItemDetailCode(string Token, string ItemCode) {
                // Null or empty item codes return string.Empty without querying.
                if (string.IsNullOrEmpty(ItemCode)) {
                    return string.Empty;
                }
                else {
                    QueryManager queryManager = new QueryManager();
                    queryManager.SimpleTableName = "@CT_PF_OIDT";
                    queryManager.SetSimpleResultFields(new string[] {
                                "Code"});
                    queryManager.SetSimpleWhereFields(new string[] {
                                "U_ItemCode"});
                    // The using block disposes the recordset on both returns, in place of
                    // CleanMemory.
                    using (CTRecordset recordSet = queryManager.ExecuteSimpleParameters(Token, new object[1] {
                                ItemCode})) {
                        if (recordSet.RecordCount == 0) {
                            return string.Empty;
                        }
                        else {
                            return recordSet.Fields.Item("Code").Value;
                        }
                    }
                }
            }
        }
    }
}
