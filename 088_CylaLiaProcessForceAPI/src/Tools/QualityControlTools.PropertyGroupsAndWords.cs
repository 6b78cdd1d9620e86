/*
 * Looks up single text fields of test property groups and words by their code, with one query per
 * call. Each method builds a QueryManager naming one table, one result column and one filter
 * column. It runs the query with the token and the code as the only parameter, then returns that
 * column from the recordset, or an empty string when no row matches. The methods share no state
 * and can be called in any order.
 */
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Tools
{
    internal partial class QualityControlTools
    {
        /// <summary>
        /// Returns the group's name column. A code with no matching row gives an empty string, so
        /// callers cannot tell an unknown code from a stored empty name.
        /// </summary>
        public static string GetTestPropertyGroupName(string token, string groupCode)
        {
            // The where fields and the parameter array pair up by position, so U_TestPrpGrpCode is
            // compared with groupCode, the single value passed after the token.
            CTRecordset ctrecordset = new QueryManager
            {
                SimpleTableName = "@CT_PF_OTPG"
            }.SetSimpleResultFields(new string[]
            {
                "U_TestPrpGrpName"
            }).SetSimpleWhereFields(new string[]
            {
                "U_TestPrpGrpCode"
            }).ExecuteSimpleParameters(token, new object[]
            {
                groupCode
            });
            string result;
            // The using block disposes the recordset whether or not a row came back. The result is
            // assigned inside the block so that the return happens only after disposal.
            using (ctrecordset)
            {
                // RecordCount is checked before Fields is touched, so a missing code yields ""
                // instead of reading a field from an empty recordset.
                result = ((ctrecordset.RecordCount == 0) ? "" : ctrecordset.Fields.Item("U_TestPrpGrpName").Value);
            }
            return result;
        }

        /// <summary>
        /// Same lookup and empty-string rule as the name query, but reading the remarks column of
        /// the same table.
        /// </summary>
        public static string GetTestPropertyGroupRemarks(string token, string groupCode)
        {
            CTRecordset ctrecordset = new QueryManager
            {
                SimpleTableName = "@CT_PF_OTPG"
            }.SetSimpleResultFields(new string[]
            {
                "U_TestPrpGrpRemarks"
            }).SetSimpleWhereFields(new string[]
            {
                "U_TestPrpGrpCode"
            }).ExecuteSimpleParameters(token, new object[]
            {
                groupCode
            });
            string result;
            using (ctrecordset)
            {
                result = ((ctrecordset.RecordCount == 0) ? "" : ctrecordset.Fields.Item("U_TestPrpGrpRemarks").Value);
            }
            return result;
        }

        /// <summary>
        /// Returns the Code column of the word row whose U_WordCode matches, not the word code that
        /// was passed in. An unknown word code gives "".
        /// </summary>
        public static string GetWordTableCode(string token, string wordCode)
        {
            CTRecordset ctrecordset = new QueryManager
            {
                SimpleTableName = "@CT_PF_OWRD"
            }.SetSimpleResultFields(new string[]
            {
                "Code"
            }).SetSimpleWhereFields(new string[]
            {
                "U_WordCode"
            }).ExecuteSimpleParameters(token, new object[]
            {
                wordCode
            });
            string result;
            using (ctrecordset)
            {
                result = ((ctrecordset.RecordCount == 0) ? "" : ctrecordset.Fields.Item("Code").Value);
            }
            return result;
        }

        /// <summary>
        /// Same pattern against the word table, reading the name column for the given word code.
        /// </summary>
        public static string GetWordName(string token, string wordCode)
        {
            CTRecordset ctrecordset = new QueryManager
            {
                SimpleTableName = "@CT_PF_OWRD"
            }.SetSimpleResultFields(new string[]
            {
                "U_WordName"
            }).SetSimpleWhereFields(new string[]
            {
                "U_WordCode"
            }).ExecuteSimpleParameters(token, new object[]
            {
                wordCode
            });
            string result;
            using (ctrecordset)
            {
                result = ((ctrecordset.RecordCount == 0) ? "" : ctrecordset.Fields.Item("U_WordName").Value);
            }
            return result;
        }

        /// <summary>
        /// Reads the remarks column of the word row, or returns "" when no row has that word code.
        /// </summary>
        public static string GetWordRemarks(string token, string wordCode)
        {
            CTRecordset ctrecordset = new QueryManager
            {
                SimpleTableName = "@CT_PF_OWRD"
            }.SetSimpleResultFields(new string[]
            {
                "U_WordRemarks"
            }).SetSimpleWhereFields(new string[]
            {
                "U_WordCode"
            }).ExecuteSimpleParameters(token, new object[]
            {
                wordCode
            });
            string result;
            using (ctrecordset)
            {
                result = ((ctrecordset.RecordCount == 0) ? "" : ctrecordset.Fields.Item("U_WordRemarks").Value);
            }
            return result;
        }
    }
}
