/*
 * Looks up one column from a user table by a single code, building a fresh QueryManager per call
 * that selects one result field where one field equals the given value and runs with the caller's
 * Token. The nested Technology class holds only static methods and keeps no shared state, so calls
 * can come in any order. Each method returns String.Empty without querying when its code is null
 * or empty. Otherwise it reads the field from the query result, which the using block disposes
 * before the value is returned.
 */
using System;
using CylaLia.Core.DI.Database;

namespace CylaLia.GarveLio.API.Tools
{
    public class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        #region technology
        public class Technology
        {
            public static string GetResourceGroupCode(string Token, string RscGrpCode)
            {
                if (string.IsNullOrEmpty(RscGrpCode))
                    return String.Empty;

                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_ORGR";
                qm.SetSimpleResultFields(new[] { "Code" });
                qm.SetSimpleWhereFields(new[] { "U_RscGrpCode" });
                using (var result = qm.ExecuteSimpleParameters(Token, RscGrpCode))
                {
                    return result.Fields.Item("Code").Value;
                }
            }

            public static string GetResourcePropertyName(string Token, string RscPrpCode)
            {
                if (string.IsNullOrEmpty(RscPrpCode))
                    return String.Empty;

                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OPRR";
                qm.SetSimpleResultFields(new[] { "U_RscPrpName" });
                qm.SetSimpleWhereFields(new[] { "U_RscPrpCode" });
                using (var result = qm.ExecuteSimpleParameters(Token, RscPrpCode))
                {
                    return result.Fields.Item("U_RscPrpName").Value;
                }
            }

            /// <summary>
            /// RscWrdCode is compared with U_WordCode, so it must hold a word code.
            /// </summary>
            public static string GetWordName(string Token, string RscWrdCode)
            {
                if (string.IsNullOrEmpty(RscWrdCode))
                    return String.Empty;

                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OWRD";
                qm.SetSimpleResultFields(new[] { "U_WordName" });
                qm.SetSimpleWhereFields(new[] { "U_WordCode" });
                using (var result = qm.ExecuteSimpleParameters(Token, RscWrdCode))
                {
                    return result.Fields.Item("U_WordName").Value;
                }
            }

            public static string GetResourcePropertyCode(string Token, string RscPrpCode)
            {
                if (string.IsNullOrEmpty(RscPrpCode))
                    return String.Empty;

                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OPRR";
                qm.SetSimpleResultFields(new[] { "Code" });
                qm.SetSimpleWhereFields(new[] { "U_RscPrpCode" });
                using (var result = qm.ExecuteSimpleParameters(Token, RscPrpCode))
                {
                    return result.Fields.Item("Code").Value;
                }
            }
        }
        #endregion
    }
}
