/*
 * Deletes the stored rows of objects being updated and bulk-copies the filled DataTables, both on
 * the connection and transaction that Process passes in. The keys of update entities go into a
 * temporary table. One DELETE per child table, then one for the header table, removes every row
 * whose key appears there. CopyTables then inserts every non-empty DataTable into the database
 * table of the same name prefixed with @.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core.InternalShema;
using System.Data;
using CylaLia.Core.DI.Database.Bulk;
using NLog;

namespace CylaLia.ProcessForce.API.Core.Bulk
{
    public partial class  BulkUdoContainer<T> where T:IUDOBean
    {
        /// <summary>
        /// Collects the given column's value from each Update entity, in Store order; Add entities
        /// are skipped.
        /// </summary>
        public List<T0> GetDataToRemove<T0>(string ColumnName)
        {
            var data = new List<T0>();
            foreach (var udo in (this.Store.Where(p => p.TypeOfChange == UDOBean.SupporteMethod.Update)))
            {
                data.Add(udo.GetValue<T0>(ColumnName));
            }
            return data;
        }
        /// <summary>
        /// Documents are keyed by integer DocEntry and other UDOs by Code; the temp column type for
        /// Code depends on whether the database is HANA.
        /// </summary>
        private void RemoveOldData( DbConnection connection,DbTransaction transaction)
        {
            string tempTable = "";
            string keyColumn= "";
            if (info.UdoType == UDOTypes.Document)
            {
                keyColumn = "DocEntry";
                tempTable = PrepareData<int>(keyColumn, "int", connection, transaction);
            }
            else
            {
                keyColumn = "Code";
                tempTable = PrepareData<string>(keyColumn, ConnectionHolder.DbType == DatabaseType.Hana ? "varchar(50)" : "nvarchar(50)", connection, transaction);
            }
            var manager = new QueryManager();
            manager.SetConnection(connection);    
            var queries = PrepareRemoveQueries(tempTable, keyColumn);
            foreach(var query in queries)
            {
                manager.CommandText = query;
                using (var rs=manager.Execute(Token)){}
            }


        }
        private List<string> PrepareRemoveQueries(string tempTable,string KeyColumn)
        {
            var queries = new List<string>();
            var tables = this.info.Childs.Keys.Concat(new string[] { this.info.Schema.TableName });
            foreach (var table in tables)
            {
                // Deletes from the @-prefixed UDO table every row whose key is listed in the
                // #-prefixed temp table; child tables come first because Concat appends the header
                // table name last.
                queries.Add(string.Format("DELETE from \"@{0}\" where \"{1}\" in (select \"{2}\" from \"#{3}\" )", table, KeyColumn, KeyColumn, tempTable));
            }
            return queries;
        }
        /// <summary>
        /// Builds a one-column value grid with one row per Update entity and passes it to BulkTool,
        /// which returns the temp table name; with no updates the grid has zero rows.
        /// </summary>
        private string PrepareData<T0>(string columnName, string DbType, DbConnection connection, DbTransaction transaction)
        {
            var columns = new List<Tuple<string, string, Type>>();
            columns.Add(new Tuple<string, string, Type>(columnName, DbType, typeof(T0)));
            var dataToRemove = GetDataToRemove<T0>(columnName);
            object[,] values = new object[dataToRemove.Count, columns.Count];
            int j = dataToRemove.Count; 
            for (int i = 0; i < j; i++)
            {
                    values[i, 0] = dataToRemove[i];

            }
            return BulkTool.CreateCustomTempTable(Token, columns, values, connection, transaction);
        }
        /// <summary>
        /// Reuses one bulk copier for all tables and rebuilds the column mapping per table with
        /// identical source and destination names, so DataTable column names must match the
        /// database columns.
        /// </summary>
        private void CopyTables(DbConnection connection, BulkMassiveCopyOptions options, DbTransaction transaction,
            IEnumerable<DataTable> tables)
        {
            using (var bulkCopy = BulkMassiveCopy.CreateBulkMassiveCopy(connection, options, transaction))
            {
                bulkCopy.BatchSize = BatchSize;
                foreach (var table in tables.Where(p=>p.Rows.Count>0))
                {
                    bulkCopy.ClearColumnMappings();
                    for (int i = 0; i < table.Columns.Count; i++)
                    {
                        var column = table.Columns[i];
                        bulkCopy.AddColumnsMapping(column.ColumnName, column.ColumnName);
                    }
                    bulkCopy.DestinationTableName = string.Format("\"@{0}\"", table.TableName);
                    bulkCopy.WriteToServer(table);
                }
            }
        }
    }
}
