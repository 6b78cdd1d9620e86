/*
 * Maps DataTable rows onto objects of a type with a public parameterless constructor, using
 * reflection. ToList and ToModel each match the type's public properties to the table's column
 * names ignoring case, then hand each row along with that property list to CreateItemFromRow,
 * which fills a new instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Utils
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Reflection;

    public static class Extensions
    {
        /// <summary>
        /// Properties with no matching column keep their default values; an empty table yields an
        /// empty list.
        /// </summary>
        public static List<T> ToList<T>(this DataTable table) where T : new()
        {
            List<string> columnInTable = new List<string>();
            foreach (DataColumn column in table.Columns)
                columnInTable.Add(column.ColumnName);
            var fields = typeof(T).GetProperties().Where(r => columnInTable.Any(c => c.Equals(r.Name, StringComparison.OrdinalIgnoreCase))).ToList();
            List<T> ret = new List<T>();

            foreach (DataRow row in table.Rows)
            {
                var item = CreateItemFromRow<T>(row, fields);
                ret.Add(item);
            }
            return ret;
        }


        /// <summary>
        /// Reads only the first row; a table without rows throws when Rows[0] is indexed.
        /// </summary>
        public static T ToModel<T>(this DataTable table) where T : new()
        {
            List<string> columnInTable = new List<string>();
            foreach (DataColumn column in table.Columns)
                columnInTable.Add(column.ColumnName);
            var fields = typeof(T).GetProperties().Where(r => columnInTable.Any(c => c.Equals(r.Name, StringComparison.OrdinalIgnoreCase))).ToList();

            var ret = new T();
            return CreateItemFromRow<T>(table.Rows[0], fields);

        }

        private static T CreateItemFromRow<T>(DataRow row, IList<PropertyInfo> fields) where T : new()
        {
            T item = new T();

            foreach (var field in fields)
            {
                // DBNull is written as null; other values are assigned without conversion, so each
                // matched property's type must accept the column's value, e.g. an int column needs
                // an int or object property.
                if (row[field.Name] == DBNull.Value)
                {
                    field.SetValue(item, null);
                }
                else
                {
                    field.SetValue(item, (row[field.Name] == null) ? "" : row[field.Name]);
                }
            }

            return item;
        }
    }

}
