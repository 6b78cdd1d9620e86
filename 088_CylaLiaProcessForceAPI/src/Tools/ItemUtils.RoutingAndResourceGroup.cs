/*
 * Answers technology lookups against user tables: whether an item has bill of materials
 * definitions, whether a routing is active, and a resource group's name. Each method filters one
 * table on a single key field and queries it with the caller's token. The two methods that build a
 * QueryManager dispose its result inside a using block.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using System;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class Technology
        {
            /// <summary>
            /// Only the row count is used, so any number of matching definitions returns true and
            /// zero returns false.
            /// </summary>
            public static bool CheckItemAgainstBillOfMaterialsDefinitions(string token, string itemCode)
            {
                var query = new QueryManager();
                query.SimpleTableName = "@CT_PF_OBOM";
                query.SetSimpleResultFields(new string[] { "Code" });
                query.SetSimpleWhereFields(new string[] { "U_ItemCode" });
                using (var billOfMaterialsDefinitions = query.ExecuteSimpleParameters(token, new object[] { itemCode }))
                {
                    var bMDefCount = billOfMaterialsDefinitions.RecordCount;
                    return bMDefCount != 0;
                }
            }

            /// <summary>
            /// A null or empty routing code counts as active and skips the query; otherwise only a
            /// U_Active value of exactly "Y" returns true.
            /// </summary>
            public static bool IsRoutingActive(string Token, string RoutingCode)
            {
                return String.IsNullOrEmpty(RoutingCode) || QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_ORTG", "U_Active", "U_RtgCode", RoutingCode) == "Y";
            }

            public static string GetResourceGroupName(string Token, string RscGrpCode)
            {
                // Returns early so an empty code never reaches the query.
                if (String.IsNullOrEmpty(RscGrpCode))
                {
                    return string.Empty;
                }
                var query = new QueryManager();
                query.SimpleTableName = "@CT_PF_ORGR";
                query.SetSimpleResultFields(new string[] { "U_RscGrpName" });
                query.SetSimpleWhereFields(new string[] { "U_RscGrpCode" });
                using (var resourceGroups = query.ExecuteSimpleParameters(Token, new object[] { RscGrpCode }))
                {
                    // The name is read from the current row of the result set.
                    return (string)resourceGroups.Fields.Item("U_RscGrpName").Value;
                }
            }
        }
    }
}
