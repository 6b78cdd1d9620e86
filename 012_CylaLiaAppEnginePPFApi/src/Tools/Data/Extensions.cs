/*
 * Maps ADO.NET tables onto typed objects and does small JSON edits. Each ToList overload and
 * ToModel gathers the table's column names and keeps the properties of T whose names match one of
 * them, ignoring case. CreateItemFromRow then copies those columns into a new T for each row.
 * ConnectTables flattens the first rows of several tables into one row, and the JSON helpers
 * concatenate string values inside JObject lists.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace CylaLia.AppEngine.PPF.Api.Tools.Data
{
    public static class Extensions
    {
        /// <summary>
        /// Properties with no matching column are skipped and keep their default values; columns
        /// with no matching property are ignored.
        /// </summary>
        public static List<T> ToList<T>(this DataTable table) where T : new()
        {
            var columnInTable = new List<string>();
            foreach (DataColumn column in table.Columns)
            {
                columnInTable.Add(column.ColumnName);
            }

            IList<PropertyInfo> properties =
               typeof(T).GetProperties().Where(r => columnInTable.Any(c => c.Equals(r.Name, StringComparison.OrdinalIgnoreCase))).ToList();
            var result = new List<T>();

            foreach (var row in table.Rows)
            {
                var item = CreateItemFromRow<T>((DataRow)row, properties);
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Each alias renames a column of the caller's table in place before the matching starts,
        /// so the table keeps the new names afterwards. Keys that name no column are skipped. For
        /// example, aliases {"ItemCode": "Code"} let column ItemCode fill property Code.
        /// </summary>
        public static List<T> ToList<T>(this DataTable table, Dictionary<string, string> aliases) where T : new()
        {
            var columnInTable = new List<string>();
            foreach (var item in aliases)
            {
                if (table.Columns[item.Key] != null)
                {
                    table.Columns[item.Key].ColumnName = item.Value;
                }
            }
            foreach (DataColumn column in table.Columns)
            {
                columnInTable.Add(column.ColumnName);
            }

            IList<PropertyInfo> properties =
               typeof(T).GetProperties().Where(r => columnInTable.Any(c => c.Equals(r.Name, StringComparison.OrdinalIgnoreCase))).ToList();
            var result = new List<T>();

            foreach (var row in table.Rows)
            {
                var item = CreateItemFromRow<T>((DataRow)row, properties);
                result.Add(item);
            }
            return result;
        }

        public static T ToModel<T>(this DataTable table) where T : new()
        {
            var columnInTable = new List<string>();

            foreach (DataColumn column in table.Columns)
            {
                columnInTable.Add(column.ColumnName);
            }
            IList<PropertyInfo> properties =
                typeof(T).GetProperties().Where(r => columnInTable.Any(c => c.Equals(r.Name, StringComparison.OrdinalIgnoreCase))).ToList();

           T result = new T();

            // Only the first row is read. An empty table makes Rows[0] throw.
            return CreateItemFromRow<T>(table.Rows[0], properties);
        }

        /// <summary>
        /// Values are assigned without conversion, so each column's data type must be assignable to
        /// its property's type, or SetValue throws. Database nulls arrive as DBNull and are written
        /// as null.
        /// </summary>
        private static T CreateItemFromRow<T>(DataRow row, IList<PropertyInfo> fields) where T : new()
        {
            T item = new T();
            foreach (var field in fields)
            {
                if ((row[field.Name] == DBNull.Value))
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
        /// The result always has exactly one row, even when no name is found. A name is skipped
        /// when every table that has it is empty, and then it gets no column. For example, with
        /// names ["A", "B"], table 1 holding A=1 and table 2 holding A=2 and B=3, the row becomes
        /// A=2 and B=3.
        /// </summary>
        public static DataTable ConnectTables(DataSet set, List<string> columnNames)
        {
            DataTable result = new DataTable();
            DataRow row = result.NewRow();
            DataTableCollection tables = set.Tables;

            columnNames.ForEach(name =>
            {
                foreach (DataTable resultTable in tables)
                {
                    DataColumnCollection columnsInTable = resultTable.Columns;
                    DataRowCollection rows = resultTable.Rows;

                    // If two tables both hold a name, the column is added once and the later table's value is kept.
                    if ((rows.Count > 0) && (columnsInTable.Contains(name)))
                    {
                        if (!result.Columns.Contains(name))
                            result.Columns.Add(name, columnsInTable[name].DataType);
                        row[name] = rows[0][name];
                    }
                }
            });
            result.Rows.Add(row);
            return result;
        }

        #region JSON

        /// <summary>
        /// A missing property counts as empty text, and a non-string value is turned into its text
        /// first, so "2" plus "3" gives "23".
        /// </summary>
        public static void Append(this JObject obj, string propName, string update)
        {
            obj[propName] = obj[propName]?.ToString() + update;
        }

        /// <summary>
        /// Two items match when they share the same first property name and equal "Day" tokens. Two
        /// items that both lack "Day" also match. The new item's first value is then appended to
        /// the first match only. Both objects need at least one property, or names[0] throws. For
        /// example, {"Hours":"2","Day":1} plus {"Hours":"3","Day":1} leaves "Hours":"23" and adds
        /// no new item.
        /// </summary>
        public static void UpdateOrAdd(this List<JObject> set, JObject item)
        {
            foreach (JObject nitem in set)
            {
                var names1 = nitem.Properties().Select(p => p.Name).ToList();
                var names2 = item.Properties().Select(p => p.Name).ToList();
                if (names1[0] == names2[0] && JToken.DeepEquals(nitem["Day"], item["Day"]))
                {
                    nitem.Append(names1[0], item[names2[0]].ToString());
                    return;/* if updated, then end*/
                }
            }
            set.Add(item);
        }

        #endregion
    }
}
