/*
 * Builds a session temporary table from a column list and a two-dimensional value array, then
 * bulk-loads the values into it. CreateCustomTempTable first runs CreateTempTable to issue the
 * CREATE statement under a fresh GUID name, then FillDataTable copies the array into an in-memory
 * DataTable. Transmitt pushes that table to the server. The returned GUID is the table's name
 * without its "#" prefix. Each tuple in the definition holds a column name, its SQL type text and
 * the CLR type for the DataTable column.
 */
using CylaLia.Core.Connection;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace CylaLia.Core.DI.Database.Bulk
{
    public class BulkTool
    {


        public const string COMA = ",";




        /// <summary>
        /// Bulk-loads inside a ReadCommitted transaction that Transmitt opens and commits itself.
        /// </summary>
        public static string CreateCustomTempTable(string token, List<Tuple<string, string, Type>> tableDefinition,
            object[,] inputData, DbConnection connection)
        {
            var temporaryTable = CreateTempTable(token, connection, tableDefinition);
            // The "#" is added here because CreateTempTable creates the table as "#" plus the
            // GUID, and this name becomes the bulk copy destination.
            var dataTable = new DataTable("#" + temporaryTable);



            FillDataTable(tableDefinition, inputData, dataTable);
            Transmitt(tableDefinition, connection, dataTable, null);
            return temporaryTable;
        }

        /// <summary>
        /// Uses the caller's transaction, which is not committed here and is left for the caller to
        /// finish.
        /// </summary>
        public static string CreateCustomTempTable(string token, List<Tuple<string, string, Type>> tableDefinition,
            object[,] inputData, DbConnection connection, DbTransaction transaction)
        {
            var temporaryTable = CreateTempTable(token, connection, tableDefinition);
            var dataTable = new DataTable("#" + temporaryTable);

            FillDataTable(tableDefinition, inputData, dataTable);

            Transmitt(tableDefinition, connection, dataTable, transaction);
            return temporaryTable;
        }

        /// <summary>
        /// The connection comes from DataLayer for the token, and an exception is thrown unless the
        /// layer's state is Connected.
        /// </summary>
        public static string CreateCustomTempTable(string token, List<Tuple<string, string, Type>> tableDefinition,
            object[,] inputData, out DbConnection connection)
        {
            connection = DataLayer.GetConnection(token);
            if (DataLayer.GetLayerState(token) != DataLayerState.Connected)
                throw new Exception("This operation cannot be proceeded please Enable Data Layer");
            return CreateCustomTempTable(token, tableDefinition, inputData, connection);
        }




        private static void Transmitt(List<Tuple<string, string, Type>> tableDefinition, DbConnection connecion,
            DataTable dataTable, DbTransaction transaction)
        {
            // Without a caller transaction, one is opened and disposed here, and PushData is told
            // to commit it.
            if (transaction == null)
            {
                using (var transactionx = connecion.BeginTransaction(IsolationLevel.ReadCommitted))
                {
                    PushData(tableDefinition, connecion, dataTable, transactionx, true);
                }
            }
            else
            {
                PushData(tableDefinition, connecion, dataTable, transaction, false);
            }
        }

        private static void PushData(List<Tuple<string, string, Type>> tableDefinition, DbConnection connecion, DataTable dataTable, DbTransaction transaction, bool commit)
        {
            try
            {
                // On any failure the transaction is rolled back, even one the caller passed in,
                // and the exception is rethrown.
                using (var bulkCopy = BulkMassiveCopy.CreateBulkMassiveCopy(
                    connecion,
                    BulkMassiveCopyOptions.KeepIdentity, transaction))
                {
                    bulkCopy.BatchSize = 500;
                    bulkCopy.BulkCopyTimeout = 300;
                    // SQL Server quotes the destination with brackets, and other database types
                    // use double quotes.
                    bulkCopy.DestinationTableName = ConnectionHolder.DbType == DatabaseType.SQL
                        ? "[" + dataTable.TableName + "]"
                        : "\"" + dataTable.TableName + "\"";
                    foreach (var tableInfo in tableDefinition)
                    {
                        // Each column maps to the same name on the server, so DataTable and temp
                        // table column names must match.
                        bulkCopy.AddColumnsMapping(tableInfo.Item1, tableInfo.Item1);
                    }
                    bulkCopy.WriteToServer(dataTable);
                    if (commit)
                        transaction.Commit();
                    bulkCopy.Close();
                }
            }
            catch (Exception)
            {
                transaction.Rollback();
                throw;
            }
        }

        private static void FillDataTable(List<Tuple<string, string, Type>> tableDefinition, object[,] inputData, DataTable dataTable)
        {
            foreach (var tableInfo in tableDefinition)
            {
                dataTable.Columns.Add(tableInfo.Item1, tableInfo.Item3);
            }

            int columnCount = tableDefinition.Count;

            // Rows come from the array's first dimension, and value j of a row goes to definition
            // column j. For example, a 2×3 array gives two rows of three values.
            for (int i = 0; i < inputData.GetLength(0); i++)
            {
                var row = dataTable.NewRow();
                for (int j = 0; j < columnCount; j++)
                {
                    row[tableDefinition[j].Item1] = inputData[i, j];
                }

                dataTable.Rows.Add(row);
            }
            // AcceptChanges marks the rows as unchanged before they are sent.
            dataTable.AcceptChanges();

        }


        private static string CreateTempTable(string token, DbConnection connection,
            List<Tuple<string, string, Type>> tableDefinition)
        {
            string tableGuidName = Guid.NewGuid().ToString();
            StringBuilder sb = new StringBuilder();
            int count = tableDefinition.Count;
            for (int i = 0; i < tableDefinition.Count; i++)
            {
                var x = tableDefinition[i];
                // Each line is the quoted name, the type text, an optional collation, and then a
                // comma on every line except the last. With three columns, only the third line has
                // no comma.
                sb.AppendLine("\"" + x.Item1 + "\" " + x.Item2 + " " + isVarChar(x.Item2) + " " + isComa(i, count));
            }

            // On Hana the statement becomes "create local temporary table", and other databases
            // rely on the "#" prefix alone.
            var temporay = ConnectionHolder.DbType == DatabaseType.Hana ? "local temporary" : "";
            string query = $@"create {temporay} table ""#{tableGuidName}""
(
    {sb}
)";

            var qm = new QueryManager();
            qm.SetConnection(connection);
            qm.CommandText = query;
            // The result of Execute is only disposed, because running the CREATE statement is all
            // that is needed.
            using (qm.Execute(token))
            {
            }
            return tableGuidName;
        }

        private static string isVarChar(string item2)
        {
            // Types containing "varchar" get COLLATE DATABASE_DEFAULT, except on Hana, where no
            // collation is added.
            if (ConnectionHolder.DbType == DatabaseType.Hana)
                return "";
            else if (item2.ToLower().Contains("varchar"))
                return "COLLATE DATABASE_DEFAULT";
            else
                return "";
        }
        private static string isComa(int i, int count)
        {
            return i + 1 == count ? string.Empty : COMA;
        }
    }
}
