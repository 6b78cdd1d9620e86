/*
 * Caches the lookups needed while production data for manufacturing orders is loaded, all run
 * against one session token. Each Get/Is method builds a composite key, returns a stored value on
 * a hit, and on a miss queries the database and stores the result with TryAdd. The first stored
 * value for a key wins, so two callers that miss at the same time can each query, but only one
 * result is kept. The expected order is to fill ReferenceDictionary with BOMs first, then call
 * LoadAdditionalItemsData to bulk-load item and revision details for every item those BOMs
 * mention. The four general settings are read lazily under lockObj, and LoadAdditionalItemsData
 * reloads them.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Extensions;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Scheduling;
using CylaLia.ProcessForce.API.Tools;
using Newtonsoft.Json;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrderProductionDataLoadingProvider
    {
        /// <summary>
        /// Taken only by the four settings getters, so a first read of any setting runs the
        /// settings query once while other readers wait.
        /// </summary>
        private readonly object lockObj = new object();
        /// <summary>
        /// Passed to GetSubChildQty from GetItemQtyValues. Reading it may run the settings query,
        /// which fills all four setting fields at once.
        /// </summary>
        public bool IncludeMrpSettings
        {
            get
            {
                lock (lockObj)
                {
                    if (_IncludeMrpSettings == null)
                    {
                        LoadGeneralSettingsConfig();
                    }
                    // If the settings query throws, the field stays null and the next read tries
                    // again.
                    return _IncludeMrpSettings.Value;
                }
            }
        }
        /// <summary>
        /// Also passed to GetSubChildQty. Once any setting has been loaded, this returns without a
        /// query.
        /// </summary>
        public bool IncludeMaxQty
        {
            get
            {
                lock (lockObj)
                {
                    if (_IncludeMaxQty == null)
                    {
                        LoadGeneralSettingsConfig();
                    }
                    return _IncludeMaxQty.Value;
                }
            }
        }
        /// <summary>
        /// Same lazy load as the other settings. A value already loaded by another property is
        /// returned directly.
        /// </summary>
        public bool IsSumSemiFG
        {
            get
            {
                lock (lockObj)
                {
                    if (_IsSumSemiFG == null)
                    {
                        LoadGeneralSettingsConfig();
                    }
                    return _IsSumSemiFG.Value;
                }
            }
        }
        /// <summary>
        /// Shares the single settings load, so its value always comes from the same row as the
        /// three flags.
        /// </summary>
        public PF_MORSchedulingMthd SchedulingMethod
        {
            get
            {
                lock (lockObj)
                {
                    if (_schedulingMethod == null)
                    {
                        LoadGeneralSettingsConfig();
                    }
                    return _schedulingMethod.Value;
                }
            }
        }
        /// <summary>
        /// Session token given to every query and helper call. It is fixed at construction for the
        /// provider's lifetime.
        /// </summary>
        private string _token;
        /// <summary>
        /// A null here means "not loaded yet"; the getters and LoadAdditionalItemsData fill it.
        /// </summary>
        private bool? _IncludeMrpSettings = null;
        private bool? _IncludeMaxQty = null;
        private bool? _IsSumSemiFG = null;
        private PF_MORSchedulingMthd? _schedulingMethod = null;
        /// <summary>
        /// BOMs keyed by their Code. Adding a code that is already present keeps the earlier BOM.
        /// </summary>
        public readonly ConcurrentDictionary<string, IBillOfMaterial> ReferenceDictionary;
        /// <summary>
        /// The key includes the quantity, so the same item asked for at 5 and at 10 gives two
        /// entries and two queries. A hit depends on how ItemQty compares for equality.
        /// </summary>
        private ConcurrentDictionary<ItemQty, List<double>> _itemQtyValues;
        /// <summary>
        /// Lead times per item and revision, filled by GetItemLeadTime.
        /// </summary>
        private ConcurrentDictionary<ItemRev, int> _temRevValues;
        private ConcurrentDictionary<ItemRev, bool> _phantomsValues;
        /// <summary>
        /// Filled one entry at a time by GetItemRevInformation, or in bulk by
        /// LoadAdditionalItemsData. Only the bulk path sets DefaultWhs, IsInventoryItem, ProcrmMthd
        /// and AcpLoverQty.
        /// </summary>
        private ConcurrentDictionary<ItemRev, ItemRevInformation> _itemRevInformation;
        /// <summary>
        /// Holds four cost components per item, warehouse and revision, in the order fixed
        /// overhead, variable overhead, material and resources, as read in GetItemCostEx.
        /// </summary>
        private ConcurrentDictionary<ItemWhsRev, Tuple<double, double, double, double>> _tempItemRevWhsValues;
        private ConcurrentDictionary<string, int> _branches;
        private ConcurrentDictionary<string, ItemUtils.Costing.ResourceCostingData> _rscCosts;
        /// <summary>
        /// Default manufacturing-order series per branch number.
        /// </summary>
        private ConcurrentDictionary<int, int> _defaultMOSeries;
        private ConcurrentDictionary<ItemWhsRevRtg, double> _itemRtgPrices;
        private ConcurrentDictionary<ItemWhsRev, double> _itemPrices;
        /// <summary>
        /// The key includes the delivery date, so one sales order line with two different dates is
        /// looked up twice.
        /// </summary>
        private ConcurrentDictionary<ItemRevWhsSalesDateInformation, TimeSpan> _salesOrderDateTimeSpans;
        private SapCalendar _sapCalendar;
        /// <summary>
        /// Stays null until GetDefaultPriority first runs.
        /// </summary>
        private int? _defaultPriority;
        public SapCalendar SapCalendar
        {
            get
            {
                // Built on first read with the token and then reused. This getter does not take
                // lockObj.
                if (_sapCalendar == null)
                {
                    _sapCalendar = new SapCalendar(_token);
                }
                return _sapCalendar;
            }
        }

        /// <summary>
        /// All caches start empty, and the settings stay null until first needed. Nothing is
        /// queried here.
        /// </summary>
        public ManufacturingOrderProductionDataLoadingProvider(string token)
        {
            _token = token;
            _itemQtyValues = new ConcurrentDictionary<ItemQty, List<double>>();
            _temRevValues = new ConcurrentDictionary<ItemRev, int>();
            _tempItemRevWhsValues = new ConcurrentDictionary<ItemWhsRev, Tuple<double, double, double, double>>();
            _phantomsValues = new ConcurrentDictionary<ItemRev, bool>();
            _rscCosts = new ConcurrentDictionary<string, ItemUtils.Costing.ResourceCostingData>();
            _branches = new ConcurrentDictionary<string, int>();
            _defaultMOSeries = new ConcurrentDictionary<int, int>();
            _itemRevInformation = new ConcurrentDictionary<ItemRev, ItemRevInformation>();
            ReferenceDictionary = new ConcurrentDictionary<string, IBillOfMaterial>();
            _itemPrices = new ConcurrentDictionary<ItemWhsRev, double>();
            _itemRtgPrices = new ConcurrentDictionary<ItemWhsRevRtg, double>();
            _salesOrderDateTimeSpans = new ConcurrentDictionary<ItemRevWhsSalesDateInformation, TimeSpan>();
        }

        /// <summary>
        /// Reads all four general settings in one query. Loading any one of the settings properties
        /// therefore fills all of them. A flag is true only for "Y", compared case-insensitively.
        /// The scheduling method is Forward only for "F"; any other value, including an empty one,
        /// gives Backward.
        /// </summary>
        private void LoadGeneralSettingsConfig()
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_CONFIG";
            qm.SetSimpleResultFields("U_MrpInSemiCr", "U_MrpInSemiMx", "U_SumSemiFG", "U_DflSchMtd");
            using (var rs = qm.ExecuteSimpleParameters(_token))
            {
                _IncludeMrpSettings = rs.Fields.Item("U_MrpInSemiCr").Value.Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                _IncludeMaxQty = rs.Fields.Item("U_MrpInSemiMx").Value.Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                _IsSumSemiFG = rs.Fields.Item("U_SumSemiFG").Value.Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                _schedulingMethod = rs.Fields.Item("U_DflSchMtd").Value.Equals("F", StringComparison.InvariantCultureIgnoreCase) ? PF_MORSchedulingMthd.Forward : PF_MORSchedulingMthd.Backward;
            }
        }

        [Log("extreeme")]
        public ItemRevInformation GetItemRevInformation(string itemCode, string revisionCode)
        {
            // Local copy of the token used for the query below.
            var token = _token;
            ItemRev itemRev = new ItemRev() { ItemCode = itemCode, Revision = revisionCode };

            // A hit returns the same stored instance, which may have come from
            // LoadAdditionalItemsData with more fields filled.
            if (_itemRevInformation.TryGetValue(itemRev, out var cachedResult))
                return cachedResult;
            using (var rs = Query.TechnologyQueries.GetItemParameters(token, itemCode, revisionCode))
            {
                ItemRevInformation result = new ItemRevInformation();
                // When the query finds no row, an empty ItemRevInformation is still cached, so a
                // missing item or revision is not queried again.
                if (rs.RecordCount > 0)
                {
                    result.ItemName = rs.Fields.Item("ItemName").Value;
                    result.RevisionName = rs.Fields.Item("U_Description").Value;
                    result.InventoryUoM = rs.Fields.Item("InvntryUom").Value;
                }
                _itemRevInformation.TryAdd(itemRev, result);
                return result;
            }
        }

        [Log("extreeme")]
        public ItemUtils.Costing.ResourceCostingData GetRscCost(string rscCode)
        {
            if (_rscCosts.TryGetValue(rscCode, out var cachedResult))
                return cachedResult;

            // Resource costs are cached by resource code alone.
            var result = ItemUtils.Costing.GetResourceCost(_token, rscCode);
            _rscCosts.TryAdd(rscCode, result);
            return result;
        }

        [Log("extreeme")]
        public List<double> GetItemQtyValues(string itemCode, double quantity)
        {
            ItemQty itemQty = new ItemQty() { ItemCode = itemCode, Quantity = quantity };
            if (_itemQtyValues.TryGetValue(itemQty, out var cachedResult))
                return cachedResult;

            // Reading IncludeMrpSettings and IncludeMaxQty here may trigger the settings load
            // under lockObj.
            var result = ItemUtils.Technology.GetSubChildQty(_token, itemCode, quantity, IncludeMrpSettings, IncludeMaxQty);
            _itemQtyValues.TryAdd(itemQty, result);
            return result;
        }

        [Log("detailed")]
        internal int GetItemLeadTime(string itemCode, string revision)
        {
            ItemRev tempItemRev = new ItemRev() { ItemCode = itemCode, Revision = revision };
            if (_temRevValues.TryGetValue(tempItemRev, out var cachedResult))
                return cachedResult;

            var result = Query.TechnologyQueries.GetItemLeadTime(_token, itemCode, revision);
            _temRevValues.TryAdd(tempItemRev, result);
            return result;
        }

        [Log("detailed")]
        internal int GetBranch(string u_Warehouse)
        {
            if (_branches.TryGetValue(u_Warehouse, out var cachedResult))
                return cachedResult;
            // When branches are disabled, 0 is cached for every warehouse. GetDefaultSeries then
            // looks up the series for branch 0.
            int result = 0;
            if (CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(_token))
            {
                result = CylaLia.Core.DI.Tools.ItemUtils.GetBranchCode(_token, u_Warehouse);
            }
            _branches.TryAdd(u_Warehouse, result);
            return result;
        }

        [Log("detailed")]
        internal int GetDefaultSeries(int branch)
        {
            if (_defaultMOSeries.TryGetValue(branch, out var cachedResult))
                return cachedResult;
            int inUse = 0;
            // The inUse output is not used; only the series number is cached per branch.
            var result = CylaLia.Core.DI.Tools.DocumentsHelper.GetDefaultSeriesForDocument(_token, "CT_PF_ManufacOrd", branch, out inUse);
            _defaultMOSeries.TryAdd(branch, result);
            return result;
        }

        [Log("detailed")]
        internal Tuple<double, double, double, double> GetItemCostEx(string itemCode, string whsCode, string revision)
        {
            ItemWhsRev itemWhsRev = new ItemWhsRev() { ItemCode = itemCode, Revision = revision, WhsCode = whsCode };
            if (_tempItemRevWhsValues.TryGetValue(itemWhsRev, out var cachedResult))
                return cachedResult;

            // The calls below are bound at run time, so the tuple's element types come from the
            // runtime values. The final conversion to a tuple of four doubles succeeds only if
            // each value is a double.
            dynamic result;
            using (var rs = Query.CostingQueries.GetItemCostByRevisionEx(_token, itemCode, whsCode, revision))
            {
                // Fields are read without checking RecordCount, so the query is expected to return
                // a row.
                dynamic r0 = ItemUtils.GetDoublePrcesision(rs.Fields.Item("U_TCFixOH").Value);
                dynamic r1 = ItemUtils.GetDoublePrcesision(rs.Fields.Item("U_TCVarOH").Value);
                dynamic r2 = ItemUtils.GetDoublePrcesision(rs.Fields.Item("U_TCMaterial").Value);
                dynamic r3 = ItemUtils.GetDoublePrcesision(rs.Fields.Item("U_TCResources").Value);
                var intermediateResult = Tuple.Create(r0, r1, r2, r3);
                _tempItemRevWhsValues.TryAdd(itemWhsRev, intermediateResult);
                result = intermediateResult;
            }
            return result;
        }

        [Log("detailed")]
        internal bool IsPhantomMaterial(string u_ItemCode, string u_Revision)
        {
            ItemRev itemRev = new ItemRev() { ItemCode = u_ItemCode, Revision = u_Revision };

            if (_phantomsValues.TryGetValue(itemRev, out var cachedResult))
                return cachedResult;
            // Answer cached per item and revision, so each pair is queried at most once per
            // provider unless two callers miss together.
            var result = Query.SystemQueries.IsPahtomMaterial(_token, u_ItemCode, u_Revision);
            _phantomsValues.TryAdd(itemRev, result);
            return result;
        }

        [Log("extreeme")]
        public void AddBomsToReferenceDictionary(IEnumerable<IBillOfMaterial> boms)
        {
            foreach (IBillOfMaterial bom in boms)
            {
                // TryAdd ignores a BOM whose Code is already present, so the first instance seen
                // for a code stays.
                ReferenceDictionary.TryAdd(bom.Code, bom);
            }
        }

        [Log("extreeme")]
        public void AddBomsTreeToReferenceDictionary(string itemCode)
        {
            // The tree's BOM codes are fetched through RunAttempts with a count of 3. GetBomCodes
            // also wraps its data-layer path in RunAttempts with 3, so on that path the two
            // wrappers nest.
            var boms = new Func<string, List<string>>(GetBomCodes).RunAttempts(itemCode, 3);
            var token = _token;

            // All BOMs of the tree are read in one bulk read-only call by code list and added
            // under the same first-wins rule.
            foreach (var bom in CylaLia.ProcessForce.API.Tools.BulkUdoConverter.GetBulkObjectsReadOnlyQuick<IBillOfMaterial, string>(token, ObjectTypes.BillOfMaterial, boms))
            {
                ReferenceDictionary.TryAdd(bom.Code, bom);
            }
        }

        /// <summary>
        /// Runs the BOM tree procedure for one item, with the item code given as both par2 and par4
        /// and fixed values for the rest. The first column of its first row is a table name, and a
        /// second query reads every Code from that table.
        /// </summary>
        private List<string> GetBomCodes(string itemCode)
        {
            // While the data layer is connected, the separate-connection path is used instead.
            if (DataLayer.GetLayerState(_token) == DataLayerState.Connected)
                return new Func<string, List<string>>(GetBomCodesDataLayer).RunAttempts(itemCode, 3);

            QueryManager qmRef = new QueryManager();
            // SQL Server takes EXEC with the parameters; other database types get CALL with the
            // quoted procedure name.
            if (ConnectionHolder.DbType == DatabaseType.SQL)
                qmRef.CommandText = "EXEC CT_PF_REP_BOM_TREE_PROC @par1, @par2, @par3, @par4, @par5, @par6, @par7, @par8, @par9, @par10, @par11, @par12, @par13";
            else
                qmRef.CommandText = "CALL \"CT_PF_REP_BOM_TREE_PROC\" (@par1, @par2, @par3, @par4, @par5, @par6, @par7, @par8, @par9, @par10, @par11, @par12, @par13)";
            qmRef.AddParameter("par1", 1);
            qmRef.AddParameter("par2", itemCode);
            qmRef.AddParameter("par3", 1);
            qmRef.AddParameter("par4", itemCode);
            qmRef.AddParameter("par5", 0);
            qmRef.AddParameter("par6", "All");
            qmRef.AddParameter("par7", 0);
            qmRef.AddParameter("par8", "All");
            qmRef.AddParameter("par9", 0);
            qmRef.AddParameter("par10", "All");
            qmRef.AddParameter("par11", 0);
            qmRef.AddParameter("par12", "All");
            qmRef.AddParameter("par13", "");
            // The parameters are rendered into plain SQL text because DoQuery below takes a string
            // rather than a parameterised command.
            string preparedSQL = qmRef.GetPreparedSQL();
            List<string> results = new List<string>();
            using (SAPRecordset rs = QueryManager.CreateSAPRecordset(_token) as SAPRecordset)
            {
                rs.DoQuery(preparedSQL);
                // Only the first field of the current row is read; it names the table the next
                // query selects from.
                string tableName = rs.Fields.Item(0).Value;
                qmRef = new QueryManager();
                qmRef.CommandText = Query.TechnologyQueries.GetBomTreeQuery(tableName);
                using (var rs2 = qmRef.Execute(_token))
                {
                    // The loop walks RecordCount rows with MoveNext, adding each Code in the order
                    // returned.
                    for (int i = 0; i < rs2.RecordCount; i++)
                    {
                        results.Add(rs2.Fields.Item("Code").Value);
                        rs2.MoveNext();
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Same procedure and tree query as GetBomCodes, but both statements are bound to one
        /// data-layer connection via SetConnection, so the table named by the first is read on the
        /// same connection.
        /// </summary>
        private List<string> GetBomCodesDataLayer(string itemCode)
        {
            DbConnection conn = null;
            List<string> results = new List<string>();
            try
            {
                conn = DataLayer.GetConnection(_token);

                QueryManager qmRef = new QueryManager();
                if (ConnectionHolder.DbType == DatabaseType.SQL)
                    qmRef.CommandText = "EXEC CT_PF_REP_BOM_TREE_PROC @par1, @par2, @par3, @par4, @par5, @par6, @par7, @par8, @par9, @par10, @par11, @par12, @par13";
                else
                    qmRef.CommandText = "CALL \"CT_PF_REP_BOM_TREE_PROC\" (@par1, @par2, @par3, @par4, @par5, @par6, @par7, @par8, @par9, @par10, @par11, @par12, @par13)";
                qmRef.AddParameter("par1", 1);
                qmRef.AddParameter("par2", itemCode);
                qmRef.AddParameter("par3", 1);
                qmRef.AddParameter("par4", itemCode);
                qmRef.AddParameter("par5", 0);
                qmRef.AddParameter("par6", "All");
                qmRef.AddParameter("par7", 0);
                qmRef.AddParameter("par8", "All");
                qmRef.AddParameter("par9", 0);
                qmRef.AddParameter("par10", "All");
                qmRef.AddParameter("par11", 0);
                qmRef.AddParameter("par12", "All");
                qmRef.AddParameter("par13", "");
                string preparedSQL = qmRef.GetPreparedSQL();

                qmRef.SetConnection(conn);

                // Stays empty if the procedure returns nothing readable; the tree query is then
                // built with an empty table name.
                string tableName = string.Empty;
                using (var rs = qmRef.Execute(_token))
                {
                    tableName = rs.Fields.Item(0).Value;
                }
                qmRef = new QueryManager() { CommandText = Query.TechnologyQueries.GetBomTreeQuery(tableName) };
                qmRef.SetConnection(conn);
                using (var rs2 = qmRef.Execute(_token))
                {
                    for (int i = 0; i < rs2.RecordCount; i++)
                    {
                        results.Add(rs2.Fields.Item("Code").Value);
                        rs2.MoveNext();
                    }
                }
            }
            finally
            {
                // The connection is closed even when either query throws, and the exception still
                // propagates after that.
                if (conn != null)
                    conn.Close();
            }


            return results;
        }

        [Log("detailed")]
        internal double GetReceiptPriceForHeader(string u_ItemCode, string u_Warehouse, string u_Revision, string u_RtgCode)
        {
            // Header prices are keyed by routing as well, so the same item, warehouse and revision
            // with two routings are two entries.
            ItemWhsRevRtg itemWhsRevRtg = new ItemWhsRevRtg() { ItemCode = u_ItemCode, WhsCode = u_Warehouse, Revision = u_Revision, RtgCode = u_RtgCode };

            if (_itemRtgPrices.TryGetValue(itemWhsRevRtg, out var cachedResult))
                return cachedResult;
            var result = ItemUtils.Costing.GetReceiptPriceExForHeader(_token, u_ItemCode, u_Warehouse, u_Revision, u_RtgCode);
            _itemRtgPrices.TryAdd(itemWhsRevRtg, result);
            return result;
        }

        [Log("detailed")]
        internal double GetReceiptPrice(string u_ItemCode, string u_Warehouse, string u_Revision)
        {
            ItemWhsRev itemWhsRev = new ItemWhsRev() { ItemCode = u_ItemCode, WhsCode = u_Warehouse, Revision = u_Revision };

            if (_itemPrices.TryGetValue(itemWhsRev, out var cachedResult))
                return cachedResult;
            // Line receipt prices have no routing in the key, unlike GetReceiptPriceForHeader.
            var result = ItemUtils.Costing.GetReceiptPriceEx(_token, u_ItemCode, u_Warehouse, u_Revision);
            _itemPrices.TryAdd(itemWhsRev, result);
            return result;
        }

        [Log("detailed")]
        internal TimeSpan GetInternalLeadTimeFromSO(int salesOrderDE, string u_ItemCode, string u_Revision, string u_Warehouse, DateTime originalDeliveryDateTime)
        {
            // Key built from the sales order DocEntry, item, revision, warehouse and original
            // delivery date.
            ItemRevWhsSalesDateInformation itemWhsRevRtg = new ItemRevWhsSalesDateInformation() { ItemCode = u_ItemCode, WhsCode = u_Warehouse, Revision = u_Revision, SalesOrderDe = salesOrderDE, Date = originalDeliveryDateTime };

            if (_salesOrderDateTimeSpans.TryGetValue(itemWhsRevRtg, out var cachedResult))
                return cachedResult;
            // Reads the customer and ship-to code of the sales order by DocEntry. These, with the
            // item data and date, feed the internal lead time query.
            var qm = new QueryManager();
            qm.SimpleTableName = "ORDR";
            qm.SetSimpleWhereFields("DocEntry");
            qm.SetSimpleResultFields("CardCode", "ShipToCode");
            string cardCode;
            string shipToCode;
            using (var rs = qm.ExecuteSimpleParameters(_token, salesOrderDE))
            {
                cardCode = rs.Fields.Item("CardCode").Value;
                shipToCode = rs.Fields.Item("ShipToCode").Value;
            }
            // The result is cached only after both queries succeed; an exception leaves no entry.
            TimeSpan result = Query.SchedulingQueries.GetValueOfInternalLeadTime(_token, shipToCode, cardCode, u_ItemCode, u_Revision, u_Warehouse, originalDeliveryDateTime, true, false);
            _salesOrderDateTimeSpans.TryAdd(itemWhsRevRtg, result);
            return result;
        }

        [Log("extreeme")]
        public void LoadAdditionalItemsData()
        {
            // With no BOMs the item load is skipped, but the default priority and settings below
            // still load.
            if (ReferenceDictionary.Any())
            {
                var boms = ReferenceDictionary.Values;
                // Collects header item codes plus every non-empty component, co-product, scrap and
                // phantom item code across all BOMs, removes duplicates, and queries in chunks of
                // 100. For example, 250 distinct codes give three queries of 100, 100 and 50.
                foreach (var chunk in Enumerable.Select(boms, (IBillOfMaterial p) => p.U_ItemCode)
                                            .Union(Enumerable.Select(Enumerable.Where(Enumerable.SelectMany(boms, (IBillOfMaterial p) => p.Items), (IBillOfMaterialItems p) => !string.IsNullOrEmpty(p.U_ItemCode)), (IBillOfMaterialItems k) => k.U_ItemCode))
                                            .Union(Enumerable.Select(Enumerable.Where(Enumerable.SelectMany(boms, (IBillOfMaterial p) => p.CoProducts), (IBillOfMaterialCoProducts p) => !string.IsNullOrEmpty(p.U_ItemCode)), (IBillOfMaterialCoProducts k) => k.U_ItemCode))
                                            .Union(Enumerable.Select(Enumerable.Where(Enumerable.SelectMany(boms, (IBillOfMaterial p) => p.Scraps), (IBillOfMaterialScraps p) => !string.IsNullOrEmpty(p.U_ItemCode)), (IBillOfMaterialScraps k) => k.U_ItemCode))
                                            .Union(Enumerable.Select(Enumerable.Where(Enumerable.SelectMany(boms, (IBillOfMaterial p) => p.Phantoms), (IBillOfMaterialPhantoms p) => !string.IsNullOrEmpty(p.U_ItemCode)), (IBillOfMaterialPhantoms k) => k.U_ItemCode))
                                            .Distinct().Chunk(100))
                {
                    using (var rs = Query.TechnologyQueries.GetMorRowDetails(_token, chunk))
                    {
                        // Field objects are taken once per chunk and read again after each
                        // MoveNext, relying on them showing the current row.
                        var itemCodeField = rs.Fields.Item(0);
                        var itemNameField = rs.Fields.Item(1);
                        var inventoryItemField = rs.Fields.Item(2);
                        var warehouseField = rs.Fields.Item(3);
                        var phantomField = rs.Fields.Item(4);
                        var revisionField = rs.Fields.Item(5);
                        var revisionNameField = rs.Fields.Item(6);
                        var procurementMethodField = rs.Fields.Item(7);
                        var acpLowerField = rs.Fields.Item(8);
                        // i holds the row count and j counts rows read.
                        for (int i = rs.RecordCount, j = 0; j < i; j++)
                        {
                            ItemRevInformation itemRevInformation = new ItemRevInformation();
                            ItemRev itemRev = new ItemRev();
                            itemRev.ItemCode = itemCodeField.Value;
                            itemRev.Revision = revisionField.Value;

                            itemRevInformation.ItemName = itemNameField.Value;
                            itemRevInformation.RevisionName = revisionNameField.Value;
                            itemRevInformation.InventoryUoM = inventoryItemField.Value;
                            itemRevInformation.DefaultWhs = warehouseField.Value;
                            // Set only for an exact, case-sensitive "Y", unlike the
                            // case-insensitive settings comparisons.
                            itemRevInformation.IsInventoryItem = phantomField.Value.ToString().Equals("Y");
                            itemRevInformation.ProcrmMthd = procurementMethodField.Value;
                            itemRevInformation.AcpLoverQty = acpLowerField.Value.ToString().Equals("Y");

                            // TryAdd does not replace an entry already cached by
                            // GetItemRevInformation. That earlier entry keeps only name, revision
                            // name and unit of measure.
                            _itemRevInformation.TryAdd(itemRev, itemRevInformation);
                            rs.MoveNext();
                        }
                    }
                }
            }
            // Preloads the priority and runs the settings query again. This overwrites the four
            // setting fields without taking lockObj.
            GetDefaultPriority();
            LoadGeneralSettingsConfig();
        }

        [Log("detailed")]
        internal int GetDefaultPriority()
        {
            // Loaded once and then reused. No lock is taken here.
            if (!_defaultPriority.HasValue)
            {
                _defaultPriority = Query.TechnologyQueries.GetDefaultPriority(_token);
            }
            return _defaultPriority.Value;
        }
    }
}
