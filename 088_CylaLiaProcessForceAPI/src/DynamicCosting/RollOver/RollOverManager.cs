/*
 * Loads the scrap, rolled-cost and overhead-cost lines for the warehouses named in
 * WarehouseCodesSqlStatement. Each database row becomes two entries in a shared list: a copy of
 * the source line with Delete false, and a Delete true entry for the same values, addressed to the
 * row's DestinationItemCostingCode. That second entry takes its line identifiers from LineData,
 * looked up by a table key ("ITC3", "ITC5" or "ITC6") and then by destination code. On HANA each
 * read is preceded by a declare and a fill statement, and a separate select reads the filled
 * table. Once the reader is closed, each method runs a delete-marking statement built from the
 * same warehouse filter.
 */
using CylaLia.Core.Connection;
using SAPbouiCOM;
using CylaLia.ProcessForce.API.DynamicCosting.Common;
using CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data;
using System;
using System.Globalization;
using System.Linq;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver
{
    internal partial class RollOverManager
    {
        /// <summary>
        /// Adds two ScrapEntry objects to ScrapData for every scrap row read, then runs the scrap
        /// delete-marking statement. Reads LineData["ITC3"] to address each delete entry, so
        /// LineData must already hold the destination lines for those entries to get real
        /// identifiers.
        /// </summary>
        private void GetScrapEntries(ProgressBar progressBar)
        {
            // Counts source rows, not list entries. Each row adds two entries, so 2500 rows mean
            // 5000 new ScrapData items per progress step.
            var counter = 0;

            // On HANA the declare must run before the fill statement that writes into it, and both
            // must run before the select below, which reads what they produced.
            if (DatabaseConnectionType == DatabaseType.Hana)
            {
                using (var dbCommand = DataLayerConnection.CreateCommand())
                {
                    // Plain declare text with no format arguments, so it does not depend on the
                    // warehouse filter.
                    dbCommand.CommandText = HanaQueries.GetScrapDataBasedOnTemporaryTableDeclare;
                    dbCommand.ExecuteNonQuery();
                }

                using (var dbCommand = DataLayerConnection.CreateCommand())
                {
                    // The warehouse filter is applied here while the table is filled. The HANA
                    // select further down is not formatted, so rows are filtered only at this
                    // step.
                    dbCommand.CommandText = string.Format(HanaQueries.GetScrapDataBasedOnTemporaryTable, WarehouseCodesSqlStatement);
                    dbCommand.ExecuteNonQuery();
                }
            }

            using (var dbCommand = DataLayerConnection.CreateCommand())
            {
                // SQL Server reads in one formatted query. HANA reads the table filled above with
                // its unformatted select text. Only an exact SQL match takes the SQL Server
                // branch.
                dbCommand.CommandText = DatabaseConnectionType == DatabaseType.SQL ? string.Format(MsSqlQueries.GetScrapDataBasedOnTemporaryTable, WarehouseCodesSqlStatement) : HanaQueries.GetScrapDataBasedOnTemporaryTableSelect;
                using (var dbDataReader = dbCommand.ExecuteReader())
                {
                    while (dbDataReader.Read())
                    {
                        // Convert.ToString turns a DBNull column into an empty string. The integer
                        // fields below rely on this, because an empty string maps to 0 and not to
                        // an exception.
                        var code = Convert.ToString(dbDataReader["Code"], CultureInfo.InvariantCulture);
                        var lineId = Convert.ToString(dbDataReader["LineId"], CultureInfo.InvariantCulture);
                        // Kept as text here and parsed to int when the entry is built, so a null
                        // line number becomes 0.
                        var U_LineNum = Convert.ToString(dbDataReader["U_LineNum"], CultureInfo.InvariantCulture);
                        var U_Use = Convert.ToString(dbDataReader["U_Use"], CultureInfo.InvariantCulture);
                        var U_WhsCode = Convert.ToString(dbDataReader["U_WhsCode"], CultureInfo.InvariantCulture);
                        var U_SequenceNo = Convert.ToString(dbDataReader["U_SequenceNo"], CultureInfo.InvariantCulture);
                        var U_ItemCode = Convert.ToString(dbDataReader["U_ItemCode"], CultureInfo.InvariantCulture);
                        var U_Type = Convert.ToString(dbDataReader["U_Type"], CultureInfo.InvariantCulture);
                        var U_PriceList = Convert.ToString(dbDataReader["U_PriceList"], CultureInfo.InvariantCulture);
                        var U_WhenZero = ConvertToDouble(dbDataReader["U_WhenZero"]);
                        var U_ItemCost = ConvertToDouble(dbDataReader["U_ItemCost"]);
                        var U_ItemCostPrct = ConvertToDouble(dbDataReader["U_ItemCostPrct"]);
                        var U_ItemCostPrctValue = ConvertToDouble(dbDataReader["U_ItemCostPrctValue"]);
                        var U_RscCost = ConvertToDouble(dbDataReader["U_RscCost"]);
                        var U_RscCostPrct = ConvertToDouble(dbDataReader["U_RscCostPrct"]);
                        var U_RscCostPrctValue = ConvertToDouble(dbDataReader["U_RscCostPrctValue"]);
                        var U_FixOH = ConvertToDouble(dbDataReader["U_FixOH"]);
                        var U_FixOHPrct = ConvertToDouble(dbDataReader["U_FixOHPrct"]);
                        var U_FixOHPrctValue = ConvertToDouble(dbDataReader["U_FixOHPrctValue"]);
                        var U_VarOH = ConvertToDouble(dbDataReader["U_VarOH"]);
                        var U_VarOHPrct = ConvertToDouble(dbDataReader["U_VarOHPrct"]);
                        var U_VarOHPrctValue = ConvertToDouble(dbDataReader["U_VarOHPrctValue"]);
                        var U_Remarks = Convert.ToString(dbDataReader["U_Remarks"], CultureInfo.InvariantCulture);
                        // Not stored on the source entry. It is used only to address the paired
                        // delete entry and to find its existing line in LineData.
                        var destinationItemCostingCode = Convert.ToString(dbDataReader["DestinationItemCostingCode"], CultureInfo.InvariantCulture);

                        // The source-side entry keeps the row's own Code, LineId and line number,
                        // with every value copied unchanged from the reader.
                        var entry = new ScrapEntry()
                        {
                            Delete = false,
                            Code = code,
                            LineId = string.IsNullOrEmpty(lineId) ? 0 : Convert.ToInt32(lineId, CultureInfo.InvariantCulture),
                            U_LineNum = string.IsNullOrEmpty(U_LineNum) ? 0 : Convert.ToInt32(U_LineNum, CultureInfo.InvariantCulture),
                            U_Use = U_Use,
                            U_WhsCode = U_WhsCode,
                            U_SequenceNo = string.IsNullOrEmpty(U_SequenceNo) ? 0 : Convert.ToInt32(U_SequenceNo, CultureInfo.InvariantCulture),
                            U_ItemCode = U_ItemCode,
                            U_Type = U_Type,
                            U_PriceList = U_PriceList,
                            U_WhenZero = U_WhenZero,
                            U_ItemCost = U_ItemCost,
                            U_ItemCostPrct = U_ItemCostPrct,
                            U_ItemCostPrctValue = U_ItemCostPrctValue,
                            U_RscCost = U_RscCost,
                            U_RscCostPrct = U_RscCostPrct,
                            U_RscCostPrctValue = U_RscCostPrctValue,
                            U_FixOH = U_FixOH,
                            U_FixOHPrct = U_FixOHPrct,
                            U_FixOHPrctValue = U_FixOHPrctValue,
                            U_VarOH = U_VarOH,
                            U_VarOHPrct = U_VarOHPrct,
                            U_VarOHPrctValue = U_VarOHPrctValue,
                            U_Remarks = U_Remarks
                        };

                        // Added before its paired delete entry, so ScrapData holds source and
                        // delete entries alternately, in reader order.
                        ScrapData.Add(entry);

                        // Both stay 0 when the destination has no matching scrap line, and the
                        // delete entry is then built with LineId 0 and U_LineNum 0.
                        var linIdToDelete = 0;
                        var lineNumToDelete = 0;

                        // LineData is nested: a table key, then a destination costing code, then
                        // that code's line records. Checking both keys first avoids a
                        // KeyNotFoundException when either level is missing.
                        if (LineData.ContainsKey("ITC3"))
                        {
                            if (LineData["ITC3"].ContainsKey(destinationItemCostingCode))
                            {
                                // A line matches only when warehouse, sequence number and scrap
                                // item code all equal the source entry's values. If several lines
                                // match, FirstOrDefault takes the first in collection order.
                                var lineData = LineData["ITC3"][destinationItemCostingCode].FirstOrDefault(x => x.WarehouseCode == entry.U_WhsCode && x.SequenceNo == entry.U_SequenceNo && x.ScrapCode == entry.U_ItemCode);
                                if (lineData != null)
                                {
                                    linIdToDelete = lineData.LineId;
                                    lineNumToDelete = lineData.LineNo;
                                }
                            }
                        }

                        // Example: source row Code "A", warehouse W1, sequence 10, item X,
                        // destination "B". If B's ITC3 lines contain W1/10/X with LineId 3 and
                        // LineNo 2, this entry gets Code "B", LineId 3, U_LineNum 2, and A's cost
                        // values.
                        var entryToDelete = new ScrapEntry()
                        {
                            Delete = true,
                            Code = destinationItemCostingCode,
                            LineId = linIdToDelete,
                            U_LineNum = lineNumToDelete,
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
                        };

                        // Both entries are added for every row, whether or not a destination line
                        // was found.
                        ScrapData.Add(entryToDelete);

                        counter++;

                        // Advances the bar after rows 2500, 5000 and so on. Fewer than 2500 rows
                        // give no advance from this method.
                        if (counter % 2500 == 0)
                        {
                            IncreaseProgressBar(progressBar);
                        }
                    }
                }
            }

            // Runs only after the reader's using block has ended, so the connection is no longer
            // busy with the open reader when these statements execute.
            if (DatabaseConnectionType == DatabaseType.Hana)
            {
                using (var dbCommand = DataLayerConnection.CreateCommand())
                {
                    // Declares what the HANA delete-marking statement below needs, so it has to
                    // run first.
                    dbCommand.CommandText = HanaQueries.SetScrapDataToDeleteBasedOnTemporaryTableDeclare;
                    dbCommand.ExecuteNonQuery();
                }
            }

            using (var dbCommand = DataLayerConnection.CreateCommand())
            {
                // The ternary picks the query text, and string.Format then inserts
                // WarehouseCodesSqlStatement for both database types. Unlike the read step, the
                // HANA text here is formatted as well.
                dbCommand.CommandText = string.Format(DatabaseConnectionType == DatabaseType.SQL ? MsSqlQueries.SetScrapDataToDeleteBasedOnTemporaryTable : HanaQueries.SetScrapDataToDeleteBasedOnTemporaryTable, WarehouseCodesSqlStatement);
                dbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Same read, pair and mark sequence as the scrap method, applied to RolledCostsData with
        /// LineData["ITC5"]. The cost columns are kept as strings, not converted to doubles, and
        /// progress advances only every 10000 rows.
        /// </summary>
        private void GetRolledCostsEntries(ProgressBar progressBar)
        {
            var counter = 0;

            // The HANA declare and fill pair must come before the select in the next block, which
            // reads the filled table without a warehouse filter of its own.
            if (DatabaseConnectionType == DatabaseType.Hana)
            {
                using (var dbCommand = DataLayerConnection.CreateCommand())
                {
                    dbCommand.CommandText = HanaQueries.GetRolledCostsDataBasedOnTemporaryTableDeclare;
                    dbCommand.ExecuteNonQuery();
                }

                using (var dbCommand = DataLayerConnection.CreateCommand())
                {
                    // The warehouse filter enters the HANA path only through this fill statement.
                    dbCommand.CommandText = string.Format(HanaQueries.GetRolledCostsDataBasedOnTemporaryTable, WarehouseCodesSqlStatement);
                    dbCommand.ExecuteNonQuery();
                }
            }

            using (var dbCommand = DataLayerConnection.CreateCommand())
            {
                // Only an exact SQL match uses the SQL Server query. Any other type reads the HANA
                // select text.
                dbCommand.CommandText = DatabaseConnectionType == DatabaseType.SQL ? string.Format(MsSqlQueries.GetRolledCostsDataBasedOnTemporaryTable, WarehouseCodesSqlStatement) : HanaQueries.GetRolledCostsDataBasedOnTemporaryTableSelect;
                using (var dbDataReader = dbCommand.ExecuteReader())
                {
                    while (dbDataReader.Read())
                    {
                        var code = Convert.ToString(dbDataReader["Code"], CultureInfo.InvariantCulture);
                        // A DBNull LineId becomes an empty string and then 0 in the entry below.
                        var lineId = Convert.ToString(dbDataReader["LineId"], CultureInfo.InvariantCulture);
                        var U_LineNum = Convert.ToString(dbDataReader["U_LineNum"], CultureInfo.InvariantCulture);
                        var U_Use = Convert.ToString(dbDataReader["U_Use"], CultureInfo.InvariantCulture);
                        // The routing code is one of the two fields used to find the destination
                        // line.
                        var U_RtgCode = Convert.ToString(dbDataReader["U_RtgCode"], CultureInfo.InvariantCulture);
                        var U_WhsCode = Convert.ToString(dbDataReader["U_WhsCode"], CultureInfo.InvariantCulture);
                        var U_ATLMaterial = Convert.ToString(dbDataReader["U_ATLMaterial"], CultureInfo.InvariantCulture);
                        var U_ATLResources = Convert.ToString(dbDataReader["U_ATLResources"], CultureInfo.InvariantCulture);
                        var U_ATLFixOH = Convert.ToString(dbDataReader["U_ATLFixOH"], CultureInfo.InvariantCulture);
                        var U_ATLVarOH = Convert.ToString(dbDataReader["U_ATLVarOH"], CultureInfo.InvariantCulture);
                        // All material, resource, overhead and total amounts are read as
                        // invariant-culture strings and copied through to both entries unchanged,
                        // with no numeric parsing.
                        var U_ATLTotal = Convert.ToString(dbDataReader["U_ATLTotal"], CultureInfo.InvariantCulture);
                        var U_LLMaterial = Convert.ToString(dbDataReader["U_LLMaterial"], CultureInfo.InvariantCulture);
                        var U_LLResources = Convert.ToString(dbDataReader["U_LLResources"], CultureInfo.InvariantCulture);
                        var U_LLFixOH = Convert.ToString(dbDataReader["U_LLFixOH"], CultureInfo.InvariantCulture);
                        var U_LLVarOH = Convert.ToString(dbDataReader["U_LLVarOH"], CultureInfo.InvariantCulture);
                        var U_LLTotal = Convert.ToString(dbDataReader["U_LLTotal"], CultureInfo.InvariantCulture);
                        var U_CAMaterial = Convert.ToString(dbDataReader["U_CAMaterial"], CultureInfo.InvariantCulture);
                        var U_CAResources = Convert.ToString(dbDataReader["U_CAResources"], CultureInfo.InvariantCulture);
                        var U_CAFixOH = Convert.ToString(dbDataReader["U_CAFixOH"], CultureInfo.InvariantCulture);
                        var U_CAVarOH = Convert.ToString(dbDataReader["U_CAVarOH"], CultureInfo.InvariantCulture);
                        var U_CATotal = Convert.ToString(dbDataReader["U_CATotal"], CultureInfo.InvariantCulture);
                        var U_TCMaterial = Convert.ToString(dbDataReader["U_TCMaterial"], CultureInfo.InvariantCulture);
                        var U_TCResources = Convert.ToString(dbDataReader["U_TCResources"], CultureInfo.InvariantCulture);
                        var U_TCFixOH = Convert.ToString(dbDataReader["U_TCFixOH"], CultureInfo.InvariantCulture);
                        var U_TCVarOH = Convert.ToString(dbDataReader["U_TCVarOH"], CultureInfo.InvariantCulture);
                        var U_TCTotal = Convert.ToString(dbDataReader["U_TCTotal"], CultureInfo.InvariantCulture);
                        // Addresses the delete entry and selects the destination's ITC5 lines. It
                        // is not stored on the source entry.
                        var destinationItemCostingCode = Convert.ToString(dbDataReader["DestinationItemCostingCode"], CultureInfo.InvariantCulture);

                        // Source-side entry with the row's own Code and line identifiers. Empty
                        // LineId or U_LineNum text becomes 0, and non-integer text throws
                        // FormatException.
                        var entry = new RolledCostsPrecisionEntry()
                        {
                            Delete = false,
                            Code = code,
                            LineId = string.IsNullOrEmpty(lineId) ? 0 : Convert.ToInt32(lineId, CultureInfo.InvariantCulture),
                            U_LineNum = string.IsNullOrEmpty(U_LineNum) ? 0 : Convert.ToInt32(U_LineNum, CultureInfo.InvariantCulture),
                            U_Use = U_Use,
                            U_RtgCode = U_RtgCode,
                            U_WhsCode = U_WhsCode,
                            U_ATLMaterial = U_ATLMaterial,
                            U_ATLResources = U_ATLResources,
                            U_ATLFixOH = U_ATLFixOH,
                            U_ATLVarOH = U_ATLVarOH,
                            U_ATLTotal = U_ATLTotal,
                            U_LLMaterial = U_LLMaterial,
                            U_LLResources = U_LLResources,
                            U_LLFixOH = U_LLFixOH,
                            U_LLVarOH = U_LLVarOH,
                            U_LLTotal = U_LLTotal,
                            U_CAMaterial = U_CAMaterial,
                            U_CAResources = U_CAResources,
                            U_CAFixOH = U_CAFixOH,
                            U_CAVarOH = U_CAVarOH,
                            U_CATotal = U_CATotal,
                            U_TCMaterial = U_TCMaterial,
                            U_TCResources = U_TCResources,
                            U_TCFixOH = U_TCFixOH,
                            U_TCVarOH = U_TCVarOH,
                            U_TCTotal = U_TCTotal
                        };

                        // The list alternates source entry and delete entry, in reader order.
                        RolledCostsData.Add(entry);

                        // These stay 0 unless a matching ITC5 line exists for the destination
                        // code.
                        var linIdToDelete = 0;
                        var lineNumToDelete = 0;

                        // Both key checks guard the nested dictionary lookups against a missing
                        // table key or destination code.
                        if (LineData.ContainsKey("ITC5"))
                        {
                            if (LineData["ITC5"].ContainsKey(destinationItemCostingCode))
                            {
                                // Matches on warehouse and routing code only. Two destination
                                // lines sharing both values resolve to whichever comes first.
                                var lineData = LineData["ITC5"][destinationItemCostingCode].FirstOrDefault(x => x.WarehouseCode == entry.U_WhsCode && x.RoutingCode == entry.U_RtgCode);
                                if (lineData != null)
                                {
                                    linIdToDelete = lineData.LineId;
                                    lineNumToDelete = lineData.LineNo;
                                }
                            }
                        }

                        // Example: a source row for warehouse W1 and routing R1 whose destination
                        // "B" has no matching ITC5 line gives Code "B", LineId 0, U_LineNum 0,
                        // plus the source's cost strings.
                        var entryToDelete = new RolledCostsPrecisionEntry()
                        {
                            Delete = true,
                            Code = destinationItemCostingCode,
                            LineId = linIdToDelete,
                            U_LineNum = lineNumToDelete,
                            U_Use = entry.U_Use,
                            U_RtgCode = entry.U_RtgCode,
                            U_WhsCode = entry.U_WhsCode,
                            U_ATLMaterial = entry.U_ATLMaterial,
                            U_ATLResources = entry.U_ATLResources,
                            U_ATLFixOH = entry.U_ATLFixOH,
                            U_ATLVarOH = entry.U_ATLVarOH,
                            U_ATLTotal = entry.U_ATLTotal,
                            U_LLMaterial = entry.U_LLMaterial,
                            U_LLResources = entry.U_LLResources,
                            U_LLFixOH = entry.U_LLFixOH,
                            U_LLVarOH = entry.U_LLVarOH,
                            U_LLTotal = entry.U_LLTotal,
                            U_CAMaterial = entry.U_CAMaterial,
                            U_CAResources = entry.U_CAResources,
                            U_CAFixOH = entry.U_CAFixOH,
                            U_CAVarOH = entry.U_CAVarOH,
                            U_CATotal = entry.U_CATotal,
                            U_TCMaterial = entry.U_TCMaterial,
                            U_TCResources = entry.U_TCResources,
                            U_TCFixOH = entry.U_TCFixOH,
                            U_TCVarOH = entry.U_TCVarOH,
                            U_TCTotal = entry.U_TCTotal
                        };

                        // Added for every row, even when no destination line matched.
                        RolledCostsData.Add(entryToDelete);

                        counter++;

                        // A coarser step than the other two methods: the bar advances after 10000,
                        // 20000 and so on rows.
                        if (counter % 10000 == 0)
                        {
                            IncreaseProgressBar(progressBar);
                        }
                    }
                }
            }

            // Runs after the reader is disposed. On HANA the declare must precede the
            // delete-marking statement.
            if (DatabaseConnectionType == DatabaseType.Hana)
            {
                using (var dbCommand = DataLayerConnection.CreateCommand())
                {
                    dbCommand.CommandText = HanaQueries.SetRolledCostsDataToDeleteBasedOnTemporaryTableDeclare;
                    dbCommand.ExecuteNonQuery();
                }
            }

            using (var dbCommand = DataLayerConnection.CreateCommand())
            {
                // The warehouse filter is formatted into whichever text the ternary selects.
                dbCommand.CommandText = string.Format(DatabaseConnectionType == DatabaseType.SQL ? MsSqlQueries.SetRolledCostsDataToDeleteBasedOnTemporaryTable : HanaQueries.SetRolledCostsDataToDeleteBasedOnTemporaryTable, WarehouseCodesSqlStatement);
                dbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Same pattern as the other two methods for OverheadCostsData with LineData["ITC6"]. It
        /// differs in one way: when no destination line matches, or the ITC6 key or destination
        /// code is missing, the delete entry reuses the source entry's LineId and U_LineNum instead
        /// of 0.
        /// </summary>
        private void GetOverheadCostsEntries(ProgressBar progressBar)
        {
            var counter = 0;

            // The HANA declare and fill must run before the unformatted HANA select below reads
            // the filled table.
            if (DatabaseConnectionType == DatabaseType.Hana)
            {
                using (var dbCommand = DataLayerConnection.CreateCommand())
                {
                    dbCommand.CommandText = HanaQueries.GetOverheadCostsDataBasedOnTemporaryTableDeclare;
                    dbCommand.ExecuteNonQuery();
                }

                using (var dbCommand = DataLayerConnection.CreateCommand())
                {
                    // Only this HANA statement carries the warehouse filter on the read side.
                    dbCommand.CommandText = string.Format(HanaQueries.GetOverheadCostsDataBasedOnTemporaryTable, WarehouseCodesSqlStatement);
                    dbCommand.ExecuteNonQuery();
                }
            }

            using (var dbCommand = DataLayerConnection.CreateCommand())
            {
                // Only an exact SQL match uses the SQL Server query. Any other type reads the HANA
                // select text.
                dbCommand.CommandText = DatabaseConnectionType == DatabaseType.SQL ? string.Format(MsSqlQueries.GetOverheadCostsDataBasedOnTemporaryTable, WarehouseCodesSqlStatement) : HanaQueries.GetOverheadCostsDataBasedOnTemporaryTableSelect;
                using (var dbDataReader = dbCommand.ExecuteReader())
                {
                    while (dbDataReader.Read())
                    {
                        var code = Convert.ToString(dbDataReader["Code"], CultureInfo.InvariantCulture);
                        var lineId = Convert.ToString(dbDataReader["LineId"], CultureInfo.InvariantCulture);
                        var U_LineNum = Convert.ToString(dbDataReader["U_LineNum"], CultureInfo.InvariantCulture);
                        var U_WhsCode = Convert.ToString(dbDataReader["U_WhsCode"], CultureInfo.InvariantCulture);
                        // The four overhead type fields read here together with the warehouse form
                        // the key for finding the destination line.
                        var U_OverheadTypeCode = Convert.ToString(dbDataReader["U_OverheadTypeCode"], CultureInfo.InvariantCulture);
                        var U_OverheadTypeName = Convert.ToString(dbDataReader["U_OverheadTypeName"], CultureInfo.InvariantCulture);
                        var U_OverheadType = Convert.ToString(dbDataReader["U_OverheadType"], CultureInfo.InvariantCulture);
                        var U_OverheadSubtype = Convert.ToString(dbDataReader["U_OverheadSubtype"], CultureInfo.InvariantCulture);
                        // The only numeric value in an overhead row, passed through
                        // ConvertToDouble like the scrap costs.
                        var U_Value = ConvertToDouble(dbDataReader["U_Value"]);
                        var destinationItemCostingCode = Convert.ToString(dbDataReader["DestinationItemCostingCode"], CultureInfo.InvariantCulture);

                        // Source-side entry. An empty LineId or U_LineNum becomes 0, and a
                        // non-integer one throws FormatException.
                        var entry = new OverheadCostsEntry()
                        {
                            Delete = false,
                            Code = code,
                            LineId = string.IsNullOrEmpty(lineId) ? 0 : Convert.ToInt32(lineId, CultureInfo.InvariantCulture),
                            U_LineNum = string.IsNullOrEmpty(U_LineNum) ? 0 : Convert.ToInt32(U_LineNum, CultureInfo.InvariantCulture),
                            U_WhsCode = U_WhsCode,
                            U_OverheadTypeCode = U_OverheadTypeCode,
                            U_OverheadTypeName = U_OverheadTypeName,
                            U_OverheadType = U_OverheadType,
                            U_OverheadSubtype = U_OverheadSubtype,
                            U_Value = U_Value
                        };

                        // Added before its paired delete entry, so OverheadCostsData alternates
                        // source and delete entries.
                        OverheadCostsData.Add(entry);

                        // Initial zeros are overwritten on every path below, either with the
                        // matched destination line's identifiers or with the source entry's own.
                        var lineIdToDelete = 0;
                        var lineNumToDelete = 0;

                        if (LineData.ContainsKey("ITC6"))
                        {
                            if (LineData["ITC6"].ContainsKey(destinationItemCostingCode))
                            {
                                // A line matches only when warehouse, overhead type code, type
                                // name, type and subtype are all equal, compared as exact strings.
                                // The first match wins.
                                var lineData = LineData["ITC6"][destinationItemCostingCode].FirstOrDefault(x => x.WarehouseCode == entry.U_WhsCode && x.OverheadTypeCode == entry.U_OverheadTypeCode && x.OverheadTypeName == entry.U_OverheadTypeName && x.OverheadType == entry.U_OverheadType && x.OverheadSubtype == entry.U_OverheadSubtype);
                                if (lineData != null)
                                {
                                    lineIdToDelete = lineData.LineId;
                                    lineNumToDelete = lineData.LineNo;
                                }
                                else
                                {
                                    // No match: the delete entry reuses the source line's LineId
                                    // and line number. Example: source LineId 5, U_LineNum 4 gives
                                    // a delete entry for the destination code with LineId 5,
                                    // U_LineNum 4.
                                    lineIdToDelete = entry.LineId;
                                    lineNumToDelete = entry.U_LineNum;
                                }
                            }
                            else
                            {
                                // Same fallback when LineData holds no ITC6 lines for this
                                // destination code.
                                lineIdToDelete = entry.LineId;
                                lineNumToDelete = entry.U_LineNum;
                            }
                        }
                        else
                        {
                            // Same fallback when LineData has no ITC6 key at all.
                            lineIdToDelete = entry.LineId;
                            lineNumToDelete = entry.U_LineNum;
                        }

                        // Copies every overhead field and the value from the source, with Code set
                        // to the destination and the identifiers chosen above.
                        var entryToDelete = new OverheadCostsEntry()
                        {
                            Delete = true,
                            Code = destinationItemCostingCode,
                            LineId = lineIdToDelete,
                            U_LineNum = lineNumToDelete,
                            U_WhsCode = entry.U_WhsCode,
                            U_OverheadTypeCode = entry.U_OverheadTypeCode,
                            U_OverheadTypeName = entry.U_OverheadTypeName,
                            U_OverheadType = entry.U_OverheadType,
                            U_OverheadSubtype = entry.U_OverheadSubtype,
                            U_Value = entry.U_Value
                        };

                        // Added for every row read, whichever identifier branch applied.
                        OverheadCostsData.Add(entryToDelete);

                        counter++;

                        // Advances the bar after every 2500 source rows, the same rate as the
                        // scrap method.
                        if (counter % 2500 == 0)
                        {
                            IncreaseProgressBar(progressBar);
                        }
                    }
                }
            }

            // The reader has been disposed by this point. On HANA the declare must run before the
            // delete-marking statement that follows.
            if (DatabaseConnectionType == DatabaseType.Hana)
            {
                using (var dbCommand = DataLayerConnection.CreateCommand())
                {
                    dbCommand.CommandText = HanaQueries.SetOverheadCostsDataToDeleteBasedOnTemporaryTableDeclare;
                    dbCommand.ExecuteNonQuery();
                }
            }

            using (var dbCommand = DataLayerConnection.CreateCommand())
            {
                // The ternary picks the query text and string.Format inserts
                // WarehouseCodesSqlStatement for both database types.
                dbCommand.CommandText = string.Format(DatabaseConnectionType == DatabaseType.SQL ? MsSqlQueries.SetOverheadCostsDataToDeleteBasedOnTemporaryTable : HanaQueries.SetOverheadCostsDataToDeleteBasedOnTemporaryTable, WarehouseCodesSqlStatement);
                dbCommand.ExecuteNonQuery();
            }
        }
    }
}
