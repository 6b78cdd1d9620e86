/*
 * Looks up single values in user tables by a code. Each method sets up a fresh QueryManager with
 * one table, one result field and one where field, runs it with the token and the code, and
 * returns that field from the returned recordset. A null or empty code returns an empty string
 * without any query. No state is shared between calls.
 */
using System;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : global::CylaLia.Core.DI.Tools.ItemUtils
    {  
        public partial class Technology
        {
            public static string GetResourcePropertyName(string Token,string RscPrpCode)
            {
                // The early return skips the database round trip, so an empty code never reaches
                // the query.
                if (String.IsNullOrEmpty(RscPrpCode)) return String.Empty;
                CylaLia.Core.DI.Database.QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OPRR";
                qm.SetSimpleResultFields("U_RscPrpName");
                qm.SetSimpleWhereFields("U_RscPrpCode");
                // The token and the code are passed together as the parameters; the using block
                // disposes the recordset once the value has been read.
                using (var rs = qm.ExecuteSimpleParameters(Token, RscPrpCode))
                {
                    return rs.Fields.Item("U_RscPrpName").Value;
                }
            }
            
            public static string GetWordName(string Token, string RscWrdCode)
            {
                if (String.IsNullOrEmpty(RscWrdCode)) return String.Empty;
                CylaLia.Core.DI.Database.QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OWRD";
                qm.SetSimpleResultFields("U_WordName");
                qm.SetSimpleWhereFields("U_WordCode");
                using (var rs = qm.ExecuteSimpleParameters(Token, RscWrdCode))
                {
                    return rs.Fields.Item("U_WordName").Value;
                }
            }

            /// <summary>
            /// Queries the same table and where field as GetResourcePropertyName, but returns the
            /// row's Code column instead of its name.
            /// </summary>
            public static string GetResourcePropertyCode(string Token, string RscPrpCode)
            {
                if (String.IsNullOrEmpty(RscPrpCode)) return String.Empty;
                CylaLia.Core.DI.Database.QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OPRR";
                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields("U_RscPrpCode");
                using (var rs = qm.ExecuteSimpleParameters(Token, RscPrpCode))
                {
                    return rs.Fields.Item("Code").Value;
                }
            }

            public static string GetResourceName(string Token, string RscCode)
            {
                if (String.IsNullOrEmpty(RscCode)) return String.Empty;
                CylaLia.Core.DI.Database.QueryManager qm = new QueryManager();
                // Resources are read from their own table, keyed by U_RscCode, not from the
                // property table.
                qm.SimpleTableName = "@CT_PF_ORSC";
                qm.SetSimpleResultFields("U_RscName");
                qm.SetSimpleWhereFields("U_RscCode");
                using (var rs = qm.ExecuteSimpleParameters(Token, RscCode))
                {
                    return rs.Fields.Item("U_RscName").Value;
                }
            }
        }
    }
}
