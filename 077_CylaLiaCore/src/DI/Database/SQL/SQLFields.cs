/*
 * Exposes a recordset's field definitions by name or by index, reading them directly from its
 * buffered table.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Core.DI.Database.SQL
{
    class SQLFields : ICTFields
    {
        private SQLDataTable data;
        /// <summary>
        /// Counts distinct names, so duplicate column names make this smaller than the reader's
        /// field count.
        /// </summary>
        int FieldCount = 0;

        public SQLFields(SQLRecordset rec)
        {
            this.data = rec.data;
            FieldCount = data.FieldDefinitions.Keys.Count;
        }

        public ICTField Item(string Column)
        {
            ICTField field = null;
            if (this.data.FieldDefinitions.TryGetValue(Column, out field))
                return field;
            else
            {
                // Falls back to a case-insensitive match under the current culture; the recursive
                // call then finds the exact key.
                string key = this.data.FieldDefinitions.Keys.FirstOrDefault(p => p.Equals(Column, StringComparison.CurrentCultureIgnoreCase));
                if (!string.IsNullOrEmpty(key))
                {
                    return Item(key);
                }
                else
                    throw new KeyNotFoundException(string.Format("Column {0} not found ", Column));
            }
        }

        public ICTField Item(int pos)
        {
            // Indexes the dictionary's enumeration order, not the Position stored in each
            // definition.
            return this.data.FieldDefinitions.ElementAt(pos).Value;
        }

        public int Count
        {
            get { return FieldCount; }
        }
    }
}
