using CylaLia.Core2.DI.Database;

namespace CylaLia.Core2.DI.Database.SQL
{
    using PostSharp.Patterns.Diagnostics;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    ///     implementuje odpowiednik interfejsu Fields z BaseLayer
    ///     Zazwyczaj obiekt ten pobierany jest z Recordset
    /// </summary>
   [Log]
    internal class SQLFields : ICTFields
    {
        private SQLDataTable data;
        private int FieldCount = 0;
        /// <summary>
        /// Inicjuje nowe wystąpienie klasy <see cref="SQLFields"/>.
        /// <param name="rec">The rec.</param>
        /// </summary>
        public SQLFields(SQLRecordset rec)
        {
            data = rec.data;
            // Count is fixed here; columns added to data.FieldDefinitions later are not reflected
            // in it.
            FieldCount = data.FieldDefinitions.Keys.Count;
        }

        /// <summary>
        /// Wybór pola poprzez nazwę W przypadku gdy w danej bazie dane /schemacie istnieje więcej kolum spełniający warunek, 
        /// System wybiera pierwszą w kolejności.
        /// </summary>
        /// <param name="Column">The column.</param>
        /// <returns><see cref="ICTField"/></returns>
        public ICTField Item(string Column)
        {
            
            ICTField retVal = null;
            if (data.FieldDefinitions.TryGetValue(Column, out retVal))
            {
                return retVal;
            }
            else
            {
                // Fallback for a failed exact lookup: scans the keys in enumeration order and
                // takes the first one equal under the current culture ignoring case, so with
                // "Name" and "NAME" both present the earlier key wins.
                var columnName = data.FieldDefinitions.Keys.FirstOrDefault(p => p.Equals(Column, StringComparison.CurrentCultureIgnoreCase));
                if (!string.IsNullOrEmpty(columnName))
                {
                    // The recursive call always ends at the exact match, because columnName is a
                    // key that was just read from the dictionary.
                    return Item(columnName);
                }
                else
                {
                    throw new KeyNotFoundException(string.Format("Column {0} not found ", Column));

                }
            }
        }

        /// <summary>
        /// Wybór pola poprzez pozycję
        /// </summary>
        /// <param name="pos">The position</param>
        /// <returns><see cref="ICTField"/></returns>
        public ICTField Item(int pos)
        {
            // ElementAt relies on the dictionary's enumeration order for positions; a pos below
            // zero or at least Count throws ArgumentOutOfRangeException.
            var elAt = data.FieldDefinitions.ElementAt(pos);
            ICTField retVal = elAt.Value;
            return retVal;
        }

        /// <summary>
        /// Zwraca wartość całkowitą zawierającą ilość pól (kolumn) w strukturze Fields
        /// </summary>
        public int Count
        {
            get { return FieldCount; }
        }
    }
}
