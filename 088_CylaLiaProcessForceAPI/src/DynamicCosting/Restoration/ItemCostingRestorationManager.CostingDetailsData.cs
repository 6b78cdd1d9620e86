/*
 * Rebuilds the child rows of item costing records (costing details, coproducts and scrap) from
 * restore queries run on DataLayerConnection. Each result row becomes an add or delete entry
 * appended to CostingDetailsData, CoproductsData or ScrapData. Every method follows the same path:
 * run a query, read the rows, choose delete or add, take the owning costing code from the row or
 * look it up in HeaderData, then draw line id and line number from the shared Lines dictionary.
 * HeaderData must already be filled, because rows without a costing code are matched against it
 * and are dropped when nothing matches. The WhenItemCostIsNotManagedByWarehouses variants use a
 * separate query set and write ALL where the others write a warehouse code.
 */
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.DynamicCosting.Common;
using CylaLia.ProcessForce.API.DynamicCosting.Restoration.Data;
using System;
using System.Data.Common;
using System.Globalization;
using System.Linq;

namespace CylaLia.ProcessForce.API.DynamicCosting.Restoration
{
    public partial class ItemCostingRestorationManager
    {
        /// <summary>
        /// Reads the per-warehouse restore query and turns each row into one of three things: a
        /// single delete entry, one add entry under the costing code named in the row, or one add
        /// entry for each matching header when the row names no costing code. Results are only
        /// appended to CostingDetailsData; earlier contents of that list and of Lines are kept and
        /// extended.
        /// </summary>
        private void GetCostingDetailsData()
        {
            // The using blocks dispose the command and the reader once every row has been read, so
            // the appended entries are all that outlives this method.
            using (var Command = DataLayerConnection.CreateCommand())
            {
                Command.CommandText = RestoreSqlQueries.GetRestoreCostingDetailsData;

                using (var DataReader = Command.ExecuteReader())
                {
                    while (DataReader.Read())
                    {
                        // Convert.ToString turns a DBNull column into an empty string, so every
                        // string read here is empty rather than null when the column holds no
                        // value; the IsNullOrEmpty tests further down depend on that.
                        var addItemCostingCode = Convert.ToString(DataReader["Add_ItemCostingCode"], CultureInfo.InvariantCulture);
                        var addItemCode = Convert.ToString(DataReader["Add_ItemCode"], CultureInfo.InvariantCulture);
                        var addCostCategoryCode = Convert.ToString(DataReader["Add_CostCategoryCode"], CultureInfo.InvariantCulture);
                        var addWarehouseCode = Convert.ToString(DataReader["Add_WarehouseCode"], CultureInfo.InvariantCulture);
                        var addValuationMethod = Convert.ToString(DataReader["Add_ValuationMethod"], CultureInfo.InvariantCulture);

                        // The Delete_ columns describe a detail line to remove. Of these, only
                        // Delete_ItemCostingCode and Delete_WarehouseCode reach the delete entry;
                        // the item, revision and cost category columns do not change the result.
                        var deleteItemCostingCode = Convert.ToString(DataReader["Delete_ItemCostingCode"], CultureInfo.InvariantCulture);
                        var deleteItemCode = Convert.ToString(DataReader["Delete_ItemCode"], CultureInfo.InvariantCulture);
                        var deleteRevisionCode = Convert.ToString(DataReader["Delete_RevisionCode"], CultureInfo.InvariantCulture);
                        var deleteCostCategoryCode = Convert.ToString(DataReader["Delete_CostCategoryCode"], CultureInfo.InvariantCulture);
                        var deleteWarehouseCode = Convert.ToString(DataReader["Delete_WarehouseCode"], CultureInfo.InvariantCulture);

                        // BomCode is only tested for emptiness, as one part of the condition that
                        // replaces the details type with ML.
                        var bomCode = Convert.ToString(DataReader["BomCode"], CultureInfo.InvariantCulture);

                        var addDetailsType = Convert.ToString(DataReader["Add_DetailsType"], CultureInfo.InvariantCulture);
                        var addDetailsPriceList = Convert.ToString(DataReader["Add_DetailsPriceList"], CultureInfo.InvariantCulture);

                        // A non-empty delete warehouse code makes the whole row a delete, and the
                        // Add_ columns of that row are ignored. Delete entries are given no LineId
                        // or U_LineNum and take no numbers from Lines.
                        if (!string.IsNullOrEmpty(deleteWarehouseCode))
                        {
                            var entry = new CostingDetailsEntry
                            {
                                Delete = true,

                                Code = deleteItemCostingCode,
                                U_WhsCode = deleteWarehouseCode,
                            };
                            CostingDetailsData.Add(entry);
                        }
                        else
                        {
                            // An empty Add_ItemCostingCode means the row names no costing record,
                            // so it is attached to every header in HeaderData with the same item
                            // code and cost category. Revision is not part of this match. For
                            // example, two headers for item X in category C with revisions R1 and
                            // R2 each receive a detail line from a single row. If no header
                            // matches, the row adds nothing.
                            if (string.IsNullOrEmpty(addItemCostingCode))
                            {
                                var headerEntries = HeaderData.Where(x => x.U_ItemCode == addItemCode && x.U_CostCategoryCode == addCostCategoryCode);
                                foreach (var headerEntry in headerEntries)
                                {
                                    var itemCostingCode = headerEntry.Code;
                                    var entry = new CostingDetailsEntry();

                                    // GetInitialCost is called once per matched header with the
                                    // same item and warehouse codes, and its result fills both
                                    // U_ItemCost and U_Total.
                                    double Cost = GetInitialCost(addItemCode, addWarehouseCode);
                                    entry.Delete = false;
                                    entry.Code = itemCostingCode;
                                    entry.U_WhsCode = addWarehouseCode;
                                    // Example: valuation method S, an empty BomCode and details
                                    // type AN give U_Type ML. The same row with a BomCode keeps
                                    // AN, and a type such as PL is never replaced.
                                    if (addValuationMethod == "S" && string.IsNullOrEmpty(bomCode) && (addDetailsType == "AC" || addDetailsType == "AN")) //the second condition se called to correctly indicate the cost of raw materials - type ML warehouses
                                    {
                                     entry.U_Type = "ML";
                                    }
                                    else
                                    {
                                        
                                        entry.U_Type = addDetailsType;

                                    }
                                    // The test uses the raw details type, not U_Type. Only PL and
                                    // PN receive a price list, and an empty Add_DetailsPriceList
                                    // falls back to "1". Every other type leaves U_PriceList
                                    // unset.
                                    if (addDetailsType == "PL" || addDetailsType == "PN")
                                    {
                                        entry.U_PriceList = addDetailsPriceList;
                                        if (string.IsNullOrEmpty(entry.U_PriceList))
                                        {
                                            entry.U_PriceList = "1";
                                        }
                                    }
                                    entry.U_ItemCost = Cost;

                                    entry.U_ItemCost = Cost;

                                    entry.U_Total = Cost;

                                    // Lines holds one LineData per costing code and creates it on
                                    // first use, so numbering runs per costing code and continues
                                    // across every row that resolves to the same code. The id
                                    // getter is always called before the number getter, and each
                                    // is called exactly once per entry.
                                    if (Lines.ContainsKey(itemCostingCode))
                                    {
                                        entry.LineId = Lines[itemCostingCode].GetNextCostingDetailsLineId();
                                        entry.U_LineNum = Lines[itemCostingCode].GetNextCostingDetailsLineNo();
                                    }
                                    else
                                    {
                                        Lines.Add(itemCostingCode, new LineData());
                                        entry.LineId = Lines[itemCostingCode].GetNextCostingDetailsLineId();
                                        entry.U_LineNum = Lines[itemCostingCode].GetNextCostingDetailsLineNo();
                                    }
                                    // The entry is appended inside the loop, so a row matching
                                    // three headers adds three entries, each numbered under its
                                    // own header code.
                                    CostingDetailsData.Add(entry);
                                }
                            }
                            else
                            {
                                // A row that names its own costing code yields exactly one entry
                                // under that code. It is built by the same type, price list, cost
                                // and numbering rules as the branch above, and HeaderData is not
                                // consulted.
                                var entry = new CostingDetailsEntry();

                                double Cost = GetInitialCost(addItemCode, addWarehouseCode);
                                entry.Delete = false;
                                entry.Code = addItemCostingCode;
                                entry.U_WhsCode = addWarehouseCode;
                                // The same ML rule applies here. It must stay identical in both
                                // branches, or a row would get a different type depending on
                                // whether its costing code was known.
                                if (addValuationMethod == "S" && string.IsNullOrEmpty(bomCode) && (addDetailsType == "AC" || addDetailsType == "AN")) //the second condition se called to correctly indicate the cost of raw materials - type ML warehouses
                                {
                                    entry.U_Type = "ML";
                                }
                                else
                                {

                                    entry.U_Type = addDetailsType;

                                }
                                if (addDetailsType == "PL" || addDetailsType == "PN")
                                {
                                    entry.U_PriceList = addDetailsPriceList;
                                    if (string.IsNullOrEmpty(entry.U_PriceList))
                                    {
                                        entry.U_PriceList = "1";
                                    }
                                }
                                entry.U_ItemCost = Cost;

                                entry.U_Total = Cost;

                                // Numbering is keyed by the row's own costing code, so entries for
                                // that code continue from any numbers already drawn, including
                                // numbers drawn by the header fan-out branch.
                                if (Lines.ContainsKey(addItemCostingCode))
                                {
                                    entry.LineId = Lines[addItemCostingCode].GetNextCostingDetailsLineId();
                                    entry.U_LineNum = Lines[addItemCostingCode].GetNextCostingDetailsLineNo();
                                }
                                else
                                {
                                    Lines.Add(addItemCostingCode, new LineData());
                                    entry.LineId = Lines[addItemCostingCode].GetNextCostingDetailsLineId();
                                    entry.U_LineNum = Lines[addItemCostingCode].GetNextCostingDetailsLineNo();
                                }
                                CostingDetailsData.Add(entry);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Variant for item costs that are not kept per warehouse. Its query has no delete columns,
        /// so this method only produces add entries, and every entry carries the warehouse code
        /// ALL. The branch between a named costing code and a header lookup works as in the
        /// per-warehouse method.
        /// </summary>
        private void GetCostingDetailsDataWhenItemCostIsNotManagedByWarehouses()
        {
            using (var Command = DataLayerConnection.CreateCommand())
            {
                Command.CommandText = RestoreSqlQueriesItemCostIsNotManagedByWarehouses.GetRestoreCostingDetailsData;

                using (var DataReader = Command.ExecuteReader())
                {
                    while (DataReader.Read())
                    {
                        // These columns have no Add_ or Delete_ prefix. RevisionCode is read here
                        // because this variant matches headers by revision as well.
                        var itemCostingCode = Convert.ToString(DataReader["ItemCostingCode"], CultureInfo.InvariantCulture);
                        var itemCode = Convert.ToString(DataReader["ItemCode"], CultureInfo.InvariantCulture);
                        var revisionCode = Convert.ToString(DataReader["RevisionCode"], CultureInfo.InvariantCulture);
                        var costCategoryCode = Convert.ToString(DataReader["CostCategoryCode"], CultureInfo.InvariantCulture);
                        var valuationMethod = Convert.ToString(DataReader["ValuationMethod"], CultureInfo.InvariantCulture);
                        var bomCode = Convert.ToString(DataReader["BomCode"], CultureInfo.InvariantCulture);
                        var detailsType = Convert.ToString(DataReader["DetailsType"], CultureInfo.InvariantCulture);
                        var detailsPriceList = Convert.ToString(DataReader["DetailsPriceList"], CultureInfo.InvariantCulture);

                        // Here the header match also requires the revision code, so a row fans out
                        // only to headers that share its item, revision and cost category. With
                        // two headers for item X in category C and revisions R1 and R2, a row with
                        // revision R1 adds one entry.
                        if (string.IsNullOrEmpty(itemCostingCode))
                        {
                            var headerEntries = HeaderData.Where(x => x.U_ItemCode == itemCode && x.U_RevCode == revisionCode && x.U_CostCategoryCode == costCategoryCode);
                            foreach (var headerEntry in headerEntries)
                            {
                                var headerCode = headerEntry.Code;
                                var entry = new CostingDetailsEntry();

                                // GetInitialCost is called with the item code alone because no
                                // warehouse applies. The result again fills both U_ItemCost and
                                // U_Total.
                                double Cost = GetInitialCost(itemCode);
                                entry.Delete = false;
                                entry.Code = headerCode;
                                // ALL is written as the warehouse code of every entry this variant
                                // produces, in place of a code read from the row.
                                entry.U_WhsCode = "ALL";
                                // The type rule matches the per-warehouse method: S, no BomCode
                                // and AC or AN become ML, and every other combination keeps the
                                // details type.
                                if (valuationMethod == "S" && string.IsNullOrEmpty(bomCode) && (detailsType == "AC" || detailsType == "AN")) //the second condition se called to correctly indicate the cost of raw materials - type ML warehouses
                                {
                                    entry.U_Type = "ML";
                                }
                                else
                                {

                                    entry.U_Type = detailsType;

                                }
                                // The PL/PN price list rule and its fallback to "1" are the same
                                // as in the per-warehouse method.
                                if (detailsType == "PL" || detailsType == "PN")
                                {
                                    entry.U_PriceList = detailsPriceList;
                                    if (string.IsNullOrEmpty(entry.U_PriceList))
                                    {
                                        entry.U_PriceList = "1";
                                    }
                                }
                                entry.U_ItemCost = Cost;

                                entry.U_Total = Cost;

                                // Numbering is drawn per header code from the shared Lines
                                // dictionary, exactly as in the per-warehouse method.
                                if (Lines.ContainsKey(headerCode))
                                {
                                    entry.LineId = Lines[headerCode].GetNextCostingDetailsLineId();
                                    entry.U_LineNum = Lines[headerCode].GetNextCostingDetailsLineNo();
                                }
                                else
                                {
                                    Lines.Add(headerCode, new LineData());
                                    entry.LineId = Lines[headerCode].GetNextCostingDetailsLineId();
                                    entry.U_LineNum = Lines[headerCode].GetNextCostingDetailsLineNo();
                                }
                                CostingDetailsData.Add(entry);
                            }
                        }
                        else
                        {
                            // A row with a known costing code gives one entry under that code and
                            // skips HeaderData entirely.
                            var entry = new CostingDetailsEntry();

                            double Cost = GetInitialCost(itemCode);
                            entry.Delete = false;
                            entry.Code = itemCostingCode;
                            entry.U_WhsCode = "ALL";
                            if (valuationMethod == "S" && string.IsNullOrEmpty(bomCode) && (detailsType == "AC" || detailsType == "AN")) //the second condition se called to correctly indicate the cost of raw materials - type ML warehouses
                            {
                                entry.U_Type = "ML";
                            }
                            else
                            {

                                entry.U_Type = detailsType;

                            }
                            if (detailsType == "PL" || detailsType == "PN")
                            {
                                entry.U_PriceList = detailsPriceList;
                                if (string.IsNullOrEmpty(entry.U_PriceList))
                                {
                                    entry.U_PriceList = "1";
                                }
                            }
                            entry.U_ItemCost = Cost;

                            entry.U_Total = Cost;

                            // Lines is keyed by the row's costing code, so entries from both
                            // branches that resolve to the same code share one sequence of line
                            // ids and line numbers.
                            if (Lines.ContainsKey(itemCostingCode))

                            {
                                entry.LineId = Lines[itemCostingCode].GetNextCostingDetailsLineId();
                                entry.U_LineNum = Lines[itemCostingCode].GetNextCostingDetailsLineNo();
                            }
                            else
                            {
                                Lines.Add(itemCostingCode, new LineData());
                                entry.LineId = Lines[itemCostingCode].GetNextCostingDetailsLineId();
                                entry.U_LineNum = Lines[itemCostingCode].GetNextCostingDetailsLineNo();
                            }
                            CostingDetailsData.Add(entry);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the per-warehouse coproduct restore query. Each row becomes a delete entry, an add
        /// entry under the row's own costing code, or an add entry under the first header whose
        /// UniqueId matches. Entries are appended to CoproductsData and numbered through the
        /// coproduct getters of LineData.
        /// </summary>
        private void GetCoproductsData()
        {
            using (var Command = DataLayerConnection.CreateCommand())
            {
                // The query text has a format placeholder, filled with "N" when
                // ConnectionHolder.DbType is SQL and with "n" otherwise. Because string.Format
                // parses the whole text, any literal brace in the query must be doubled, or the
                // call throws FormatException.
                Command.CommandText = string.Format(
                    RestoreSqlQueries.GetRestoreCoproductsData,
                    ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.SQL ? "N" : "n");

                using (var DataReader = Command.ExecuteReader())
                {
                    while (DataReader.Read())
                    {
                        var headerItemCode = Convert.ToString(DataReader["HeaderItemCode"], CultureInfo.InvariantCulture);
                        var headerRevisionCode = Convert.ToString(DataReader["HeaderRevisionCode"], CultureInfo.InvariantCulture);
                        var headerCostCategoryCode = Convert.ToString(DataReader["CostCategoryCode"], CultureInfo.InvariantCulture);
                        // UniqueId is the plain concatenation of item, revision and cost category
                        // with no separator. For example, A1, R2 and C3 give A1R2C3, which is
                        // compared against each header's UniqueId.
                        var uniqueId = string.Format("{0}{1}{2}", headerItemCode, headerRevisionCode, headerCostCategoryCode);

                        var itemCostingCode = Convert.ToString(DataReader["ItemCostingCode"], CultureInfo.InvariantCulture);
                        // Convert.ToInt32 throws InvalidCastException on a DBNull LineId, so the
                        // query must return a value in that column for every row, delete rows
                        // included.
                        var lineId = Convert.ToInt32(DataReader["LineId"], CultureInfo.InvariantCulture);
                        var warehouseCode = Convert.ToString(DataReader["WarehouseCode"], CultureInfo.InvariantCulture);
                        // An empty or DBNull sequence number becomes the string "0" and so the
                        // number 0. Any other value is converted as is, so a non-numeric string
                        // throws FormatException.
                        var sequenceNo = Convert.ToInt32(string.IsNullOrEmpty(Convert.ToString(DataReader["CoproductSequenceNo"], CultureInfo.InvariantCulture)) ? "0" : DataReader["CoproductSequenceNo"], CultureInfo.InvariantCulture);
                        var coproductCode = Convert.ToString(DataReader["CoproductCode"], CultureInfo.InvariantCulture);

                        var deleteItemCostingCode = Convert.ToString(DataReader["DeleteItemCostingCode"], CultureInfo.InvariantCulture);
                        var deleteCoproductCode = Convert.ToString(DataReader["DeleteCoproductCode"], CultureInfo.InvariantCulture);
                        var deleteWarehouseCode = Convert.ToString(DataReader["DeleteWarehouseCode"], CultureInfo.InvariantCulture);

                        // Here the delete test is on the delete costing code, not on the
                        // warehouse. A delete entry carries the coproduct code and warehouse code
                        // from the row and receives no line numbers.
                        if (!string.IsNullOrEmpty(deleteItemCostingCode))
                        {
                            var entry = new CoproductEntry
                            {
                                Delete = true,
                                Code = deleteItemCostingCode,
                                U_ItemCode = deleteCoproductCode,
                                U_WhsCode = deleteWarehouseCode,
                            };
                            CoproductsData.Add(entry);
                        }
                        else
                        {
                            // Unlike costing details, a row with no costing code resolves to only
                            // the first header with the same UniqueId. If no header exists, the
                            // row is dropped without any error.
                            if (string.IsNullOrEmpty(itemCostingCode))
                            {
                                var headerEntries = HeaderData.Where(x => x.UniqueId == uniqueId);
                                var headerEntry = headerEntries.FirstOrDefault();

                                if (headerEntry != null)
                                {
                                    var headerCode = headerEntry.Code;
                                    var entry = new CoproductEntry();
                                    entry.Delete = false;
                                    entry.Code = headerCode;
                                    entry.U_WhsCode = warehouseCode;
                                    entry.U_SequenceNo = sequenceNo;
                                    entry.U_ItemCode = coproductCode;

                                    // Coproduct lines draw from the coproduct getters of the same
                                    // per-code LineData that the costing details methods use, so
                                    // one LineData serves every child list of a costing code.
                                    if (Lines.ContainsKey(headerCode))
                                    {
                                        entry.LineId = Lines[headerCode].GetNextCoproductLineId();
                                        entry.U_LineNum = Lines[headerCode].GetNextCoproductLineNo();
                                    }
                                    else
                                    {
                                        Lines.Add(headerCode, new LineData());
                                        entry.LineId = Lines[headerCode].GetNextCoproductLineId();
                                        entry.U_LineNum = Lines[headerCode].GetNextCoproductLineNo();
                                    }
                                    CoproductsData.Add(entry);
                                }
                            }
                            else
                            {
                                // A known costing code gives one entry under that code, with the
                                // warehouse, sequence and coproduct values taken straight from the
                                // row.
                                var entry = new CoproductEntry();
                                entry.Delete = false;
                                entry.Code = itemCostingCode;
                                entry.U_WhsCode = warehouseCode;
                                entry.U_SequenceNo = sequenceNo;
                                entry.U_ItemCode = coproductCode;

                                if (Lines.ContainsKey(itemCostingCode))
                                {
                                    entry.LineId = Lines[itemCostingCode].GetNextCoproductLineId();
                                    entry.U_LineNum = Lines[itemCostingCode].GetNextCoproductLineNo();
                                }
                                else
                                {
                                    Lines.Add(itemCostingCode, new LineData());
                                    entry.LineId = Lines[itemCostingCode].GetNextCoproductLineId();
                                    entry.U_LineNum = Lines[itemCostingCode].GetNextCoproductLineNo();
                                }
                                CoproductsData.Add(entry);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs in two passes. The first query yields add entries with warehouse ALL, and the
        /// second query yields delete entries. As a result, all add entries from this call come
        /// before its delete entries in CoproductsData.
        /// </summary>
        private void GetCoproductsDataWhenItemCostIsNotManagedByWarehouses()
        {
            using (var Command = DataLayerConnection.CreateCommand())
            {
                Command.CommandText = RestoreSqlQueriesItemCostIsNotManagedByWarehouses.GetRestoreCoproductsData;

                using (var DataReader = Command.ExecuteReader())
                {
                    while (DataReader.Read())
                    {
                        var headerItemCode = Convert.ToString(DataReader["HeaderItemCode"], CultureInfo.InvariantCulture);
                        var headerRevisionCode = Convert.ToString(DataReader["HeaderRevisionCode"], CultureInfo.InvariantCulture);
                        var headerCostCategoryCode = Convert.ToString(DataReader["CostCategoryCode"], CultureInfo.InvariantCulture);
                        // The same separator-free UniqueId as in the per-warehouse method, built
                        // from header item, revision and cost category.
                        var uniqueId = string.Format("{0}{1}{2}", headerItemCode, headerRevisionCode, headerCostCategoryCode);

                        var itemCostingCode = Convert.ToString(DataReader["ItemCostingCode"], CultureInfo.InvariantCulture);
                        // As in the per-warehouse variant, a DBNull LineId makes Convert.ToInt32
                        // throw, which ends the read.
                        var lineId = Convert.ToInt32(DataReader["LineId"], CultureInfo.InvariantCulture);
                        // As in the per-warehouse variant, a null or empty CoproductSequenceNo
                        // becomes 0.
                        var sequenceNo = Convert.ToInt32(string.IsNullOrEmpty(Convert.ToString(DataReader["CoproductSequenceNo"], CultureInfo.InvariantCulture)) ? "0" : DataReader["CoproductSequenceNo"], CultureInfo.InvariantCulture);
                        var coproductCode = Convert.ToString(DataReader["CoproductCode"], CultureInfo.InvariantCulture);
                        
                        // Rows with no costing code take only the first header whose UniqueId
                        // matches. If none matches, the row adds nothing.
                        if (string.IsNullOrEmpty(itemCostingCode))
                        {
                            var headerEntries = HeaderData.Where(x => x.UniqueId == uniqueId);
                            var headerEntry = headerEntries.FirstOrDefault();

                            if (headerEntry != null)
                            {
                                var headerCode = headerEntry.Code;
                                var entry = new CoproductEntry();
                                entry.Delete = false;
                                entry.Code = headerCode;
                                // Add entries of this variant always carry ALL as their warehouse
                                // code, whatever the row holds.
                                entry.U_WhsCode = "ALL";
                                entry.U_SequenceNo = sequenceNo;
                                entry.U_ItemCode = coproductCode;

                                // Coproduct numbering is drawn per header code from the shared
                                // Lines dictionary, creating its LineData on first use.
                                if (Lines.ContainsKey(headerCode))
                                {
                                    entry.LineId = Lines[headerCode].GetNextCoproductLineId();
                                    entry.U_LineNum = Lines[headerCode].GetNextCoproductLineNo();
                                }
                                else
                                {
                                    Lines.Add(headerCode, new LineData());
                                    entry.LineId = Lines[headerCode].GetNextCoproductLineId();
                                    entry.U_LineNum = Lines[headerCode].GetNextCoproductLineNo();
                                }
                                CoproductsData.Add(entry);
                            }
                        }
                        else
                        {
                            // A row that names its costing code gives one entry under that code,
                            // without consulting HeaderData.
                            var entry = new CoproductEntry();
                            entry.Delete = false;
                            entry.Code = itemCostingCode;
                            entry.U_WhsCode = "ALL";
                            entry.U_SequenceNo = sequenceNo;
                            entry.U_ItemCode = coproductCode;

                            if (Lines.ContainsKey(itemCostingCode))
                            {
                                entry.LineId = Lines[itemCostingCode].GetNextCoproductLineId();
                                entry.U_LineNum = Lines[itemCostingCode].GetNextCoproductLineNo();
                            }
                            else
                            {
                                Lines.Add(itemCostingCode, new LineData());
                                entry.LineId = Lines[itemCostingCode].GetNextCoproductLineId();
                                entry.U_LineNum = Lines[itemCostingCode].GetNextCoproductLineNo();
                            }
                            CoproductsData.Add(entry);
                        }
                    }
                }
            }
            //DELETE
            using (var Command = DataLayerConnection.CreateCommand())
            {
                // Delete rows come from a separate query because the add query carries no delete
                // columns. Only rows with a non-empty Delete_ItemCosting produce an entry; all
                // other rows are skipped.
                Command.CommandText = RestoreSqlQueriesItemCostIsNotManagedByWarehouses.GetCoproductToDeleteData;

                using (var DataReader = Command.ExecuteReader())
                {
                    while (DataReader.Read())
                    {
                        var deleteItemCostingCode = Convert.ToString(DataReader["Delete_ItemCosting"], CultureInfo.InvariantCulture);
                        var deleteHeaderItemCode = Convert.ToString(DataReader["Delete_HeaderItemCode"], CultureInfo.InvariantCulture);
                        var deleteHeaderRevisionCode = Convert.ToString(DataReader["Delete_HeaderRevisionCode"], CultureInfo.InvariantCulture);
                        var deleteCostCategoryCode = Convert.ToString(DataReader["Delete_CostCategoryCode"], CultureInfo.InvariantCulture);
                        var deleteCoproductCode = Convert.ToString(DataReader["Delete_CoproductCode"], CultureInfo.InvariantCulture);
                        // The delete entry takes its warehouse code from the row rather than
                        // writing ALL, and it takes no numbers from Lines.
                        var deleteWarehouseCode = Convert.ToString(DataReader["Delete_WarehouseCode"], CultureInfo.InvariantCulture);

                        if (!string.IsNullOrEmpty(deleteItemCostingCode))
                        {
                            var entry = new CoproductEntry
                            {
                                Delete = true,
                                Code = deleteItemCostingCode,
                                U_ItemCode = deleteCoproductCode,
                                U_WhsCode = deleteWarehouseCode,
                            };
                            CoproductsData.Add(entry);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same shape as the per-warehouse coproduct method, but it reads scrap columns, appends to
        /// ScrapData and draws numbers from the scrap getters of LineData.
        /// </summary>
        private void GetScrapData()
        {
            using (var Command = DataLayerConnection.CreateCommand())
            {
                // The same "N" or "n" substitution as in the coproduct query, selected by
                // ConnectionHolder.DbType. Literal braces in the scrap query text must be doubled
                // as well.
                Command.CommandText = string.Format(
                    RestoreSqlQueries.GetRestoreScrapData,
                    ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.SQL ? "N" : "n");

                using (var DataReader = Command.ExecuteReader())
                {
                    while (DataReader.Read())
                    {
                        var headerItemCode = Convert.ToString(DataReader["HeaderItemCode"], CultureInfo.InvariantCulture);
                        var headerRevisionCode = Convert.ToString(DataReader["HeaderRevisionCode"], CultureInfo.InvariantCulture);
                        var headerCostCategoryCode = Convert.ToString(DataReader["CostCategoryCode"], CultureInfo.InvariantCulture);
                        var uniqueId = string.Format("{0}{1}{2}", headerItemCode, headerRevisionCode, headerCostCategoryCode);

                        var itemCostingCode = Convert.ToString(DataReader["ItemCostingCode"], CultureInfo.InvariantCulture);
                        var lineId = Convert.ToInt32(DataReader["LineId"], CultureInfo.InvariantCulture);
                        var warehouseCode = Convert.ToString(DataReader["WarehouseCode"], CultureInfo.InvariantCulture);
                        // A DBNull or empty ScrapSequenceNo becomes 0. A non-numeric string throws
                        // FormatException.
                        var sequenceNo =
                            Convert.ToInt32(string.IsNullOrEmpty(Convert.ToString(DataReader["ScrapSequenceNo"], CultureInfo.InvariantCulture))
                                ? "0"
                                : (DataReader["ScrapSequenceNo"]), CultureInfo.InvariantCulture);
                        var scrapCode = Convert.ToString(DataReader["ScrapCode"], CultureInfo.InvariantCulture);

                        var deleteItemCostingCode = Convert.ToString(DataReader["DeleteItemCostingCode"], CultureInfo.InvariantCulture);
                        var deleteScrapCode = Convert.ToString(DataReader["DeleteScrapCode"], CultureInfo.InvariantCulture);
                        var deleteWarehouseCode = Convert.ToString(DataReader["DeleteWarehouseCode"], CultureInfo.InvariantCulture);

                        // A non-empty delete costing code turns the row into a delete entry that
                        // carries the scrap code and warehouse code, and the add columns of that
                        // row are ignored.
                        if (!string.IsNullOrEmpty(deleteItemCostingCode))
                        {
                            var entry = new ScrapEntry
                            {
                                Delete = true,
                                Code = deleteItemCostingCode,
                                U_ItemCode = deleteScrapCode,
                                U_WhsCode = deleteWarehouseCode,
                            };
                            ScrapData.Add(entry);
                        }
                        else
                        {
                            // Without a costing code, only the first header with the matching
                            // UniqueId receives the scrap line. If none matches, the row is
                            // dropped.
                            if (string.IsNullOrEmpty(itemCostingCode))
                            {
                                var headerEntries = HeaderData.Where(x => x.UniqueId == uniqueId);
                                var headerEntry = headerEntries.FirstOrDefault();

                                if (headerEntry != null)
                                {
                                    var headerCode = headerEntry.Code;
                                    var entry = new ScrapEntry();
                                    entry.Delete = false;
                                    entry.Code = headerCode;
                                    entry.U_WhsCode = warehouseCode;
                                    entry.U_SequenceNo = sequenceNo;
                                    entry.U_ItemCode = scrapCode;

                                    // Scrap numbering uses its own getters on the per-code
                                    // LineData, shared with the costing details and coproduct
                                    // methods for the same code.
                                    if (Lines.ContainsKey(headerCode))
                                    {
                                        entry.LineId = Lines[headerCode].GetNextScrapLineId();
                                        entry.U_LineNum = Lines[headerCode].GetNextScrapLineNo();
                                    }
                                    else
                                    {
                                        Lines.Add(headerCode, new LineData());
                                        entry.LineId = Lines[headerCode].GetNextScrapLineId();
                                        entry.U_LineNum = Lines[headerCode].GetNextScrapLineNo();
                                    }
                                    ScrapData.Add(entry);
                                }
                            }
                            else
                            {
                                // A row that names its costing code yields one scrap entry under
                                // that code, numbered from that code's LineData.
                                var entry = new ScrapEntry();
                                entry.Delete = false;
                                entry.Code = itemCostingCode;
                                entry.U_WhsCode = warehouseCode;
                                entry.U_SequenceNo = sequenceNo;
                                entry.U_ItemCode = scrapCode;

                                if (Lines.ContainsKey(itemCostingCode))
                                {
                                    entry.LineId = Lines[itemCostingCode].GetNextScrapLineId();
                                    entry.U_LineNum = Lines[itemCostingCode].GetNextScrapLineNo();
                                }
                                else
                                {
                                    Lines.Add(itemCostingCode, new LineData());
                                    entry.LineId = Lines[itemCostingCode].GetNextScrapLineId();
                                    entry.U_LineNum = Lines[itemCostingCode].GetNextScrapLineNo();
                                }
                                ScrapData.Add(entry);
                            }
                        }
                    }
                }
            }
        }
    }
}
