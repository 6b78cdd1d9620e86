/*
 * Looks up a single master-data value by building a one-table query with QueryManager, binding one
 * filter column to a given value, and running it with the caller's token. The first field of the
 * first returned row is the result, and an empty string means no row matched. The recordset is
 * released with CleanMemory before the value is returned.
 */
using CylaLia.Core.DI.Database;

namespace CylaLia.Core.DI.Tools
{
    public class MasterDataHelper
    {
        /// <summary>
        /// Fixed form of the lookup that always returns the table's "Code" column.
        /// </summary>
        public static string GetMasterDataCode(string Token, string tableName, string columnName, string value)
        {
            {
                try
                {
                    QueryManager qm = new QueryManager();
                    qm.SimpleTableName = tableName;
                    qm.SetSimpleResultFields(new string[] { "Code" });
                    qm.SetSimpleWhereFields(new string[] { columnName });
                    // The single value is bound to the one where field set just above.
                    CTRecordset rc = qm.ExecuteSimpleParameters(Token, value);
                    string result = "";
                    // Only the first row is read, so when several rows match, the others are
                    // ignored.
                    if (rc.RecordCount > 0)
                        result = rc.Fields.Item(0).Value;
                    rc.CleanMemory();
                    return result;
                }
                finally { }
            }
        }

        /// <summary>
        /// General form of the lookup above, where the caller names the column to return.
        /// </summary>
        public static string GetMasterDataSingleValue(string token, string tableName
            , string returnColumnName, string whereColumnName, string whereValue)
        {
            {
                try
                {
                    QueryManager qm = new QueryManager();
                    qm.SimpleTableName = tableName;
                    qm.SetSimpleResultFields(new string[] { returnColumnName });
                    qm.SetSimpleWhereFields(new string[] { whereColumnName });
                    CTRecordset rc = qm.ExecuteSimpleParameters(token, whereValue);
                    string result = "";
                    if (rc.RecordCount > 0)
                    {
                        result = rc.Fields.Item(0).Value;
                    }
                    rc.CleanMemory();
                    return result;
                }
                finally
                { }
            }
        }
    }
}
