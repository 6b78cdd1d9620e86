/*
 * Loads item costing data from the database for restoration. The constructor opens a data-layer
 * connection, creates the roll-up manager and the empty in-memory collections. Initialize reads
 * the archive-restore flag and the next log instance numbers, then deletes either all data or only
 * rows without a header. It next loads line, header, warehouse and routing data, and picks the
 * warehouse-based or non-warehouse readers from the static IsItemCostManagedByWarehouses flag,
 * which nothing here assigns. InitializeDataFromCsvFile is a separate entry that merges CSV rows
 * after loading line and header data, and Dispose releases the roll-up manager and the connection.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.DynamicCosting.Common;
using CylaLia.ProcessForce.API.DynamicCosting.Restoration.Data;
using CylaLia.ProcessForce.API.DynamicCosting.RollUp;
using static CylaLia.ProcessForce.API.Queries.Query;
using DataRow = System.Data.DataRow;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;

namespace CylaLia.ProcessForce.API.DynamicCosting.Restoration
{
    public partial class ItemCostingRestorationManager
    {
        #region "Variables"

        private int NextCode = 0;
        private int NextDocEntry = 0;
        private string ProcessForceVersion = "";
        private string DatabaseVersion = "";
        private int UserId = 0;
        internal List<HeaderEntry> HeaderData { set; get; }
        internal List<CostingDetailsEntry> CostingDetailsData { set; get; }
        internal List<CoproductEntry> CoproductsData { set; get; }
        internal List<ScrapEntry> ScrapData { set; get; }
        internal List<RolledCostsPrecisionEntry> RolledCostsPrecisionData { set; get; }
        internal Dictionary<string, LineData> Lines { set; get; }
        internal List<RoutingData> RoutingsData { set; get; }
        internal Dictionary<string, List<string>> WarehousesData { set; get; }
        internal string Token { get; private set; }
        private DatabaseType DatabaseConnectionType;
        private DbConnection DataLayerConnection;
        private ItemCostingSqlData DataToSave;
        private DynamicCostingDataManager RollUpManager { get; set; }
        /// <summary>
        /// Static, so it is shared by every instance; Initialize only reads it, and
        /// CheckItemCostManagedByWarehouses returns a value without storing it here.
        /// </summary>
        public static bool IsItemCostManagedByWarehouses = false;
        internal bool AtLeastOneRecordMustBeRestored { get; set; }

        #endregion

        #region "Properties"

        /// <summary>
        /// Static and overwritten by each constructor call, so the most recently created instance
        /// decides it for all of them.
        /// </summary>
        public static bool DeleteAllData { get; set; }
        private bool RestoreArchiveData { get; set; }
        /// <summary>
        /// Static map from Code to the next log instance number; each constructor replaces it with
        /// an empty dictionary, dropping values loaded by an earlier instance.
        /// </summary>
        public static Dictionary<string, int> NextLogInstValues { get; set; }

        #endregion

        #region "Constructor"

        /// <summary>
        /// Builds all collections empty and runs the roll-up manager's InitializeInitialCosts right
        /// away, so construction already uses the connection for the token. Nothing is loaded until
        /// Initialize or InitializeDataFromCsvFile is called.
        /// </summary>
        public ItemCostingRestorationManager(string token, bool deleteAll = false)
        {
            Token = token;
            DeleteAllData = deleteAll;
            RestoreArchiveData = true;
            AtLeastOneRecordMustBeRestored = false;
            NextLogInstValues = new Dictionary<string, int>(1);
            DatabaseConnectionType = ConnectionHolder.DbType;
            DataLayerConnection = DataLayer.GetConnection(Token);
            HeaderData = new List<HeaderEntry>(1);
            CostingDetailsData = new List<CostingDetailsEntry>(1);
            CoproductsData = new List<CoproductEntry>(1);
            ScrapData = new List<ScrapEntry>(1);
            RolledCostsPrecisionData = new List<RolledCostsPrecisionEntry>(1);
            Lines = new Dictionary<string, LineData>(1);
            RoutingsData = new List<RoutingData>(1);
            WarehousesData = new Dictionary<string, List<string>>(1);
            DataToSave = new ItemCostingSqlData(DatabaseConnectionType);
            UserId = ConnectionHolder.GetCompany(token).UserSignature;
            RollUpManager = new DynamicCostingDataManager(token);
            RollUpManager.InitializeInitialCosts();
        }

        #endregion

        #region "Dispose"

        /// <summary>
        /// Each resource is null-checked, and the connection is closed before it is disposed.
        /// </summary>
        public void Dispose()
        {
            if (RollUpManager != null)
            {
                RollUpManager.Dispose();
            }

            if (DataLayerConnection != null)
            {
                DataLayerConnection.Close();
                DataLayerConnection.Dispose();
            }
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Reads PriceSys from the first OADM row: no row, an empty value or "N" gives false, and
        /// any other value, for example "Y", gives true.
        /// </summary>
        public static bool CheckItemCostManagedByWarehouses(string Token)
        {
            QueryManager query = new QueryManager();
            query.SimpleTableName = "OADM";
            query.SetSimpleResultFields(new string[] { "PriceSys" });


            using (var data = query.ExecuteSimpleParameters(Token))
            {
                if (data.RecordCount == 0)
                    return false;

                string PriceSys = data.Fields.Item("PriceSys").Value;

                if (string.IsNullOrEmpty(PriceSys) || PriceSys == "N")
                    return false;

                return true;
            }
        }

        public void Initialize()
        {
            // The archive flag and log instance numbers are read before anything is deleted.
            CheckArchiveDataRestorationStatus();
            InitializeNextLogInstValues();

            if (DeleteAllData)
            {
                DeleteAllDataBeforeRestoration();
            }
            else
            {
                DeleteDataWithoutHeader();
                // The clean-up procedure runs only on the partial-delete path; a full delete does
                // not call it.
                CostingQueries.CallCleanUpProcedure(Token);
            }

            // Clearing the lists makes a repeated Initialize start from empty collections;
            // routings and warehouses are not cleared here.
            HeaderData.Clear();
            CostingDetailsData.Clear();
            CoproductsData.Clear();
            ScrapData.Clear();
            RolledCostsPrecisionData.Clear();
            Lines.Clear();

            if (DeleteAllData)
            {
                // Header rows are removed only in full-delete mode, after the other data was
                // deleted above.
                DeleteHeaderData();
            }
            // Line data is loaded before InitializeHeaderData, and InitializeDataFromCsvFile keeps
            // the same order.
            GetCostingDetailsLineData();
            GetCoproductsLineData();
            GetScrapLineData();
            GetRolledCostsPrecisionLineData();

            InitializeHeaderData();

            GetWarehousesData();
            GetRoutingsData();

            // The two branches load the same five kinds of data: header, costing details,
            // coproducts, scrap and rolled-cost precision, using different readers.
            if (IsItemCostManagedByWarehouses)
            {
                GetHeaderData();
                GetCostingDetailsData();
                GetCoproductsData();
                GetScrapData();
                GetRolledCostsPrecisionData();
            }
            else
            {
                GetHeaderDataWhenItemCostIsNotManagedByWarehouses();
                GetCostingDetailsDataWhenItemCostIsNotManagedByWarehouses();
                GetCoproductsDataWhenItemCostIsNotManagedByWarehouses();
                GetScrapDataWhenItemCostIsNotManagedByWarehouses();
                GetRolledCostsPrecisionDataWhenItemCostIsNotManagedByWarehouses();
            }
        }

        /// <summary>
        /// Fills the static map from the query; if a Code appears twice, the later row's value
        /// replaces the earlier one.
        /// </summary>
        private void InitializeNextLogInstValues()
        {
            using (var sqlCmd = DataLayerConnection.CreateCommand())
            {
                sqlCmd.CommandText = RestoreSqlQueries.GetNextLogInstValues;

                using (var reader = sqlCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var code = Convert.ToString(reader["Code"], CultureInfo.InvariantCulture);
                        int nextLogInst = Convert.ToInt32(reader["NextLogInst"], CultureInfo.InvariantCulture);

                        if (NextLogInstValues.ContainsKey(code))
                        {
                            NextLogInstValues[code] = nextLogInst;
                        }
                        else
                        {
                            NextLogInstValues.Add(code, nextLogInst);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The first row with an empty value or "Y" decides the result, and rows with any other
        /// value are skipped. Example: rows "N" then "Y" give true. When no row decides, including
        /// when there are no rows, the result is false.
        /// </summary>
        private void CheckArchiveDataRestorationStatus()
        {
            using (var sqlCmd = DataLayerConnection.CreateCommand())
            {
                sqlCmd.CommandText = RestoreSqlQueries.CheckArchiveDataRestoreStatus;

                using (var reader = sqlCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var value = Convert.ToString(reader["U_RestoreCostLogData"], CultureInfo.InvariantCulture);

                        if (string.IsNullOrEmpty(value))
                        {
                            RestoreArchiveData = false;
                            return;
                        }
                        else if (value == "Y")
                        {
                            RestoreArchiveData = true;
                            return;
                        }
                    }

                    RestoreArchiveData = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Checks run in a fixed order: empty path, missing file, no cost categories, then an empty
        /// CSV, and the first failure is returned. Unlike Initialize, this path does not delete
        /// data, read the archive flag or clear the lists.
        /// </summary>
        public CsvDataReadResult InitializeDataFromCsvFile(string path, List<string> costCategories)
        {
            if (string.IsNullOrEmpty(path))
                return CsvDataReadResult.FilePathIsInvalid;

            if (!File.Exists(path))
                return CsvDataReadResult.FileDoesNotExist;

            if (costCategories.Count == 0)
                return CsvDataReadResult.CostCategoryIsNotDefined;

            // The file is read before any database loading, so an empty file returns
            // NoDataInTheFile without touching the line or header data.
            var csvData = ReadCsvData(path);

            if (csvData.Count == 0)
                return CsvDataReadResult.NoDataInTheFile;

            GetCostingDetailsLineData();
            GetCoproductsLineData();
            GetScrapLineData();
            GetRolledCostsPrecisionLineData();

            InitializeHeaderData();
            InitializeCsvData(csvData, costCategories);

            return CsvDataReadResult.Success;
        }

        #endregion
    }
}
