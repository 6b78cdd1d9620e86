/*
 * Loads the dynamic-costing roll-up's in-memory structures: it reads temporary rolled-cost and
 * co-product-cost records, and database rows for raw materials, co-products and scraps, then
 * attaches each one to its owning entry in the Goods or Items dictionaries. Every method restarts
 * the shared PerformanceInspector stopwatch and stores its elapsed milliseconds in its own
 * PerformanceTimes field, so the methods must run one after another, never nested or in parallel.
 * They all look up owners by the key built from item code and revision, so Goods and Items must
 * already be filled. A row whose owner is missing is dropped without error. The database loaders
 * pick either the all-structures query or a single-structure query bound to
 * SingleStructureTemporaryTable, depending on Mode.
 */
using System;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp
{
    internal partial class DynamicCostingDataManager
    {
        #region Private Methods

        /// <summary>
        /// Attaches each temporary rolled-cost record to the cost category of its owner, skipping
        /// records that the category already holds. Records flagged as bills of materials go to
        /// Goods and all others go to Items, so the flag on the record alone decides which
        /// dictionary is searched.
        /// </summary>
        private void InitializeRolledCosts()
        {
            LogMessageToFile("RollUp_InitializingRolledCosts");

            // PerformanceInspector is shared by every initializer here; Restart clears the time
            // left by the previous step, so the figure stored below covers only this method.
            PerformanceInspector.Restart();

            // GetTemporaryRolledCostsData is enumerated once; each record carries its own key,
            // cost category, line, routing and warehouse, which are all used below.
            foreach (TemporaryRolled tempRolledCost in GetTemporaryRolledCostsData())
            {
                // The flag routes the record: true means the owner is looked up in Goods, false
                // means it is looked up in Items.
                if (tempRolledCost.IsBillOfMaterials)
                {
                    // A record whose key has no Good is silently ignored, so rolled costs for
                    // structures not loaded in this run are not kept.
                    if (Goods.Keys.Contains(tempRolledCost.Key))
                    {
                        var good = Goods[tempRolledCost.Key];
                        if (good.Costing[tempRolledCost.CostCategoryCode].Rolled.Where(x => x.LineNo == tempRolledCost.LineNo && x.RoutingCode == tempRolledCost.RoutingCode && x.WarehouseCode == tempRolledCost.WarehouseCode).Count() == 0)
                        {
                            // Rolled is built from the temporary record itself, so every other
                            // field comes from whichever record with that triple arrived first.
                            good.Costing[tempRolledCost.CostCategoryCode].Rolled.Add(new Rolled(tempRolledCost));
                        }
                    }
                }
                else
                {
                    // Non-bill-of-materials records are matched against Items with the same key
                    // format; unknown keys are dropped just like in the Goods branch.
                    if (Items.Keys.Contains(tempRolledCost.Key))
                    {
                        var item = Items[tempRolledCost.Key];
                        // Same LineNo, RoutingCode and WarehouseCode duplicate rule as for goods,
                        // applied to the item's own cost category list.
                        if (item.Costing[tempRolledCost.CostCategoryCode].Rolled.Where(x => x.LineNo == tempRolledCost.LineNo && x.RoutingCode == tempRolledCost.RoutingCode && x.WarehouseCode == tempRolledCost.WarehouseCode).Count() == 0)
                        {
                            item.Costing[tempRolledCost.CostCategoryCode].Rolled.Add(new Rolled(tempRolledCost));
                        }
                    }
                }
            }

            // The stopwatch is stopped before reading it, so the stored time excludes anything the
            // caller does next.
            PerformanceInspector.Stop();
            PerformanceTimes.RolledCostsInitializationTime = PerformanceInspector.ElapsedMilliseconds;
        }

        /// <summary>
        /// Reads raw-material lines from the database and appends each one to the RawMaterials list
        /// of its parent Good. Rows are appended in reader order with no duplicate check, so the
        /// lists grow again if this runs a second time on the same Goods.
        /// </summary>
        private void InitializeRawMaterials()
        {
            LogMessageToFile("RollUp_InitializingRawMaterials");

            PerformanceInspector.Restart();


            // The SQL branch and the other branch build identical commands and map the columns the
            // same way, so a change to the mapping has to be made in both.
            if (DatabaseConnectionType == DatabaseType.SQL)
                using (DbCommand cmd = DataLayerConnection.CreateCommand())
                {
                    // RollUpMode.All uses the full raw-material query; any other mode inserts the
                    // name in SingleStructureTemporaryTable into the single-structure query
                    // template through String.Format, so that table name must be set before this
                    // call.
                    cmd.CommandText = Mode == RollUpMode.All ? DynamicCostingQueries.GetRawMaterials : String.Format(DynamicCostingQueries.GetRawMaterialsForSingleTemp, SingleStructureTemporaryTable);
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Convert.ToString turns a DBNull column into an empty string, which
                            // is what the emptiness checks and the zero defaults below rely on.
                            String bomEntryId = Convert.ToString(reader["BillOfMaterialsEntryId"], CultureInfo.InvariantCulture);
                            String bomItemCode = Convert.ToString(reader["BillOfMaterialsItemCode"], CultureInfo.InvariantCulture);
                            String bomRevisionCode = Convert.ToString(reader["BillOfMaterialsRevisionCode"], CultureInfo.InvariantCulture);
                            String rawMaterialItemCode = Convert.ToString(reader["RawMaterialItemCode"], CultureInfo.InvariantCulture);
                            // A row with no raw-material item code, including one where the column
                            // is NULL, adds nothing and is skipped before the remaining columns
                            // are read.
                            if (String.IsNullOrEmpty(rawMaterialItemCode))
                                continue;
                            String rawMaterialRevisionCode = Convert.ToString(reader["RawMaterialRevisionCode"], CultureInfo.InvariantCulture);
                            String rawMaterialSequence = Convert.ToString(reader["RawMaterialSequence"], CultureInfo.InvariantCulture);
                            String rawMaterialQuantity = Convert.ToString(reader["Quantity"], CultureInfo.InvariantCulture);
                            String rawMaterialResultQuantity = Convert.ToString(reader["ResultQuantity"], CultureInfo.InvariantCulture);
                            String rawMaterialBatchResultQuantity = Convert.ToString(reader["BatchResultQuantity"], CultureInfo.InvariantCulture);
                            String rawMaterialWarehouse = Convert.ToString(reader["WarehouseCode"], CultureInfo.InvariantCulture);
                            String rawMaterialYield = Convert.ToString(reader["Yield"], CultureInfo.InvariantCulture);
                            String isBillOfMaterials = Convert.ToString(reader["IsBillOfMaterials"], CultureInfo.InvariantCulture);
                            // The parent key is built from the bill-of-materials item and
                            // revision, not from the raw material, because the raw material is
                            // attached to its parent Good.
                            String key = GetItemKey(bomItemCode, bomRevisionCode);
                            // Rows whose parent is not in Goods are dropped, so in
                            // single-structure mode only structures already loaded receive
                            // components.
                            if (Goods.Keys.Contains(key))
                            {
                                Good good = Goods[key];
                                RawMaterial rawMaterial = new RawMaterial();

                                rawMaterial.ItemCode = rawMaterialItemCode;
                                rawMaterial.RevisionCode = rawMaterialRevisionCode;
                                // An empty sequence becomes 0; otherwise Convert.ToInt32 parses
                                // it, for example "10" becomes 10, and a non-integer text throws
                                // and ends the load.
                                rawMaterial.Sequence = String.IsNullOrEmpty(rawMaterialSequence) ? 0 : Convert.ToInt32(rawMaterialSequence);
                                // Each quantity string passes through PrepareDecimalRepresentation
                                // before an invariant-culture decimal parse, so that helper's
                                // output has to match the invariant number format.
                                rawMaterial.Quantity = Convert.ToDecimal(PrepareDecimalRepresentation(rawMaterialQuantity), CultureInfo.InvariantCulture);
                                rawMaterial.ResultQuantity = Convert.ToDecimal(PrepareDecimalRepresentation(rawMaterialResultQuantity), CultureInfo.InvariantCulture);
                                rawMaterial.BatchResultQuantity = Convert.ToDecimal(PrepareDecimalRepresentation(rawMaterialBatchResultQuantity), CultureInfo.InvariantCulture);
                                rawMaterial.WarehouseCode = rawMaterialWarehouse;
                                rawMaterial.Yield = Convert.ToDecimal(PrepareDecimalRepresentation(rawMaterialYield), CultureInfo.InvariantCulture);
                                // Only the exact text "Y" gives true; "N", "y", an empty string or
                                // NULL all give false.
                                rawMaterial.IsBillOfMaterials = isBillOfMaterials == "Y" ? true : false;

                                // The component is appended even when an identical row was already
                                // added, so duplicate rows from the query become duplicate raw
                                // materials.
                                good.RawMaterials.Add(rawMaterial);
                            }
                        }
                        // Closing the reader explicitly frees the connection for the next command
                        // before the using blocks dispose the reader and command.
                        reader.Close();
                    }
                }
            else
                using (DbCommand cmd = DataLayerConnection.CreateCommand())
                {
                    // Same mode-dependent choice of query as the SQL branch, including the
                    // dependence on SingleStructureTemporaryTable.
                    cmd.CommandText = Mode == RollUpMode.All ? DynamicCostingQueries.GetRawMaterials : String.Format(DynamicCostingQueries.GetRawMaterialsForSingleTemp, SingleStructureTemporaryTable);
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            String bomEntryId = Convert.ToString(reader["BillOfMaterialsEntryId"], CultureInfo.InvariantCulture);
                            String bomItemCode = Convert.ToString(reader["BillOfMaterialsItemCode"], CultureInfo.InvariantCulture);
                            String bomRevisionCode = Convert.ToString(reader["BillOfMaterialsRevisionCode"], CultureInfo.InvariantCulture);
                            String rawMaterialItemCode = Convert.ToString(reader["RawMaterialItemCode"], CultureInfo.InvariantCulture);
                            // NULL or empty raw-material codes are skipped here as well, so both
                            // branches accept the same rows.
                            if (String.IsNullOrEmpty(rawMaterialItemCode))
                                continue;
                            String rawMaterialRevisionCode = Convert.ToString(reader["RawMaterialRevisionCode"], CultureInfo.InvariantCulture);
                            String rawMaterialSequence = Convert.ToString(reader["RawMaterialSequence"], CultureInfo.InvariantCulture);
                            String rawMaterialQuantity = Convert.ToString(reader["Quantity"], CultureInfo.InvariantCulture);
                            String rawMaterialResultQuantity = Convert.ToString(reader["ResultQuantity"], CultureInfo.InvariantCulture);
                            String rawMaterialBatchResultQuantity = Convert.ToString(reader["BatchResultQuantity"], CultureInfo.InvariantCulture);
                            String rawMaterialWarehouse = Convert.ToString(reader["WarehouseCode"], CultureInfo.InvariantCulture);
                            String rawMaterialYield = Convert.ToString(reader["Yield"], CultureInfo.InvariantCulture);
                            String isBillOfMaterials = Convert.ToString(reader["IsBillOfMaterials"], CultureInfo.InvariantCulture);
                            // The owner lookup by bill-of-materials item and revision matches the
                            // SQL branch; rows with unknown parents are discarded.
                            String key = GetItemKey(bomItemCode, bomRevisionCode);
                            if (Goods.Keys.Contains(key))
                            {
                                Good good = Goods[key];
                                RawMaterial rawMaterial = new RawMaterial();

                                rawMaterial.ItemCode = rawMaterialItemCode;
                                rawMaterial.RevisionCode = rawMaterialRevisionCode;
                                // Sequence parsing follows the same rule: empty gives 0, and
                                // anything else must be a valid integer or the load throws.
                                rawMaterial.Sequence = String.IsNullOrEmpty(rawMaterialSequence) ? 0 : Convert.ToInt32(rawMaterialSequence);
                                rawMaterial.Quantity = Convert.ToDecimal(PrepareDecimalRepresentation(rawMaterialQuantity), CultureInfo.InvariantCulture);
                                rawMaterial.ResultQuantity = Convert.ToDecimal(PrepareDecimalRepresentation(rawMaterialResultQuantity), CultureInfo.InvariantCulture);
                                rawMaterial.BatchResultQuantity = Convert.ToDecimal(PrepareDecimalRepresentation(rawMaterialBatchResultQuantity), CultureInfo.InvariantCulture);
                                rawMaterial.WarehouseCode = rawMaterialWarehouse;
                                rawMaterial.Yield = Convert.ToDecimal(PrepareDecimalRepresentation(rawMaterialYield), CultureInfo.InvariantCulture);
                                // The "Y"-only rule keeps the bill-of-materials flag consistent
                                // with the SQL branch.
                                rawMaterial.IsBillOfMaterials = isBillOfMaterials == "Y" ? true : false;
                                good.RawMaterials.Add(rawMaterial);
                            }
                        }
                        reader.Close();
                    }
                }

            // The recorded time covers both the query and the mapping of all rows.
            PerformanceInspector.Stop();
            PerformanceTimes.RawMaterialsInitializationTime = PerformanceInspector.ElapsedMilliseconds;
        }

        /// <summary>
        /// Reads co-product lines from the database and appends each to the Coproducts list of its
        /// parent Good, following the same query selection, skipping and parsing rules as the
        /// raw-material loader. Sequence comes from the SequenceNo column here rather than from a
        /// raw-material sequence column.
        /// </summary>
        private void InitializeCoproducts()
        {
            LogMessageToFile("RollUp_InitializingCoproducts");

            PerformanceInspector.Restart();

            // Both branches run the same text and mapping, so they must be changed together.
            if (DatabaseConnectionType == DatabaseType.SQL)
                using (DbCommand cmd = DataLayerConnection.CreateCommand())
                {
                    // The single-structure variant is again bound to SingleStructureTemporaryTable
                    // through String.Format; RollUpMode.All ignores that table.
                    cmd.CommandText = Mode == RollUpMode.All ? DynamicCostingQueries.GetCoproducts : String.Format(DynamicCostingQueries.GetCoproductsForSingleTemp, SingleStructureTemporaryTable);
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            String bomEntryId = Convert.ToString(reader["BillOfMaterialsEntryId"], CultureInfo.InvariantCulture);
                            String bomItemCode = Convert.ToString(reader["BillOfMaterialsItemCode"], CultureInfo.InvariantCulture);
                            String bomRevisionCode = Convert.ToString(reader["BillOfMaterialsRevisionCode"], CultureInfo.InvariantCulture);
                            String coproductItemCode = Convert.ToString(reader["CoproductItemCode"], CultureInfo.InvariantCulture);
                            // Rows with a NULL or empty co-product code add nothing.
                            if (String.IsNullOrEmpty(coproductItemCode))
                                continue;
                            String coproductRevisionCode = Convert.ToString(reader["CoproductRevisionCode"], CultureInfo.InvariantCulture);
                            String coproductQuantity = Convert.ToString(reader["Quantity"], CultureInfo.InvariantCulture);
                            String coproductResultQuantity = Convert.ToString(reader["ResultQuantity"], CultureInfo.InvariantCulture);
                            String coproductBatchResultQuantity = Convert.ToString(reader["BatchResultQuantity"], CultureInfo.InvariantCulture);
                            String coproductWarehouse = Convert.ToString(reader["WarehouseCode"], CultureInfo.InvariantCulture);
                            String coproductYield = Convert.ToString(reader["Yield"], CultureInfo.InvariantCulture);
                            // SequenceNo is read as text so that an empty or NULL value can
                            // default to 0 below.
                            String coproductSequenceNo = Convert.ToString(reader["SequenceNo"], CultureInfo.InvariantCulture);
                            String isBillOfMaterials = Convert.ToString(reader["IsBillOfMaterials"], CultureInfo.InvariantCulture);
                            String key = GetItemKey(bomItemCode, bomRevisionCode);
                            // Co-products are attached only to parents already in Goods; rows for
                            // other keys vanish without a trace.
                            if (Goods.Keys.Contains(key))
                            {
                                Good good = Goods[key];
                                Coproduct coproduct = new Coproduct();
                                coproduct.ItemCode = coproductItemCode;
                                coproduct.RevisionCode = coproductRevisionCode;
                                coproduct.Quantity = Convert.ToDecimal(PrepareDecimalRepresentation(coproductQuantity), CultureInfo.InvariantCulture);
                                coproduct.ResultQuantity = Convert.ToDecimal(PrepareDecimalRepresentation(coproductResultQuantity), CultureInfo.InvariantCulture);
                                coproduct.BatchResultQuantity = Convert.ToDecimal(PrepareDecimalRepresentation(coproductBatchResultQuantity), CultureInfo.InvariantCulture);
                                coproduct.WarehouseCode = coproductWarehouse;
                                coproduct.Yield = Convert.ToDecimal(PrepareDecimalRepresentation(coproductYield), CultureInfo.InvariantCulture);
                                // An empty SequenceNo becomes 0; for example "2" becomes 2, while
                                // a non-numeric value throws.
                                coproduct.SequenceNo = String.IsNullOrEmpty(coproductSequenceNo) ? 0 : Convert.ToInt32(coproductSequenceNo);
                                // Only "Y" marks the co-product as a bill of materials.
                                coproduct.IsBillOfMaterials = isBillOfMaterials == "Y" ? true : false;

                                // Appended without a duplicate check; the later cost matching in
                                // InitializeCoproductsCosts does its own deduplication only on the
                                // cost records.
                                good.Coproducts.Add(coproduct);
                            }
                        }
                        reader.Close();
                    }
                }
            else
                using (DbCommand cmd = DataLayerConnection.CreateCommand())
                {
                    // Mirrors the SQL branch's query choice and table binding.
                    cmd.CommandText = Mode == RollUpMode.All ? DynamicCostingQueries.GetCoproducts : String.Format(DynamicCostingQueries.GetCoproductsForSingleTemp, SingleStructureTemporaryTable);
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            String bomEntryId = Convert.ToString(reader["BillOfMaterialsEntryId"], CultureInfo.InvariantCulture);
                            String bomItemCode = Convert.ToString(reader["BillOfMaterialsItemCode"], CultureInfo.InvariantCulture);
                            String bomRevisionCode = Convert.ToString(reader["BillOfMaterialsRevisionCode"], CultureInfo.InvariantCulture);
                            String coproductItemCode = Convert.ToString(reader["CoproductItemCode"], CultureInfo.InvariantCulture);
                            // Same skip rule for missing co-product codes in this branch.
                            if (String.IsNullOrEmpty(coproductItemCode))
                                continue;
                            String coproductRevisionCode = Convert.ToString(reader["CoproductRevisionCode"], CultureInfo.InvariantCulture);
                            String coproductQuantity = Convert.ToString(reader["Quantity"], CultureInfo.InvariantCulture);
                            String coproductResultQuantity = Convert.ToString(reader["ResultQuantity"], CultureInfo.InvariantCulture);
                            String coproductBatchResultQuantity = Convert.ToString(reader["BatchResultQuantity"], CultureInfo.InvariantCulture);
                            String coproductWarehouse = Convert.ToString(reader["WarehouseCode"], CultureInfo.InvariantCulture);
                            String coproductYield = Convert.ToString(reader["Yield"], CultureInfo.InvariantCulture);
                            String coproductSequenceNo = Convert.ToString(reader["SequenceNo"], CultureInfo.InvariantCulture);
                            String isBillOfMaterials = Convert.ToString(reader["IsBillOfMaterials"], CultureInfo.InvariantCulture);
                            // Parent key and lookup match the SQL branch exactly.
                            String key = GetItemKey(bomItemCode, bomRevisionCode);
                            if (Goods.Keys.Contains(key))
                            {
                                Good good = Goods[key];
                                Coproduct coproduct = new Coproduct();
                                coproduct.ItemCode = coproductItemCode;
                                coproduct.RevisionCode = coproductRevisionCode;
                                coproduct.Quantity = Convert.ToDecimal(PrepareDecimalRepresentation(coproductQuantity), CultureInfo.InvariantCulture);
                                coproduct.ResultQuantity = Convert.ToDecimal(PrepareDecimalRepresentation(coproductResultQuantity), CultureInfo.InvariantCulture);
                                coproduct.BatchResultQuantity = Convert.ToDecimal(PrepareDecimalRepresentation(coproductBatchResultQuantity), CultureInfo.InvariantCulture);
                                coproduct.WarehouseCode = coproductWarehouse;
                                coproduct.Yield = Convert.ToDecimal(PrepareDecimalRepresentation(coproductYield), CultureInfo.InvariantCulture);
                                // Same SequenceNo default of 0 for empty values.
                                coproduct.SequenceNo = String.IsNullOrEmpty(coproductSequenceNo) ? 0 : Convert.ToInt32(coproductSequenceNo);
                                coproduct.IsBillOfMaterials = isBillOfMaterials == "Y" ? true : false;
                                good.Coproducts.Add(coproduct);
                            }
                        }
                        reader.Close();
                    }
                }

            PerformanceInspector.Stop();
            PerformanceTimes.CoproductsInitializationTime = PerformanceInspector.ElapsedMilliseconds;
        }

        /// <summary>
        /// Reads scrap lines from the database and appends each to the Scraps list of its parent
        /// Good, using the same query selection, skipping and parsing rules as the other component
        /// loaders, plus a Type column that is handed to the scrap itself.
        /// </summary>
        private void InitializeScraps()
        {
            LogMessageToFile("RollUp_InitializingScrap");

            PerformanceInspector.Restart();

            // Both branches hold identical mapping code, including the Type handling.
            if (DatabaseConnectionType == DatabaseType.SQL)
                using (DbCommand cmd = DataLayerConnection.CreateCommand())
                {
                    // RollUpMode.All runs the full scrap query; other modes format the
                    // single-structure query with SingleStructureTemporaryTable.
                    cmd.CommandText = Mode == RollUpMode.All ? DynamicCostingQueries.GetScraps : String.Format(DynamicCostingQueries.GetScrapsForSingleTemp, SingleStructureTemporaryTable);
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            String bomEntryId = Convert.ToString(reader["BillOfMaterialsEntryId"], CultureInfo.InvariantCulture);
                            String bomItemCode = Convert.ToString(reader["BillOfMaterialsItemCode"], CultureInfo.InvariantCulture);
                            String bomRevisionCode = Convert.ToString(reader["BillOfMaterialsRevisionCode"], CultureInfo.InvariantCulture);
                            String scrapItemCode = Convert.ToString(reader["ScrapItemCode"], CultureInfo.InvariantCulture);
                            // Rows without a scrap item code are skipped before any other column
                            // is read.
                            if (String.IsNullOrEmpty(scrapItemCode))
                                continue;
                            String scrapRevisionCode = Convert.ToString(reader["ScrapRevisionCode"], CultureInfo.InvariantCulture);
                            String scrapQuantity = Convert.ToString(reader["Quantity"], CultureInfo.InvariantCulture);
                            String scrapResultQuantity = Convert.ToString(reader["ResultQuantity"], CultureInfo.InvariantCulture);
                            String scrapBatchResultQuantity = Convert.ToString(reader["BatchResultQuantity"], CultureInfo.InvariantCulture);
                            String scrapWarehouse = Convert.ToString(reader["WarehouseCode"], CultureInfo.InvariantCulture);
                            String scrapYield = Convert.ToString(reader["Yield"], CultureInfo.InvariantCulture);
                            // Type is kept as raw text; its interpretation is left to
                            // Scrap.Convert below.
                            String scrapType = Convert.ToString(reader["Type"], CultureInfo.InvariantCulture);
                            String scrapSequenceNo = Convert.ToString(reader["SequenceNo"], CultureInfo.InvariantCulture);
                            String isBillOfMaterials = Convert.ToString(reader["IsBillOfMaterials"], CultureInfo.InvariantCulture);
                            String key = GetItemKey(bomItemCode, bomRevisionCode);
                            if (Goods.Keys.Contains(key))
                            {
                                Good good = Goods[key];
                                Scrap scrap = new Scrap();
                                scrap.ItemCode = scrapItemCode;
                                scrap.RevisionCode = scrapRevisionCode;
                                scrap.Quantity = Convert.ToDecimal(PrepareDecimalRepresentation(scrapQuantity), CultureInfo.InvariantCulture);
                                scrap.ResultQuantity = Convert.ToDecimal(PrepareDecimalRepresentation(scrapResultQuantity), CultureInfo.InvariantCulture);
                                scrap.BatchResultQuantity = Convert.ToDecimal(PrepareDecimalRepresentation(scrapBatchResultQuantity), CultureInfo.InvariantCulture);
                                scrap.WarehouseCode = scrapWarehouse;
                                scrap.Yield = Convert.ToDecimal(PrepareDecimalRepresentation(scrapYield), CultureInfo.InvariantCulture);
                                // The raw Type string, empty when the column is NULL, is passed to
                                // Scrap.Convert, which sets whatever state on the scrap depends on
                                // it.
                                scrap.Convert(scrapType);
                                // An empty SequenceNo becomes 0; any other text must parse as an
                                // integer.
                                scrap.SequenceNo = String.IsNullOrEmpty(scrapSequenceNo) ? 0 : Convert.ToInt32(scrapSequenceNo);
                                scrap.IsBillOfMaterials = isBillOfMaterials == "Y" ? true : false;

                                good.Scraps.Add(scrap);
                            }
                        }
                        reader.Close();
                    }
                }
            else
                using (DbCommand cmd = DataLayerConnection.CreateCommand())
                {
                    // Same query choice as the SQL branch.
                    cmd.CommandText = Mode == RollUpMode.All ? DynamicCostingQueries.GetScraps : String.Format(DynamicCostingQueries.GetScrapsForSingleTemp, SingleStructureTemporaryTable);
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            String bomEntryId = Convert.ToString(reader["BillOfMaterialsEntryId"], CultureInfo.InvariantCulture);
                            String bomItemCode = Convert.ToString(reader["BillOfMaterialsItemCode"], CultureInfo.InvariantCulture);
                            String bomRevisionCode = Convert.ToString(reader["BillOfMaterialsRevisionCode"], CultureInfo.InvariantCulture);
                            String scrapItemCode = Convert.ToString(reader["ScrapItemCode"], CultureInfo.InvariantCulture);
                            // Same skip on a missing scrap code.
                            if (String.IsNullOrEmpty(scrapItemCode))
                                continue;
                            String scrapRevisionCode = Convert.ToString(reader["ScrapRevisionCode"], CultureInfo.InvariantCulture);
                            String scrapQuantity = Convert.ToString(reader["Quantity"], CultureInfo.InvariantCulture);
                            String scrapResultQuantity = Convert.ToString(reader["ResultQuantity"], CultureInfo.InvariantCulture);
                            String scrapBatchResultQuantity = Convert.ToString(reader["BatchResultQuantity"], CultureInfo.InvariantCulture);
                            String scrapWarehouse = Convert.ToString(reader["WarehouseCode"], CultureInfo.InvariantCulture);
                            String scrapYield = Convert.ToString(reader["Yield"], CultureInfo.InvariantCulture);
                            String scrapType = Convert.ToString(reader["Type"], CultureInfo.InvariantCulture);
                            String scrapSequenceNo = Convert.ToString(reader["SequenceNo"], CultureInfo.InvariantCulture);
                            String isBillOfMaterials = Convert.ToString(reader["IsBillOfMaterials"], CultureInfo.InvariantCulture);
                            String key = GetItemKey(bomItemCode, bomRevisionCode);
                            // Unknown parent keys are dropped here too.
                            if (Goods.Keys.Contains(key))
                            {
                                Good good = Goods[key];
                                Scrap scrap = new Scrap();
                                scrap.ItemCode = scrapItemCode;
                                scrap.RevisionCode = scrapRevisionCode;
                                scrap.Quantity = Convert.ToDecimal(PrepareDecimalRepresentation(scrapQuantity), CultureInfo.InvariantCulture);
                                scrap.ResultQuantity = Convert.ToDecimal(PrepareDecimalRepresentation(scrapResultQuantity), CultureInfo.InvariantCulture);
                                scrap.BatchResultQuantity = Convert.ToDecimal(PrepareDecimalRepresentation(scrapBatchResultQuantity), CultureInfo.InvariantCulture);
                                scrap.WarehouseCode = scrapWarehouse;
                                scrap.Yield = Convert.ToDecimal(PrepareDecimalRepresentation(scrapYield), CultureInfo.InvariantCulture);
                                // Type goes through Scrap.Convert just as in the SQL branch, so
                                // both paths give the same scrap state.
                                scrap.Convert(scrapType);
                                scrap.SequenceNo = String.IsNullOrEmpty(scrapSequenceNo) ? 0 : Convert.ToInt32(scrapSequenceNo);
                                scrap.IsBillOfMaterials = isBillOfMaterials == "Y" ? true : false;
                                good.Scraps.Add(scrap);


                            }
                        }
                        reader.Close();
                    }
                }

            // Scrap loading time is recorded separately from the co-product and raw-material
            // times.
            PerformanceInspector.Stop();
            PerformanceTimes.ScrapsInitializationTime = PerformanceInspector.ElapsedMilliseconds;
        }

        /// <summary>
        /// Attaches temporary co-product cost records to the cost categories of their Goods,
        /// skipping duplicates. Unlike rolled costs, only Goods are searched, so a record whose key
        /// matches only an entry in Items is dropped.
        /// </summary>
        private void InitializeCoproductsCosts()
        {
            LogMessageToFile("RollUp_InitializingCoproductsCosts");

            PerformanceInspector.Restart();

            // Each record supplies the key, cost category and the four fields used for the
            // duplicate test.
            foreach (TemporaryCoproductCosting tempCosting in GetTemporaryCoproductCostsData())
            {
                // Records whose key is not in Goods are ignored.
                if (Goods.ContainsKey(tempCosting.Key))
                {
                    var good = Goods[tempCosting.Key];
                    if (good.Costing[tempCosting.CostCategoryCode].Coproducts.Where(x => x.LineNo == tempCosting.LineNo && x.SequenceNo == tempCosting.SequenceNo && x.CoproductCode == tempCosting.CoproductCode && x.WarehouseCode == tempCosting.WarehouseCode).Count() == 0)
                    {
                        // The first record with a given four-field combination wins; later ones
                        // with different amounts are discarded.
                        good.Costing[tempCosting.CostCategoryCode].Coproducts.Add(new CoproductCosting(tempCosting));
                    }
                }
            }

            // Stores this step's elapsed time in its own field, separate from the co-product line
            // loading measured in InitializeCoproducts.
            PerformanceInspector.Stop();
            PerformanceTimes.CoproductsCostingInitializationTime = PerformanceInspector.ElapsedMilliseconds;
        }

        #endregion
    }
}
