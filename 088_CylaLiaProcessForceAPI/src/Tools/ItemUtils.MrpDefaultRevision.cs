/*
 * Reads item revision and configuration values from the database, each static method taking a
 * token and returning a plain value or a default when no row matches. The first method uses a
 * prebuilt query; the others build a one-table query with QueryManager, setting table, where
 * fields and result fields before executing with the token followed by values for the where fields
 * in order. Recordsets are released on every return path.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Queries.ItemDetails;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class ItemDetails
        {
            [Log]
            public static CodeDescriptionContainer GetDefaultRevision(string token,string itemCode)
            {
                CTRecordset rs = new ItemDetailsBaseQuerties().GetDefaultRevision(token,itemCode);
                try
                {
                    // No matching row yields an empty container rather than null; otherwise the
                    // first two columns become code and description.
                    if(rs.RecordCount==0)
                        return new CodeDescriptionContainer();
                    return new CodeDescriptionContainer(rs.Fields.Item(0).Value, rs.Fields.Item(1).Value);
                }
                finally
                {
                    rs.CleanMemory();
                }
            }

            [Log]
            public static bool IsRevisionDefaultForMrp(string token, string itemCode, string revCode)
            {
                using(var qm = new QueryManager())
                {
                    qm.SimpleTableName = "@CT_PF_IDT1";
                    // Values pair with these fields in order, so itemCode filters U_ParentItemCode
                    // and revCode filters U_Code.
                    qm.SetSimpleWhereFields(new string[] { "U_ParentItemCode", "U_Code" });
                    qm.SetSimpleResultFields(new string[] { "U_IsMrpDefault" });

                    using (var rs = qm.ExecuteSimpleParameters(token, itemCode, revCode))
                    {
                        if (rs.RecordCount == 0)
                            return false;

                        // Only the exact value "Y" counts as true.
                        return (rs.Fields.Item("U_IsMrpDefault").Value == "Y");
                    }
                }
            }

            [Log]
            public static string GetMrpDumbItemCode(string token)
            {
                using (var qm = new QueryManager())
                {
                    qm.SimpleTableName = "@CT_PF_CONFIG";
                    // No where fields are set, so the value is read from the first returned row.
                    qm.SetSimpleResultFields(new string[] { "U_MrpCoProdItemCode" });
                    using(var rs = qm.ExecuteSimpleParameters(token))
                    {
                        if (rs.RecordCount == 0)
                            return "";
                        return rs.Fields.Item("U_MrpCoProdItemCode").Value;
                    }
                }
            }

            [Log]
            public static string GetItemDetailPropertyGroupName(string Token, string GroupCode)
            {
                using (var qm = new QueryManager())
                {
                    qm.SimpleTableName = "@CT_PF_OIPG";
                    qm.SetSimpleResultFields(new string[] { "U_GrpName" });
                    qm.SetSimpleWhereFields(new string[] { "U_GrpCode" });
                    // This recordset has no using block, so CleanMemory is called before each of
                    // the two returns.
                    var rs = qm.ExecuteSimpleParameters(Token, GroupCode);
                    if (rs.RecordCount == 0)
                    {
                        rs.CleanMemory();
                        return string.Empty;
                    }
                    // Index 0 is U_GrpName, the only result field.
                    var value = rs.Fields.Item(0).Value;
                    rs.CleanMemory();
                    return value;
                }
            }
        }
    }
}
