/*
 * Looks up single column values by code from two user tables: resource rows in @CT_PF_ORSC matched
 * on U_RscCode, and operation property rows in @CT_PF_OPRO matched on U_OprPrpCode. Each method
 * builds its own QueryManager with a table, one result field and one where field, runs it with the
 * Token and the code, and returns the field read from the recordset. No state is shared, so calls
 * can come in any order.
 */
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class Technology
        {
            public static string GetResourceCode(string Token, string RscCode)
            {
                // A null or empty code returns an empty string before any QueryManager is built,
                // so no query runs.
                if (string.IsNullOrEmpty(RscCode))
                    return string.Empty;
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_ORSC";
                qm.SetSimpleResultFields(new string[] { "Code" });
                qm.SetSimpleWhereFields(new string[] { "U_RscCode" });
                // The code value fills the U_RscCode where field; the using block disposes the
                // recordset after the field is read.
                using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, RscCode))
                {
                    return rs.Fields.Item("Code").Value;
                }
            }

            public static string GetIssueMethod(string Token, string RscCode)
            {
                if (string.IsNullOrEmpty(RscCode))
                    return string.Empty;
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_ORSC";
                // Same table and key as GetResourceCode; only the column read differs, giving the
                // issue method.
                qm.SetSimpleResultFields(new string[] { "U_IssueMthd" });
                qm.SetSimpleWhereFields(new string[] { "U_RscCode" });
                using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, RscCode))
                {
                    return rs.Fields.Item("U_IssueMthd").Value;
                }
            }

            public static string GetOperationPropertyName(string Token, string PrpCode)
            {
                if (string.IsNullOrEmpty(PrpCode))
                    return string.Empty;
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OPRO";
                qm.SetSimpleResultFields(new string[] { "U_OprPrpName" });
                qm.SetSimpleWhereFields(new string[] { "U_OprPrpCode" });
                using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, PrpCode))
                {
                    return rs.Fields.Item("U_OprPrpName").Value;
                }
            }

            /// <summary>
            /// Mirrors GetOperationPropertyName but returns the Code column instead of
            /// U_OprPrpName.
            /// </summary>
            public static string GetOperationPropertyCode(string Token, string PrpCode)
            {
                if (string.IsNullOrEmpty(PrpCode))
                    return string.Empty;
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OPRO";
                qm.SetSimpleResultFields(new string[] { "Code" });
                qm.SetSimpleWhereFields(new string[] { "U_OprPrpCode" });
                using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, PrpCode))
                {
                    return rs.Fields.Item("Code").Value;
                }
            }
        }
    }
}
