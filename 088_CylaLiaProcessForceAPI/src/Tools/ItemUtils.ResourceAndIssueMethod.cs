/*
 * Looks up single text values by code from two user tables: the resource name, row Code and issue
 * method from @CT_PF_ORSC, matched on U_RscCode, and the operation property name from @CT_PF_OPRO,
 * matched on U_OprPrpCode. Every method follows the same path. It returns an empty string for a
 * null or empty code without querying. Otherwise it sets the table, result field and where field
 * on a new QueryManager, runs it with the token and code, and reads the one result field from the
 * recordset.
 */
#region

using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;

#endregion

namespace CylaLia.ProcessForce.API.Tools
{
    [Log]
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
       
        #region Technology

        public partial class Technology
        {
            #region  Resource

            public static string GetResourceName(string Token, string RscCode)
            {
                // Returning here avoids a database query when there is no code to match.
                if (string.IsNullOrEmpty(RscCode))
                {
                    return string.Empty;
                }


                var query = new QueryManager
                {
                    SimpleTableName = "@CT_PF_ORSC"
                };
                // This name must match the field read from the recordset below, because the value
                // is fetched from the recordset by that name.
                query.SetSimpleResultFields("U_RscName");
                query.SetSimpleWhereFields("U_RscCode");
                using (var recordset = query.ExecuteSimpleParameters(Token, RscCode))
                {
                    return recordset.Fields.Item("U_RscName").Value.ToString();
                }
            }

            /// <summary>
            /// The code passed in is the U_RscCode value, and the method returns that row's Code
            /// column.
            /// </summary>
            public static string GetResourceCode(string Token, string RscCode)
            {
                if (string.IsNullOrEmpty(RscCode))
                {
                    return string.Empty;
                }
                var query = new QueryManager
                {
                    SimpleTableName = "@CT_PF_ORSC"
                };
                query.SetSimpleResultFields("Code");
                query.SetSimpleWhereFields("U_RscCode");
                // The using block disposes the recordset once the single value has been read and
                // returned.
                using (var recordset = query.ExecuteSimpleParameters(Token, RscCode))
                {
                    return recordset.Fields.Item("Code").Value.ToString();
                }
            }

            public static string GetIssueMethod(string Token, string RscCode)
            {
                if (string.IsNullOrEmpty(RscCode))
                {
                    return string.Empty;
                }

                var query = new QueryManager
                {
                    SimpleTableName = "@CT_PF_ORSC"
                };
                // Only the issue method column is requested, so the recordset holds just that
                // field.
                query.SetSimpleResultFields("U_IssueMthd");
                query.SetSimpleWhereFields("U_RscCode");
                using (var recordset = query.ExecuteSimpleParameters(Token, RscCode))
                {
                   return recordset.Fields.Item("U_IssueMthd").Value.ToString();
                }
            }

            #endregion

            #region Operation Property
            public static string GetOperationPropertyName(string Token, string PrpCode)
            {
                if (string.IsNullOrEmpty(PrpCode))
                {
                    return string.Empty;
                }
                
                // This query uses the operation property table instead of the resource table, with
                // the same query and read pattern.
                var query = new QueryManager
                {
                    SimpleTableName = "@CT_PF_OPRO"
                };
                query.SetSimpleResultFields("U_OprPrpName");
                query.SetSimpleWhereFields("U_OprPrpCode");
                using (var recordset = query.ExecuteSimpleParameters(Token, PrpCode))
                {
                    return recordset.Fields.Item("U_OprPrpName").Value.ToString();
                }
            }

            #endregion
        }

        #endregion
    }
}
