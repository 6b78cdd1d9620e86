/*
 * Rebuilds resource costing records from database queries and writes them back in bulk. Initialize
 * clears all buffers, runs a cleanup procedure, reads the archive flag and the next key values,
 * and then loads two kinds of header entries: new ones to insert and existing ones to delete.
 * Restore turns the entries into DataSet rows and, if enabled, writes CSV copies of them. It then
 * bulk-copies header and cost rows into the main tables, and also into the log tables when the
 * archive flag is set. After that it runs the delete statements and resets the update date and
 * time. Initialize must run before Restore, and every step uses the one connection opened in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.IO;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Database.Bulk;
using CylaLia.ProcessForce.API.DynamicCosting.Restoration.Data;
using static CylaLia.ProcessForce.API.Queries.Query;
using SAPbouiCOM;
using CylaLia.ProcessForce.API.DynamicCosting.Common;
using System.Diagnostics;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.DynamicCosting.RollUp;


namespace CylaLia.ProcessForce.API.DynamicCosting.Restoration
{
    /// <summary>
    /// The class does not implement IDisposable, so callers must call Dispose themselves to close
    /// the connection; a using statement will not accept this type.
    /// </summary>
    class ResourceCostingRestorationManager
    {
        #region Private Members

        /// <summary>
        /// First numeric Code for new headers. InitializeHeaderData sets it to one past the stored
        /// value, or to 1. GetData counts up from a local copy and never advances this field.
        /// </summary>
        private int NextCode;
        /// <summary>
        /// First DocEntry for new headers, set and used the same way as NextCode.
        /// </summary>
        private int NextDocEntry;
        /// <summary>
        /// Stamped into U_PFVersion of each new header. It falls back to the text inside the
        /// brackets of the add-on version when the query returns none.
        /// </summary>
        private string ProcessForceVersion;
        private string DatabaseVersion;
        /// <summary>
        /// User signature of the company for this token, written to UserSign of each new header.
        /// </summary>
        private int UserId;

        /// <summary>
        /// Picks between the SQL Server and HANA query variants and between bracket and
        /// double-quote identifier quoting.
        /// </summary>
        private readonly DatabaseType DatabaseConnectionType;
        /// <summary>
        /// One connection used by every command, reader and transaction in this class until
        /// Dispose.
        /// </summary>
        readonly DbConnection DataLayerConnection;
        /// <summary>
        /// The Save methods read its tables by position: 0 holds main headers, 1 main cost lines, 2
        /// archive headers and 3 archive cost lines.
        /// </summary>
        readonly ResourceCostingSqlData DataToSave;

        #endregion

        #region Local Members

        /// <summary>
        /// Holds both new entries (Delete false) and entries to remove (Delete true), in that order
        /// after GetData.
        /// </summary>
        internal List<ResourceHeaderEntry> HeaderData { get; set; }
        /// <summary>
        /// Four cost lines for each new header; deleted headers get none.
        /// </summary>
        internal List<ResourceCostsEntry> CostsData { get; set; }
        internal string Token { get; private set; }
        internal bool AtLeastOneRecordMustBeRestored { get; set; }
        /// <summary>
        /// Set only by CheckArchiveDataRestorationStatus. It gates the archive bulk copies and the
        /// archive CSV files.
        /// </summary>
        private bool RestoreArchiveData { get; set; }

        #endregion

        # region Public Methods

        /// <summary>
        /// Resolves the connection and the user signature from the token once, so every later step
        /// works against the same company.
        /// </summary>
        public ResourceCostingRestorationManager(string token)
        {
            NextCode = 0;
            NextDocEntry = 0;
            ProcessForceVersion = "";
            DatabaseVersion = "";

            Token = token;
            AtLeastOneRecordMustBeRestored = false;

            DatabaseConnectionType = ConnectionHolder.DbType;

            DataLayerConnection = CylaLia.Core.DI.Database.DataLayer.GetConnection(Token);

            HeaderData = new List<ResourceHeaderEntry>(1);
            CostsData = new List<ResourceCostsEntry>(1);
            DataToSave = new ResourceCostingSqlData(DatabaseConnectionType);

            UserId = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).UserSignature;
        }

        public void Dispose()
        {
            if (DataLayerConnection != null)
            {
                DataLayerConnection.Close();
                DataLayerConnection.Dispose();
            }
        }

        /// <summary>
        /// The order matters. InitializeHeaderData must run before GetData, because GetData numbers
        /// the new headers from NextCode and NextDocEntry. Clearing first stops a second call from
        /// adding to, or writing again, the entries and rows of the last run.
        /// </summary>
        public void Initialize()
        {
            HeaderData.Clear();
            CostsData.Clear();
            DataToSave.DatabaseDataSet.Clear();
            // Runs before any read, so the queries below see the database as it stands after the
            // cleanup procedure.
            CostingQueries.CallCleanUpProcedure(Token);
            //check if restore the log costing data from the archive tables
            CheckArchiveDataRestorationStatus();
            //initialize key values
            InitializeHeaderData();
            //get data
            GetData();
        }

        /// <summary>
        /// When both lists are empty nothing is written, and the update date and time are not reset
        /// either.
        /// </summary>
        public void Restore()
        {
            if (HeaderData.Count > 0 || CostsData.Count > 0)
            {
                // Each entry becomes a main row and an archive row here, so the CSV files and the
                // bulk copies below all see the same rows.
                PrepareDataToSave();

                // Runs before any database write. Its errors are swallowed, so a failed file write
                // never stops the restore.
                SaveCsvFiles();

                SaveHeaderData();
                SaveCostsData();

                // Deletes run only after the inserts. The two bulk copies each commit on their
                // own, so a failure here leaves the inserted rows in place.
                DeleteData();

                // Two separate statements with no transaction: item costing first, then resource
                // costing.
                ResetUpdateDateAndTime();
            }
        }

        #endregion

        # region Private Methods

        /// <summary>
        /// Creates a fresh command for each statement on the shared connection. The results are not
        /// read.
        /// </summary>
        private void ResetUpdateDateAndTime()
        {
            using (DbCommand InputCommand = DataLayerConnection.CreateCommand())
            {
                InputCommand.CommandText = RestoreSqlQueries.ResetItemCostingUpdateDateAndTime;
                InputCommand.ExecuteNonQuery();
            }

            using (DbCommand InputCommand = DataLayerConnection.CreateCommand())
            {
                InputCommand.CommandText = RestoreSqlQueries.ResetResourceCostingUpdateDateAndTime;
                InputCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// All delete statements go to the server as one command. SQL Server takes the batch as it
        /// is; other databases get it wrapped in an anonymous block.
        /// </summary>
        private void DeleteData()
        {
            int deletedRows = 0;

            //delete header DataRows
            string innerCommand = GetHeaderDeleteSqlStatement();
            // The statement is empty when no header entry has Delete set, so no command is sent.
            if (!string.IsNullOrEmpty(innerCommand))
            {
                if (ConnectionHolder.DbType == DatabaseType.SQL)
                {
                    using (DbCommand InputCommand = DataLayerConnection.CreateCommand())
                    {
                        InputCommand.CommandText = innerCommand;
                        deletedRows = deletedRows + InputCommand.ExecuteNonQuery();
                    }
                }
                else
                {
                    // Wrapping gives the text "DO BEGIN " + statements + " END", so several
                    // statements can run in one HANA call.
                    string CommandText = string.Format("{0}{1}{2}", "DO BEGIN ", innerCommand, " END");
                    using (DbCommand InputCommand = DataLayerConnection.CreateCommand())
                    {
                        InputCommand.CommandText = CommandText;
                        deletedRows = deletedRows + InputCommand.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Appends one formatted line for each header marked Delete. Placeholder 0 is the code, 1
        /// is the log header table and 2 is the log line table.
        /// </summary>
        private string GetHeaderDeleteSqlStatement()
        {
            StringBuilder statement = new StringBuilder();
            string query = DatabaseConnectionType == DatabaseType.SQL ? RestoreSqlQueries.DeleteResourceCostingHeaderRow : RestoreSqlQueries.DeleteResourceCostingHeaderRowHana;

            foreach (ResourceHeaderEntry cost in HeaderData)
            {
                if (cost.Delete)
                {
                    // A null code becomes empty, and single quotes are doubled so they stay inside
                    // a SQL literal: a code of O'B becomes O''B.
                    statement.AppendLine(string.Format(query, 
                        (cost.Code ?? string.Empty).Replace("'", "''"), 
                        LogTableManager.ResourceLogHeader, 
                        LogTableManager.ResourceLog1));
                }
            }

            return statement.ToString();
        }

        /// <summary>
        /// Each new header adds one row to the main table and one to the archive table, and so does
        /// each cost line. For example, 3 new headers give 6 header rows and 12 cost lines give 24
        /// cost rows. Archive rows are built even when RestoreArchiveData is false; they are then
        /// just not copied.
        /// </summary>
        private void PrepareDataToSave()
        {
            foreach (ResourceHeaderEntry entry in HeaderData)
            {
                // Entries marked Delete are only used by GetHeaderDeleteSqlStatement and get no
                // row here.
                if(!entry.Delete) // new/update operations
                {
                    // for ORCT
                    DataToSave.CreateHeaderRow(false, entry);

                    // for Backup table (archived by year/month)
                    DataToSave.CreateHeaderRow(true, entry);
                }
            }

            foreach (ResourceCostsEntry entry in CostsData)
            {
                // for RCT1
                DataToSave.CreateCostsRow(false, entry);

                // for Backup table (archived by year/month)
                DataToSave.CreateCostsRow(true, entry);
            }
        }

        private void SaveHeaderData()
        {
            // Returning here also skips the archive copy, even when table 2 has rows.
            if (DataToSave.DatabaseDataSet.Tables[0].Rows.Count == 0)
                return;

            using (DbTransaction Transaction = DataLayerConnection.BeginTransaction(IsolationLevel.ReadCommitted))
            {
                using (BulkMassiveCopy ORCT = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.Default, Transaction))
                {
                    // Writes rows in batches of 500. The timeout applies to the whole copy.
                    ORCT.BatchSize = 500;
                    ORCT.BulkCopyTimeout = 300;
                    // The destination is quoted by database type, for example [@CT_PF_ORCT] on SQL
                    // Server and "@CT_PF_ORCT" on HANA.
                    ORCT.DestinationTableName = DatabaseConnectionType == DatabaseType.SQL ? "[@CT_PF_ORCT]" : "\"@CT_PF_ORCT\"";
                    // Each source column maps to the destination column of the same name. A new
                    // DataSet column must be added here as well.
                    ORCT.AddColumnsMapping("Code", "Code");
                    ORCT.AddColumnsMapping("Name", "Name");
                    ORCT.AddColumnsMapping("DocEntry", "DocEntry");
                    ORCT.AddColumnsMapping("Canceled", "Canceled");
                    ORCT.AddColumnsMapping("Object", "Object");
                    ORCT.AddColumnsMapping("LogInst", "LogInst");
                    ORCT.AddColumnsMapping("UserSign", "UserSign");
                    ORCT.AddColumnsMapping("Transfered", "Transfered");
                    ORCT.AddColumnsMapping("CreateDate", "CreateDate");
                    ORCT.AddColumnsMapping("CreateTime", "CreateTime");
                    ORCT.AddColumnsMapping("UpdateDate", "UpdateDate");
                    ORCT.AddColumnsMapping("UpdateTime", "UpdateTime");
                    ORCT.AddColumnsMapping("DataSource", "DataSource");
                    ORCT.AddColumnsMapping("U_PFVersion", "U_PFVersion");
                    ORCT.AddColumnsMapping("U_PFDBVersion", "U_PFDBVersion");
                    ORCT.AddColumnsMapping("U_RscCode", "U_RscCode");
                    ORCT.AddColumnsMapping("U_CostCategoryCode", "U_CostCategoryCode");
                    ORCT.AddColumnsMapping("U_Sorting", "U_Sorting");

                    ORCT.WriteToServer(DataToSave.DatabaseDataSet.Tables[0]);
                    // Commits only after WriteToServer returns, so a failed copy leaves no partial
                    // main rows in this transaction.
                    Transaction.Commit();
                    ORCT.Close();
                }
                Transaction.Dispose();
            }

            // Only under the UI-DI connection, pending timer messages are removed from the client
            // application after each copy.
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
                ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);

            // With archiving off, only the main table is written.
            if (!RestoreArchiveData)
                return;

            if (DataToSave.DatabaseDataSet.Tables[2].Rows.Count == 0)
                return;

            using (DbTransaction Transaction = DataLayerConnection.BeginTransaction(IsolationLevel.ReadCommitted))
            {   
                using (BulkMassiveCopy ARCT = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.Default, Transaction))
                {
                    ARCT.BatchSize = 500;
                    ARCT.BulkCopyTimeout = 300;
                    // The log table name comes from LogTableManager at run time and is quoted the
                    // same way as the main table.
                    ARCT.DestinationTableName = DatabaseConnectionType == DatabaseType.SQL ? string.Format("[{0}]", LogTableManager.ResourceLogHeader) : string.Format("\"{0}\"", LogTableManager.ResourceLogHeader);
                    ARCT.AddColumnsMapping("Code", "Code");
                    ARCT.AddColumnsMapping("Name", "Name");
                    ARCT.AddColumnsMapping("DocEntry", "DocEntry");
                    ARCT.AddColumnsMapping("Canceled", "Canceled");
                    ARCT.AddColumnsMapping("Object", "Object");
                    ARCT.AddColumnsMapping("LogInst", "LogInst");
                    ARCT.AddColumnsMapping("UserSign", "UserSign");
                    ARCT.AddColumnsMapping("Transfered", "Transfered");
                    ARCT.AddColumnsMapping("CreateDate", "CreateDate");
                    ARCT.AddColumnsMapping("CreateTime", "CreateTime");
                    ARCT.AddColumnsMapping("UpdateDate", "UpdateDate");
                    ARCT.AddColumnsMapping("UpdateTime", "UpdateTime");
                    ARCT.AddColumnsMapping("DataSource", "DataSource");
                    ARCT.AddColumnsMapping("U_PFVersion", "U_PFVersion");
                    ARCT.AddColumnsMapping("U_PFDBVersion", "U_PFDBVersion");
                    ARCT.AddColumnsMapping("U_RscCode", "U_RscCode");
                    ARCT.AddColumnsMapping("U_CostCategoryCode", "U_CostCategoryCode");
                    ARCT.AddColumnsMapping("U_Sorting", "U_Sorting");

                    ARCT.WriteToServer(DataToSave.DatabaseDataSet.Tables[2]);
                    Transaction.Commit();
                    ARCT.Close();
                }
                Transaction.Dispose();
            }

            if (ConnectionHolder.ConType == ConnectionType.UIDI)
                ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
        }

        private void SaveCostsData()
        {
            // An empty table 1 skips the archive cost copy too.
            if (DataToSave.DatabaseDataSet.Tables[1].Rows.Count == 0)
                return;

            using (DbTransaction Transaction = DataLayerConnection.BeginTransaction(IsolationLevel.ReadCommitted))
            {
                using (BulkMassiveCopy RCT1 = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.Default, Transaction))
                {
                    RCT1.BatchSize = 500;
                    RCT1.BulkCopyTimeout = 300;
                    // Cost lines go to @CT_PF_RCT1, quoted by database type.
                    RCT1.DestinationTableName = DatabaseConnectionType == DatabaseType.SQL ? "[@CT_PF_RCT1]" : "\"@CT_PF_RCT1\"";
                    RCT1.AddColumnsMapping("Code", "Code");
                    RCT1.AddColumnsMapping("LineId", "LineId");
                    RCT1.AddColumnsMapping("Object", "Object");
                    RCT1.AddColumnsMapping("LogInst", "LogInst");
                    RCT1.AddColumnsMapping("U_LineNum", "U_LineNum");
                    RCT1.AddColumnsMapping("U_CostType", "U_CostType");
                    RCT1.AddColumnsMapping("U_HourRate", "U_HourRate");
                    RCT1.AddColumnsMapping("U_FixOH", "U_FixOH");
                    RCT1.AddColumnsMapping("U_FixOHPrct", "U_FixOHPrct");
                    RCT1.AddColumnsMapping("U_FixOHPrctCost", "U_FixOHPrctCost");
                    RCT1.AddColumnsMapping("U_FixOHOther", "U_FixOHOther");
                    RCT1.AddColumnsMapping("U_FixOHSubTotal", "U_FixOHSubTotal");
                    RCT1.AddColumnsMapping("U_VarOH", "U_VarOH");
                    RCT1.AddColumnsMapping("U_VarOHPrct", "U_VarOHPrct");
                    RCT1.AddColumnsMapping("U_VarOHPrctCost", "U_VarOHPrctCost");
                    RCT1.AddColumnsMapping("U_VarOHOther", "U_VarOHOther");
                    RCT1.AddColumnsMapping("U_VarOHSubTotal", "U_VarOHSubTotal");
                    RCT1.AddColumnsMapping("U_Total", "U_Total");
                    RCT1.AddColumnsMapping("U_Remarks", "U_Remarks");

                    // Committing after the copy keeps each batch of cost lines all-or-nothing
                    // within this transaction.
                    RCT1.WriteToServer(DataToSave.DatabaseDataSet.Tables[1]);
                    Transaction.Commit();
                    RCT1.Close();
                }
                Transaction.Dispose();
            }

            if (ConnectionHolder.ConType == ConnectionType.UIDI)
                ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);

            // Archive cost lines are written only when the archive flag was Y.
            if (!RestoreArchiveData)
                return;

            if (DataToSave.DatabaseDataSet.Tables[3].Rows.Count == 0)
                return;

            using (DbTransaction Transaction = DataLayerConnection.BeginTransaction(IsolationLevel.ReadCommitted))
            {
                using (BulkMassiveCopy ARCT1 = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.Default, Transaction))
                {
                    ARCT1.BatchSize = 500;
                    ARCT1.BulkCopyTimeout = 300;
                    // The destination is the resource log line table, quoted by database type.
                    ARCT1.DestinationTableName = DatabaseConnectionType == DatabaseType.SQL ? string.Format("[{0}]", LogTableManager.ResourceLog1) : string.Format("\"{0}\"", LogTableManager.ResourceLog1);
                    ARCT1.AddColumnsMapping("Code", "Code");
                    ARCT1.AddColumnsMapping("LineId", "LineId");
                    ARCT1.AddColumnsMapping("Object", "Object");
                    ARCT1.AddColumnsMapping("LogInst", "LogInst");
                    ARCT1.AddColumnsMapping("U_LineNum", "U_LineNum");
                    ARCT1.AddColumnsMapping("U_CostType", "U_CostType");
                    ARCT1.AddColumnsMapping("U_HourRate", "U_HourRate");
                    ARCT1.AddColumnsMapping("U_FixOH", "U_FixOH");
                    ARCT1.AddColumnsMapping("U_FixOHPrct", "U_FixOHPrct");
                    ARCT1.AddColumnsMapping("U_FixOHPrctCost", "U_FixOHPrctCost");
                    ARCT1.AddColumnsMapping("U_FixOHOther", "U_FixOHOther");
                    ARCT1.AddColumnsMapping("U_FixOHSubTotal", "U_FixOHSubTotal");
                    ARCT1.AddColumnsMapping("U_VarOH", "U_VarOH");
                    ARCT1.AddColumnsMapping("U_VarOHPrct", "U_VarOHPrct");
                    ARCT1.AddColumnsMapping("U_VarOHPrctCost", "U_VarOHPrctCost");
                    ARCT1.AddColumnsMapping("U_VarOHOther", "U_VarOHOther");
                    ARCT1.AddColumnsMapping("U_VarOHSubTotal", "U_VarOHSubTotal");
                    ARCT1.AddColumnsMapping("U_Total", "U_Total");
                    ARCT1.AddColumnsMapping("U_Remarks", "U_Remarks");

                    ARCT1.WriteToServer(DataToSave.DatabaseDataSet.Tables[3]);
                    Transaction.Commit();
                    ARCT1.Close();
                }
                Transaction.Dispose();
            }

            if (ConnectionHolder.ConType == ConnectionType.UIDI)
                ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
        }

        /// <summary>
        /// Writes the DataSet tables as CSV files when the setting for this token allows it. Names
        /// follow the pattern Restore_CT_PF_ORCT_yyyyMMdd_HHmmss_pid.csv. The process id keeps two
        /// processes that write in the same second from sharing a name.
        /// </summary>
        public void SaveCsvFiles()
        {
            try
            {
                if (!DynamicCostingDataManager.IsSaveCsvFilesEnabled(Token))
                    return;

                // The folder path is joined with a backslash, so the names assume Windows paths.
                string csvfilesFolder = DynamicCostingDataManager.CreateCsvFolders();
                DateTime stamp = DateTime.Now;
                string timestamp = stamp.ToString("yyyyMMdd_HHmmss");
                // The process id is appended to every file name.
                int processId = Process.GetCurrentProcess().Id;

                File.WriteAllText(string.Format("{0}\\Restore_CT_PF_ORCT_{1}_{2}.csv", csvfilesFolder, timestamp, processId), DynamicCostingDataManager.GetCsvFileContent(DataToSave.DatabaseDataSet.Tables[0])); //ORCT
                File.WriteAllText(string.Format("{0}\\Restore_CT_PF_RCT1_{1}_{2}.csv", csvfilesFolder, timestamp, processId), DynamicCostingDataManager.GetCsvFileContent(DataToSave.DatabaseDataSet.Tables[1])); //RCT1

                // Archive CSVs are written only when archive rows will be copied too.
                if (RestoreArchiveData)
                {
                    File.WriteAllText(string.Format("{0}\\Restore_CT_PF_ARCT_{1}_{2}.csv", csvfilesFolder, timestamp, processId), DynamicCostingDataManager.GetCsvFileContent(DataToSave.DatabaseDataSet.Tables[2])); //ARCT
                    File.WriteAllText(string.Format("{0}\\Restore_CT_PF_ARCT1_{1}_{2}.csv", csvfilesFolder, timestamp, processId), DynamicCostingDataManager.GetCsvFileContent(DataToSave.DatabaseDataSet.Tables[3])); //ARCT1
                }
            }
            catch { }
        }

        /// <summary>
        /// Reads U_RestoreCostLogData row by row. A row with Y sets the flag, and a row with null
        /// or empty text clears it; both stop the read. Any other value, such as N or a lowercase
        /// y, moves on to the next row. No matching row leaves the flag false.
        /// </summary>
        private void CheckArchiveDataRestorationStatus()
        {
            using (DbCommand command = DataLayerConnection.CreateCommand())
            {
                command.CommandText = RestoreSqlQueries.CheckArchiveDataRestoreStatus;
                using (DbDataReader DataReader = command.ExecuteReader())
                {
                    while(DataReader.Read())
                    {
                        // Convert.ToString turns DBNull into an empty string, so a NULL column
                        // takes the early return below.
                        string _RestoreCostLogData = Convert.ToString(DataReader["U_RestoreCostLogData"], System.Globalization.CultureInfo.InvariantCulture);
                        RestoreArchiveData = false;

                        if (string.IsNullOrEmpty(_RestoreCostLogData))
                            return;

                        if (_RestoreCostLogData == "Y")
                        {
                            RestoreArchiveData = true;
                            return;
                        }
                    }
                    RestoreArchiveData = false;
                }
            }
        }
            
        # endregion

        # region Private SQL method

        /// <summary>
        /// Returns the text between the first "(" and the first ")". For example, "abc (12) def"
        /// gives "12". Missing brackets, or a ")" that comes before the first "(", give an empty
        /// string.
        /// </summary>
        private string ExtractAddonShortVersion(string version)
        {
            if (string.IsNullOrEmpty(version))
            {
                return "";
            }

            int openBracketIndex = version.IndexOf("(");

            if (openBracketIndex == -1)
            {
                return "";
            }

            int closeBracketIndex = version.IndexOf(")");

            if (closeBracketIndex == -1 || closeBracketIndex <= openBracketIndex)
            {
                return "";
            }

            // For "a(bc)" the open index is 1 and the close index is 4, so Substring(2, 2) returns
            // "bc".
            return version.Substring(openBracketIndex + 1, closeBracketIndex - openBracketIndex - 1);
        }
        
        /// <summary>
        /// With no rows, keys start at 1 and both versions stay empty with no fallback. With
        /// several rows, the last one decides.
        /// </summary>
        private void InitializeHeaderData()
        {
            string commandText = RestoreSqlQueries.GetRestoreResourceHeaderValues;

            using (DbCommand command = DataLayerConnection.CreateCommand())
            {
                command.CommandText = commandText;

                using (DbDataReader DataReader = command.ExecuteReader())
                {
                    if (!DataReader.HasRows)
                    {
                        NextCode = 1;
                        NextDocEntry = 1;
                        ProcessForceVersion = "";
                        DatabaseVersion = "";

                        return;
                    }

                    while (DataReader.Read())
                    {
                        string _NextCode = Convert.ToString(DataReader["Code"], System.Globalization.CultureInfo.InvariantCulture);
                        string _NextDocEntry = Convert.ToString(DataReader["DocEntry"], System.Globalization.CultureInfo.InvariantCulture);
                        string _ProcessForceVersion = Convert.ToString(DataReader["U_PFVersion"], System.Globalization.CultureInfo.InvariantCulture);
                        string _DatabaseVersion = Convert.ToString(DataReader["U_PFDBVersion"], System.Globalization.CultureInfo.InvariantCulture);

                        int docEntry = 0;
                        // A DocEntry that is empty or not numeric is caught and treated as 0,
                        // which makes NextDocEntry 1.
                        try
                        {
                            docEntry = Convert.ToInt32(_NextDocEntry, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                        }

                        // A stored Code of "00000042" gives 43. A non-numeric Code is not caught
                        // here and throws out of Initialize.
                        NextCode = string.IsNullOrEmpty(_NextCode) ? 1 : Convert.ToInt32(_NextCode, System.Globalization.CultureInfo.InvariantCulture) + 1;
                        NextDocEntry = docEntry <= 0 ? 1 : docEntry + 1;

                        // The stored version wins. Only an empty value falls back to the bracketed
                        // part of the add-on version, or to the database version as invariant
                        // text.
                        ProcessForceVersion = string.IsNullOrEmpty(_ProcessForceVersion) ? ExtractAddonShortVersion(ProcessForceVersionSettings.DatabaseSetup.AddonVersion) : _ProcessForceVersion;
                        DatabaseVersion = string.IsNullOrEmpty(_DatabaseVersion) ? ProcessForceVersionSettings.DatabaseSetup.DatabaseVersion.ToString(System.Globalization.CultureInfo.InvariantCulture) : _DatabaseVersion;
                    }
                }
            }
        }

        /// <summary>
        /// get resources data for restoration
        /// </summary>
        private void GetData()
        {
            // Loads new entries first and the entries to delete second, so HeaderData lists all
            // inserts before all deletes.
            string commandText;

            #region restore costing data

            // Only this query has a HANA variant. The delete query below is the same on both
            // databases.
            commandText = DatabaseConnectionType == DatabaseType.SQL ? RestoreSqlQueries.GetRestoreResourceData : RestoreSqlQueries.GetRestoreResourceDataHana;

            using (DbCommand command = DataLayerConnection.CreateCommand())
            {
                command.CommandText = commandText;
                using (DbDataReader DataReader = command.ExecuteReader())
                {
                    // Local counters, so NextCode and NextDocEntry keep their starting values
                    // after this method.
                    int code = NextCode;
                    int docEntry = NextDocEntry;

                    while (DataReader.Read())
                    {
                        // The code is padded to eight digits, so 43 becomes "00000043". Values
                        // above 99999999 come out longer. Code and Name get the same text.
                        string HeaderCode = "" + string.Format("{0:00000000}", code);

                        #region create header object

                        ResourceHeaderEntry entry = new ResourceHeaderEntry();

                        entry.Delete = false;

                        entry.Code = HeaderCode;
                        entry.Name = HeaderCode;
                        entry.DocEntry = docEntry;

                        entry.UserSign = UserId;

                        entry.U_PFVersion = ProcessForceVersion;
                        entry.U_PFDBVersion = DatabaseVersion;

                        entry.U_RscCode = Convert.ToString(DataReader["ResourceCode"], System.Globalization.CultureInfo.InvariantCulture);
                        entry.U_CostCategoryCode = Convert.ToString(DataReader["CostCategoryCode"], System.Globalization.CultureInfo.InvariantCulture);
                        
                        HeaderData.Add(entry);
                        #endregion

                        #region create table 1 objects

                        // Each new header gets four cost lines with LineId 1 to 4 and the types
                        // QT, ST, RT and TT. Their amounts are left unset.
                        CreateCostsEntries(HeaderCode, "QT", 1);
                        CreateCostsEntries(HeaderCode, "ST", 2);
                        CreateCostsEntries(HeaderCode, "RT", 3);
                        CreateCostsEntries(HeaderCode, "TT", 4);
                        #endregion

                        // Code and DocEntry rise together, one per row read.
                        code = code + 1;
                        docEntry = docEntry + 1;
                    }
                }
            }
            #endregion

            #region delete costing data

            // These rows only need Code, since GetHeaderDeleteSqlStatement reads nothing else.
            // Delete is true, so PrepareDataToSave skips them and no cost lines are built.
            commandText = RestoreSqlQueries.GetResourceCostingToDeleteData;

            using (DbCommand command = DataLayerConnection.CreateCommand())
            {
                command.CommandText = commandText;
                using (DbDataReader DataReader = command.ExecuteReader())
                {
                    while (DataReader.Read())
                    {
                        #region create header object
                        ResourceHeaderEntry entry = new ResourceHeaderEntry();

                        entry.Delete = true;

                        // The existing costing code is used as it is, not renumbered, because it
                        // names the row to remove.
                        entry.Code = Convert.ToString(DataReader["ResourceCostingCode"], System.Globalization.CultureInfo.InvariantCulture);
                        entry.U_RscCode = Convert.ToString(DataReader["DeleteResourceCode"], System.Globalization.CultureInfo.InvariantCulture); 
                        entry.U_CostCategoryCode = Convert.ToString(DataReader["DeleteCostCategoryCode"], System.Globalization.CultureInfo.InvariantCulture);
                        
                        HeaderData.Add(entry);
                        #endregion
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Builds one cost line for a header. LineId and U_LineNum get the same value, and the
        /// header code links the line to its header.
        /// </summary>
        private void CreateCostsEntries(string code, string costType, int lineId)
        {
            ResourceCostsEntry entry = new ResourceCostsEntry();
            entry.Code = code;
            entry.LineId = lineId;

            entry.U_LineNum = lineId;
            entry.U_CostType = costType;

            CostsData.Add(entry);
        }
        # endregion
    }
}
