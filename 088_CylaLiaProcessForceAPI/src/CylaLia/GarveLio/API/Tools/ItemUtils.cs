/*
 * Answers manufacturing-technology questions by running single-table parameterised lookups against
 * the @CT_PF_OBOM, @CT_PF_ORTG and @CT_PF_ORGR user tables. Each method sets up a QueryManager
 * with a table, result columns and filter columns, then runs it with the caller's token and one
 * parameter value. The methods share no state, so they can be called in any order.
 */
using CylaLia.Core.DI.Database;

namespace CylaLia.GarveLio.API.Tools
{
    public class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public class Technology
        {
            public static bool CheckItemAgainstBillOfMaterialsDefinitions(string token, string itemCode)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OBOM";
                qm.SetSimpleResultFields(new string[] { "Code" });
                qm.SetSimpleWhereFields(new string[] { "U_ItemCode" });

                // The using block disposes the recordset on both return paths.
                using (CTRecordset rs = qm.ExecuteSimpleParameters(token, new object[] { itemCode }))
                {
                    if (rs.RecordCount == 0)
                        return false;
                    return true;
                }
            }

            /// <summary>
            /// A null or empty routing code counts as active. Otherwise only a U_Active value of
            /// exactly "Y" gives true, so "y" or "N" gives false.
            /// </summary>
            public static bool IsRoutingActive(string Token, string RoutingCode)
            {
                if (string.IsNullOrEmpty(RoutingCode)) return true;
                return QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_ORTG", "U_Active", "U_RtgCode", (object)RoutingCode) == "Y";
            }


            public static string GetResourceGroupName(string Token, string RscGrpCode)
            {
                /*
                 * Result:
                  Empty string = no Resource Group
                  NotEmpty = Name of Resource Group
                */
                if (string.IsNullOrEmpty(RscGrpCode)) return string.Empty;
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_ORGR";
                qm.SetSimpleResultFields(new string[] { "U_RscGrpName" });
                qm.SetSimpleWhereFields(new string[] { "U_RscGrpCode" });
                using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, new object[] { RscGrpCode }))
                {
                    return rs.Fields.Item("U_RscGrpName").Value;
                }
            }

            public static string GetResourceGroupCode(string Token, string RscGrpCode)
            {
                /*
                 * Result:
                  Empty string = no Resource Group
                  NotEmpty = Code of Resource Group
                */
                if (string.IsNullOrEmpty(RscGrpCode)) return string.Empty;
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_ORGR";
                qm.SetSimpleResultFields(new string[] { "Code" });
                qm.SetSimpleWhereFields(new string[] { "U_RscGrpCode" });
                // The filter is on U_RscGrpCode, but the value returned is the table's own Code
                // column, which can differ from the code passed in.
                using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, new object[] { RscGrpCode }))
                {
                    return rs.Fields.Item("Code").Value;
                }
            }
        }
    }
}
