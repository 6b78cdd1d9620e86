using CylaLia.LabelPrinting.Core.Database;
using NLog;
using System.Data;
using System.Globalization;
using System.Linq;

namespace CylaLia.LabelPrinting.Core.Services.Mappers.Adapter
{
	/// <summary>
	/// FillAdapter applies one entity's change to the table that the DataSet holds under
	/// entity.TableName and returns that same table. Nothing reaches the database here; the caller
	/// passes the table to a data adapter afterwards.
	/// </summary>
	public class FillAdapter
	{
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        public DataTable AdapterAdd<T>(T entity, DataSet ds) where T : BaseTR
        {
            DataTable dataTable = ds.Tables[entity.TableName];
            // An empty name means the entity has no identity column, so no column is marked
            // auto-increment.
            if (entity.GetAutoIncrementColumn() != "")
            {
                dataTable.Columns[entity.GetAutoIncrementColumn()].AutoIncrement = true;
            }
            DataRow row = dataTable.NewRow();
            // Every name from GetColumns must exist in the table, or the row indexer throws.
            foreach (BaseColumns column in entity.GetColumns())
            {
                row[column.ColumnName] = column.Property.GetValue(entity);
            }
            // Rows.Add leaves the row in state Added, which a data adapter turns into an INSERT.
            dataTable.Rows.Add(row);
            return dataTable;
        }
        public DataTable AdapterUpdate<T>(T entity, DataSet ds) where T : BaseTR
        {
            DataTable dt = ds.Tables[entity.TableName];
            var keysToUse = entity.GetKeys();
            var dataColumns = new DataColumn[keysToUse.Count];
            var dataColumnValues = new object[keysToUse.Count];
            for (int i = 0; i < dataColumns.Length; i++)
            {
                dataColumns[i] = dt.Columns[keysToUse[i].ColumnName];
                dataColumnValues[i] = keysToUse[i].Property.GetValue(entity);
            }
            // Rows.Find needs a PrimaryKey. Column i and value i both come from GetKeys()[i], so
            // the two arrays stay in the same order. Setting PrimaryKey throws if the loaded rows
            // repeat a key.
            dt.PrimaryKey = dataColumns;
            DataRow currentRow = dt.Rows.Find(dataColumnValues);
            foreach (var column in entity.GetColumns())
                currentRow[column.ColumnName] = column.Property.GetValue(entity);
            return dt;
        }

        // Same as AdapterUpdate above, except that
        // only the given columns are written.
        // Columns not among the given are left untouched.
        public DataTable AdapterUpdate<T>(T entity, DataSet ds, string columns) where T : BaseTR
        {
            DataTable dt = ds.Tables[entity.TableName];
            var keysToUse = entity.GetKeys();
            var dataColumns = new DataColumn[keysToUse.Count];
            var dataColumnValues = new object[keysToUse.Count];
            for (int i = 0; i < dataColumns.Length; i++)
            {
                dataColumns[i] = dt.Columns[keysToUse[i].ColumnName];
                dataColumnValues[i] = keysToUse[i].Property.GetValue(entity);
            }
            dt.PrimaryKey = dataColumns;
            DataRow currentRow = RowToWrite(dt, entity, dataColumnValues);
            var colList = SplitColumns(columns);
            var affectedCount = 0;
            foreach (var column in entity.GetColumns())
            {
                // The identity column is skipped even when the caller lists it.
                if (column.ColumnName == entity.GetAutoIncrementColumn())
                {
                    // Leave the identity column as is.
                    continue;
                }
                // SplitColumns has already upper-cased the list, so the match ignores case: "qty"
                // selects a column named "Qty".
                if (colList.IndexOf(column.ColumnName.ToUpper(CultureInfo.InvariantCulture)) < 0)
                {
                    // Do not use the column.
                    continue;
                }
                currentRow[column.ColumnName] = column.Property.GetValue(entity);
                affectedCount += 1;
            }
            // An empty list, or a list with no matching name, leaves the row Unchanged, so the
            // later save writes nothing.
            if (affectedCount == 0)
                logger.Warn($"Update of {entity.TableName} asked for columns [{columns}], none of which it has. Nothing was written.");
            return dt;
        }

        // Given a list of columns as a single comma-separated string,
        // return the list of strings, with whitespace and case removed.
        private static System.Collections.Generic.List<string> SplitColumns(string columns)
        {
            // Example: " Name, ,qty," gives ["NAME", "QTY"]; blank pieces are dropped, so stray
            // commas are harmless. A null string throws.
            return columns
              .ToUpper(CultureInfo.InvariantCulture)
              .Split(new char[] { ',' })
              .Select(c => c.Trim())
              .Where(c => c.Length > 0)
              .ToList();
        }

        // Given the table, the key (as column + value pairs),
        // find the row that has the given key values.
        // Since each table should have some sort of primary key
        // (implicitly or explicitly), that row should be unique
        // or not exist. If the row does not exist, an exception is thrown.
        private static DataRow RowToWrite<T>(DataTable table, T entity, object[] keys) where T : BaseTR
        {
            DataRow row = table.Rows.Find(keys);
            if (row == null)
                throw new System.InvalidOperationException($"No row of {entity.TableName} has key [{string.Join(", ", keys.Select(k => k == null ? "null" : k.ToString()).ToArray())}].");
            return row;
        }

        public DataTable AdapterDelete<T>(T entity, DataSet ds) where T : BaseTR
        {
            DataTable dt = ds.Tables[entity.TableName];
            var keysToUse = entity.GetKeys();
            var dataColumns = new DataColumn[keysToUse.Count];
            var dataColumnValues = new object[keysToUse.Count];
            for (int i = 0; i < dataColumns.Length; i++)
            {
                dataColumns[i] = dt.Columns[keysToUse[i].ColumnName];
                dataColumnValues[i] = keysToUse[i].Property.GetValue(entity);
            }
            dt.PrimaryKey = dataColumns;
            // Delete on a freshly filled row marks it Deleted, which the adapter sends as a
            // DELETE. A missing row throws in RowToWrite instead.
            RowToWrite(dt, entity, dataColumnValues).Delete();
            return dt;
        }
    }
}
