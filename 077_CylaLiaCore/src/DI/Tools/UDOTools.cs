using CylaLia.Core.DI.Database;
using System;

namespace CylaLia.Core.DI.Tools
{
    public static class UDOTools
    {
        /// <summary>
        /// Prepends "@" because user-defined tables are referenced with that prefix, while OUDO
        /// stores TableName without it.
        /// </summary>
        public static String GetTableNameByObjectType(string token, string objectType)
        {
            return "@"+CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(token, "OUDO", "TableName", "Code", objectType);
        }
        public static String GetObjectTypeByTableName(string token, string tableName)
        {
            // The object type is the OUDO Code column, the key GetTableNameByObjectType reads by.
            return CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(token, "OUDO", "Code", "TableName", tableName);
        }
    }
}
