using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.DynamicCosting.Common;
using CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data;
using NLog;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver
{
    /// <summary>
    /// Rolls the item costing (and, when enabled, the resource costing) of one cost category over
    /// into another through the direct data layer: Initialize reads the source records and the
    /// target records they replace, Execute deletes the targets, writes the copies and revaluates
    /// the items.
    /// </summary>
    internal partial class RollOverManager : IDisposable
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        internal string Token { get; private set; }

        /// <summary>
        /// When set, the progress messages also go to the client's status bar; otherwise they are
        /// only logged.
        /// </summary>
        internal bool DisplayMessages { get; set; }

        /// <summary>
        /// Rolls the resource costing of the source category over as well.
        /// </summary>
        internal bool IsResourceRevaluationEnabled { get; set; }

        /// <summary>
        /// All commands of this manager run on this one connection. On HANA a temporary table
        /// declared and filled by one command is read by the next, and Dispose closes the
        /// connection.
        /// </summary>
        private DbConnection DataLayerConnection;
        private DatabaseType DatabaseConnectionType;
        private ItemCostingSqlData DataToSave;
        private ResourceCostingSqlData ResourceDataToSave;

        private string FromItemCode;
        private string ToItemCode;
        private int ItemGroup;
        private string SqlItemProperties;
        private string DumbItemCode;
        private string SourceCostCategory;
        private string TargetCostCategory;
        private List<string> Warehouses;
        /// <summary>Set by Initialize; Execute initializes first when it has not run.</summary>
        private bool IsInitialized;
        private string WarehouseCodesSqlStatement;
        private bool IsItemCostManagedByWarehouses;
        /// <summary>
        /// Company date and time, taken once when the manager is built rather than when Execute
        /// runs.
        /// </summary>
        private DateTime StartDateTime;

        private List<GeneralData> InitialData = new List<GeneralData>();
        /// <summary>
        /// In HeaderData, CostingDetailsData and CoproductData, each source row adds two adjacent
        /// entries: the source entry, then its Delete entry for the target record.
        /// </summary>
        private List<HeaderEntry> HeaderData = new List<HeaderEntry>();
        private List<CostingDetailsEntry> CostingDetailsData = new List<CostingDetailsEntry>();
        private List<CoproductEntry> CoproductData = new List<CoproductEntry>();
        private List<ScrapEntry> ScrapData = new List<ScrapEntry>();
        private List<RolledCostsPrecisionEntry> RolledCostsData = new List<RolledCostsPrecisionEntry>();
        private List<OverheadCostsEntry> OverheadCostsData = new List<OverheadCostsEntry>();
        private List<CostedBomLineEntry> CostedBomLinesData = new List<CostedBomLineEntry>();
        private List<ResourceHeaderEntry> ResourceHeaderData = new List<ResourceHeaderEntry>();
        private List<ResourceCostsEntry> ResourceCostsData = new List<ResourceCostsEntry>();
        private List<ResourceOverheadCostsEntry> ResourceOverheadCostsData = new List<ResourceOverheadCostsEntry>();
        private Dictionary<string, ResourceCostingToDelete> ResourceCostingCodesToDelete = new Dictionary<string, ResourceCostingToDelete>();

        /// <summary>
        /// The existing lines of the target records, by table (ITC1, ITC2, ...) and then by target
        /// item costing code.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<Data.LineData>>> LineData = new Dictionary<string, Dictionary<string, List<Data.LineData>>>();

        /// <summary>
        /// Create date and time of the target headers that are replaced, by code joined to the
        /// cost category code, so the rewritten header keeps them.
        /// </summary>
        private Dictionary<string, Tuple<DateTime, short>> _createDatesAndTimesForDeletes = new Dictionary<string, Tuple<DateTime, short>>();

        /// <summary>
        /// itemGroup -1 means all item groups; warehousesSqlStatement is the list of warehouse
        /// literals the queries put in their IN (...) condition, as the static
        /// GetWarehousesSqlStatement(warehouses, token) builds it and @CT_PF_CONFIG.U_ROWarehouses
        /// keeps it (both callers, ProcessForceCompany.RunRollOver and ItemRevaluationRestorer,
        /// pass it so); an empty one stands for all warehouses ('ALL') when item costs are not
        /// managed by warehouse. sqlItemProperties, when not empty, is the item properties
        /// condition of the initial data query.
        /// </summary>
        public RollOverManager(string token, string fromItemCode, string toItemCode, int itemGroup, string sourceCostCategory, string targetCostCategory, string warehousesSqlStatement, string sqlItemProperties)
        {
            Token = token;
            // Null item codes are kept as empty strings.
            FromItemCode = fromItemCode ?? "";
            ToItemCode = toItemCode ?? "";
            ItemGroup = itemGroup;
            SourceCostCategory = sourceCostCategory;
            TargetCostCategory = targetCostCategory;
            Warehouses = new List<string>();
            SqlItemProperties = sqlItemProperties;

            // Every query below takes the MsSqlQueries text only for DatabaseType.SQL; any other
            // type gets the HanaQueries text.
            DatabaseConnectionType = ConnectionHolder.DbType;
            // Held until Dispose.
            DataLayerConnection = DataLayer.GetConnection(token);
            DataToSave = new ItemCostingSqlData(DatabaseConnectionType);
            ResourceDataToSave = new ResourceCostingSqlData(DatabaseConnectionType);

            DumbItemCode = Configuration.Configuration.GetDumbItem(token);
            IsItemCostManagedByWarehouses = CheckItemCostManagedByWarehouses(token);
            // A null or empty statement is replaced by the parameterless
            // GetWarehousesSqlStatement. A given one goes verbatim into the queries through
            // string.Format, so it must already be the literal list of the IN (...) condition.
            WarehouseCodesSqlStatement = string.IsNullOrEmpty(warehousesSqlStatement) ? GetWarehousesSqlStatement() : warehousesSqlStatement;
            // Read once here, so later steps see this value however late Execute runs.
            StartDateTime = ConnectionHolder.GetCompanyDateTime(token);
        }

        public void Dispose()
        {
            // The field is cleared, so a second Dispose does nothing.
            if (DataLayerConnection != null)
            {
                DataLayerConnection.Close();
                DataLayerConnection.Dispose();
                DataLayerConnection = null;
            }
        }

        /// <summary>
        /// Reads the source records of the roll-over and the target records they replace. Run it
        /// once before Execute (Execute runs it itself when it has not run).
        /// </summary>
        public void Initialize(ProgressBar progressBar)
        {
            // Set before the reads, so it stays true when one of them throws, and Execute will not
            // read again.
            IsInitialized = true;
            LogTableManager.RetrieveLogTableNames(Token);

            // GetLineData must run before the entry readers, because they look up target lines in
            // LineData. Without it, every Delete entry falls back to the source line numbers
            // (costing details) or to 0 (co-products).
            GetHeaderData(progressBar);
            GetLineData();

            // Each reader below also runs its delete step after reading, with the same warehouse
            // statement.
            GetHeaderEntries(progressBar);
            GetCostingDetailsEntries(progressBar);
            GetCoproductsEntries(progressBar);
            GetScrapEntries(progressBar);
            GetRolledCostsEntries(progressBar);
            GetOverheadCostsEntries(progressBar);
            GetCostedBomLinesEntries(progressBar);
        }

        private void DisplayMessage(string messageId, params object[] parameters)
        {
            // A message goes either to the status bar or to the log, never both.
            if (DisplayMessages)
                StatusBarTools.DisplayMessage(messageId, parameters);
            else
                Logger.Info(Translation.GetTranslatedMessage(messageId, parameters));
        }

        private void LogMessageToFile(string messageId, params object[] parameters)
        {
            // Always written to the log, whatever DisplayMessages is.
            Logger.Info(Translation.GetTranslatedMessage(messageId, parameters));
        }

        /// <summary>
        /// Loads the lines of the target records, in packages of the source codes. Rows with an
        /// empty table or code are skipped.
        /// </summary>
        private void GetLineData()
        {
            // Cleared first, so running it again replaces the lines instead of adding to them.
            LineData.Clear();

            foreach (string sourceCodes in GetSourceCodesSqlStatements())
            {
                // Each package is formatted into the query as it stands; an empty one is skipped
                // rather than sent.
                if (string.IsNullOrEmpty(sourceCodes))
                    continue;

                using (var command = DataLayerConnection.CreateCommand())
                {
                    command.CommandText = string.Format(DatabaseConnectionType == DatabaseType.SQL ? MsSqlQueries.GetLineData : HanaQueries.GetLineData, sourceCodes);

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Convert.ToString turns a NULL column into an empty string and
                            // ConvertToInt turns it into 0, so a NULL never becomes a null field
                            // here.
                            var line = new Data.LineData
                            {
                                Table = Convert.ToString(reader["Table"], CultureInfo.InvariantCulture),
                                Code = Convert.ToString(reader["Code"], CultureInfo.InvariantCulture),
                                LineId = ConvertToInt(reader["LineId"]),
                                LineNo = ConvertToInt(reader["LineNo"]),
                                WarehouseCode = Convert.ToString(reader["WarehouseCode"], CultureInfo.InvariantCulture),
                                SequenceNo = ConvertToInt(reader["SequenceNo"]),
                                CoproductCode = Convert.ToString(reader["CoproductCode"], CultureInfo.InvariantCulture),
                                ScrapCode = Convert.ToString(reader["ScrapCode"], CultureInfo.InvariantCulture),
                                RoutingCode = Convert.ToString(reader["RoutingCode"], CultureInfo.InvariantCulture),
                                OverheadTypeCode = Convert.ToString(reader["OverheadTypeCode"], CultureInfo.InvariantCulture),
                                OverheadTypeName = Convert.ToString(reader["OverheadTypeName"], CultureInfo.InvariantCulture),
                                OverheadType = Convert.ToString(reader["OverheadType"], CultureInfo.InvariantCulture),
                                OverheadSubtype = Convert.ToString(reader["OverheadSubtype"], CultureInfo.InvariantCulture),
                                Guid = Convert.ToString(reader["Guid"], CultureInfo.InvariantCulture),
                                CostedBomLineType = Convert.ToString(reader["CostedBomLineType"], CultureInfo.InvariantCulture)
                            };

                            // A row needs both keys to be stored. Because NULL reads as empty,
                            // rows with a NULL table or code are dropped too.
                            if (string.IsNullOrEmpty(line.Table) || string.IsNullOrEmpty(line.Code))
                                continue;

                            if (!LineData.ContainsKey(line.Table))
                                LineData.Add(line.Table, new Dictionary<string, List<Data.LineData>>());
                            if (!LineData[line.Table].ContainsKey(line.Code))
                                LineData[line.Table].Add(line.Code, new List<Data.LineData>());
                            // Lines of one table and code keep the order the query returns them
                            // in. FindLineData takes the first match, so among duplicates the
                            // earliest row wins.
                            LineData[line.Table][line.Code].Add(line);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the item costing headers of the source category. Each source header adds two
        /// entries: the source copy and a Delete entry that rewrites the target record under its
        /// own code, name and DocEntry in the target category.
        /// </summary>
        private void GetHeaderEntries(ProgressBar progressBar)
        {
            var counter = 0;

            // On HANA the read takes three commands: declare the temporary table, fill it using
            // the warehouse statement, then select from it. On SQL a single formatted query does
            // all of this.
            if (DatabaseConnectionType == DatabaseType.Hana)
            {
                using (var dbCommand = DataLayerConnection.CreateCommand())
                {
                    dbCommand.CommandText = HanaQueries.GetHeaderDataBasedOnTemporaryTableDeclare;
                    dbCommand.ExecuteNonQuery();
                }

                using (var dbCommand = DataLayerConnection.CreateCommand())
                {
                    dbCommand.CommandText = string.Format(HanaQueries.GetHeaderDataBasedOnTemporaryTable, WarehouseCodesSqlStatement);
                    dbCommand.ExecuteNonQuery();
                }
            }

            using (var dbCommand = DataLayerConnection.CreateCommand())
            {
                // The HANA select takes no format argument; its rows were already limited when the
                // table was filled.
                dbCommand.CommandText = DatabaseConnectionType == DatabaseType.SQL ? string.Format(MsSqlQueries.GetHeaderDataBasedOnTemporaryTable, WarehouseCodesSqlStatement) : HanaQueries.GetHeaderDataBasedOnTemporaryTableSelect;
                using (var dbDataReader = dbCommand.ExecuteReader())
                {
                    while (dbDataReader.Read())
                    {
                        // An empty or NULL DocEntry, LogInst or UserSign reads as 0.
                        var entry = new HeaderEntry(Token)
                        {
                            Delete = false,
                            Code = Convert.ToString(dbDataReader["Code"], CultureInfo.InvariantCulture),
                            Name = Convert.ToString(dbDataReader["Name"], CultureInfo.InvariantCulture),
                            DocEntry = ConvertToInt(dbDataReader["DocEntry"]),
                            Canceled = Convert.ToString(dbDataReader["Canceled"], CultureInfo.InvariantCulture),
                            Object = Convert.ToString(dbDataReader["Object"], CultureInfo.InvariantCulture),
                            LogInst = ConvertToInt(dbDataReader["LogInst"]),
                            UserSign = ConvertToInt(dbDataReader["UserSign"]),
                            Transfered = Convert.ToString(dbDataReader["Transfered"], CultureInfo.InvariantCulture),
                            DataSource = Convert.ToString(dbDataReader["DataSource"], CultureInfo.InvariantCulture),
                            U_PFVersion = Convert.ToString(dbDataReader["U_PFVersion"], CultureInfo.InvariantCulture),
                            U_PFDBVersion = Convert.ToString(dbDataReader["U_PFDBVersion"], CultureInfo.InvariantCulture),
                            U_ItemCode = Convert.ToString(dbDataReader["U_ItemCode"], CultureInfo.InvariantCulture),
                            U_RevCode = Convert.ToString(dbDataReader["U_RevCode"], CultureInfo.InvariantCulture),
                            U_CostCategoryCode = Convert.ToString(dbDataReader["U_CostCategoryCode"], CultureInfo.InvariantCulture),
                            U_OptCostBatchSize = ConvertToDouble(dbDataReader["U_OptCostBatchSize"]),
                            U_SavedCostedBomConf = Convert.ToString(dbDataReader["U_SavedCostedBomConf"], CultureInfo.InvariantCulture)
                        };

                        HeaderData.Add(entry);

                        // The copy keeps the source values; only its identity and category are
                        // those of the target record it replaces.
                        var entryToDelete = new HeaderEntry(Token)
                        {
                            Delete = true,
                            Code = Convert.ToString(dbDataReader["DestinationItemCostingCode"], CultureInfo.InvariantCulture),
                            DocEntry = ConvertToInt(dbDataReader["DestinationDocumentEntry"]),
                            Canceled = entry.Canceled,
                            Object = entry.Object,
                            LogInst = entry.LogInst,
                            UserSign = entry.UserSign,
                            Transfered = entry.Transfered,
                            DataSource = entry.DataSource,
                            U_PFVersion = entry.U_PFVersion,
                            U_PFDBVersion = entry.U_PFDBVersion,
                            U_ItemCode = entry.U_ItemCode,
                            U_RevCode = entry.U_RevCode,
                            U_CostCategoryCode = TargetCostCategory,
                            U_OptCostBatchSize = entry.U_OptCostBatchSize,
                            U_SavedCostedBomConf = entry.U_SavedCostedBomConf
                        };
                        // Set after the initializer because it copies Code, and an object
                        // initializer cannot read the variable it is assigning.
                        entryToDelete.Name = entryToDelete.Code;

                        HeaderData.Add(entryToDelete);

                        // The bar moves once per 2,500 source rows (5,000 entries). For example,
                        // 6,000 rows move it twice, at rows 2,500 and 5,000, and fewer than 2,500
                        // rows do not move it at all.
                        counter++;
                        if (counter % 2500 == 0)
                            IncreaseProgressBar(progressBar);
                    }
                }
            }

            // The delete step starts only after the reader above is disposed, since both use the
            // same connection. On HANA its temporary table is declared first.
            if (DatabaseConnectionType == DatabaseType.Hana)
            {
                using (var dbCommand = DataLayerConnection.CreateCommand())
                {
                    dbCommand.CommandText = HanaQueries.SetHeaderDataToDeleteBasedOnTemporaryTableDeclare;
                    dbCommand.ExecuteNonQuery();
                }
            }

            using (var dbCommand = DataLayerConnection.CreateCommand())
            {
                // Both databases format the warehouse statement into this step.
                dbCommand.CommandText = string.Format(DatabaseConnectionType == DatabaseType.SQL ? MsSqlQueries.SetHeaderDataToDeleteBasedOnTemporaryTable : HanaQueries.SetHeaderDataToDeleteBasedOnTemporaryTable, WarehouseCodesSqlStatement);
                dbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Works like GetScrapEntries for the costing detail lines (ITC1); target lines are
        /// matched on the warehouse.
        /// </summary>
        private void GetCostingDetailsEntries(ProgressBar progressBar)
        {
            var counter = 0;

            if (DatabaseConnectionType == DatabaseType.Hana)
            {
                using (var dbCommand = DataLayerConnection.CreateCommand())
                {
                    dbCommand.CommandText = HanaQueries.GetCostingDetailsDataBasedOnTemporaryTableDeclare;
                    dbCommand.ExecuteNonQuery();
                }

                using (var dbCommand = DataLayerConnection.CreateCommand())
                {
                    dbCommand.CommandText = string.Format(HanaQueries.GetCostingDetailsDataBasedOnTemporaryTable, WarehouseCodesSqlStatement);
                    dbCommand.ExecuteNonQuery();
                }
            }

            using (var dbCommand = DataLayerConnection.CreateCommand())
            {
                dbCommand.CommandText = DatabaseConnectionType == DatabaseType.SQL ? string.Format(MsSqlQueries.GetCostingDetailsDataBasedOnTemporaryTable, WarehouseCodesSqlStatement) : HanaQueries.GetCostingDetailsDataBasedOnTemporaryTableSelect;
                using (var dbDataReader = dbCommand.ExecuteReader())
                {
                    while (dbDataReader.Read())
                    {
                        // Read before the entry, since only the Delete entry uses it.
                        var destinationItemCostingCode = Convert.ToString(dbDataReader["DestinationItemCostingCode"], CultureInfo.InvariantCulture);

                        var entry = new CostingDetailsEntry()
                        {
                            Delete = false,
                            Code = Convert.ToString(dbDataReader["Code"], CultureInfo.InvariantCulture),
                            LineId = ConvertToInt(dbDataReader["LineId"]),
                            U_LineNum = ConvertToInt(dbDataReader["U_LineNum"]),
                            U_Use = Convert.ToString(dbDataReader["U_Use"], CultureInfo.InvariantCulture),
                            U_WhsCode = Convert.ToString(dbDataReader["U_WhsCode"], CultureInfo.InvariantCulture),
                            U_Type = Convert.ToString(dbDataReader["U_Type"], CultureInfo.InvariantCulture),
                            U_PriceList = Convert.ToString(dbDataReader["U_PriceList"], CultureInfo.InvariantCulture),
                            U_WhenZero = ConvertToDouble(dbDataReader["U_WhenZero"]),
                            U_ItemCost = ConvertToDouble(dbDataReader["U_ItemCost"]),
                            U_FixOH = ConvertToDouble(dbDataReader["U_FixOH"]),
                            U_FixOHPrct = ConvertToDouble(dbDataReader["U_FixOHPrct"]),
                            U_FixOHPrctCost = ConvertToDouble(dbDataReader["U_FixOHPrctCost"]),
                            U_FixOHOther = ConvertToDouble(dbDataReader["U_FixOHOther"]),
                            U_FixOHSubTotal = ConvertToDouble(dbDataReader["U_FixOHSubTotal"]),
                            U_VarOH = ConvertToDouble(dbDataReader["U_VarOH"]),
                            U_VarOHPrct = ConvertToDouble(dbDataReader["U_VarOHPrct"]),
                            U_VarOHPrctCost = ConvertToDouble(dbDataReader["U_VarOHPrctCost"]),
                            U_VarOHOther = ConvertToDouble(dbDataReader["U_VarOHOther"]),
                            U_VarOHSubTotal = ConvertToDouble(dbDataReader["U_VarOHSubTotal"]),
                            U_Total = ConvertToDouble(dbDataReader["U_Total"]),
                            U_Remarks = Convert.ToString(dbDataReader["U_Remarks"], CultureInfo.InvariantCulture)
                        };

                        CostingDetailsData.Add(entry);

                        // Without a matching target line the Delete entry keeps the source line's
                        // numbers.
                        var lineData = FindLineData("ITC1", destinationItemCostingCode, x => x.WarehouseCode == entry.U_WhsCode);

                        CostingDetailsData.Add(new CostingDetailsEntry()
                        {
                            Delete = true,
                            Code = destinationItemCostingCode,
                            LineId = lineData != null ? lineData.LineId : entry.LineId,
                            U_LineNum = lineData != null ? lineData.LineNo : entry.U_LineNum,
                            U_Use = entry.U_Use,
                            U_WhsCode = entry.U_WhsCode,
                            U_Type = entry.U_Type,
                            U_PriceList = entry.U_PriceList,
                            U_WhenZero = entry.U_WhenZero,
                            U_ItemCost = entry.U_ItemCost,
                            U_FixOH = entry.U_FixOH,
                            U_FixOHPrct = entry.U_FixOHPrct,
                            U_FixOHPrctCost = entry.U_FixOHPrctCost,
                            U_FixOHOther = entry.U_FixOHOther,
                            U_FixOHSubTotal = entry.U_FixOHSubTotal,
                            U_VarOH = entry.U_VarOH,
                            U_VarOHPrct = entry.U_VarOHPrct,
                            U_VarOHPrctCost = entry.U_VarOHPrctCost,
                            U_VarOHOther = entry.U_VarOHOther,
                            U_VarOHSubTotal = entry.U_VarOHSubTotal,
                            U_Total = entry.U_Total,
                            U_Remarks = entry.U_Remarks
                        });

                        counter++;
                        if (counter % 2500 == 0)
                            IncreaseProgressBar(progressBar);
                    }
                }
            }

            // As for the headers, the delete step starts only after the reader is closed.
            if (DatabaseConnectionType == DatabaseType.Hana)
            {
                using (var dbCommand = DataLayerConnection.CreateCommand())
                {
                    dbCommand.CommandText = HanaQueries.SetCostingDetailsDataToDeleteBasedOnTemporaryTableDeclare;
                    dbCommand.ExecuteNonQuery();
                }
            }

            using (var dbCommand = DataLayerConnection.CreateCommand())
            {
                dbCommand.CommandText = string.Format(DatabaseConnectionType == DatabaseType.SQL ? MsSqlQueries.SetCostingDetailsDataToDeleteBasedOnTemporaryTable : HanaQueries.SetCostingDetailsDataToDeleteBasedOnTemporaryTable, WarehouseCodesSqlStatement);
                dbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Works like GetScrapEntries for the co-product lines (ITC2); target lines are matched on
        /// the warehouse, the sequence number and the co-product code.
        /// </summary>
        private void GetCoproductsEntries(ProgressBar progressBar)
        {
            var counter = 0;

            if (DatabaseConnectionType == DatabaseType.Hana)
            {
                using (var dbCommand = DataLayerConnection.CreateCommand())
                {
                    dbCommand.CommandText = HanaQueries.GetCoproductsDataBasedOnTemporaryTableDeclare;
                    dbCommand.ExecuteNonQuery();
                }

                using (var dbCommand = DataLayerConnection.CreateCommand())
                {
                    dbCommand.CommandText = string.Format(HanaQueries.GetCoproductsDataBasedOnTemporaryTable, WarehouseCodesSqlStatement);
                    dbCommand.ExecuteNonQuery();
                }
            }

            using (var dbCommand = DataLayerConnection.CreateCommand())
            {
                dbCommand.CommandText = DatabaseConnectionType == DatabaseType.SQL ? string.Format(MsSqlQueries.GetCoproductsDataBasedOnTemporaryTable, WarehouseCodesSqlStatement) : HanaQueries.GetCoproductsDataBasedOnTemporaryTableSelect;
                using (var dbDataReader = dbCommand.ExecuteReader())
                {
                    while (dbDataReader.Read())
                    {
                        var destinationItemCostingCode = Convert.ToString(dbDataReader["DestinationItemCostingCode"], CultureInfo.InvariantCulture);

                        var entry = new CoproductEntry()
                        {
                            Delete = false,
                            Code = Convert.ToString(dbDataReader["Code"], CultureInfo.InvariantCulture),
                            LineId = ConvertToInt(dbDataReader["LineId"]),
                            U_LineNum = ConvertToInt(dbDataReader["U_LineNum"]),
                            U_Use = Convert.ToString(dbDataReader["U_Use"], CultureInfo.InvariantCulture),
                            U_WhsCode = Convert.ToString(dbDataReader["U_WhsCode"], CultureInfo.InvariantCulture),
                            U_SequenceNo = ConvertToInt(dbDataReader["U_SequenceNo"]),
                            U_ItemCode = Convert.ToString(dbDataReader["U_ItemCode"], CultureInfo.InvariantCulture),
                            U_Type = Convert.ToString(dbDataReader["U_Type"], CultureInfo.InvariantCulture),
                            U_PriceList = Convert.ToString(dbDataReader["U_PriceList"], CultureInfo.InvariantCulture),
                            U_WhenZero = ConvertToDouble(dbDataReader["U_WhenZero"]),
                            U_ItemCost = ConvertToDouble(dbDataReader["U_ItemCost"]),
                            U_ItemCostPrct = ConvertToDouble(dbDataReader["U_ItemCostPrct"]),
                            U_ItemCostPrctValue = ConvertToDouble(dbDataReader["U_ItemCostPrctValue"]),
                            U_RscCost = ConvertToDouble(dbDataReader["U_RscCost"]),
                            U_RscCostPrct = ConvertToDouble(dbDataReader["U_RscCostPrct"]),
                            U_RscCostPrctValue = ConvertToDouble(dbDataReader["U_RscCostPrctValue"]),
                            U_FixOH = ConvertToDouble(dbDataReader["U_FixOH"]),
                            U_FixOHPrct = ConvertToDouble(dbDataReader["U_FixOHPrct"]),
                            U_FixOHPrctValue = ConvertToDouble(dbDataReader["U_FixOHPrctValue"]),
                            U_VarOH = ConvertToDouble(dbDataReader["U_VarOH"]),
                            U_VarOHPrct = ConvertToDouble(dbDataReader["U_VarOHPrct"]),
                            U_VarOHPrctValue = ConvertToDouble(dbDataReader["U_VarOHPrctValue"]),
                            U_Remarks = Convert.ToString(dbDataReader["U_Remarks"], CultureInfo.InvariantCulture)
                        };

                        CoproductData.Add(entry);

                        // All three must agree: warehouse, sequence number and co-product item
                        // code.
                        var lineData = FindLineData("ITC2", destinationItemCostingCode, x => x.WarehouseCode == entry.U_WhsCode && x.SequenceNo == entry.U_SequenceNo && x.CoproductCode == entry.U_ItemCode);

                        CoproductData.Add(new CoproductEntry()
                        {
                            Delete = true,
                            Code = destinationItemCostingCode,
                            LineId = lineData != null ? lineData.LineId : 0,
                            U_LineNum = lineData != null ? lineData.LineNo : 0,
                            U_Use = entry.U_Use,
                            U_WhsCode = entry.U_WhsCode,
                            U_SequenceNo = entry.U_SequenceNo,
                            U_ItemCode = entry.U_ItemCode,
                            U_Type = entry.U_Type,
                            U_PriceList = entry.U_PriceList,
                            U_WhenZero = entry.U_WhenZero,
                            U_ItemCost = entry.U_ItemCost,
                            U_ItemCostPrct = entry.U_ItemCostPrct,
                            U_ItemCostPrctValue = entry.U_ItemCostPrctValue,
                            U_RscCost = entry.U_RscCost,
                            U_RscCostPrct = entry.U_RscCostPrct,
                            U_RscCostPrctValue = entry.U_RscCostPrctValue,
                            U_FixOH = entry.U_FixOH,
                            U_FixOHPrct = entry.U_FixOHPrct,
                            U_FixOHPrctValue = entry.U_FixOHPrctValue,
                            U_VarOH = entry.U_VarOH,
                            U_VarOHPrct = entry.U_VarOHPrct,
                            U_VarOHPrctValue = entry.U_VarOHPrctValue,
                            U_Remarks = entry.U_Remarks
                        });

                        counter++;
                        if (counter % 2500 == 0)
                            IncreaseProgressBar(progressBar);
                    }
                }
            }

            // The same delete step as for the headers, run after the reader is closed.
            if (DatabaseConnectionType == DatabaseType.Hana)
            {
                using (var dbCommand = DataLayerConnection.CreateCommand())
                {
                    dbCommand.CommandText = HanaQueries.SetCoproductsDataToDeleteBasedOnTemporaryTableDeclare;
                    dbCommand.ExecuteNonQuery();
                }
            }

            using (var dbCommand = DataLayerConnection.CreateCommand())
            {
                dbCommand.CommandText = string.Format(DatabaseConnectionType == DatabaseType.SQL ? MsSqlQueries.SetCoproductsDataToDeleteBasedOnTemporaryTable : HanaQueries.SetCoproductsDataToDeleteBasedOnTemporaryTable, WarehouseCodesSqlStatement);
                dbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Keeps the create date and time of every target header that is rewritten. Each code is
        /// read with its own parameterised query.
        /// </summary>
        private void GetHistoricalCreateDatesTimes(DbTransaction transaction)
        {
            // Cleared on each call, so dates from an earlier run are not reused.
            _createDatesAndTimesForDeletes.Clear();

            // Only Delete headers carry target codes. One with an empty code has nothing to look
            // up.
            foreach (var header in HeaderData.Where(x => x.Delete && !string.IsNullOrEmpty(x.Code)))
            {
                // Every Delete header carries TargetCostCategory, so the key is the code followed
                // by the target category. For example, code "IC10" with category "STD" gives
                // "IC10STD".
                var key = header.Code + header.U_CostCategoryCode;
                // A target code seen twice is queried once, and the first result stays.
                if (_createDatesAndTimesForDeletes.ContainsKey(key))
                    continue;

                var queryManager = new QueryManager { SimpleTableName = "@CT_PF_OITC" };
                queryManager.SetSimpleResultFields("CreateDate", "CreateTime");
                // The lookup is by Code alone; the category is only part of the dictionary key.
                queryManager.SetSimpleWhereFields("Code");
                using (var recordset = queryManager.ExecuteSimpleParameters(Token, header.Code))
                {
                    // A code with no @CT_PF_OITC row gets no entry in the dictionary.
                    if (recordset.RecordCount > 0)
                    {
                        DateTime createDate = recordset.Fields.Item("CreateDate").Value;
                        // CreateTime must fit a short. A value above 32,767 makes Convert.ToInt16
                        // throw OverflowException out of this method.
                        short createTime = Convert.ToInt16(recordset.Fields.Item("CreateTime").Value, CultureInfo.InvariantCulture);
                        _createDatesAndTimesForDeletes.Add(key, new Tuple<DateTime, short>(createDate, createTime));
                    }
                }
            }
        }

        private Data.LineData FindLineData(string table, string code, Func<Data.LineData, bool> predicate)
        {
            // The null check comes before ContainsKey(code), which throws ArgumentNullException on
            // a null key. The method returns null when the table, the code or a matching line is
            // missing.
            if (!LineData.ContainsKey(table) || code == null || !LineData[table].ContainsKey(code))
                return null;
            return LineData[table][code].FirstOrDefault(predicate);
        }

        /// <summary>
        /// Convert.ToString turns null and DBNull into an empty string, which gives 0. "42" gives
        /// 42, while "1.5" throws FormatException and a value beyond the int range throws
        /// OverflowException.
        /// </summary>
        private static int ConvertToInt(object value)
        {
            var text = Convert.ToString(value, CultureInfo.InvariantCulture);
            return string.IsNullOrEmpty(text) ? 0 : Convert.ToInt32(text, CultureInfo.InvariantCulture);
        }
    }
}
