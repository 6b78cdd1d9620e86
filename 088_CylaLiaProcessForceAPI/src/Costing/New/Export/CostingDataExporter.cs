/*
 * Exports item-costing results held by a roll-up manager into database tables, in two phases.
 * Initialize takes the manager's token, reads separator and precision settings, and copies the
 * entries to save into a list. Export validates that list, numbers the report rows, splits five
 * kinds of row data into chunks, creates six staging tables and bulk-loads the chunks into them in
 * parallel, each load on its own connection. Once every queued push has finished, one
 * read-committed transaction on a fresh connection merges the staged rows into the live tables,
 * updates header rows and writes archive copies. The staging tables are dropped afterwards whether
 * the export succeeds or fails.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Database.Bulk;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using CylaLia.ProcessForce.API.DynamicCosting.RollUp;
using CylaLia.ProcessForce.API.Tools;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CylaLia.Core.Connection;

namespace CylaLia.ProcessForce.API.Costing.New.Export
{
    /// <summary>
    /// Initialize must run before Export, because Export reads the entry list and Token that
    /// Initialize sets. Dispose closes DataLayerConnection only if it is still set. Export clears
    /// that property after a successful commit, so disposal matters only when Export leaves with
    /// the connection still assigned.
    /// </summary>
    public class CostingDataExporter : ICostRollupExporter, IDisposable
    {
        /// <summary>
        /// One logger named "Export" is shared by every instance. Each stage writes its start,
        /// finish and elapsed time at debug level, so those messages are the main way to see which
        /// step of a long export is running.
        /// </summary>
        private static Logger _logger = LogManager.GetLogger("Export");
        public string Token { get; set; }
        /// <summary>
        /// BatchSize is the batch size given to every bulk copy. It does not affect how rows are
        /// grouped into DataTables; that grouping comes from DataTableMaxSize.
        /// </summary>
        public int BatchSize = 1000;
        /// <summary>
        /// The most elements per chunk when entries are split. For example, 1,200,000 rolled rows
        /// with Chunk(500000) give three packages of 500000, 500000 and 200000 rows. Each package
        /// becomes one DataTable and one bulk copy into the matching staging table.
        /// </summary>
        public int DataTableMaxSize = 500000;
        private DbConnection DataLayerConnection { get; set; }
        /// <summary>
        /// Separator and quantity-precision defaults. GetPrecisionSettings overwrites them from
        /// company settings, and then from user settings if those exist. If the settings query
        /// returns no rows or throws, these initial values stay in force and QuantityNumberFormat
        /// stays null.
        /// </summary>
        private string DecimalSeparator = ".";
        private string ThousandSeparator = ",";

        private string QuantityDecimalFormat = "{0:0.00}";
        private NumberFormatInfo QuantityNumberFormat;
        private int QuantityDecimalPlaces = 2;

        /// <summary>
        /// Read once in the constructor and compared on every branch. Column types and value
        /// conversions test for DatabaseType.SQL: SQL gets double, and every other type gets
        /// decimal. Merge queries test for DatabaseType.Hana: Hana gets the Hana text, and every
        /// other type gets the SQL text.
        /// </summary>
        private DatabaseType DatabaseConnectionType;
        /// <summary>
        /// Maps a source table name to its log table name with "@" in front. PrepareAtchiveTables
        /// fills it, and the CreateNew* methods look up fixed keys such as "CT_PF_ITC1". A missing
        /// key makes the dictionary indexer throw KeyNotFoundException inside the merge
        /// transaction, which then rolls back.
        /// </summary>
        private Dictionary<string, string> ArchiveTables = new Dictionary<string, string>();

        /// <summary>
        /// Materialised list of entries to save. It is enumerated several times, and in parallel,
        /// by Export, so it must be a stable list rather than a lazy sequence.
        /// </summary>
        private List<IItemCostingEntry> _itemCostEntries { get; set; }

        /// <summary>
        /// Staging-table names come from SqlQueryManager.CreateTable, which takes a prefix. Worker
        /// threads in the fill phase read these properties, so each must be assigned before the
        /// first Parallel.Invoke that fills tables. The ITC5 name is set inside
        /// PrepareITC5TempTableDefinition; the others are returned and then stored.
        /// </summary>
        private string ItemCodesTempTableName { get; set; }
        private string ITC1TempTableName { get; set; }
        private string ITC2TempTableName { get; set; }

        private string ITC3TempTableName { get; set; }

        private string ITC5TempTableName { get; set; }
        private string ITC7TempTableName { get; set; }

        /// <summary>
        /// Guards the tasks list. FillITC7TempTable is called concurrently from Parallel.ForEach
        /// and adds to that list, and List&lt;T&gt; does not support concurrent Add.
        /// </summary>
        private object _lock = new object();

        /// <summary>
        /// Background bulk-push tasks for ITC7 data tables. Export waits for all of them before it
        /// opens the merge transaction, then clears the list so a later Export call starts empty.
        /// </summary>
        private List<Task> tasks = new List<Task>();

        private RollUpManager RollUpManager { get; set; }
        /// <summary>
        /// Three slots, so at most three ITC7 bulk pushes run at once. Each push opens its own
        /// connection, so this also caps how many connections the ITC7 pushes hold at one time.
        /// </summary>
        private Semaphore itc7Semaphore = new Semaphore(3, 3);

        /// <summary>
        /// Stores the manager, copies its Token, loads the precision settings and takes a snapshot
        /// of the entries to save. The catch only rethrows, so every exception reaches the caller
        /// unchanged.
        /// </summary>
        public void Initialize(RollUpManager manager)
        {
            try
            {
                RollUpManager = manager;
                Token = manager.Token;
                // Must follow the Token assignment, because GetPrecisionSettings runs its queries
                // with Token.
                GetPrecisionSettings();

                // ToList makes the snapshot that Export's parallel passes read. Later changes to
                // the manager's data are not seen unless Initialize is called again.
                _itemCostEntries = manager.GetDataToSave().ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Captures the database type from ConnectionHolder once. Every table-definition and query
        /// branch in this class depends on it.
        /// </summary>
        public CostingDataExporter()
        {
            DatabaseConnectionType = ConnectionHolder.DbType;
        }

        /// <summary>
        /// Reads PriceDec, QtyDec, DecSep and ThousSep from OADM; only QtyDec and the separators
        /// are used. It then looks for user-specific separators and builds the quantity format
        /// objects. The catch swallows every exception, so a failure part-way through leaves
        /// whichever fields were already assigned, and Initialize carries on normally.
        /// </summary>
        private void GetPrecisionSettings()
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "OADM";
                queryManager.SetSimpleResultFields("PriceDec", "QtyDec", "DecSep", "ThousSep");


                using (CTRecordset recordSet = queryManager.ExecuteSimpleParameters(this.Token))
                {
                    // With no company row, the method returns early. The default separators and
                    // two decimal places stay in force, and QuantityNumberFormat is never created.
                    if (recordSet.RecordCount == 0)
                        return;

                    QuantityDecimalPlaces =
                        recordSet.Fields.Item("QtyDec").Value;
                    // The company object supplies the user signature that selects the per-user
                    // precision row below.
                    var company = ConnectionHolder.GetCompany(Token);
                    DecimalSeparator =
                        recordSet.Fields.Item("DecSep").Value;
                    ThousandSeparator =
                        recordSet.Fields.Item("ThousSep").Value;

                    // The user query is built from a resource template with the user signature in
                    // slot {0}. Only exactly one result row replaces the company separators; zero
                    // or several rows keep the values read from OADM.
                    QueryManager q = new QueryManager();

                    q.CommandText = string.Format(Resources.QueryResourceManager.GetResurce("GetPrecisionForUser"),
                       company.UserSignature);

                    using (CTRecordset resulSet = q.Execute(Token))
                    {
                        if (resulSet.RecordCount == 1)
                        {
                            DecimalSeparator = resulSet.Fields.Item(0).Value;
                            ThousandSeparator = resulSet.Fields.Item(1).Value;

                        }
                    }

                    // Builds a custom format from the place count; for example, QtyDec 3 gives
                    // "#,0.000". The invariant NumberFormatInfo is cloned because the shared
                    // invariant instance is read-only. The clone then takes the chosen decimal
                    // separator, group separator and digit count.
                    QuantityDecimalFormat = GenerateDecimalFormat(QuantityDecimalPlaces);
                    QuantityNumberFormat = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
                    QuantityNumberFormat.NumberDecimalSeparator = DecimalSeparator;
                    QuantityNumberFormat.NumberGroupSeparator = ThousandSeparator;
                    QuantityNumberFormat.NumberDecimalDigits = QuantityDecimalPlaces;

                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Appends one "0" per decimal place after "#,0.". For example, 2 gives "#,0.00", and 0 or
        /// a negative count leaves the string as "#,0.".
        /// </summary>
        private string GenerateDecimalFormat(int decimalPlaces)
        {
            string format = "#,0.";

            for (int i = 1; i <= decimalPlaces; ++i)
                format += "0";

            return format;
        }

        /// <summary>
        /// Packs the company's current time into an HHMM integer; for example, 14:07 gives 14*100+7
        /// = 1407. The largest value, 2359, fits in Int16, which UpdateHeaderRows converts it to.
        /// </summary>
        private int GetTime()
        {
            var dateTime = ConnectionHolder.GetCompanyDateTime(Token);
            var hour = dateTime.Hour;
            var min = dateTime.Minute;
            return (hour * 100) + min;
        }

        /// <summary>
        /// Returns a Result with code 101 and the text "Nothing to export" when there are no
        /// entries; otherwise it returns Result.OK after commit. Every entry is validated before
        /// any table is created, so a Validate exception stops the export before the database is
        /// touched. The outer catch only rethrows.
        /// </summary>
        public CylaLia.Core.Exceptions.Result Export()
        {

            try
            {
                if (_itemCostEntries == null || !_itemCostEntries.Any())
                {
                    return new CylaLia.Core.Exceptions.Result("Nothing to export", 101, true);
                }
                // Validation runs one entry at a time, before the parallel steps that read the
                // same entries.
                foreach (var item in _itemCostEntries)
                    item.Validate();


                if (_itemCostEntries != null)

                {
                    // Each lambda in the Parallel.Invoke below assigns a different one of these
                    // lists, so the five branches never write the same variable. Parallel.Invoke
                    // returns only after all five have finished.
                    List<Tuple<string, double>[]> packagesCodes = null;
                    List<IRolledCostsEntry[]> packagesRolled = null;
                    List<ICostEntity[]> packagesCosts = null;
                    List<ICostRolledRow[]> packagesRolledReport = null;
                    List<ICpScrCostEntry[]> packagesCoproducts = null;
                    DbTransaction transaction = null;

                    _logger.Debug($"Tatal costing Entries {_itemCostEntries.Count}");
                    // Numbers each entry's report rows. Each call touches only the rows of its own
                    // entry. This must finish before the report rows are chunked, because
                    // FillITC7TempTable copies U_LineNum and LineId from those same row objects.
                    Parallel.ForEach(_itemCostEntries, (p) =>
                    {
                        EnumerateRolled(p);
                    });

                    Parallel.Invoke
                        (
                        () =>
                        {
                            // One (code, batch size) tuple per entry. The code is taken from the
                            // first value in the entry's Costs, so an entry with empty Costs makes
                            // First throw InvalidOperationException and the export fails before
                            // any table is created.
                            packagesCodes = _itemCostEntries.Select(item => new Tuple<string, double>(item.Costs.First().Value.Code, item.BatchSize)).Chunk(DataTableMaxSize).ToList();
                            _logger.Debug($"Entries divided to {packagesCodes.Count} packages by {DataTableMaxSize}");
                        },
                        () =>
                        {
                            // Flattens every entry's rolled-cost rows into one sequence and cuts
                            // it into packages of at most DataTableMaxSize rows.
                            packagesRolled = _itemCostEntries.SelectMany(p => p.Rolled).Chunk(DataTableMaxSize).ToList();
                            _logger.Debug($"Rolled divided to {packagesRolled.Count} packages by {DataTableMaxSize}");
                        },
                        () =>
                        {
                            // Cost rows come from GetCosts on each entry, flattened and chunked
                            // the same way.
                            packagesCosts = _itemCostEntries.SelectMany(p => p.GetCosts()).Chunk(DataTableMaxSize).ToList();
                            _logger.Debug($"Costs divided to {packagesCosts.Count} packages by {DataTableMaxSize}");
                        },
                        () =>
                        {
                            // Report rows from all entries are flattened in entry order, after
                            // EnumerateRolled has numbered them within each entry.
                            packagesRolledReport = _itemCostEntries.SelectMany(p => p.RolledReport.Rows).Chunk(DataTableMaxSize).ToList();
                            _logger.Debug($"Rolled report divided to {packagesRolledReport.Count} packages by {DataTableMaxSize}");
                        },
                        () =>
                        {
                            // Coproduct and scrap rows travel together. FillITC2andITC3TempTable
                            // later splits each package by DataType into the two staging tables.
                            packagesCoproducts = _itemCostEntries.SelectMany(p => p.Coproducts).Chunk(DataTableMaxSize).ToList();
                            _logger.Debug($"Corpoducts Scraps divided to {packagesCoproducts.Count} packages by {DataTableMaxSize}");
                        }
                        );

                    // The transaction stays null through table creation and filling. Every Prepare
                    // and Fill call below therefore receives null, and the staged writes are not
                    // part of the merge transaction opened later.
                    transaction = null;
                    try
                    {
                        // Staging tables are created in sequence before any fill starts, because
                        // fill workers read the name properties. Archive table names are also
                        // loaded here, since the archive inserts in the merge transaction need
                        // them.
                        PrepareTempCodesTableDefinition(transaction);
                        PrepareAtchiveTables();
                        ITC1TempTableName = PrepareITC1TempTableDefinition(transaction);
                        var itc2and3 = PrepareITC2andITC3TempTableDefinition(transaction);
                        ITC2TempTableName = itc2and3[0];
                        ITC3TempTableName = itc2and3[1];
                        PrepareITC5TempTableDefinition(transaction);
                        ITC7TempTableName = PrepareITC7TempTableDefinition(transaction);
                        // First fill wave: codes, costs, and coproducts/scraps run side by side,
                        // each with its own Parallel.ForEach over its packages. These fills
                        // bulk-copy synchronously, so their data is in the staging tables when
                        // this call returns.
                        Parallel.Invoke
                            (
                            () =>
                            {
                                Parallel.ForEach(packagesCodes, p => FillCodesTempTable(transaction, p));
                                _logger.Debug("FillCodes Finshed");
                            },
                            () =>
                            {
                                Parallel.ForEach(packagesCosts, (itc1) => FillITC1TempTable(transaction, itc1));
                                _logger.Debug("Costs Finshed");
                            },
                            () =>
                            {
                                Parallel.ForEach(packagesCoproducts, sccp => FillITC2andITC3TempTable(transaction, sccp));
                                _logger.Debug("CPSC Finshed");
                            }
                            );
                        // Second wave, started only after the first wave returns. Rolled costs are
                        // pushed synchronously per package. Report rows are only turned into
                        // DataTables here, and the actual pushes are queued as background tasks.
                        Parallel.Invoke
                            (
                            () =>
                            {
                                Parallel.ForEach(packagesRolled, (rolled) => FillITC5TempTable(transaction, rolled));
                                _logger.Debug("Rolled Finshed");

                            },
                            () =>
                            {
                                // Report packages are taken three at a time; for example, seven
                                // packages give sets of 3, 3 and 1. Each set builds its DataTables
                                // in parallel. The pushes are handed to tasks, so the next set can
                                // start before earlier pushes finish. The semaphore is what limits
                                // concurrent pushes.
                                foreach (var set in packagesRolledReport.Chunk(3))
                                {
                                    _logger.Debug($"sarting set ");
                                    Parallel.ForEach(set, (reportRows) => FillITC7TempTable(transaction, reportRows));
                                    _logger.Debug($"finished set ");
                                }
                                _logger.Debug("Reports  Finshed");

                            }
                            );

                        // Polls every 500 ms until every queued ITC7 push has completed.
                        // Task.WaitAll then rethrows any push failure as an AggregateException
                        // before the merge starts. That lands in the catch and finally below, so
                        // incomplete staging data is never merged.
                        while (tasks.Any(p => !p.IsCompleted))
                        {
                            Task.Delay(500).Wait();
                        }

                        var pushTasks = tasks.ToArray();
                        tasks.Clear();
                        Task.WaitAll(pushTasks);
                        // The merge phase uses a new connection stored in DataLayerConnection,
                        // because every merge, update and archive helper builds its commands from
                        // that property. The using block disposes this connection when the block
                        // ends.
                        DataLayerConnection = DataLayer.GetConnection(Token);


                        using (var cn = DataLayerConnection)
                        {

                            // All merge and archive steps share one read-committed transaction, so
                            // a failure in any of them rolls back the whole set. DeleteITC7 runs
                            // first, so existing ITC7 and AITC7 rows for the exported codes are
                            // gone before MergeITC7 and CreateNewAITC7Rows write.
                            // SetLogInstInTempTable runs before the header and archive steps,
                            // which all receive the codes staging table.
                            transaction = cn.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                            using (var tran = transaction)
                            {
                                DeleteITC7(transaction);
                                MergeITC1(transaction);
                                MergeITC2And3(transaction);
                                MergeITC5(transaction);
                                MergeITC7(transaction);
                                SetLogInstInTempTable(transaction);
                                UpdateHeaderRows(transaction);
                                CreateNewArchiveHeaderRows(transaction);
                                CreateNewAITC1Rows(transaction);
                                CreateNewAITC2Rows(transaction);
                                CreateNewAITC3Rows(transaction);
                                CreateNewAITC5Rows(transaction);
                                CreateNewAITC7Rows(transaction);

                                // Commit is the only point where live and archive tables change
                                // for good. Any exception before it reaches the catch, which rolls
                                // back.
                                transaction.Commit();
                            }
                        }
                        // The connection has already been disposed by the using block. Clearing
                        // the property keeps Dispose from closing it a second time.
                        DataLayerConnection = null;
                    }
                    catch (Exception)
                    {
                        // Rolls back only if a transaction was begun and still reports a
                        // connection. A failure in the preparation or fill phase leaves the
                        // transaction null, so nothing is rolled back and only the staging tables
                        // are affected.
                        if (transaction != null && transaction.Connection != null)
                            transaction.Rollback();

                        throw;
                    }
                    finally
                    {
                        // Drops all six staging tables on every path. DropTables ignores each
                        // failure separately, so a name that was never assigned because creation
                        // stopped early does not prevent the other tables from being dropped.
                        DropTables(ITC1TempTableName, ITC2TempTableName, ITC3TempTableName, ITC5TempTableName, ITC7TempTableName, ItemCodesTempTableName);

                        if (transaction != null)
                            transaction.Dispose();
                    }

                }
                return CylaLia.Core.Exceptions.Result.OK;
            }
            catch (Exception ex)
            {

                throw;
            }
        }

        /// <summary>
        /// Runs the UpdateLogInstInTempTable template with the codes staging table in slot {0}, on
        /// the merge connection and inside the merge transaction. CommandTimeout 0 removes the
        /// ADO.NET time limit, so large batches are not cut off.
        /// </summary>
        private void SetLogInstInTempTable(DbTransaction transaction)
        {
            using (DbCommand cmd = DataLayerConnection.CreateCommand())
            {
                cmd.CommandTimeout = 0;
                cmd.CommandText = string.Format(DynamicCostingQueries.UpdateLogInstInTempTable, ItemCodesTempTableName);
                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
            }
        }

        private void PrepareAtchiveTables()
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = "select \"TableName\", \"LogTable\" from \"OUDO\" where \"Code\" = 'CT_PF_ItemCosting'";
            using (CTRecordset recordSet = qm.Execute(Token))
            {
                // Reads the current record and then calls MoveNext, RecordCount times. This
                // assumes the recordset starts on its first row.
                for (int i = 0; i < recordSet.RecordCount; i++)
                {
                    var table = recordSet.Fields.Item("TableName").Value;
                    var logTable = recordSet.Fields.Item("LogTable").Value;
                    if (!ArchiveTables.ContainsKey(table))
                        ArchiveTables.Add(table, String.Format("@{0}", logTable));

                    recordSet.MoveNext();
                }
            }
            qm.CommandText = "select \"TableName\", \"LogName\" from \"UDO1\" where \"Code\" = 'CT_PF_ItemCosting'";
            using (CTRecordset recordSet = qm.Execute(Token))
            {
                for (int i = 0; i < recordSet.RecordCount; i++)
                {
                    var table = recordSet.Fields.Item("TableName").Value;
                    var logTable = recordSet.Fields.Item("LogName").Value;
                    if (!ArchiveTables.ContainsKey(table))
                        ArchiveTables.Add(table, String.Format("@{0}", logTable));

                    recordSet.MoveNext();
                }
            }
        }

        private void DeleteITC7(DbTransaction transaction)
        {
            _logger.Debug("Removing unnessesery Entries ITC7");
            Stopwatch sw = Stopwatch.StartNew();

            using (DbCommand cmd = DataLayerConnection.CreateCommand())
            {
                cmd.CommandTimeout = 0;

                cmd.CommandText = $"DELETE FROM \"@CT_PF_ITC7\" WHERE \"Code\" in (Select \"Code\" from \"{ItemCodesTempTableName}\")";
                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
            }
            using (DbCommand cmd2 = DataLayerConnection.CreateCommand())
            {
                cmd2.CommandTimeout = 0;

                cmd2.CommandText = $"DELETE FROM \"@CT_PF_AITC7\" WHERE \"Code\" in (Select \"Code\" from \"{ItemCodesTempTableName}\")";
                cmd2.Transaction = transaction;
                cmd2.ExecuteNonQuery();
            }


            sw.Stop();
            _logger.Debug($"Removing ITC7 finished {sw.Elapsed}");
        }

        /// <summary>
        /// Numbers report rows 1..n in list order and sets both U_LineNum and LineId to the same
        /// value; for example, three rows get 1, 2 and 3. Entries with no report or no rows are
        /// skipped. Numbering restarts for every entry, so Code together with the line number
        /// identifies a row.
        /// </summary>
        private void EnumerateRolled(IItemCostingEntry p)
        {
            if (p.RolledReport == null || p.RolledReport.Rows == null)
                return;
            for (int i = 0; i < p.RolledReport.Rows.Count; ++i)
            {
                var row = p.RolledReport.Rows[i];
                row.U_LineNum = i + 1;
                row.LineId = i + 1;
            }
        }

        /// <summary>
        /// Chooses the Hana or SQL merge template and puts the ITC1 staging table name in slot {0}.
        /// Any database type other than Hana gets the SQL text.
        /// </summary>
        private void MergeITC1(DbTransaction transaction)
        {
            _logger.Debug("Merge itc1 Started");
            Stopwatch sw = Stopwatch.StartNew();
            using (DbCommand cmd = DataLayerConnection.CreateCommand())
            {
                cmd.CommandTimeout = 0;
                if (DatabaseConnectionType == DatabaseType.Hana)
                {
                    cmd.CommandText = string.Format(DynamicCostingQueries.MergeITC1Hana, ITC1TempTableName);
                }
                else
                {
                    cmd.CommandText = string.Format(DynamicCostingQueries.MergeITC1SQL, ITC1TempTableName);

                }
                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
            }
            sw.Stop();
            _logger.Debug($"Merge itc1 finsied {sw.Elapsed}");

        }

        private void MergeITC2And3(DbTransaction transaction)
        {
            _logger.Debug("Merge itc2,3 Started");
            Stopwatch sw = Stopwatch.StartNew();
            using (DbCommand cmd = DataLayerConnection.CreateCommand())
            {
                cmd.CommandTimeout = 0;
                if (DatabaseConnectionType == DatabaseType.Hana)
                {
                    cmd.CommandText = string.Format(DynamicCostingQueries.MergeITC2_3_Hana, "@CT_PF_ITC2", ITC2TempTableName);
                }
                else
                {
                    cmd.CommandText = string.Format(DynamicCostingQueries.MergeITC2_3_SQL, "@CT_PF_ITC2", ITC2TempTableName);
                }
                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
            }
            using (DbCommand cmd = DataLayerConnection.CreateCommand())
            {
                cmd.CommandTimeout = 0;
                if (DatabaseConnectionType == DatabaseType.Hana)
                {
                    cmd.CommandText = string.Format(DynamicCostingQueries.MergeITC2_3_Hana, "@CT_PF_ITC3", ITC3TempTableName);
                }
                else
                {
                    cmd.CommandText = string.Format(DynamicCostingQueries.MergeITC2_3_SQL, "@CT_PF_ITC3", ITC3TempTableName);
                }
                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
            }
            sw.Stop();
            _logger.Debug($"Merge itc2,3 finsied {sw.Elapsed}");

        }

        /// <summary>
        /// Same pattern as MergeITC1, using the ITC5 templates and the rolled-costs staging table.
        /// </summary>
        private void MergeITC5(DbTransaction transaction)
        {
            _logger.Debug("Merge ITC5 starting");
            Stopwatch sw = Stopwatch.StartNew();
            using (DbCommand cmd = DataLayerConnection.CreateCommand())
            {
                cmd.CommandTimeout = 0;
                if (DatabaseConnectionType == DatabaseType.Hana)
                {
                    cmd.CommandText = string.Format(DynamicCostingQueries.MergeITC5Hana, ITC5TempTableName);
                }
                else
                {
                    cmd.CommandText = string.Format(DynamicCostingQueries.MergeITC5SQL, ITC5TempTableName);
                }
                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
            }
            sw.Stop();
            _logger.Debug($"Merge ITC5 finished {sw.Elapsed}");

        }

        /// <summary>
        /// Runs after DeleteITC7 within the same transaction, so it works on codes whose existing
        /// ITC7 rows were just removed. Slot {0} is the ITC7 staging table.
        /// </summary>
        private void MergeITC7(DbTransaction transaction)
        {
            _logger.Debug("Merge ITC7 starting");
            Stopwatch sw = Stopwatch.StartNew();
            using (DbCommand cmd = DataLayerConnection.CreateCommand())
            {
                cmd.CommandTimeout = 0;

                if (DatabaseConnectionType == DatabaseType.Hana)
                {
                    cmd.CommandText = string.Format(DynamicCostingQueries.MergeITC7Hana, ITC7TempTableName);
                }
                else
                {
                    cmd.CommandText = string.Format(DynamicCostingQueries.MergeITC7SQL, ITC7TempTableName);

                }
                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
            }
            sw.Stop();
            _logger.Debug($"Merge ITC5 finished {sw.Elapsed}");


        }

        /// <summary>
        /// Fills the archive template with slot {0} = ITC2 staging table, slot {1} = the log table
        /// mapped from "CT_PF_ITC2", and slot {2} = codes staging table. It must run after
        /// SetLogInstInTempTable in the transaction order used by Export.
        /// </summary>
        private void CreateNewAITC2Rows(DbTransaction transaction)
        {
            _logger.Debug("Create log ITC2 starting");
            Stopwatch sw = Stopwatch.StartNew();

            using (DbCommand cmd = DataLayerConnection.CreateCommand())
            {
                cmd.CommandTimeout = 0;
                cmd.CommandText = string.Format(
                    DynamicCostingQueries.InsertRowsIntoArchiveAITC2,
                    ITC2TempTableName,
                    ArchiveTables["CT_PF_ITC2"],
                    ItemCodesTempTableName);
                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
            }


            sw.Stop();
            _logger.Debug($"Create log ITC2 finished {sw.Elapsed}");

        }

        /// <summary>
        /// Same as CreateNewAITC2Rows for the scraps staging table, using the log table mapped from
        /// "CT_PF_ITC3".
        /// </summary>
        private void CreateNewAITC3Rows(DbTransaction transaction)
        {
            _logger.Debug("Create log ITC3 starting");
            Stopwatch sw = Stopwatch.StartNew();
            using (DbCommand cmd = DataLayerConnection.CreateCommand())
            {
                cmd.CommandTimeout = 0;
                cmd.CommandText = string.Format(
                    DynamicCostingQueries.InsertRowsIntoArchiveAITC3,
                    ITC3TempTableName,
                    ArchiveTables["CT_PF_ITC3"],
                    ItemCodesTempTableName);
                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
            }
            sw.Stop();
            _logger.Debug($"Create log ITC3 finished {sw.Elapsed}");

        }

        /// <summary>
        /// Writes archive ITC7 rows from the ITC7 staging table. The earlier DeleteITC7 call
        /// already cleared AITC7 rows for these codes in the same transaction.
        /// </summary>
        private void CreateNewAITC7Rows(DbTransaction transaction)
        {
            _logger.Debug("Create log ITC7 starting");
            Stopwatch sw = Stopwatch.StartNew();
            using (DbCommand cmd = DataLayerConnection.CreateCommand())
            {
                cmd.CommandTimeout = 0;
                cmd.CommandText = string.Format(
                    DynamicCostingQueries.InsertRowsIntoArchiveAITC7,
                    ITC7TempTableName,
                    ArchiveTables["CT_PF_ITC7"],
                    ItemCodesTempTableName);
                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
            }

            sw.Stop();
            _logger.Debug($"Create log ITC7 finished {sw.Elapsed}");

        }

        /// <summary>
        /// Builds one schema and clones it, so coproduct and scrap rows share identical columns.
        /// Numeric columns are double on SQL and decimal elsewhere, matching the types
        /// PrepareITC2andITC3TempTableDefinition gave the staging tables. LogInst is never set
        /// here. An empty package returns before any table is built.
        /// </summary>
        private void FillITC2andITC3TempTable(DbTransaction transaction, IEnumerable<ICpScrCostEntry> coproductRows)
        {
            if (!coproductRows.Any())
                return;
            DataTable coproductsDataTable = new DataTable("ITC2");
            coproductsDataTable.Columns.Add("Code", typeof(string));
            coproductsDataTable.Columns.Add("LineId", typeof(int));
            coproductsDataTable.Columns.Add("Object", typeof(string));
            coproductsDataTable.Columns.Add("LogInst", typeof(int));
            coproductsDataTable.Columns.Add("U_LineNum", typeof(int));
            coproductsDataTable.Columns.Add("U_Use", typeof(string));
            coproductsDataTable.Columns.Add("U_WhsCode", typeof(string));
            coproductsDataTable.Columns.Add("U_SequenceNo", typeof(int));
            coproductsDataTable.Columns.Add("U_ItemCode", typeof(string));
            coproductsDataTable.Columns.Add("U_Type", typeof(string));
            coproductsDataTable.Columns.Add("U_PriceList", typeof(string));
            if (DatabaseConnectionType == DatabaseType.SQL)
            {
                coproductsDataTable.Columns.Add("U_WhenZero", typeof(double));
                coproductsDataTable.Columns.Add("U_ItemCost", typeof(double));
                coproductsDataTable.Columns.Add("U_ItemCostPrct", typeof(double));
                coproductsDataTable.Columns.Add("U_ItemCostPrctValue", typeof(double));
                coproductsDataTable.Columns.Add("U_RscCost", typeof(double));
                coproductsDataTable.Columns.Add("U_RscCostPrct", typeof(double));
                coproductsDataTable.Columns.Add("U_RscCostPrctValue", typeof(double));
                coproductsDataTable.Columns.Add("U_FixOH", typeof(double));
                coproductsDataTable.Columns.Add("U_FixOHPrct", typeof(double));
                coproductsDataTable.Columns.Add("U_FixOHPrctValue", typeof(double));
                coproductsDataTable.Columns.Add("U_VarOH", typeof(double));
                coproductsDataTable.Columns.Add("U_VarOHPrct", typeof(double));
                coproductsDataTable.Columns.Add("U_VarOHPrctValue", typeof(double));
            }
            else
            {
                coproductsDataTable.Columns.Add("U_WhenZero", typeof(decimal));
                coproductsDataTable.Columns.Add("U_ItemCost", typeof(decimal));
                coproductsDataTable.Columns.Add("U_ItemCostPrct", typeof(decimal));
                coproductsDataTable.Columns.Add("U_ItemCostPrctValue", typeof(decimal));
                coproductsDataTable.Columns.Add("U_RscCost", typeof(decimal));
                coproductsDataTable.Columns.Add("U_RscCostPrct", typeof(decimal));
                coproductsDataTable.Columns.Add("U_RscCostPrctValue", typeof(decimal));
                coproductsDataTable.Columns.Add("U_FixOH", typeof(decimal));
                coproductsDataTable.Columns.Add("U_FixOHPrct", typeof(decimal));
                coproductsDataTable.Columns.Add("U_FixOHPrctValue", typeof(decimal));
                coproductsDataTable.Columns.Add("U_VarOH", typeof(decimal));
                coproductsDataTable.Columns.Add("U_VarOHPrct", typeof(decimal));
                coproductsDataTable.Columns.Add("U_VarOHPrctValue", typeof(decimal));

            }





            coproductsDataTable.Columns.Add("U_Remarks", typeof(string));

            // DataTable.Clone copies columns and constraints but no rows, so both tables start
            // empty with the same layout.
            var scrapsDataTable = coproductsDataTable.Clone();

            foreach (var coproductRow in coproductRows)
            {
                // A row must come from the table it will be added to, because
                // DataRowCollection.Add rejects a row that belongs to another table. The type test
                // here therefore has to match the one used at Add below.
                DataRow row = (coproductRow.DataType == CPSCType.Coproduct) ? coproductsDataTable.NewRow() : scrapsDataTable.NewRow();
                row.SetField("Code", coproductRow.Code);
                row.SetField("LineId", coproductRow.LineId);
                row.SetField("Object", "CT_PF_ItemCosting");
                row.SetField("U_LineNum", coproductRow.U_LineNum);
                row.SetField("U_Use", coproductRow.U_Use);
                row.SetField("U_WhsCode", coproductRow.U_WhsCode);
                row.SetField("U_SequenceNo", coproductRow.U_SequenceNo);
                row.SetField("U_ItemCode", coproductRow.U_ItemCode);
                row.SetField("U_Type", coproductRow.U_Type);
                row.SetField("U_PriceList", coproductRow.U_PriceList);
                if (DatabaseConnectionType == DatabaseType.SQL)
                {
                    // Converting with the invariant culture means that if a property holds a
                    // string, it is parsed with "." as the decimal mark, regardless of the user
                    // separators read in GetPrecisionSettings.
                    row.SetField("U_WhenZero", Convert.ToDouble(coproductRow.U_WhenZero, CultureInfo.InvariantCulture));
                    row.SetField("U_ItemCost", Convert.ToDouble(coproductRow.U_ItemCost, CultureInfo.InvariantCulture));
                    row.SetField("U_ItemCostPrct", Convert.ToDouble(coproductRow.U_ItemCostPrct, CultureInfo.InvariantCulture));
                    row.SetField("U_ItemCostPrctValue", Convert.ToDouble(coproductRow.U_ItemCostPrctValue, CultureInfo.InvariantCulture));
                    row.SetField("U_RscCost", Convert.ToDouble(coproductRow.U_RscCost, CultureInfo.InvariantCulture));
                    row.SetField("U_RscCostPrct", Convert.ToDouble(coproductRow.U_RscCostPrct, CultureInfo.InvariantCulture));
                    row.SetField("U_RscCostPrctValue", Convert.ToDouble(coproductRow.U_RscCostPrctValue, CultureInfo.InvariantCulture));
                    row.SetField("U_FixOH", Convert.ToDouble(coproductRow.U_FixOH, CultureInfo.InvariantCulture));
                    row.SetField("U_FixOHPrct", Convert.ToDouble(coproductRow.U_FixOHPrct, CultureInfo.InvariantCulture));
                    row.SetField("U_FixOHPrctValue", Convert.ToDouble(coproductRow.U_FixOHPrctValue, CultureInfo.InvariantCulture));
                    row.SetField("U_VarOH", Convert.ToDouble(coproductRow.U_VarOH, CultureInfo.InvariantCulture));
                    row.SetField("U_VarOHPrct", Convert.ToDouble(coproductRow.U_VarOHPrct, CultureInfo.InvariantCulture));
                    row.SetField("U_VarOHPrctValue", Convert.ToDouble(coproductRow.U_VarOHPrctValue, CultureInfo.InvariantCulture));
                }
                else
                {
                    // Off SQL, values are stored without conversion into decimal columns, so the
                    // properties must hold values that the DataRow can store as decimal.
                    row.SetField("U_WhenZero", coproductRow.U_WhenZero);
                    row.SetField("U_ItemCost", coproductRow.U_ItemCost);
                    row.SetField("U_ItemCostPrct", coproductRow.U_ItemCostPrct);
                    row.SetField("U_ItemCostPrctValue", coproductRow.U_ItemCostPrctValue);
                    row.SetField("U_RscCost", coproductRow.U_RscCost);
                    row.SetField("U_RscCostPrct", coproductRow.U_RscCostPrct);
                    row.SetField("U_RscCostPrctValue", coproductRow.U_RscCostPrctValue);
                    row.SetField("U_FixOH", coproductRow.U_FixOH);
                    row.SetField("U_FixOHPrct", coproductRow.U_FixOHPrct);
                    row.SetField("U_FixOHPrctValue", coproductRow.U_FixOHPrctValue);
                    row.SetField("U_VarOH", coproductRow.U_VarOH);
                    row.SetField("U_VarOHPrct", coproductRow.U_VarOHPrct);
                    row.SetField("U_VarOHPrctValue", coproductRow.U_VarOHPrctValue);
                }
                row.SetField("U_Remarks", "");

                if (coproductRow.DataType == CPSCType.Coproduct)
                    coproductsDataTable.Rows.Add(row);
                else
                    scrapsDataTable.Rows.Add(row);
            }
            // Each table is pushed only if it received rows. A package holding only coproducts
            // therefore makes no scrap bulk copy, and the reverse also holds.
            if (coproductsDataTable.Rows.Count > 0)
                PushCoproducts(transaction, coproductsDataTable);
            if (scrapsDataTable.Rows.Count > 0)
                PushScraps(transaction, scrapsDataTable);
        }

        /// <summary>
        /// Opens a separate connection for each call, so parallel packages do not share one
        /// connection. The target name is wrapped in brackets on SQL and in double quotes
        /// elsewhere. The copy is created with the TableLock option and the transaction argument,
        /// which is null during the fill phase. Columns are mapped by name.
        /// </summary>
        private void PushScraps(DbTransaction transaction, DataTable scrapsDataTable)
        {
            Stopwatch sw = Stopwatch.StartNew();

            using (var cn = DataLayer.GetConnection(Token))
            {
                using (var bulkCopy = BulkMassiveCopy.CreateBulkMassiveCopy(cn, BulkMassiveCopyOptions.TableLock, transaction))
                {

                    // The 300-second bulk-copy timeout applies to each WriteToServer call, unlike
                    // the merge commands, which have no limit.
                    bulkCopy.BatchSize = BatchSize;
                    bulkCopy.BulkCopyTimeout = 300;

                    if (DatabaseConnectionType == DatabaseType.SQL)
                    {
                        bulkCopy.DestinationTableName = $"[{ITC3TempTableName}]";
                    }
                    else
                    {
                        bulkCopy.DestinationTableName = $"\"{ITC3TempTableName}\"";
                    }

                    bulkCopy.AddColumnsMapping("Code", "Code");
                    bulkCopy.AddColumnsMapping("LineId", "LineId");
                    bulkCopy.AddColumnsMapping("Object", "Object");
                    bulkCopy.AddColumnsMapping("LogInst", "LogInst");
                    bulkCopy.AddColumnsMapping("U_LineNum", "U_LineNum");
                    bulkCopy.AddColumnsMapping("U_Use", "U_Use");
                    bulkCopy.AddColumnsMapping("U_WhsCode", "U_WhsCode");
                    bulkCopy.AddColumnsMapping("U_SequenceNo", "U_SequenceNo");
                    bulkCopy.AddColumnsMapping("U_ItemCode", "U_ItemCode");
                    bulkCopy.AddColumnsMapping("U_Type", "U_Type");
                    bulkCopy.AddColumnsMapping("U_PriceList", "U_PriceList");

                    bulkCopy.AddColumnsMapping("U_WhenZero", "U_WhenZero");
                    bulkCopy.AddColumnsMapping("U_ItemCost", "U_ItemCost");
                    bulkCopy.AddColumnsMapping("U_ItemCostPrct", "U_ItemCostPrct");
                    bulkCopy.AddColumnsMapping("U_ItemCostPrctValue", "U_ItemCostPrctValue");
                    bulkCopy.AddColumnsMapping("U_RscCost", "U_RscCost");
                    bulkCopy.AddColumnsMapping("U_RscCostPrct", "U_RscCostPrct");
                    bulkCopy.AddColumnsMapping("U_RscCostPrctValue", "U_RscCostPrctValue");
                    bulkCopy.AddColumnsMapping("U_FixOH", "U_FixOH");
                    bulkCopy.AddColumnsMapping("U_FixOHPrct", "U_FixOHPrct");
                    bulkCopy.AddColumnsMapping("U_FixOHPrctValue", "U_FixOHPrctValue");
                    bulkCopy.AddColumnsMapping("U_VarOH", "U_VarOH");
                    bulkCopy.AddColumnsMapping("U_VarOHPrct", "U_VarOHPrct");
                    bulkCopy.AddColumnsMapping("U_VarOHPrctValue", "U_VarOHPrctValue");

                    bulkCopy.WriteToServer(scrapsDataTable);
                    bulkCopy.Close();
                }
            }


            sw.Stop();
            _logger.Debug($"Pushing scraps finished in {sw.Elapsed}");
        }

        /// <summary>
        /// Pushes the coproduct table into the ITC2 staging table on its own connection, using the
        /// same name mappings as PushScraps. It blocks the calling fill worker until the copy ends.
        /// </summary>
        private void PushCoproducts(DbTransaction transaction, DataTable coproductsDataTable)
        {
            Stopwatch sw = Stopwatch.StartNew();

            using (var cn = DataLayer.GetConnection(Token))
            {
                using (BulkMassiveCopy bulkCopy = BulkMassiveCopy.CreateBulkMassiveCopy(cn))
                {
                    bulkCopy.BatchSize = this.BatchSize;
                    bulkCopy.BulkCopyTimeout = 300;
                    if (DatabaseConnectionType == DatabaseType.SQL)
                    {
                        bulkCopy.DestinationTableName = $"[{ITC2TempTableName}]";
                    }
                    else
                    {
                        bulkCopy.DestinationTableName = $"\"{ITC2TempTableName}\"";
                    }


                    bulkCopy.AddColumnsMapping("Code", "Code");
                    bulkCopy.AddColumnsMapping("LineId", "LineId");
                    bulkCopy.AddColumnsMapping("Object", "Object");
                    bulkCopy.AddColumnsMapping("LogInst", "LogInst");
                    bulkCopy.AddColumnsMapping("U_LineNum", "U_LineNum");
                    bulkCopy.AddColumnsMapping("U_Use", "U_Use");
                    bulkCopy.AddColumnsMapping("U_WhsCode", "U_WhsCode");
                    bulkCopy.AddColumnsMapping("U_SequenceNo", "U_SequenceNo");
                    bulkCopy.AddColumnsMapping("U_ItemCode", "U_ItemCode");
                    bulkCopy.AddColumnsMapping("U_Type", "U_Type");
                    bulkCopy.AddColumnsMapping("U_PriceList", "U_PriceList");

                    bulkCopy.AddColumnsMapping("U_WhenZero", "U_WhenZero");
                    bulkCopy.AddColumnsMapping("U_ItemCost", "U_ItemCost");
                    bulkCopy.AddColumnsMapping("U_ItemCostPrct", "U_ItemCostPrct");
                    bulkCopy.AddColumnsMapping("U_ItemCostPrctValue", "U_ItemCostPrctValue");
                    bulkCopy.AddColumnsMapping("U_RscCost", "U_RscCost");
                    bulkCopy.AddColumnsMapping("U_RscCostPrct", "U_RscCostPrct");
                    bulkCopy.AddColumnsMapping("U_RscCostPrctValue", "U_RscCostPrctValue");
                    bulkCopy.AddColumnsMapping("U_FixOH", "U_FixOH");
                    bulkCopy.AddColumnsMapping("U_FixOHPrct", "U_FixOHPrct");
                    bulkCopy.AddColumnsMapping("U_FixOHPrctValue", "U_FixOHPrctValue");
                    bulkCopy.AddColumnsMapping("U_VarOH", "U_VarOH");
                    bulkCopy.AddColumnsMapping("U_VarOHPrct", "U_VarOHPrct");
                    bulkCopy.AddColumnsMapping("U_VarOHPrctValue", "U_VarOHPrctValue");

                    bulkCopy.WriteToServer(coproductsDataTable);
                    bulkCopy.Close();
                }
            }


            sw.Stop();
            _logger.Debug($"Pushing CP finished in {sw.Elapsed}");
        }

        /// <summary>
        /// Builds the ITC7 DataTable by position. Every objects[i] index must follow the order of
        /// the Columns.Add calls, because Rows.Add(object[]) assigns values by position. The table
        /// has 52 columns: 29 up to U_SequenceNo, U_QuantityEx and U_RscTimeQty at 29 and 30,
        /// U_RscTimeRate at 31, then 20 cost columns at 32–51. Slots 3 (LogInst) and 19
        /// (U_Quantity) are left null.
        /// </summary>
        private void FillITC7TempTable(DbTransaction transaction, IEnumerable<ICostRolledRow> reportRows)
        {

            if (!reportRows.Any())
                return;
            // The GUID only ties together the start and finish log lines of one package when
            // several run in parallel.
            Guid guid = Guid.NewGuid();
            _logger.Debug($"FillItc7 started {guid}");
            Stopwatch sw = Stopwatch.StartNew();

            DataTable costedBomLinesDataTable = new DataTable("ITC7");
            costedBomLinesDataTable.Columns.Add("Code", typeof(string));
            costedBomLinesDataTable.Columns.Add("LineId", typeof(int));
            costedBomLinesDataTable.Columns.Add("Object", typeof(string));
            costedBomLinesDataTable.Columns.Add("LogInst", typeof(int));
            costedBomLinesDataTable.Columns.Add("U_LineNum", typeof(int));
            costedBomLinesDataTable.Columns.Add("U_LineLevel", typeof(Int16));
            costedBomLinesDataTable.Columns.Add("U_LineType", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_Guid", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_ParentGuid", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_ParentBomGuid", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_BomCode", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_BomItemType", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_BomLineNo", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_ItemCode", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_RtgCode", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_OprCode", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_RscCode", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_RevCode", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_WhsCode", typeof(string));

            costedBomLinesDataTable.Columns.Add("U_Quantity", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_InventoryUoM", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_RscTime", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_RscTimeInSec", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_CostingType", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_CostingPriceListId", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_ParentBomCode", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_RtgLineNo", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_OprLineNo", typeof(string));
            costedBomLinesDataTable.Columns.Add("U_SequenceNo", typeof(string));
            // Column types differ by database type and must match the staging columns from
            // PrepareITC7TempTableDefinition: numeric(19,6) against double on SQL, and
            // DECIMAL(21,6) against decimal elsewhere.
            if (DatabaseConnectionType == DatabaseType.SQL)
            {
                costedBomLinesDataTable.Columns.Add("U_QuantityEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_RscTimeQty", typeof(double));
            }
            else
            {
                costedBomLinesDataTable.Columns.Add("U_QuantityEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_RscTimeQty", typeof(decimal));
            }
            costedBomLinesDataTable.Columns.Add("U_RscTimeRate", typeof(string));
            if (DatabaseConnectionType == DatabaseType.SQL)
            {
                costedBomLinesDataTable.Columns.Add("U_ATLMaterialEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_ATLResourcesEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_ATLFixOHEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_ATLVarOHEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_ATLTotalEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_LLMaterialEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_LLResourcesEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_LLFixOHEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_LLVarOHEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_LLTotalEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_CAMaterialEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_CAResourcesEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_CAFixOHEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_CAVarOHEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_CATotalEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_TCMaterialEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_TCResourcesEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_TCFixOHEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_TCVarOHEx", typeof(double));
                costedBomLinesDataTable.Columns.Add("U_TCTotalEx", typeof(double));
            }
            else
            {
                costedBomLinesDataTable.Columns.Add("U_ATLMaterialEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_ATLResourcesEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_ATLFixOHEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_ATLVarOHEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_ATLTotalEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_LLMaterialEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_LLResourcesEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_LLFixOHEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_LLVarOHEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_LLTotalEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_CAMaterialEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_CAResourcesEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_CAFixOHEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_CAVarOHEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_CATotalEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_TCMaterialEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_TCResourcesEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_TCFixOHEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_TCVarOHEx", typeof(decimal));
                costedBomLinesDataTable.Columns.Add("U_TCTotalEx", typeof(decimal));
            }

            var count = costedBomLinesDataTable.Columns.Count;
            foreach (var report in reportRows)
            {
                object[] objects = new object[count];
                objects[0] = report.Code;
                objects[1] = report.LineId;
                objects[2] = "CT_PF_ItemCosting";
                objects[4] = report.U_LineNum;
                // Cast to Int16 to match the SMALLINT U_LineLevel column. A value outside
                // −32768..32767 would not fit that type.
                objects[5] = (Int16)report.U_LineLevel;
                // Stores a short text code instead of the enum; for example, ResourceSetupTime
                // becomes "SETUP".
                objects[6] = GetString(report.U_LineType);
                objects[7] = report.U_Guid;
                objects[8] = report.GetParentGUID();
                objects[9] = report.U_ParentBomGuid;
                objects[10] = report.U_BomCode;
                objects[11] = report.U_BomItemType;
                objects[12] = report.U_BomLineNo;
                objects[13] = report.U_ItemCode;
                objects[14] = report.U_RtgCode;
                objects[15] = report.U_OprCode;
                objects[16] = report.U_RscCode;
                objects[17] = report.U_RevCode;
                objects[18] = report.U_WhsCode;
                objects[20] = report.U_InventoryUoM;
                objects[21] = report.U_RscTime;
                objects[22] = report.U_RscTimeInSec;

                objects[23] = report.U_CostingType;
                objects[24] = report.U_CostingPriceListId;
                objects[25] = report.U_ParentBomCode;
                objects[26] = report.U_RtgLineNo;
                objects[27] = report.U_OprLineNo;
                objects[28] = report.U_SequenceNo;

                // The explicit casts produce boxed double values, so the values match the
                // double-typed columns when the row is added on SQL.
                if (DatabaseConnectionType == DatabaseType.SQL)
                {
                    objects[29] = (double)report.U_QuantityEx;
                    objects[30] = (double)report.U_RscTimeQty;
                }
                else
                {
                    objects[29] = (decimal)report.U_QuantityEx;
                    objects[30] = (decimal)report.U_RscTimeQty;
                }
                objects[31] = report.U_RscTimeRate;
                if (DatabaseConnectionType == DatabaseType.SQL)
                {
                    objects[32] = (double)report.ATLMaterial;
                    objects[33] = (double)report.ATLResources;
                    objects[34] = (double)report.ATLFixOH;
                    objects[35] = (double)report.ATLVarOH;
                    objects[36] = (double)report.ATLTotal;
                    objects[37] = (double)report.LLMaterial;
                    objects[38] = (double)report.LLResources;
                    objects[39] = (double)report.LLFixOH;
                    objects[40] = (double)report.LLVarOH;
                    objects[41] = (double)report.LLTotal;
                    objects[42] = (double)report.CAMaterial;
                    objects[43] = (double)report.CAResources;
                    objects[44] = (double)report.CAFixOH;
                    objects[45] = (double)report.CAVarOH;
                    objects[46] = (double)report.CATotal;
                    objects[47] = (double)report.TCMaterial;
                    objects[48] = (double)report.TCResources;
                    objects[49] = (double)report.TCFixOH;
                    objects[50] = (double)report.TCVarOH;
                    objects[51] = (double)report.TCTotal;
                }
                else
                {
                    objects[32] = report.ATLMaterial;
                    objects[33] = report.ATLResources;
                    objects[34] = report.ATLFixOH;
                    objects[35] = report.ATLVarOH;
                    objects[36] = report.ATLTotal;
                    objects[37] = report.LLMaterial;
                    objects[38] = report.LLResources;
                    objects[39] = report.LLFixOH;
                    objects[40] = report.LLVarOH;
                    objects[41] = report.LLTotal;
                    objects[42] = report.CAMaterial;
                    objects[43] = report.CAResources;
                    objects[44] = report.CAFixOH;
                    objects[45] = report.CAVarOH;
                    objects[46] = report.CATotal;
                    objects[47] = report.TCMaterial;
                    objects[48] = report.TCResources;
                    objects[49] = report.TCFixOH;
                    objects[50] = report.TCVarOH;
                    objects[51] = report.TCTotal;
                }



                costedBomLinesDataTable.Rows.Add(objects);
            }
            sw.Stop();
            _logger.Debug($"Rolled Datatable prepared {sw.Elapsed}");
            // The push runs as a background task, and the DataTable is not touched here
            // afterwards. The task is added under _lock because other ForEach workers may be
            // adding their own tasks at the same moment. Export's wait loop is the only place that
            // waits for these tasks.
            var newTask = Task.Factory.StartNew(() => PushCostedBomReportRows(transaction, costedBomLinesDataTable));
            lock (_lock)
                tasks.Add(newTask);
        }


        /// <summary>
        /// Turns the line type into the text stored in U_LineType. Undefined and any unlisted value
        /// give "UNDEFINED". The longest result is 9 characters, which fits the NVARCHAR(16)
        /// staging column.
        /// </summary>
        private string GetString(CostedBomLineType u_LineType)
        {
            switch (u_LineType)
            {
                case CostedBomLineType.FinalGood:
                    return "FG";
                case CostedBomLineType.SemiGood:
                    return "SG";
                case CostedBomLineType.RawMaterial:
                    return "RM";
                case CostedBomLineType.Coproduct:
                    return "CPR";
                case CostedBomLineType.Scrap:
                    return "SCR";
                case CostedBomLineType.Routing:
                    return "RTG";
                case CostedBomLineType.Operation:
                    return "OPR";
                case CostedBomLineType.Resource:
                    return "RSC";
                case CostedBomLineType.ResourceQueueTime:
                    return "QUEUE";
                case CostedBomLineType.ResourceSetupTime:
                    return "SETUP";
                case CostedBomLineType.ResourceRunTime:
                    return "RUN";
                case CostedBomLineType.ResourceStockTime:
                    return "STOCK";
                case CostedBomLineType.Undefined:
                default:
                    return "UNDEFINED";

            }
        }




        /// <summary>
        /// Runs on a task thread and blocks on the semaphore until one of its three slots is free.
        /// The release sits in finally, so a failed bulk copy still frees its slot. Without that,
        /// later pushes would wait forever and Export's polling loop would never end.
        /// </summary>
        private void PushCostedBomReportRows(DbTransaction transaction, DataTable costedBomLinesDataTable)
        {
            _logger.Debug("Waitinit for enter to ICT7 push");
            itc7Semaphore.WaitOne();
            try
            {
                _logger.Debug("Entered to ICT7 push");
                Stopwatch sw = Stopwatch.StartNew();

                using (var cn = DataLayer.GetConnection(Token))
                {
                    using (BulkMassiveCopy bulkCopy = BulkMassiveCopy.CreateBulkMassiveCopy(cn))
                    {
                        bulkCopy.BatchSize = BatchSize;
                        bulkCopy.BulkCopyTimeout = 300;

                        if (DatabaseConnectionType == DatabaseType.SQL)
                        {
                            bulkCopy.DestinationTableName = $"[{ITC7TempTableName}]";
                        }
                        else
                        {
                            bulkCopy.DestinationTableName = $"\"{ITC7TempTableName}\"";
                        }


                        bulkCopy.AddColumnsMapping("Code", "Code");
                        bulkCopy.AddColumnsMapping("LineId", "LineId");
                        bulkCopy.AddColumnsMapping("Object", "Object");
                        bulkCopy.AddColumnsMapping("LogInst", "LogInst");
                        bulkCopy.AddColumnsMapping("U_LineNum", "U_LineNum");
                        bulkCopy.AddColumnsMapping("U_LineLevel", "U_LineLevel");
                        bulkCopy.AddColumnsMapping("U_LineType", "U_LineType");
                        bulkCopy.AddColumnsMapping("U_Guid", "U_Guid");
                        bulkCopy.AddColumnsMapping("U_ParentGuid", "U_ParentGuid");
                        bulkCopy.AddColumnsMapping("U_ParentBomGuid", "U_ParentBomGuid");
                        bulkCopy.AddColumnsMapping("U_BomCode", "U_BomCode");
                        bulkCopy.AddColumnsMapping("U_BomItemType", "U_BomItemType");
                        bulkCopy.AddColumnsMapping("U_BomLineNo", "U_BomLineNo");
                        bulkCopy.AddColumnsMapping("U_ItemCode", "U_ItemCode");
                        bulkCopy.AddColumnsMapping("U_RtgCode", "U_RtgCode");
                        bulkCopy.AddColumnsMapping("U_OprCode", "U_OprCode");
                        bulkCopy.AddColumnsMapping("U_RscCode", "U_RscCode");
                        bulkCopy.AddColumnsMapping("U_RevCode", "U_RevCode");
                        bulkCopy.AddColumnsMapping("U_WhsCode", "U_WhsCode");
                        bulkCopy.AddColumnsMapping("U_Quantity", "U_Quantity");
                        bulkCopy.AddColumnsMapping("U_InventoryUoM", "U_InventoryUoM");
                        bulkCopy.AddColumnsMapping("U_RscTime", "U_RscTime");
                        bulkCopy.AddColumnsMapping("U_RscTimeInSec", "U_RscTimeInSec");


                        bulkCopy.AddColumnsMapping("U_CostingType", "U_CostingType");
                        bulkCopy.AddColumnsMapping("U_CostingPriceListId", "U_CostingPriceListId");
                        bulkCopy.AddColumnsMapping("U_ParentBomCode", "U_ParentBomCode");
                        bulkCopy.AddColumnsMapping("U_RtgLineNo", "U_RtgLineNo");
                        bulkCopy.AddColumnsMapping("U_OprLineNo", "U_OprLineNo");
                        bulkCopy.AddColumnsMapping("U_SequenceNo", "U_SequenceNo");
                        bulkCopy.AddColumnsMapping("U_QuantityEx", "U_QuantityEx");
                        bulkCopy.AddColumnsMapping("U_RscTimeQty", "U_RscTimeQty");
                        bulkCopy.AddColumnsMapping("U_RscTimeRate", "U_RscTimeRate");
                        bulkCopy.AddColumnsMapping("U_ATLMaterialEx", "U_ATLMaterialEx");
                        bulkCopy.AddColumnsMapping("U_ATLResourcesEx", "U_ATLResourcesEx");
                        bulkCopy.AddColumnsMapping("U_ATLFixOHEx", "U_ATLFixOHEx");
                        bulkCopy.AddColumnsMapping("U_ATLVarOHEx", "U_ATLVarOHEx");
                        bulkCopy.AddColumnsMapping("U_ATLTotalEx", "U_ATLTotalEx");
                        bulkCopy.AddColumnsMapping("U_LLMaterialEx", "U_LLMaterialEx");
                        bulkCopy.AddColumnsMapping("U_LLResourcesEx", "U_LLResourcesEx");
                        bulkCopy.AddColumnsMapping("U_LLFixOHEx", "U_LLFixOHEx");
                        bulkCopy.AddColumnsMapping("U_LLVarOHEx", "U_LLVarOHEx");
                        bulkCopy.AddColumnsMapping("U_LLTotalEx", "U_LLTotalEx");
                        bulkCopy.AddColumnsMapping("U_CAMaterialEx", "U_CAMaterialEx");
                        bulkCopy.AddColumnsMapping("U_CAResourcesEx", "U_CAResourcesEx");
                        bulkCopy.AddColumnsMapping("U_CAFixOHEx", "U_CAFixOHEx");
                        bulkCopy.AddColumnsMapping("U_CAVarOHEx", "U_CAVarOHEx");
                        bulkCopy.AddColumnsMapping("U_CATotalEx", "U_CATotalEx");
                        bulkCopy.AddColumnsMapping("U_TCMaterialEx", "U_TCMaterialEx");
                        bulkCopy.AddColumnsMapping("U_TCResourcesEx", "U_TCResourcesEx");
                        bulkCopy.AddColumnsMapping("U_TCFixOHEx", "U_TCFixOHEx");
                        bulkCopy.AddColumnsMapping("U_TCVarOHEx", "U_TCVarOHEx");
                        bulkCopy.AddColumnsMapping("U_TCTotalEx", "U_TCTotalEx");

                        bulkCopy.WriteToServer(costedBomLinesDataTable);
                        bulkCopy.Close();
                    }
                }

                sw.Stop();
                _logger.Debug($"Pushing ReportRows finished in {sw.Elapsed}");
            }
            finally
            {
                itc7Semaphore.Release();
            }
        }

        /// <summary>
        /// Every rolled cost value is written as an invariant-culture string into an NVARCHAR(128)
        /// column; for example, 1234.5 is stored as "1234.5" whatever the user's separators. The
        /// U_Use boolean becomes "Y" or "N" to fit NVARCHAR(1). The push is synchronous, so the
        /// rows are staged when this method returns.
        /// </summary>
        private void FillITC5TempTable(DbTransaction transaction, IEnumerable<IRolledCostsEntry> rolledCosts)
        {
            if (!rolledCosts.Any())
                return;
            Stopwatch sw = Stopwatch.StartNew();
            DataTable decimalRolledCostsDataTable = new DataTable("ITC5");
            decimalRolledCostsDataTable.Columns.Add("Code", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("LineId", typeof(int));
            decimalRolledCostsDataTable.Columns.Add("Object", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("LogInst", typeof(int));
            decimalRolledCostsDataTable.Columns.Add("U_LineNum", typeof(int));
            decimalRolledCostsDataTable.Columns.Add("U_Use", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_RtgCode", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_WhsCode", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_ATLMaterial", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_ATLResources", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_ATLFixOH", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_ATLVarOH", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_ATLTotal", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_LLMaterial", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_LLResources", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_LLFixOH", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_LLVarOH", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_LLTotal", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_CAMaterial", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_CAResources", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_CAFixOH", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_CAVarOH", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_CATotal", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_TCMaterial", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_TCResources", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_TCFixOH", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_TCVarOH", typeof(string));
            decimalRolledCostsDataTable.Columns.Add("U_TCTotal", typeof(string));

            foreach (IRolledCostsEntry rolledCostRow in rolledCosts)


            {

                DataRow row = decimalRolledCostsDataTable.NewRow();
                row.SetField("Code", rolledCostRow.Code);
                row.SetField("LineId", rolledCostRow.LineId);
                row.SetField("Object", "CT_PF_ItemCosting");
                row.SetField("U_LineNum", rolledCostRow.U_LineNum);
                row.SetField("U_Use", rolledCostRow.U_Use ? "Y" : "N");
                row.SetField("U_RtgCode", rolledCostRow.U_RtgCode);
                row.SetField("U_WhsCode", rolledCostRow.U_WhsCode);
                row.SetField("U_ATLMaterial", rolledCostRow.ATLMaterial.ToString(CultureInfo.InvariantCulture));
                row.SetField("U_ATLResources", rolledCostRow.ATLResources.ToString(CultureInfo.InvariantCulture));
                row.SetField("U_ATLFixOH", rolledCostRow.ATLFixOH.ToString(CultureInfo.InvariantCulture));
                row.SetField("U_ATLVarOH", rolledCostRow.ATLVarOH.ToString(CultureInfo.InvariantCulture));
                row.SetField("U_ATLTotal", rolledCostRow.ATLTotal.ToString(CultureInfo.InvariantCulture));

                row.SetField("U_LLMaterial", rolledCostRow.LLMaterial.ToString(CultureInfo.InvariantCulture));
                row.SetField("U_LLResources", rolledCostRow.LLResources.ToString(CultureInfo.InvariantCulture));
                row.SetField("U_LLFixOH", rolledCostRow.LLFixOH.ToString(CultureInfo.InvariantCulture));
                row.SetField("U_LLVarOH", rolledCostRow.LLVarOH.ToString(CultureInfo.InvariantCulture));
                row.SetField("U_LLTotal", rolledCostRow.LLTotal.ToString(CultureInfo.InvariantCulture));

                row.SetField("U_CAMaterial", rolledCostRow.CAMaterial.ToString(CultureInfo.InvariantCulture));
                row.SetField("U_CAResources", rolledCostRow.CAResources.ToString(CultureInfo.InvariantCulture));
                row.SetField("U_CAFixOH", rolledCostRow.CAFixOH.ToString(CultureInfo.InvariantCulture));
                row.SetField("U_CAVarOH", rolledCostRow.CAVarOH.ToString(CultureInfo.InvariantCulture));
                row.SetField("U_CATotal", rolledCostRow.CATotal.ToString(CultureInfo.InvariantCulture));

                row.SetField("U_TCMaterial", rolledCostRow.TCMaterial.ToString(CultureInfo.InvariantCulture));
                row.SetField("U_TCResources", rolledCostRow.TCResources.ToString(CultureInfo.InvariantCulture));
                row.SetField("U_TCFixOH", rolledCostRow.TCFixOH.ToString(CultureInfo.InvariantCulture));
                row.SetField("U_TCVarOH", rolledCostRow.TCVarOH.ToString(CultureInfo.InvariantCulture));
                row.SetField("U_TCTotal", rolledCostRow.TCTotal.ToString(CultureInfo.InvariantCulture));

                decimalRolledCostsDataTable.Rows.Add(row);
            }
            sw.Stop();

            _logger.Debug($"Rolled Costs Dtatable fill in {sw.Elapsed}");
            PushRolledCosts(transaction, decimalRolledCostsDataTable);
        }

        /// <summary>
        /// Bulk-copies one rolled-costs table into the ITC5 staging table on its own connection,
        /// with the TableLock option and the transaction argument passed in, which is null during
        /// the fill phase. Columns are mapped by name.
        /// </summary>
        private void PushRolledCosts(DbTransaction transaction, DataTable decimalRolledCostsDataTable)
        {
            Stopwatch sw = Stopwatch.StartNew();

            using (var cn = DataLayer.GetConnection(Token))
            {
                using (var bulkCopy = BulkMassiveCopy.CreateBulkMassiveCopy(cn, BulkMassiveCopyOptions.TableLock, transaction))
                {

                    bulkCopy.BatchSize = BatchSize;
                    bulkCopy.BulkCopyTimeout = 300;
                    if (DatabaseConnectionType == DatabaseType.SQL)
                    {
                        bulkCopy.DestinationTableName = $"[{ITC5TempTableName}]";
                    }
                    else
                    {
                        bulkCopy.DestinationTableName = $"\"{ITC5TempTableName}\"";
                    }

                    bulkCopy.AddColumnsMapping("Code", "Code");
                    bulkCopy.AddColumnsMapping("LineId", "LineId");
                    bulkCopy.AddColumnsMapping("Object", "Object");
                    bulkCopy.AddColumnsMapping("LogInst", "LogInst");
                    bulkCopy.AddColumnsMapping("U_LineNum", "U_LineNum");
                    bulkCopy.AddColumnsMapping("U_Use", "U_Use");
                    bulkCopy.AddColumnsMapping("U_RtgCode", "U_RtgCode");
                    bulkCopy.AddColumnsMapping("U_WhsCode", "U_WhsCode");
                    bulkCopy.AddColumnsMapping("U_ATLMaterial", "U_ATLMaterial");
                    bulkCopy.AddColumnsMapping("U_ATLResources", "U_ATLResources");
                    bulkCopy.AddColumnsMapping("U_ATLFixOH", "U_ATLFixOH");
                    bulkCopy.AddColumnsMapping("U_ATLVarOH", "U_ATLVarOH");
                    bulkCopy.AddColumnsMapping("U_ATLTotal", "U_ATLTotal");
                    bulkCopy.AddColumnsMapping("U_LLMaterial", "U_LLMaterial");
                    bulkCopy.AddColumnsMapping("U_LLResources", "U_LLResources");
                    bulkCopy.AddColumnsMapping("U_LLFixOH", "U_LLFixOH");
                    bulkCopy.AddColumnsMapping("U_LLVarOH", "U_LLVarOH");
                    bulkCopy.AddColumnsMapping("U_LLTotal", "U_LLTotal");
                    bulkCopy.AddColumnsMapping("U_CAMaterial", "U_CAMaterial");
                    bulkCopy.AddColumnsMapping("U_CAResources", "U_CAResources");
                    bulkCopy.AddColumnsMapping("U_CAFixOH", "U_CAFixOH");
                    bulkCopy.AddColumnsMapping("U_CAVarOH", "U_CAVarOH");
                    bulkCopy.AddColumnsMapping("U_CATotal", "U_CATotal");
                    bulkCopy.AddColumnsMapping("U_TCMaterial", "U_TCMaterial");
                    bulkCopy.AddColumnsMapping("U_TCResources", "U_TCResources");
                    bulkCopy.AddColumnsMapping("U_TCFixOH", "U_TCFixOH");
                    bulkCopy.AddColumnsMapping("U_TCVarOH", "U_TCVarOH");
                    bulkCopy.AddColumnsMapping("U_TCTotal", "U_TCTotal");

                    bulkCopy.WriteToServer(decimalRolledCostsDataTable);
                    bulkCopy.Close();
                }
            }

            sw.Stop();
            _logger.Debug($"Pushing Rolled finished in {sw.Elapsed}");
        }

        /// <summary>
        /// Fills the archive template with the ITC1 staging table, the log table mapped from
        /// "CT_PF_ITC1", and the codes staging table. It runs in the merge transaction after the
        /// header steps.
        /// </summary>
        private void CreateNewAITC1Rows(DbTransaction transaction)
        {
            using (DbCommand cmd = DataLayerConnection.CreateCommand())
            {
                cmd.CommandTimeout = 0;
                cmd.CommandText = string.Format(
                    DynamicCostingQueries.InsertRowsIntoArchiveAITC1,
                    ITC1TempTableName,
                    ArchiveTables["CT_PF_ITC1"],
                    ItemCodesTempTableName);
                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// Same three-slot pattern for rolled costs, using the log table mapped from "CT_PF_ITC5".
        /// Unlike the ITC2, ITC3 and ITC7 archive methods, it writes no timing log.
        /// </summary>
        private void CreateNewAITC5Rows(DbTransaction transaction)
        {
            using (DbCommand cmd = DataLayerConnection.CreateCommand())
            {
                cmd.CommandTimeout = 0;
                cmd.CommandText = string.Format(
                    DynamicCostingQueries.InsertRowsIntoArchiveAITC5,
                    ITC5TempTableName,
                    ArchiveTables["CT_PF_ITC5"],
                    ItemCodesTempTableName);
                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// Each tuple gives a column name, its database type text and its CLR type. The list order
        /// matches the DataTable columns in FillITC7TempTable. Amounts use numeric(19,6) on SQL and
        /// DECIMAL(21,6) elsewhere. The table is created under the "RUITC7_" prefix, and the name
        /// CreateTable returns is the one every later step uses.
        /// </summary>
        private string PrepareITC7TempTableDefinition(DbTransaction transaction)
        {

            List<Tuple<string, string, Type>> specifications = new List<Tuple<string, string, Type>>()
            {
              new Tuple<string, string, Type>("Code", "NVARCHAR(50)", typeof(string)),
              new Tuple<string, string, Type>("LineId", "int", typeof(int)),
              new Tuple<string, string, Type>("Object", "NVARCHAR(20)", typeof(string)),
              new Tuple<string, string, Type>("LogInst", "int", typeof(int)),
              new Tuple<string, string, Type>("U_LineNum", "int", typeof(int)),
              new Tuple<string, string, Type>("U_LineLevel", "SMALLINT", typeof(Int16)),
              new Tuple<string, string, Type>("U_LineType", "NVARCHAR(16)", typeof(string)),
              new Tuple<string, string, Type>("U_Guid", "NVARCHAR(128)", typeof(string)),
              new Tuple<string, string, Type>("U_ParentGuid", "NVARCHAR(128)", typeof(string)),
              new Tuple<string, string, Type>("U_ParentBomGuid", "NVARCHAR(128)", typeof(string)),
              new Tuple<string, string, Type>("U_BomCode", "NVARCHAR(50)", typeof(string)),
              new Tuple<string, string, Type>("U_BomItemType", "NVARCHAR(4)", typeof(string)),
              new Tuple<string, string, Type>("U_BomLineNo", "NVARCHAR(11)", typeof(string)),
              new Tuple<string, string, Type>("U_ItemCode", "NVARCHAR(50)", typeof(string)),
              new Tuple<string, string, Type>("U_RtgCode", "NVARCHAR(20)", typeof(string)),
              new Tuple<string, string, Type>("U_OprCode", "NVARCHAR(20)", typeof(string)),
              new Tuple<string, string, Type>("U_RscCode", "NVARCHAR(20)", typeof(string)),
              new Tuple<string, string, Type>("U_RevCode", "NVARCHAR(20)", typeof(string)),
              new Tuple<string, string, Type>("U_WhsCode", "NVARCHAR(8)", typeof(string)),



              new Tuple<string, string, Type>("U_Quantity", "NVARCHAR(128)", typeof(string)),
              new Tuple<string, string, Type>("U_InventoryUoM", "NVARCHAR(50)", typeof(string)),
              new Tuple<string, string, Type>("U_RscTime", "NVARCHAR(32)", typeof(string)),
              new Tuple<string, string, Type>("U_RscTimeInSec", "NVARCHAR(32)", typeof(string)),
              new Tuple<string, string, Type>("U_CostingType", "NVARCHAR(4)", typeof(string)),
              new Tuple<string, string, Type>("U_CostingPriceListId", "NVARCHAR(11)", typeof(string)),
              new Tuple<string, string, Type>("U_ParentBomCode", "NVARCHAR(50)", typeof(string)),
              new Tuple<string, string, Type>("U_RtgLineNo", "NVARCHAR(11)", typeof(string)),
              new Tuple<string, string, Type>("U_OprLineNo", "NVARCHAR(11)", typeof(string)),
              new Tuple<string, string, Type>("U_SequenceNo", "NVARCHAR(11)", typeof(string)),

            };
            // The numeric columns are added after the fixed text columns, so their position, from
            // index 29 onward, matches the object array in FillITC7TempTable.
            if (DatabaseConnectionType == DatabaseType.SQL)
            {
                specifications.Add(new Tuple<string, string, Type>("U_QuantityEx", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_RscTimeQty", "numeric(19,6)", typeof(double)));
            }
            else
            {
                specifications.Add(new Tuple<string, string, Type>("U_QuantityEx", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_RscTimeQty", "DECIMAL(21,6)", typeof(decimal)));
            }

            specifications.Add(new Tuple<string, string, Type>("U_RscTimeRate", "NVARCHAR(3)", typeof(string)));
            if (DatabaseConnectionType == DatabaseType.SQL)
            {
                specifications.Add(new Tuple<string, string, Type>("U_ATLMaterialEx", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_ATLResourcesEx", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_ATLFixOHEx", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_ATLVarOHEx", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_ATLTotalEx", "numeric(19,6)", typeof(double)));

                specifications.Add(new Tuple<string, string, Type>("U_LLMaterialEx", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_LLResourcesEx", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_LLFixOHEx", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_LLVarOHEx", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_LLTotalEx", "numeric(19,6)", typeof(double)));

                specifications.Add(new Tuple<string, string, Type>("U_CAMaterialEx", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_CAResourcesEx", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_CAFixOHEx", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_CAVarOHEx", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_CATotalEx", "numeric(19,6)", typeof(double)));

                specifications.Add(new Tuple<string, string, Type>("U_TCMaterialEx", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_TCResourcesEx", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_TCFixOHEx", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_TCVarOHEx", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_TCTotalEx", "numeric(19,6)", typeof(double)));
            }
            else
            {
                specifications.Add(new Tuple<string, string, Type>("U_ATLMaterialEx", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_ATLResourcesEx", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_ATLFixOHEx", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_ATLVarOHEx", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_ATLTotalEx", "DECIMAL(21,6)", typeof(decimal)));

                specifications.Add(new Tuple<string, string, Type>("U_LLMaterialEx", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_LLResourcesEx", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_LLFixOHEx", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_LLVarOHEx", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_LLTotalEx", "DECIMAL(21,6)", typeof(decimal)));

                specifications.Add(new Tuple<string, string, Type>("U_CAMaterialEx", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_CAResourcesEx", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_CAFixOHEx", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_CAVarOHEx", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_CATotalEx", "DECIMAL(21,6)", typeof(decimal)));

                specifications.Add(new Tuple<string, string, Type>("U_TCMaterialEx", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_TCResourcesEx", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_TCFixOHEx", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_TCVarOHEx", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_TCTotalEx", "DECIMAL(21,6)", typeof(decimal)));
            }



            string tableName = Tools.SqlQueryManager.CreateTable(Token, "RUITC7_", specifications, transaction);
            return tableName;

        }

        /// <summary>
        /// All cost columns are NVARCHAR(128) text, matching the invariant-culture strings written
        /// by FillITC5TempTable. The created name is stored in ITC5TempTableName here instead of
        /// being returned.
        /// </summary>
        private void PrepareITC5TempTableDefinition(DbTransaction transaction)
        {

            List<Tuple<string, string, Type>> specifications = new List<Tuple<string, string, Type>>()
            {
                new Tuple<string, string, Type>("Code", "NVARCHAR(50)", typeof(string)),
                new Tuple<string, string, Type>("LineId", "int", typeof(int)),
                new Tuple<string, string, Type>("Object", "NVARCHAR(20)", typeof(string)),
                new Tuple<string, string, Type>("LogInst", "int", typeof(int)),
                new Tuple<string, string, Type>("U_LineNum", "int", typeof(int)),
                new Tuple<string, string, Type>("U_Use", "NVARCHAR(1)", typeof(string)),
                new Tuple<string, string, Type>("U_RtgCode", "NVARCHAR(20)", typeof(string)),
                new Tuple<string, string, Type>("U_WhsCode", "NVARCHAR(30)", typeof(string)),

                new Tuple<string, string, Type>("U_ATLMaterial", "NVARCHAR(128)", typeof(string)),
                new Tuple<string, string, Type>("U_ATLResources", "NVARCHAR(128)", typeof(string)),
                new Tuple<string, string, Type>("U_ATLFixOH", "NVARCHAR(128)", typeof(string)),
                new Tuple<string, string, Type>("U_ATLVarOH", "NVARCHAR(128)", typeof(string)),
                new Tuple<string, string, Type>("U_ATLTotal", "NVARCHAR(128)", typeof(string)),

                new Tuple<string, string, Type>("U_LLMaterial", "NVARCHAR(128)", typeof(string)),
                new Tuple<string, string, Type>("U_LLResources", "NVARCHAR(128)", typeof(string)),
                new Tuple<string, string, Type>("U_LLFixOH", "NVARCHAR(128)", typeof(string)),
                new Tuple<string, string, Type>("U_LLVarOH", "NVARCHAR(128)", typeof(string)),
                new Tuple<string, string, Type>("U_LLTotal", "NVARCHAR(128)", typeof(string)),

                new Tuple<string, string, Type>("U_CAMaterial", "NVARCHAR(128)", typeof(string)),
                new Tuple<string, string, Type>("U_CAResources", "NVARCHAR(128)", typeof(string)),
                new Tuple<string, string, Type>("U_CAFixOH", "NVARCHAR(128)", typeof(string)),
                new Tuple<string, string, Type>("U_CAVarOH", "NVARCHAR(128)", typeof(string)),
                new Tuple<string, string, Type>("U_CATotal", "NVARCHAR(128)", typeof(string)),

                new Tuple<string, string, Type>("U_TCMaterial", "NVARCHAR(128)", typeof(string)),
                new Tuple<string, string, Type>("U_TCResources", "NVARCHAR(128)", typeof(string)),
                new Tuple<string, string, Type>("U_TCFixOH", "NVARCHAR(128)", typeof(string)),
                new Tuple<string, string, Type>("U_TCVarOH", "NVARCHAR(128)", typeof(string)),
                new Tuple<string, string, Type>("U_TCTotal", "NVARCHAR(128)", typeof(string))

            };

            ITC5TempTableName = Tools.SqlQueryManager.CreateTable(Token, "RUITC5_", specifications, transaction);


        }

        /// <summary>
        /// Drops each named table with its own QueryManager. Exceptions for one name are swallowed,
        /// and the loop moves on to the next.
        /// </summary>
        private void DropTables(params string[] tabls)
        {
            foreach (var tn in tabls)
            {
                try
                {
                    QueryManager q = new QueryManager();
                    q.CommandText = $"Drop Table \"{tn}\"";
                    q.Execute(Token);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Builds the cost DataTable and pushes it in the same call, on a new connection. On SQL,
        /// values are cast to double to fit the double-typed columns. U_Remarks is last in the
        /// DataTable but earlier in the staging definition; because each column is mapped by its
        /// name, that difference in order does not matter.
        /// </summary>
        private void FillITC1TempTable(DbTransaction transaction, IEnumerable<ICostEntity> entries)
        {
            if (!entries.Any())
                return;
            DataTable costsDataTable = new DataTable("ITC1");
            costsDataTable.Columns.Add("Code", typeof(string));
            costsDataTable.Columns.Add("LineId", typeof(int));
            costsDataTable.Columns.Add("Object", typeof(string));
            costsDataTable.Columns.Add("LogInst", typeof(int));
            costsDataTable.Columns.Add("U_LineNum", typeof(int));
            costsDataTable.Columns.Add("U_Use", typeof(string));
            costsDataTable.Columns.Add("U_WhsCode", typeof(string));
            costsDataTable.Columns.Add("U_Type", typeof(string));
            costsDataTable.Columns.Add("U_PriceList", typeof(string));
            if (DatabaseConnectionType == DatabaseType.SQL)
            {
                costsDataTable.Columns.Add("U_WhenZero", typeof(double));
                costsDataTable.Columns.Add("U_ItemCost", typeof(double));
                costsDataTable.Columns.Add("U_FixOH", typeof(double));
                costsDataTable.Columns.Add("U_FixOHPrct", typeof(double));
                costsDataTable.Columns.Add("U_FixOHPrctCost", typeof(double));
                costsDataTable.Columns.Add("U_FixOHOther", typeof(double));
                costsDataTable.Columns.Add("U_FixOHSubTotal", typeof(double));
                costsDataTable.Columns.Add("U_VarOH", typeof(double));
                costsDataTable.Columns.Add("U_VarOHPrct", typeof(double));
                costsDataTable.Columns.Add("U_VarOHPrctCost", typeof(double));
                costsDataTable.Columns.Add("U_VarOHOther", typeof(double));
                costsDataTable.Columns.Add("U_VarOHSubTotal", typeof(double));
                costsDataTable.Columns.Add("U_Total", typeof(double));
            }
            else
            {
                costsDataTable.Columns.Add("U_WhenZero", typeof(decimal));
                costsDataTable.Columns.Add("U_ItemCost", typeof(decimal));
                costsDataTable.Columns.Add("U_FixOH", typeof(decimal));
                costsDataTable.Columns.Add("U_FixOHPrct", typeof(decimal));
                costsDataTable.Columns.Add("U_FixOHPrctCost", typeof(decimal));
                costsDataTable.Columns.Add("U_FixOHOther", typeof(decimal));
                costsDataTable.Columns.Add("U_FixOHSubTotal", typeof(decimal));
                costsDataTable.Columns.Add("U_VarOH", typeof(decimal));
                costsDataTable.Columns.Add("U_VarOHPrct", typeof(decimal));
                costsDataTable.Columns.Add("U_VarOHPrctCost", typeof(decimal));
                costsDataTable.Columns.Add("U_VarOHOther", typeof(decimal));
                costsDataTable.Columns.Add("U_VarOHSubTotal", typeof(decimal));
                costsDataTable.Columns.Add("U_Total", typeof(decimal));

            }
            costsDataTable.Columns.Add("U_Remarks", typeof(string));
            foreach (var costLine in entries)
            {
                DataRow row = costsDataTable.NewRow();
                row.SetField("Code", costLine.Code);
                row.SetField("LineId", costLine.LineId);
                row.SetField("Object", "CT_PF_ItemCosting");
                row.SetField("U_LineNum", costLine.U_LineNum);
                row.SetField("U_Use", costLine.U_Use);
                row.SetField("U_WhsCode", costLine.U_WhsCode);
                row.SetField("U_Type", costLine.U_Type);
                row.SetField("U_PriceList", costLine.U_PriceList);
                if (DatabaseConnectionType == DatabaseType.SQL)
                {
                    row.SetField("U_WhenZero", (double)costLine.U_WhenZero);
                    row.SetField("U_ItemCost", (double)costLine.U_ItemCost);
                    row.SetField("U_FixOH", (double)costLine.U_FixOH);
                    row.SetField("U_FixOHPrct", (double)costLine.U_FixOHPrct);
                    row.SetField("U_FixOHPrctCost", (double)costLine.U_FixOHPrctCost);
                    row.SetField("U_FixOHOther", (double)costLine.U_FixOHOther);
                    row.SetField("U_FixOHSubTotal", (double)costLine.U_FixOHSubTotal);
                    row.SetField("U_VarOH", (double)costLine.U_VarOH);
                    row.SetField("U_VarOHPrct", (double)costLine.U_VarOHPrct);
                    row.SetField("U_VarOHPrctCost", (double)costLine.U_VarOHPrctCost);
                    row.SetField("U_VarOHOther", (double)costLine.U_VarOHOther);
                    row.SetField("U_VarOHSubTotal", (double)costLine.U_VarOHSubTotal);
                    row.SetField("U_Total", (double)costLine.U_Total);
                }
                else
                {
                    row.SetField("U_WhenZero", costLine.U_WhenZero);
                    row.SetField("U_ItemCost", costLine.U_ItemCost);
                    row.SetField("U_FixOH", costLine.U_FixOH);
                    row.SetField("U_FixOHPrct", costLine.U_FixOHPrct);
                    row.SetField("U_FixOHPrctCost", costLine.U_FixOHPrctCost);
                    row.SetField("U_FixOHOther", costLine.U_FixOHOther);
                    row.SetField("U_FixOHSubTotal", costLine.U_FixOHSubTotal);
                    row.SetField("U_VarOH", costLine.U_VarOH);
                    row.SetField("U_VarOHPrct", costLine.U_VarOHPrct);
                    row.SetField("U_VarOHPrctCost", costLine.U_VarOHPrctCost);
                    row.SetField("U_VarOHOther", costLine.U_VarOHOther);
                    row.SetField("U_VarOHSubTotal", costLine.U_VarOHSubTotal);
                    row.SetField("U_Total", costLine.U_Total);
                }
                row.SetField("U_Remarks", costLine.U_Remarks);
                costsDataTable.Rows.Add(row);
            }

            using (var cn = DataLayer.GetConnection(Token))
            using (var bulkCopy = BulkMassiveCopy.CreateBulkMassiveCopy(cn, BulkMassiveCopyOptions.TableLock, transaction))
            {

                bulkCopy.BatchSize = BatchSize;
                bulkCopy.BulkCopyTimeout = 300;

                if (DatabaseConnectionType == DatabaseType.SQL)
                {
                    bulkCopy.DestinationTableName = $"[{ITC1TempTableName}]";
                }
                else
                {
                    bulkCopy.DestinationTableName = $"\"{ITC1TempTableName}\"";
                }
                bulkCopy.AddColumnsMapping("Code", "Code");
                bulkCopy.AddColumnsMapping("LineId", "LineId");
                bulkCopy.AddColumnsMapping("Object", "Object");
                bulkCopy.AddColumnsMapping("LogInst", "LogInst");
                bulkCopy.AddColumnsMapping("U_LineNum", "U_LineNum");
                bulkCopy.AddColumnsMapping("U_Use", "U_Use");
                bulkCopy.AddColumnsMapping("U_WhsCode", "U_WhsCode");
                bulkCopy.AddColumnsMapping("U_Type", "U_Type");
                bulkCopy.AddColumnsMapping("U_PriceList", "U_PriceList");
                bulkCopy.AddColumnsMapping("U_WhenZero", "U_WhenZero");
                bulkCopy.AddColumnsMapping("U_ItemCost", "U_ItemCost");
                bulkCopy.AddColumnsMapping("U_FixOH", "U_FixOH");
                bulkCopy.AddColumnsMapping("U_FixOHPrct", "U_FixOHPrct");
                bulkCopy.AddColumnsMapping("U_FixOHPrctCost", "U_FixOHPrctCost");
                bulkCopy.AddColumnsMapping("U_FixOHOther", "U_FixOHOther");
                bulkCopy.AddColumnsMapping("U_FixOHSubTotal", "U_FixOHSubTotal");
                bulkCopy.AddColumnsMapping("U_VarOH", "U_VarOH");
                bulkCopy.AddColumnsMapping("U_VarOHPrct", "U_VarOHPrct");
                bulkCopy.AddColumnsMapping("U_VarOHPrctCost", "U_VarOHPrctCost");
                bulkCopy.AddColumnsMapping("U_VarOHOther", "U_VarOHOther");
                bulkCopy.AddColumnsMapping("U_VarOHSubTotal", "U_VarOHSubTotal");
                bulkCopy.AddColumnsMapping("U_Total", "U_Total");
                bulkCopy.AddColumnsMapping("U_Remarks", "U_Remarks");

                bulkCopy.WriteToServer(costsDataTable);
                bulkCopy.Close();
            }


        }

        /// <summary>
        /// Builds one row per entry: its code and batch size. Off SQL, the double batch size is
        /// converted with Convert.ToDecimal, which throws OverflowException for values outside the
        /// decimal range and for NaN. LogInst is not filled here.
        /// </summary>
        private void FillCodesTempTable(DbTransaction transaction, IEnumerable<Tuple<string, double>> list)
        {
            if (!list.Any())
                return;
            DataTable entriesCodes = new DataTable("AITC");
            entriesCodes.Columns.Add("Code", typeof(string));
            if (DatabaseConnectionType == DatabaseType.SQL)
            {
                entriesCodes.Columns.Add("BatchSize", typeof(double));
            }
            else
            {
                entriesCodes.Columns.Add("BatchSize", typeof(decimal));
            }

            foreach (var costLine in list)
            {
                DataRow row = entriesCodes.NewRow();
                row.SetField("Code", costLine.Item1);
                if (DatabaseConnectionType == DatabaseType.SQL)
                {
                    row.SetField("BatchSize", (double)costLine.Item2);
                }
                else
                {
                    row.SetField("BatchSize", Convert.ToDecimal(costLine.Item2, CultureInfo.InvariantCulture));
                }
                entriesCodes.Rows.Add(row);
            }



            PushCodes(transaction, entriesCodes);
        }

        /// <summary>
        /// Bulk-copies the code rows into the codes staging table on a new connection. DeleteITC7,
        /// the archive inserts and the header update all select by those codes, so this table
        /// decides which documents the merge phase touches.
        /// </summary>
        private void PushCodes(DbTransaction transaction, DataTable tempCodesDataTable)
        {
            Stopwatch sw = Stopwatch.StartNew();

            using (var cn = DataLayer.GetConnection(Token))
            {
                using (var bulkCopy = BulkMassiveCopy.CreateBulkMassiveCopy(cn))
                {
                    bulkCopy.BatchSize = BatchSize;
                    bulkCopy.BulkCopyTimeout = 300;

                    if (DatabaseConnectionType == DatabaseType.SQL)
                    {
                        bulkCopy.DestinationTableName = $"[{ItemCodesTempTableName}]";
                    }
                    else
                    {
                        bulkCopy.DestinationTableName = $"\"{ItemCodesTempTableName}\"";
                    }

                    bulkCopy.AddColumnsMapping("Code", "Code");
                    bulkCopy.AddColumnsMapping("BatchSize", "BatchSize");

                    bulkCopy.WriteToServer(tempCodesDataTable);
                    bulkCopy.Close();
                }
            }

            sw.Stop();
            _logger.Debug($"Pushing Items finished in {sw.Elapsed}");
        }

        /// <summary>
        /// One column list defines both staging tables, so coproducts and scraps share one layout.
        /// The returned array holds the ITC2 name at [0] and the ITC3 name at [1], which is how
        /// Export reads it.
        /// </summary>
        private string[] PrepareITC2andITC3TempTableDefinition(DbTransaction transaction)
        {

            List<Tuple<string, string, Type>> specifications = new List<Tuple<string, string, Type>>()
            {
                new Tuple<string, string, Type>("Code", "NVARCHAR(50)", typeof(string)),
                new Tuple<string, string, Type>("LineId", "int", typeof(int)),
                new Tuple<string, string, Type>("Object", "NVARCHAR(20)", typeof(string)),
                new Tuple<string, string, Type>("LogInst", "int", typeof(int)),
                new Tuple<string, string, Type>("U_LineNum", "int", typeof(int)),
                new Tuple<string, string, Type>("U_Use", "NVARCHAR(1)", typeof(string)),
                new Tuple<string, string, Type>("U_WhsCode", "NVARCHAR(30)", typeof(string)),
                new Tuple<string, string, Type>("U_SequenceNo", "int", typeof(int)),
                new Tuple<string, string, Type>("U_ItemCode", "NVARCHAR(50)", typeof(string)),
                new Tuple<string, string, Type>("U_Type", "NVARCHAR(2)", typeof(string)),
                new Tuple<string, string, Type>("U_PriceList", "NVARCHAR(3)", typeof(string)),
            };

            if (DatabaseConnectionType == DatabaseType.SQL)
            {
                specifications.Add(new Tuple<string, string, Type>("U_WhenZero", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_ItemCost", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_ItemCostPrct", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_ItemCostPrctValue", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_RscCost", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_RscCostPrct", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_RscCostPrctValue", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_FixOH", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_FixOHPrct", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_FixOHPrctValue", "numeric(19,6)", typeof(double)));                
                specifications.Add(new Tuple<string, string, Type>("U_VarOH", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_VarOHPrct", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_VarOHPrctValue", "numeric(19,6)", typeof(double)));
            }
            else
            {
                specifications.Add(new Tuple<string, string, Type>("U_WhenZero", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_ItemCost", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_ItemCostPrct", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_ItemCostPrctValue", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_RscCost", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_RscCostPrct", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_RscCostPrctValue", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_FixOH", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_FixOHPrct", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_FixOHPrctValue", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_VarOH", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_VarOHPrct", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_VarOHPrctValue", "DECIMAL(21,6)", typeof(decimal)));
            }




            // U_Remarks is added last here. The bulk copies map columns by name, so its position
            // does not matter to them.
            specifications.Add(new Tuple<string, string, Type>("U_Remarks", "NVARCHAR(250)", typeof(string)));

            string[] tnames = new string[] { Tools.SqlQueryManager.CreateTable(Token, "RUITC2_ ", specifications, transaction), Tools.SqlQueryManager.CreateTable(Token, "RUITC3_", specifications, transaction) };
            return tnames;


        }

        /// <summary>
        /// Defines the cost staging table. U_Remarks sits before the numeric columns here but after
        /// them in FillITC1TempTable; the name-based mapping makes that safe.
        /// </summary>
        private string PrepareITC1TempTableDefinition(DbTransaction transaction)
        {
            List<Tuple<string, string, Type>> specifications = new List<Tuple<string, string, Type>>()
            {
                new Tuple<string, string, Type>("Code", "NVARCHAR(50)", typeof(string)),
                new Tuple<string, string, Type>("LineId", "int", typeof(int)),
                new Tuple<string, string, Type>("Object", "NVARCHAR(20)", typeof(string)),
                new Tuple<string, string, Type>("LogInst", "int", typeof(int)),
                new Tuple<string, string, Type>("U_LineNum", "int", typeof(int)),
                new Tuple<string, string, Type>("U_Use", "NVARCHAR(1)", typeof(string)),
                new Tuple<string, string, Type>("U_WhsCode", "NVARCHAR(30)", typeof(string)),
                new Tuple<string, string, Type>("U_Type", "NVARCHAR(2)", typeof(string)),
                new Tuple<string, string, Type>("U_PriceList", "NVARCHAR(3)", typeof(string)),
                new Tuple<string, string, Type>("U_Remarks", "NVARCHAR(250)", typeof(string)),

            };

            if (DatabaseConnectionType == DatabaseType.SQL)
            {
                specifications.Add(new Tuple<string, string, Type>("U_WhenZero", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_ItemCost", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_FixOH", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_FixOHPrct", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_FixOHPrctCost", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_FixOHOther", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_FixOHSubTotal", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_VarOH", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_VarOHPrct", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_VarOHPrctCost", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_VarOHOther", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_VarOHSubTotal", "numeric(19,6)", typeof(double)));
                specifications.Add(new Tuple<string, string, Type>("U_Total", "numeric(19,6)", typeof(double)));
            }
            else
            {
                specifications.Add(new Tuple<string, string, Type>("U_WhenZero", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_ItemCost", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_FixOH", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_FixOHPrct", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_FixOHPrctCost", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_FixOHOther", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_FixOHSubTotal", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_VarOH", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_VarOHPrct", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_VarOHPrctCost", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_VarOHOther", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_VarOHSubTotal", "DECIMAL(21,6)", typeof(decimal)));
                specifications.Add(new Tuple<string, string, Type>("U_Total", "DECIMAL(21,6)", typeof(decimal)));
            }

            string tn = Tools.SqlQueryManager.CreateTable(Token, "RU_ITC1", specifications, transaction);
            return tn;
        }

        /// <summary>
        /// The codes staging table has Code, LogInst and BatchSize. BatchSize is numeric(19,6) on
        /// SQL and DECIMAL(21,6) elsewhere, matching FillCodesTempTable.
        /// </summary>
        private void PrepareTempCodesTableDefinition(DbTransaction transaction)
        {

            List<Tuple<string, string, Type>> specifications = new List<Tuple<string, string, Type>>()
            {
                new Tuple<string, string, Type>("Code", "NVARCHAR(50)", typeof(string)),
                new Tuple<string, string, Type>("LogInst", "int", typeof(int)),
            };
            if (DatabaseConnectionType == DatabaseType.SQL)
            {
                specifications.Add(new Tuple<string, string, Type>("BatchSize", "numeric(19,6)", typeof(double)));
            }
            else
            {
                specifications.Add(new Tuple<string, string, Type>("BatchSize", "DECIMAL(21,6)", typeof(decimal)));
            }
            ItemCodesTempTableName = Tools.SqlQueryManager.CreateTable(Token, "RU_OITC", specifications, transaction);


        }

        /// <summary>
        /// Fills the header archive template with the codes staging table, the log table mapped
        /// from "CT_PF_OITC", and the current user's signature. A missing "CT_PF_OITC" mapping
        /// throws and rolls back the whole merge.
        /// </summary>
        private void CreateNewArchiveHeaderRows(DbTransaction transaction)
        {
            using (DbCommand cmd = DataLayerConnection.CreateCommand())
            {
                cmd.CommandTimeout = 0;
                cmd.CommandText = string.Format(
                    DynamicCostingQueries.InsertRowsIntoArchiveHeaderTable,
                    ItemCodesTempTableName,
                    ArchiveTables["CT_PF_OITC"],
                    ConnectionHolder.GetCompany(Token).UserSignature);
                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
            }


        }

        /// <summary>
        /// Fills the header update template with the codes staging table, a date expression and an
        /// HHMM time. The date comes from the database server: CAST(GETDATE() as date) on SQL,
        /// CURRENT_DATE elsewhere. The time comes from the company clock through GetTime; for
        /// example, 09:05 is written as 905.
        /// </summary>
        private void UpdateHeaderRows(DbTransaction transaction)
        {
            using (DbCommand cmd = DataLayerConnection.CreateCommand())
            {
                cmd.CommandTimeout = 0;

                if (DatabaseConnectionType == DatabaseType.SQL)
                {
                    cmd.CommandText = string.Format(DynamicCostingQueries.UpdateCostingHeaderData, ItemCodesTempTableName, "CAST(GETDATE() as date)", Convert.ToInt16(GetTime()));
                }
                else
                {
                    cmd.CommandText = string.Format(DynamicCostingQueries.UpdateCostingHeaderData, ItemCodesTempTableName, "CURRENT_DATE", Convert.ToInt16(GetTime()));
                }

                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Closes and disposes DataLayerConnection if it is still assigned. The catch only
        /// rethrows, so close or dispose errors reach the caller.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (DataLayerConnection != null)
                {
                    DataLayerConnection.Close();
                    DataLayerConnection.Dispose();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
