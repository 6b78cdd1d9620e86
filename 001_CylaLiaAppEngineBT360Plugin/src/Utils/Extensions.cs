/*
 * Converts DataTable rows into objects by matching column names to public properties, and adds
 * JSON helpers that join string values. The ToList and ToModel methods collect the column names
 * and keep the properties of T whose names match one case-insensitively. They then hand each row
 * to CreateItemFromRow, which assigns the values by reflection. ConnectTables merges first rows
 * from several tables into one, and UpdateOrAdd uses Append to merge objects that share a first
 * property name and a Day value.
 */
namespace CylaLia.AppEngine.BT360Plugin.Utils
{
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Reflection;

    public static class Extensions
    {
        /// <summary>
        /// Columns with no matching property, and properties with no matching column, are both
        /// ignored. An empty table gives an empty list.
        /// </summary>
        public static List<T> ToList<T>(this DataTable table)
            where T : new()
        {
            List<string> columnInTable = new List<string>();

            foreach (DataColumn c in table.Columns)
            {
                columnInTable.Add(c.ColumnName);
            }
            IList<PropertyInfo> properties = typeof(T).GetProperties()
                                        .Where(r => columnInTable.Any(c => c.Equals(r.Name, StringComparison.OrdinalIgnoreCase))).ToList();

            var result = new List<T>();

            foreach (var row in table.Rows)
            {
                var item = CreateItemFromRow<T>((DataRow)row, properties);
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Each alias maps an existing column name to a new one and renames that column in the
        /// caller's own table before matching. So {"CardCode":"Code"} fills a Code property, and
        /// keys that name absent columns are skipped.
        /// </summary>
        public static List<T> ToList<T>(this DataTable table, Dictionary<string, string> aliases)
            where T : new()
        {
            List<string> columnInTable = new List<string>();

            foreach (var a in aliases.ToArray())
            {
                if (table.Columns[a.Key] != null)
                {
                    table.Columns[a.Key].ColumnName = a.Value;
                }
            }

            foreach (DataColumn c in table.Columns)
            {
                columnInTable.Add(c.ColumnName);
            }
            IList<PropertyInfo> properties = typeof(T).GetProperties()
                                        .Where(r => columnInTable.Any(c => c.Equals(r.Name, StringComparison.OrdinalIgnoreCase))).ToList();

            var result = new List<T>();

            foreach (var row in table.Rows)
            {
                var item = CreateItemFromRow<T>((DataRow)row, properties);
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Maps only the first row; a table with no rows makes Rows[0] throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static T ToModel<T>(this DataTable table)
            where T : new()
        {
            List<string> columnInTable = new List<string>();

            foreach (DataColumn c in table.Columns)
            {
                columnInTable.Add(c.ColumnName);
            }
            IList<PropertyInfo> properties = typeof(T).GetProperties()
                                        .Where(r => columnInTable.Any(c => c.Equals(r.Name, StringComparison.OrdinalIgnoreCase))).ToList();

            var item = CreateItemFromRow<T>(table.Rows[0], properties);

            return item;
        }

        /// <summary>
        /// Database nulls are written as null. Other values are passed to SetValue unconverted, so
        /// each matched column's value must already fit the property's type or SetValue throws
        /// ArgumentException.
        /// </summary>
        private static T CreateItemFromRow<T>(DataRow row, IList<PropertyInfo> fields)
            where T : new()
        {
            T item = new T();
            foreach (var field in fields)
            {
                if (row[field.Name] == DBNull.Value)
                {
                    field.SetValue(item, null);
                }
                else
                {
                    field.SetValue(item, row[field.Name] == null ? "" : row[field.Name]);
                }
            }
            return item;
        }

        /// <summary>
        /// Builds a one-row table holding, for each requested name, the first-row value from tables
        /// that have rows and contain that column. A name found in no such table gets no column.
        /// </summary>
        public static DataTable ConnectTables(this DataSet set, List<string> columnNames)
        {
            var output = new DataTable();
            var row = output.NewRow();
            var tables = set.Tables;
            columnNames.ForEach(name =>
            {
                foreach (DataTable t in tables)
                {
                    var internalColumnNames = t.Columns;
                    var internalRows = t.Rows;

                    if (internalRows.Count > 0
                        && internalColumnNames.Contains(name))
                    {
                        // If two tables both hold a name, the column is added once and the later
                        // table's value is kept.
                        if (!output.Columns.Contains(name))
                            output.Columns.Add(name, internalColumnNames[name].DataType);
                        row[name] = internalRows[0][name];
                    }
                }
            });
            output.Rows.Add(row);
            return output;
        }

        /// <summary>
        /// Concatenates onto the current text and treats a missing or null property as empty, so
        /// "ab" plus "c" gives "abc".
        /// </summary>
        public static void Append(this JObject obj, string propName, string update)
        {
            obj[propName] = obj[propName]?.ToString() + update;
        }

        /// <summary>
        /// Two objects match when their first property names are equal and their Day tokens are
        /// deep-equal, and two missing Day values count as equal. The new item's text is appended
        /// to the first match only; with no match the item is added. An object with no properties
        /// makes the [0] lookup throw.
        /// </summary>
        public static void UpdateOrAdd(this List<JObject> set, JObject item)
        {
            foreach (var x in set)
            {
                var p = x.Properties().Select(prop => prop.Name).ToList()[0];
                var pI = item.Properties().Select(prop => prop.Name).ToList()[0];

                if (p == pI && JToken.DeepEquals(x["Day"], item["Day"]))
                {
                    x.Append(p, item[p].ToString());
                    return;
                }
            }
            set.Add(item);
        }
    }
}
