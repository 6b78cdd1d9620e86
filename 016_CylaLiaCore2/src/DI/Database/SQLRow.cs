/*
 * Snapshots the reader's current row as one object per column.
 */
using System.Data.Common;

namespace CylaLia.Core2.DI.Database
{
    using PostSharp.Patterns.Diagnostics;
    [Log]
    internal class SQLRow
    {
        internal object[] Values;

        public SQLRow(DbDataReader reader)
        {
            Values = new object[reader.FieldCount];
            // Needs the reader already positioned on a row by Read.
            reader.GetValues(Values);
        }
    }
}
