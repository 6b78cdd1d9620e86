/*
 * Supports the roll-over save for item costing by staging rows and bulk-copying them into the
 * database, with helpers to export staged data as CSV and to find the row a bulk copy rejects.
 * PrepareDataToSave copies flagged entries from the in-memory collections into DataToSave.
 * SaveHeaderData then reads the header and log-header tables of DataToSave.DatabaseDataSet and
 * bulk-copies them inside the caller's transaction. When a bulk copy throws,
 * FindConstraintViolatedRow can narrow the failing table down to one row, and SaveFaultRowCsvFile
 * can dump the dataset with an INSERT statement for that row. GetRevaluationSqlStatement
 * separately builds a condition text that matches T0 rows by item and revision code.
 */
using CylaLia.Core;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database.Bulk;
using CylaLia.ProcessForce.API.DynamicCosting.Common;
using CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Data;
using DataTable = System.Data.DataTable;
using DataColumn = System.Data.DataColumn;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver
{
    internal partial class RollOverManager
    {
        /// <summary>
        /// Returns a condition fragment, not a full statement. With two items it yields "(" then
        /// "(A) ", then "OR (B)", then ")", each on its own line. With one item it yields only the
        /// bare "(A)" clause. The sequence must hold at least one item, because First throws on an
        /// empty sequence.
        /// </summary>
        private string GetRevaluationSqlStatement(IEnumerable<GeneralData> standardItems)
        {
            // The prefix is put before each quoted literal, so 'X' becomes N'X' on Hana and n'X'
            // otherwise.
            string nString = DatabaseConnectionType == CylaLia.Core.Connection.DatabaseType.Hana ? "N" : "n";

            var resultStatement = new StringBuilder();
            // Count() enumerates the sequence, and the loop or First below enumerates it again, so
            // a lazy sequence is walked twice.
            if (standardItems.Count() > 1)
            {
                var first = true;
                resultStatement.AppendLine("(");
                foreach (var generalData in standardItems)
                {
                    // "OR " goes before every clause except the first, so no OR is left hanging at
                    // either end.
                    if (!first)
                        resultStatement.Append("OR ");
                    // Item and revision codes go through EscapeSqlLiteral before they are placed
                    // between the quotes.
                    resultStatement.AppendLine(String.Format("(\"T0\".\"U_ItemCode\" = {0}'{1}' AND \"T0\".\"U_RevCode\" = {0}'{2}')", nString, EscapeSqlLiteral(generalData.ItemCode), EscapeSqlLiteral(generalData.RevisionCode)));
                    if (first)
                        first = false;
                }
                resultStatement.AppendLine(")");
            }
            else
            {
                // In the single-item case there is no outer pair of parentheses around the clause.
                var generalData = standardItems.First();
                resultStatement.AppendLine(String.Format("(\"T0\".\"U_ItemCode\" = {0}'{1}' AND \"T0\".\"U_RevCode\" = {0}'{2}')", nString, EscapeSqlLiteral(generalData.ItemCode), EscapeSqlLiteral(generalData.RevisionCode)));
            }


            return resultStatement.ToString();
        }

        /// <summary>
        /// Each entry marked Delete, or for costed BOM lines marked IsAdd, becomes two rows in
        /// DataToSave: one made with false and one with true. Unmarked entries add nothing.
        /// </summary>
        private void PrepareDataToSave()
        {
            foreach (var headerEntry in HeaderData)
            {
                if (headerEntry.Delete)
                {
                    // The key is Code joined directly to U_CostCategoryCode, so Code "A1" with
                    // category "STD" looks up "A1STD". Item1 restores the create date and Item2
                    // the create time. When the key is missing, the entry keeps its current
                    // values.
                    if (_createDatesAndTimesForDeletes.ContainsKey(headerEntry.Code + headerEntry.U_CostCategoryCode))
                    {
                        headerEntry.CreateDate = _createDatesAndTimesForDeletes[headerEntry.Code + headerEntry.U_CostCategoryCode].Item1;
                        headerEntry.CreateTime = _createDatesAndTimesForDeletes[headerEntry.Code + headerEntry.U_CostCategoryCode].Item2;
                    }
                    // The header is changed before both Create calls, so both rows carry the
                    // restored create date and time.
                    DataToSave.CreateHeaderRow(false, headerEntry);
                    DataToSave.CreateHeaderRow(true, headerEntry);
                }
            }

            foreach (var costingDetailsEntry in CostingDetailsData)
            {
                if (costingDetailsEntry.Delete)
                {
                    DataToSave.CreateCostingDetailsRow(false, costingDetailsEntry);
                    DataToSave.CreateCostingDetailsRow(true, costingDetailsEntry);
                }
            }
            foreach (var coproductEntry in CoproductData)
            {
                if (coproductEntry.Delete)
                {
                    DataToSave.CreateCoproductRow(false, coproductEntry);
                    DataToSave.CreateCoproductRow(true, coproductEntry);
                }
            }
            foreach (var scrapEntry in ScrapData)
            {
                if (scrapEntry.Delete)
                {
                    DataToSave.CreateScrapRow(false, scrapEntry);
                    DataToSave.CreateScrapRow(true, scrapEntry);
                }
            }
            foreach (var rolledCostsPrecisionEntry in RolledCostsData)
            {
                if (rolledCostsPrecisionEntry.Delete)
                {
                    DataToSave.CreateRolledCostsPrecisionRow(false, rolledCostsPrecisionEntry);
                    DataToSave.CreateRolledCostsPrecisionRow(true, rolledCostsPrecisionEntry);
                }
            }
            foreach (var overheadCostsEntry in OverheadCostsData)
            {
                if (overheadCostsEntry.Delete)
                {
                    DataToSave.CreateOverheadCostsRow(false, overheadCostsEntry);
                    DataToSave.CreateOverheadCostsRow(true, overheadCostsEntry);
                }
            }

            // Costed BOM lines use IsAdd rather than Delete as their selection flag.
            foreach (var costedBomLineEntry in CostedBomLinesData)
            {
                if (costedBomLineEntry.IsAdd)
                {
                    DataToSave.CreateCostedBomLinesRow(false, costedBomLineEntry);
                    DataToSave.CreateCostedBomLinesRow(true, costedBomLineEntry);
                }
            }
        }

        /// <summary>
        /// only for Debugging perposes
        /// </summary>
        public void SaveCsvFiles()
        {
            string pathToSave;
            // Cancelling the folder dialog returns before any file is written.
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = @"Select folder to save csv files";
                var result = dialog.ShowDialog();
                if (result != DialogResult.OK)
                    return;
                pathToSave = dialog.SelectedPath;
            }


            // Writes one file per table in DatabaseDataSet, named after TableName plus ".csv". An
            // existing file with that name is overwritten.
            foreach (DataTable table in DataToSave.DatabaseDataSet.Tables)
            {
                string inputFileName = table.TableName + ".csv";

                string dataToSave = String.Empty;
                foreach (DataRow tableRow in table.Rows)
                {
                    List<string> rowData = new List<string>();
                    foreach (DataColumn tableColumn in table.Columns)
                    {
                        rowData.Add(tableRow[tableColumn.ColumnName].ToString());
                    }
                    // Values are joined with ";" as they are, without quoting. A null or DBNull
                    // cell becomes an empty field through ToString.
                    dataToSave += (string.Join(";", rowData)) + Environment.NewLine;
                }
                // The header line of column names is put in front only after all rows are built,
                // so a table with no rows still gets a file holding just the header.
                dataToSave =
                    string.Join(";", table.Columns.Cast<DataColumn>().Select(x => x.ColumnName)) + Environment.NewLine +
                    dataToSave;

                // Encoding.GetEncoding(0) selects the platform default code page, not an explicit
                // UTF encoding.
                File.WriteAllText(Path.Combine(pathToSave, inputFileName),
                    dataToSave, Encoding.GetEncoding(0));
            }
        }

        /// <summary>
        /// only for Debugging perposes
        /// </summary>
        public void SaveResourceCsvFiles()
        {
            // Produces the same dialog, file names, layout and encoding as SaveCsvFiles.
            string pathToSave;
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = @"Select folder to save csv files";
                var result = dialog.ShowDialog();
                if (result != DialogResult.OK)
                    return;
                pathToSave = dialog.SelectedPath;
            }


            foreach (DataTable table in DataToSave.DatabaseDataSet.Tables)
            {
                string dataToSave = String.Empty;
                foreach (DataRow tableRow in table.Rows)
                {
                    List<string> rowData = new List<string>();
                    foreach (DataColumn tableColumn in table.Columns)
                    {
                        rowData.Add(tableRow[tableColumn.ColumnName].ToString());
                    }
                    dataToSave += (string.Join(";", rowData)) + Environment.NewLine;
                }
                dataToSave =
                    string.Join(";", table.Columns.Cast<DataColumn>().Select(x => x.ColumnName)) + Environment.NewLine +
                    dataToSave;

                File.WriteAllText(Path.Combine(pathToSave, table.TableName + ".csv"), dataToSave, Encoding.GetEncoding(0));
            }
        }

        /// <summary>
        /// Finds a row a bulk copy rejects by bisection. It copies the whole table, and on an
        /// exception it splits the rows in half and recurses on each half in turn. For 5 rows the
        /// divider is 2, so rows 0–1 are tried first and then rows 2–4. A single failing row is
        /// returned. Null means the table copied without error. outException holds the exception
        /// from the last failing copy.
        /// </summary>
        internal DataRow FindConstraintViolatedRow(DataTable dataTable, string dbTableName, out Exception outException, DbTransaction transaction)
        {
            try
            {
                outException = null;

                // For any state other than Open, the connection is closed and then reopened before
                // the copy.
                if (DataLayerConnection.State != ConnectionState.Open)
                {
                    DataLayerConnection.Close();
                    DataLayerConnection.Open();
                }
                // Each attempt writes through the caller's transaction. Rows from a half that
                // copies without error are sent to the server in that transaction.
                using (var bulkMassiveCopy = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.KeepIdentity, transaction))
                {
                    bulkMassiveCopy.BatchSize = 500;
                    bulkMassiveCopy.BulkCopyTimeout = 300;
                    bulkMassiveCopy.DestinationTableName = dbTableName;
                    bulkMassiveCopy.WriteToServer(dataTable);
                }

                // A successful copy returns null, and the caller then moves on to the other half.
                return null;
            }
            catch (Exception ex)
            {
                outException = ex;
                // A one-row table that still fails is the violating row, and it ends the
                // recursion.
                if (dataTable.Rows.Count == 1)
                    return dataTable.Rows[0];

                // Integer division puts the extra row of an odd count into the second half.
                var divider = dataTable.Rows.Count / 2;
                // Clone copies only the schema, so ImportRow fills a fresh table with the same
                // columns.
                var dataTablePart = dataTable.Clone();
                for (var i = 0; i < divider; i++)
                {
                    dataTablePart.ImportRow(dataTable.Rows[i]);
                }
                // If the first half yields a row, that row is returned and the second half is
                // never tried.
                var result = FindConstraintViolatedRow(dataTablePart, dbTableName, out outException, transaction);
                if (result != null)
                    return result;
                var dataTablePart2 = dataTable.Clone();
                for (var j = divider; j < dataTable.Rows.Count; j++)
                {
                    dataTablePart2.ImportRow(dataTable.Rows[j]);
                }
                // If both halves copy without error, this returns null even though the whole table
                // failed.
                return FindConstraintViolatedRow(dataTablePart2, dbTableName, out outException, transaction);
            }
        }
        /// <summary>
        /// Writes the same per-table CSV files as SaveCsvFiles into the chosen folder, then adds
        /// InsertStatement.sql rebuilt from the given row. The dataTable argument is not read.
        /// </summary>
        public void SaveFaultRowCsvFile(string dbTableName, DataTable dataTable, DataRow row)
        {
            string pathToSave;
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = @"Select folder to save csv files";
                var result = dialog.ShowDialog();
                if (result != DialogResult.OK)
                    return;
                pathToSave = dialog.SelectedPath;
            }

            foreach (DataTable table in DataToSave.DatabaseDataSet.Tables)
            {
                string inputFileName = table.TableName + ".csv";

                string dataToSave = String.Empty;
                foreach (DataRow tableRow in table.Rows)
                {
                    List<string> rowData = new List<string>();
                    foreach (DataColumn tableColumn in table.Columns)
                    {
                        rowData.Add(tableRow[tableColumn.ColumnName].ToString());
                    }
                    dataToSave += (string.Join(";", rowData)) + Environment.NewLine;
                }
                dataToSave =
                    string.Join(";", table.Columns.Cast<DataColumn>().Select(x => x.ColumnName)) + Environment.NewLine +
                    dataToSave;

                File.WriteAllText(Path.Combine(pathToSave, inputFileName),
                    dataToSave, Encoding.GetEncoding(0));
            }

            // Column names are taken from the row's own table and wrapped in double quotes, e.g.
            // "Code","Name".
            var allColumns = String.Join(",", row.Table.Columns.Cast<DataColumn>().Select(x => "\"" + x.ColumnName + "\""));
            // Each value is written with ToString between single quotes, with no type-specific
            // formatting. A DBNull value therefore becomes ''.
            var allValues = String.Join(",", row.ItemArray.Select(x => "'" + x + "'"));
            var cmd = String.Format("insert into {0} ({1}) values ({2})", dbTableName, allColumns, allValues);
            File.WriteAllText(Path.Combine(pathToSave, "InsertStatement.sql"), cmd);
        }

        private void SaveHeaderData(SAPbouiCOM.ProgressBar progressBar, DbTransaction transaction)
        {
            if (DataToSave.DatabaseDataSet.Tables[(int)ItemCostingSqlData.TableEnum.THeader].Rows.Count == 0)
                return;

            // Batches of 500 rows, with a 300-second timeout per copy.
            using (var bulkMassiveCopy = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.KeepIdentity, transaction))
            {
                bulkMassiveCopy.BatchSize = 500;
                bulkMassiveCopy.BulkCopyTimeout = 300;
                // The name is wrapped in brackets or in double quotes depending on
                // DatabaseConnectionType. The mappings below list the source and destination
                // columns by the same names, so each table column listed lands in the column of
                // that name.
                bulkMassiveCopy.DestinationTableName = DatabaseConnectionType == CylaLia.Core.Connection.DatabaseType.Hana ? "[@CT_PF_OITC]" : "\"@CT_PF_OITC\"";
                //***********************************//

                bulkMassiveCopy.AddColumnsMapping("Code", "Code");
                bulkMassiveCopy.AddColumnsMapping("Name", "Name");
                bulkMassiveCopy.AddColumnsMapping("DocEntry", "DocEntry");
                bulkMassiveCopy.AddColumnsMapping("Canceled", "Canceled");
                bulkMassiveCopy.AddColumnsMapping("Object", "Object");
                bulkMassiveCopy.AddColumnsMapping("LogInst", "LogInst");
                bulkMassiveCopy.AddColumnsMapping("UserSign", "UserSign");
                bulkMassiveCopy.AddColumnsMapping("Transfered", "Transfered");
                bulkMassiveCopy.AddColumnsMapping("CreateDate", "CreateDate");
                bulkMassiveCopy.AddColumnsMapping("CreateTime", "CreateTime");
                bulkMassiveCopy.AddColumnsMapping("UpdateDate", "UpdateDate");
                bulkMassiveCopy.AddColumnsMapping("UpdateTime", "UpdateTime");
                bulkMassiveCopy.AddColumnsMapping("DataSource", "DataSource");
                bulkMassiveCopy.AddColumnsMapping("U_PFVersion", "U_PFVersion");
                bulkMassiveCopy.AddColumnsMapping("U_PFDBVersion", "U_PFDBVersion");
                bulkMassiveCopy.AddColumnsMapping("U_ItemCode", "U_ItemCode");
                bulkMassiveCopy.AddColumnsMapping("U_RevCode", "U_RevCode");
                bulkMassiveCopy.AddColumnsMapping("U_CostCategoryCode", "U_CostCategoryCode");
                bulkMassiveCopy.AddColumnsMapping("U_Sorting", "U_Sorting");
                bulkMassiveCopy.AddColumnsMapping("U_OptCostBatchSize", "U_OptCostBatchSize");
                bulkMassiveCopy.AddColumnsMapping("U_SavedCostedBomConf", "U_SavedCostedBomConf");
                //***********************************//
                bulkMassiveCopy.WriteToServer(DataToSave.DatabaseDataSet.Tables[(int)ItemCostingSqlData.TableEnum.THeader]);
            }
            // Only under a UIDI connection, the queued bo_WM_TIMER message is removed from the SAP
            // Business One application after the copy.
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
                ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);

            IncreaseProgressBar(progressBar);

            // The second copy reads the LogTHeader table and uses the same column mappings as the
            // header copy.
            using (var bulkMassiveCopy = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.KeepIdentity, transaction))
            {
                bulkMassiveCopy.BatchSize = 500;
                bulkMassiveCopy.BulkCopyTimeout = 300;
                // The log table name comes from LogTableManager.LogHeader and is quoted the same
                // way as the header table above.
                bulkMassiveCopy.DestinationTableName = DatabaseConnectionType == CylaLia.Core.Connection.DatabaseType.Hana ? string.Format("[{0}]", LogTableManager.LogHeader) : string.Format("\"{0}\"", LogTableManager.LogHeader);

                //***********************************//

                bulkMassiveCopy.AddColumnsMapping("Code", "Code");
                bulkMassiveCopy.AddColumnsMapping("Name", "Name");
                bulkMassiveCopy.AddColumnsMapping("DocEntry", "DocEntry");
                bulkMassiveCopy.AddColumnsMapping("Canceled", "Canceled");
                bulkMassiveCopy.AddColumnsMapping("Object", "Object");
                bulkMassiveCopy.AddColumnsMapping("LogInst", "LogInst");
                bulkMassiveCopy.AddColumnsMapping("UserSign", "UserSign");
                bulkMassiveCopy.AddColumnsMapping("Transfered", "Transfered");
                bulkMassiveCopy.AddColumnsMapping("CreateDate", "CreateDate");
                bulkMassiveCopy.AddColumnsMapping("CreateTime", "CreateTime");
                bulkMassiveCopy.AddColumnsMapping("UpdateDate", "UpdateDate");
                bulkMassiveCopy.AddColumnsMapping("UpdateTime", "UpdateTime");
                bulkMassiveCopy.AddColumnsMapping("DataSource", "DataSource");
                bulkMassiveCopy.AddColumnsMapping("U_PFVersion", "U_PFVersion");
                bulkMassiveCopy.AddColumnsMapping("U_PFDBVersion", "U_PFDBVersion");
                bulkMassiveCopy.AddColumnsMapping("U_ItemCode", "U_ItemCode");
                bulkMassiveCopy.AddColumnsMapping("U_RevCode", "U_RevCode");
                bulkMassiveCopy.AddColumnsMapping("U_CostCategoryCode", "U_CostCategoryCode");
                bulkMassiveCopy.AddColumnsMapping("U_Sorting", "U_Sorting");
                bulkMassiveCopy.AddColumnsMapping("U_OptCostBatchSize", "U_OptCostBatchSize");
                bulkMassiveCopy.AddColumnsMapping("U_SavedCostedBomConf", "U_SavedCostedBomConf");
                //***********************************//
                bulkMassiveCopy.WriteToServer(DataToSave.DatabaseDataSet.Tables[(int)ItemCostingSqlData.TableEnum.LogTHeader]);
            }
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
                ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);

            // This is the second progress step, so each call that has header rows advances the bar
            // twice.
            IncreaseProgressBar(progressBar);
        }
    }
}
