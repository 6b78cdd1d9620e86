/*
 * Looks up one column's value in a table by matching another column against a given value, using
 * QueryManager's simple-query setup. Both methods set the table, the result field and the where
 * field before executing with the token and value, then return the first field or an empty string
 * when no row matches. GetMasterDataCode always returns the "Code" column, while
 * GetMasterDataSingleValue takes the return column as a parameter.
 */
using CylaLia.Core2.DI.Database;
using System;

namespace CylaLia.Core2.DI.Tools
{
    public  class MasterDataHelper
    {
        public static string GetMasterDataCode(string Token, string tableName, string columnName, string value)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = tableName;
            qm.SetSimpleResultFields(new string[] { "Code" });
            qm.SetSimpleWhereFields(new string[] { columnName });
            CTRecordset rs = null;
            try
            {                
                rs = qm.ExecuteSimpleParameters(Token, value);
                string result = string.Empty;
                // Field 0 is the only requested result column, so with several matching rows only
                // the current record's value is returned; with none, the empty string stays.
                if (rs.RecordCount > 0)
                    result = rs.Fields.Item(0).Value;
                rs.CleanMemory();
                return result;
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
        }

        public static string GetMasterDataSingleValue(string token, string tableName, string returnColumnName, string whereColumnName, string whereValue)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = tableName;
            qm.SetSimpleResultFields(new string[] { returnColumnName});
            qm.SetSimpleWhereFields(new string[] { whereColumnName });
            CTRecordset rs = null;
            try
            {
                rs = qm.ExecuteSimpleParameters(token, whereValue);
                string result = string.Empty;
                if (rs.RecordCount > 0)
                    result = rs.Fields.Item(0).Value;
                rs.CleanMemory();
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
