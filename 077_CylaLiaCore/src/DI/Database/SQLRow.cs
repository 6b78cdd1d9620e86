/*
 * Copies one reader row's column values into an array in column order, with DBNull for nulls.
 */
using System.Data.Common;

namespace CylaLia.Core.DI.Database
{
    class SQLRow
    {
        internal object[] Values;
        public SQLRow(DbDataReader reader)
        {
            Values = new object[reader.FieldCount];
            reader.GetValues(Values);
        }
    }
}
