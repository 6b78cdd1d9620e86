/*
 * Builds the cost roll-over's inventory revaluation postings and copies resource costing rows to a
 * target cost category. For resources, RevaluateResources fills shared lists with header, cost and
 * overhead rows and runs the delete query. It then gives each row the code and DocEntry recorded
 * for its costing code, writes CSV files and saves the rows on the caller's transaction. For
 * items, CreateRevaluationDocument cuts the list into batches of 1000 and turns each batch into
 * revaluation XML. It loads that XML into a DI API MaterialRevaluation and adds it, collecting
 * failures and throwing once after all batches. On HANA each read first declares and fills a local
 * temporary table in separate commands, then selects from it; SQL Server needs only the select.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.DynamicCosting.Common;
using CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver
{
    internal partial class RollOverManager

    {
        /// <summary>
        /// Turns item codes into a comma-separated list of quoted literals for an IN or similar
        /// clause, e.g. ["A1", "B'2"] gives N'A1', N'B''2' on SQL Server. A null code becomes an
        /// empty literal.
        /// </summary>
        private string GetNonInventoryItemsLikeSqlStatement(List<string> itemCodes)
        {
            StringBuilder itemLikeSqlStatement = new StringBuilder();
            // The literal prefix is chosen per database type: uppercase N on SQL Server, lowercase
            // n otherwise.
            string nString = DatabaseConnectionType == CylaLia.Core.Connection.DatabaseType.SQL ? "N" : "n";
            foreach (string itemCode in itemCodes)
            {
                // Single quotes are doubled so a code containing an apostrophe stays inside its
                // own literal.
                itemLikeSqlStatement.Append($"{nString}'{itemCode?.Replace("'", "''")}', ");
            }
            // Appending a marker and then stripping ", REMOVE" removes the trailing separator left
            // by the last item. With an empty list no ", REMOVE" precedes the marker, so the
            // result is the bare text REMOVE.
            itemLikeSqlStatement.Append("REMOVE");

            return itemLikeSqlStatement.ToString().Replace(", REMOVE", "");
        }

        /// <summary>
        /// Copies the ItemCode of each item in list order, keeping duplicates and null codes.
        /// </summary>
        private List<string> ExtractItemCodes(List<ItemToRevaluate> revaluatedItems)
        {
            List<string> itemCodes = new List<string>();

            foreach (ItemToRevaluate item in revaluatedItems)
            {
                itemCodes.Add(item.ItemCode);
            }

            return itemCodes;
        }

        /// <summary>
        /// Runs only when resource revaluation is enabled. The three reads must come first because
        /// they fill ResourceHeaderData, ResourceCostsData, ResourceOverheadCostsData and
        /// ResourceCostingCodesToDelete, which every later step uses. Nothing is deleted or saved
        /// unless at least one header and one cost row were read.
        /// </summary>
        private void RevaluateResources(SAPbouiCOM.ProgressBar progressBar, DbTransaction transaction)
        {
            if (this.IsResourceRevaluationEnabled)
            {
                this.GetResourcesHeaderData(transaction);
                this.GetResourceCostsData(transaction);
                this.GetResourceOverheadCostsData(transaction);

                if (this.ResourceHeaderData.Count > 0 && this.ResourceCostsData.Count > 0)
                {
                    // The delete runs before the new rows are built and saved, inside the same
                    // transaction. A save failure can then roll the delete back with it.
                    this.DeleteResourceData(transaction);

                    foreach (ResourceHeaderEntry headerData in this.ResourceHeaderData)
                    {
                        // The header read keyed this map by source costing code. Each row takes
                        // the code and DocEntry stored there, so the saved data reuses the
                        // identifiers of the deleted record.
                        ResourceCostingToDelete headerToDelete = this.ResourceCostingCodesToDelete[headerData.Code];

                        headerData.Code = headerToDelete.Code;
                        // Name is set to the same value as Code, not to the name read from the
                        // source row.
                        headerData.Name = headerToDelete.Code;
                        headerData.DocEntry = headerToDelete.DocumentEntry;

                        // Only the header carries the category; switching it to TargetCostCategory
                        // is what moves the copied costing to the target category.
                        headerData.U_CostCategoryCode = this.TargetCostCategory;

                        // Each entry is passed to CreateHeaderRow twice, once with false and once
                        // with true; the cost and overhead loops below follow the same pattern.
                        this.ResourceDataToSave.CreateHeaderRow(false, headerData);
                        this.ResourceDataToSave.CreateHeaderRow(true, headerData);

                    }

                    foreach (ResourceCostsEntry costsData in this.ResourceCostsData)
                    {
                        // Cost lines are linked to their header only through Code, so they are
                        // remapped through the same map as the headers.
                        ResourceCostingToDelete headerToDelete = this.ResourceCostingCodesToDelete[costsData.Code];

                        costsData.Code = headerToDelete.Code;

                        this.ResourceDataToSave.CreateCostsRow(false, costsData);
                        this.ResourceDataToSave.CreateCostsRow(true, costsData);
                    }

                    foreach (ResourceOverheadCostsEntry overheadCostsData in this.ResourceOverheadCostsData)
                    {
                        ResourceCostingToDelete headerToDelete = this.ResourceCostingCodesToDelete[overheadCostsData.Code];

                        overheadCostsData.Code = headerToDelete.Code;

                        this.ResourceDataToSave.CreateOverheadCostsRow(false, overheadCostsData);
                        this.ResourceDataToSave.CreateOverheadCostsRow(true, overheadCostsData);
                    }

                    // CSV files are written before any database save, so they exist even if one of
                    // the saves below throws.
                    this.SaveResourceCsvFiles();

                    // Headers are saved before cost lines and overhead lines, matching the order
                    // in which the rows were built.
                    this.SaveResourceHeaderData(progressBar, transaction);
                    this.SaveResourceCostsData(progressBar, transaction);
                    this.SaveResourceOverheadCostsData(progressBar, transaction);
                }
            }
        }

        /// <summary>
        /// Fills ResourceHeaderData with one entry per distinct costing code and
        /// ResourceCostingCodesToDelete with the code and DocEntry to reuse for each source costing
        /// code. Both collections are cleared first, so repeated calls do not accumulate old rows.
        /// </summary>
        private void GetResourcesHeaderData(DbTransaction transaction)
        {
            this.ResourceCostingCodesToDelete.Clear();
            this.ResourceHeaderData.Clear();

            List<string> resourceCodes = new List<string>();

            /// Custom table should be used for HANA ///
            if (DatabaseConnectionType == CylaLia.Core.Connection.DatabaseType.Hana)
            {
                // Hana sql should be splitted into 2 separate statements: 
                // 1 - declare local temporary table variable: declaration should be executed
                // 2 - insert into temporary table: insert should also be executed
                // 3 - select statement should not be executed
                using (DbCommand command = DataLayerConnection.CreateCommand())
                {
                    // The HANA declare and insert are separate commands because each must run on
                    // its own before the select can read the temporary table.
                    command.CommandText = HanaQueries.GetResourceHeaderDataBasedOnTemporaryTableDeclare;
                    command.ExecuteNonQuery();
                }
                using (DbCommand command = DataLayerConnection.CreateCommand())
                {
                    // Source and target categories are formatted straight into the SQL text, with
                    // single quotes doubled so they stay inside their literals.
                    command.CommandText = string.Format(HanaQueries.GetResourceHeaderDataBasedOnTemporaryTable, this.SourceCostCategory?.Replace("'", "''"), this.TargetCostCategory?.Replace("'", "''"));
                    command.ExecuteNonQuery();
                }
            }

            using (DbCommand command = DataLayerConnection.CreateCommand())
            {
                // On SQL Server the category values go into the select itself; on HANA they were
                // already applied by the insert, so the select takes no arguments.
                command.CommandText = DatabaseConnectionType == CylaLia.Core.Connection.DatabaseType.SQL ? string.Format(MsSqlQueries.GetResourceHeaderDataBasedOnTemporaryTable, this.SourceCostCategory?.Replace("'", "''"), this.TargetCostCategory?.Replace("'", "''")) : HanaQueries.GetResourceHeaderDataBasedOnTemporaryTableSelect;
                command.Transaction = transaction;

                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Convert.ToString turns a database null into an empty string, which the
                        // checks below treat as missing.
                        string resourceCostingCode = Convert.ToString(reader["ResourceCostingCode"], CultureInfo.InvariantCulture);
                        string resourceCostingCodeToDelete = Convert.ToString(reader["ResourceCostingCodeToDelete"], CultureInfo.InvariantCulture);

                        string resourceDocEntryToDelete = Convert.ToString(reader["ResourceDocEntryToDelete"], CultureInfo.InvariantCulture);

                        // A mapping is recorded only when both codes are present, and only for the
                        // first row carrying that costing code; later rows for the same code keep
                        // the first mapping.
                        if (!string.IsNullOrEmpty(resourceCostingCode) && !string.IsNullOrEmpty(resourceCostingCodeToDelete) && !this.ResourceCostingCodesToDelete.ContainsKey(resourceCostingCode))
                        {
                            ResourceCostingToDelete resourceToDelete = new ResourceCostingToDelete();

                            resourceToDelete.Code = resourceCostingCodeToDelete;

                            // Without a DocEntry the mapping keeps the default DocumentEntry of
                            // ResourceCostingToDelete.
                            if (!string.IsNullOrEmpty(resourceDocEntryToDelete))
                            {
                                resourceToDelete.DocumentEntry = Convert.ToInt32(resourceDocEntryToDelete);
                            }

                            this.ResourceCostingCodesToDelete.Add(resourceCostingCode, resourceToDelete);
                        }

                        string name = Convert.ToString(reader["Name"], CultureInfo.InvariantCulture);
                        string docEntry = Convert.ToString(reader["DocEntry"], CultureInfo.InvariantCulture);
                        string userSign = Convert.ToString(reader["UserSign"], CultureInfo.InvariantCulture);
                        string PFVersion = Convert.ToString(reader["U_PFVersion"], CultureInfo.InvariantCulture);
                        string PFDBVersion = Convert.ToString(reader["U_PFDBVersion"], CultureInfo.InvariantCulture);
                        string resourceCode = Convert.ToString(reader["U_RscCode"], CultureInfo.InvariantCulture);
                        string costCategoryCode = Convert.ToString(reader["U_CostCategoryCode"], CultureInfo.InvariantCulture);

                        // Rows repeating a costing code already seen are skipped, so each costing
                        // code yields one header even if the query returns several rows for it.
                        if (!resourceCodes.Contains(resourceCostingCode))
                        {
                            ResourceHeaderEntry resourceHeader = new ResourceHeaderEntry();

                            resourceHeader.Code = resourceCostingCode;
                            resourceHeader.Name = name;

                            // Missing DocEntry and UserSign values become 0 rather than failing
                            // the integer conversion.
                            if (string.IsNullOrEmpty(docEntry))
                            {
                                resourceHeader.DocEntry = 0;
                            }
                            else
                            {
                                resourceHeader.DocEntry = Convert.ToInt32(docEntry, CultureInfo.InvariantCulture);
                            }

                            if (string.IsNullOrEmpty(userSign))
                            {
                                resourceHeader.UserSign = 0;
                            }
                            else
                            {
                                resourceHeader.UserSign = Convert.ToInt32(userSign, CultureInfo.InvariantCulture);
                            }

                            resourceHeader.U_PFVersion = PFVersion;
                            resourceHeader.U_PFDBVersion = PFDBVersion;
                            resourceHeader.U_RscCode = resourceCode;
                            resourceHeader.U_CostCategoryCode = costCategoryCode;

                            this.ResourceHeaderData.Add(resourceHeader);

                            resourceCodes.Add(resourceCostingCode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the cost lines for the headers just loaded into ResourceCostsData. It clears the
        /// list first and returns with it empty when there are no headers, skipping every query.
        /// </summary>
        private void GetResourceCostsData(DbTransaction transaction)
        {
            this.ResourceCostsData.Clear();

            if (this.ResourceHeaderData.Count == 0)
            {
                return;
            }

            /// Custom table should be used for HANA ///
            if (DatabaseConnectionType == CylaLia.Core.Connection.DatabaseType.Hana)
            {
                // The HANA temporary table is declared and filled in two commands before the
                // select below can read it; unlike the header read, these statements take no
                // category arguments.
                using (DbCommand command = DataLayerConnection.CreateCommand())
                {
                    command.CommandText = HanaQueries.GetResourceCostsDataBasedOnTemporaryTableDeclare;
                    command.ExecuteNonQuery();
                }
                using (DbCommand command = DataLayerConnection.CreateCommand())
                {
                    command.CommandText = HanaQueries.GetResourceCostsDataBasedOnTemporaryTable;
                    command.ExecuteNonQuery();
                }
            }

            using (DbCommand command = DataLayerConnection.CreateCommand())
            {
                // string.Format is called with no arguments, so the query text is used as it
                // stands apart from brace escapes.
                command.CommandText = string.Format(DatabaseConnectionType == CylaLia.Core.Connection.DatabaseType.SQL ? MsSqlQueries.GetResourceCostsDataBasedOnTemporaryTable : HanaQueries.GetResourceCostsDataBasedOnTemporaryTableSelect);
                command.Transaction = transaction;

                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Code holds the source costing code; RevaluateResources later maps it to
                        // the reused code.
                        string code = Convert.ToString(reader["Code"], CultureInfo.InvariantCulture);
                        string lineId = Convert.ToString(reader["LineId"], CultureInfo.InvariantCulture);
                        string lineNum = Convert.ToString(reader["U_LineNum"], CultureInfo.InvariantCulture);
                        string costType = Convert.ToString(reader["U_CostType"], CultureInfo.InvariantCulture);
                        double hourRate = ConvertToDouble(reader["U_HourRate"]);
                        double fixOH = ConvertToDouble(reader["U_FixOH"]);
                        double fixOHPrct = ConvertToDouble(reader["U_FixOHPrct"]);
                        double fixOHPrctCost = ConvertToDouble(reader["U_FixOHPrctCost"]);
                        double fixOHOther = ConvertToDouble(reader["U_FixOHOther"]);
                        double fixOHSubTotal = ConvertToDouble(reader["U_FixOHSubTotal"]);
                        double varOH = ConvertToDouble(reader["U_VarOH"]);
                        double varOHPrct = ConvertToDouble(reader["U_VarOHPrct"]);
                        double varOHPrctCost = ConvertToDouble(reader["U_VarOHPrctCost"]);
                        double varOHOther = ConvertToDouble(reader["U_VarOHOther"]);
                        double varOHSubTotal = ConvertToDouble(reader["U_VarOHSubTotal"]);
                        double Total = ConvertToDouble(reader["U_Total"]);
                        string remarks = Convert.ToString(reader["U_Remarks"], CultureInfo.InvariantCulture);

                        ResourceCostsEntry resourceCosts = new ResourceCostsEntry();

                        resourceCosts.Code = code;

                        // Empty LineId and U_LineNum values become 0, as with the header fields.
                        if (string.IsNullOrEmpty(lineId))
                        {
                            resourceCosts.LineId = 0;
                        }
                        else
                        {
                            resourceCosts.LineId = Convert.ToInt32(lineId, CultureInfo.InvariantCulture);
                        }

                        if (string.IsNullOrEmpty(lineNum))
                        {
                            resourceCosts.U_LineNum = 0;
                        }
                        else
                        {
                            resourceCosts.U_LineNum = Convert.ToInt32(lineNum, CultureInfo.InvariantCulture);
                        }

                        resourceCosts.U_CostType = costType;
                        resourceCosts.U_HourRate = hourRate;
                        resourceCosts.U_FixOH = fixOH;
                        resourceCosts.U_FixOHPrct = fixOHPrct;
                        resourceCosts.U_FixOHPrctCost = fixOHPrctCost;
                        resourceCosts.U_FixOHOther = fixOHOther;
                        resourceCosts.U_FixOHSubTotal = fixOHSubTotal;
                        resourceCosts.U_VarOH = varOH;
                        resourceCosts.U_VarOHPrct = varOHPrct;
                        resourceCosts.U_VarOHPrctCost = varOHPrctCost;
                        resourceCosts.U_VarOHOther = varOHOther;
                        resourceCosts.U_VarOHSubTotal = varOHSubTotal;
                        resourceCosts.U_Total = Total;
                        resourceCosts.U_Remarks = remarks;

                        this.ResourceCostsData.Add(resourceCosts);
                    }
                }
            }
        }

        /// <summary>
        /// Reads overhead lines the same way as the cost lines. It clears ResourceOverheadCostsData
        /// and returns early when no headers were read.
        /// </summary>
        private void GetResourceOverheadCostsData(DbTransaction transaction)
        {
            this.ResourceOverheadCostsData.Clear();

            if (this.ResourceHeaderData.Count == 0)
            {
                return;
            }

            /// Custom table should be used for HANA ///
            if (DatabaseConnectionType == CylaLia.Core.Connection.DatabaseType.Hana)
            {
                // The HANA temporary table is declared and filled in two commands, then selected
                // from below.
                using (DbCommand command = DataLayerConnection.CreateCommand())
                {
                    command.CommandText = HanaQueries.GetResourceOverheadCostsDataBasedOnTemporaryTableDeclare;
                    command.ExecuteNonQuery();
                }
                using (DbCommand command = DataLayerConnection.CreateCommand())
                {
                    command.CommandText = HanaQueries.GetResourceOverheadCostsDataBasedOnTemporaryTable;
                    command.ExecuteNonQuery();
                }
            }

            using (DbCommand command = DataLayerConnection.CreateCommand())
            {
                command.CommandText = string.Format(DatabaseConnectionType == CylaLia.Core.Connection.DatabaseType.SQL ? MsSqlQueries.GetResourceOverheadCostsDataBasedOnTemporaryTable : HanaQueries.GetResourceOverheadCostsDataBasedOnTemporaryTableSelect);
                command.Transaction = transaction;

                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string code = Convert.ToString(reader["Code"], CultureInfo.InvariantCulture);
                        string lineId = Convert.ToString(reader["LineId"], CultureInfo.InvariantCulture);
                        string lineNum = Convert.ToString(reader["U_LineNum"], CultureInfo.InvariantCulture);
                        string resourceTimeType = Convert.ToString(reader["U_ResourceTimeType"], CultureInfo.InvariantCulture);
                        string overheadTypeCode = Convert.ToString(reader["U_OverheadTypeCode"], CultureInfo.InvariantCulture);
                        string overheadTypeName = Convert.ToString(reader["U_OverheadTypeName"], CultureInfo.InvariantCulture);
                        string overheadType = Convert.ToString(reader["U_OverheadType"], CultureInfo.InvariantCulture);
                        string overheadSubtype = Convert.ToString(reader["U_OverheadSubtype"], CultureInfo.InvariantCulture);
                        // Only U_Value is numeric; the overhead type fields are kept as text
                        // exactly as read.
                        double value = ConvertToDouble(reader["U_Value"]);

                        ResourceOverheadCostsEntry resourceOverhead = new ResourceOverheadCostsEntry();

                        resourceOverhead.Code = code;

                        if (string.IsNullOrEmpty(lineId))
                        {
                            resourceOverhead.LineId = 0;
                        }
                        else
                        {
                            resourceOverhead.LineId = Convert.ToInt32(lineId, CultureInfo.InvariantCulture);
                        }

                        if (string.IsNullOrEmpty(lineNum))
                        {
                            resourceOverhead.U_LineNum = 0;
                        }
                        else
                        {
                            resourceOverhead.U_LineNum = Convert.ToInt32(lineNum, CultureInfo.InvariantCulture);
                        }

                        resourceOverhead.U_ResourceTimeType = resourceTimeType;
                        resourceOverhead.U_OverheadTypeCode = overheadTypeCode;
                        resourceOverhead.U_OverheadTypeName = overheadTypeName;
                        resourceOverhead.U_OverheadType = overheadType;
                        resourceOverhead.U_OverheadSubtype = overheadSubtype;
                        resourceOverhead.U_Value = value;

                        this.ResourceOverheadCostsData.Add(resourceOverhead);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the delete of resource costing data through the caller's transaction; the query is
        /// formatted with three names taken from LogTableManager.
        /// </summary>
        private void DeleteResourceData(DbTransaction transaction)
        {
            int rowsAffected = 0;

            try
            {
                if (DatabaseConnectionType == CylaLia.Core.Connection.DatabaseType.SQL)
                {
                    using (DbCommand command = DataLayerConnection.CreateCommand())
                    {
                        command.CommandText = string.Format(MsSqlQueries.DeleteResourceDataBasedOnTemporaryTable, LogTableManager.ResourceLogHeader, LogTableManager.ResourceLog1, LogTableManager.ResourceLog2);
                        command.Transaction = transaction;
                        rowsAffected += command.ExecuteNonQuery();
                    }
                }
                else
                {
                    // The HANA text is split on semicolons and each non-empty piece runs as its
                    // own command, because each statement is sent separately. Empty pieces, such
                    // as one after a trailing semicolon, are skipped.
                    foreach (string sqlStatement in string.Format(HanaQueries.DeleteResourceDataBasedOnTemporaryTable, LogTableManager.ResourceLogHeader, LogTableManager.ResourceLog1, LogTableManager.ResourceLog2).Split(';'))
                    {
                        if (!string.IsNullOrEmpty(sqlStatement))
                        {
                            using (DbCommand command = DataLayerConnection.CreateCommand())
                            {
                                command.CommandText = sqlStatement;
                                command.Transaction = transaction;
                                rowsAffected += command.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception whose message prefixes the original
                // message.
                throw new Exception($"Resource Costing entries could not be deleted: {ex.Message}");
            }
        }

        /// <summary>
        /// Cuts the list into consecutive slices of at most size items, e.g. 2500 items with size
        /// 1000 give ranges starting at 0, 1000 and 2000 with 1000, 1000 and 500 items. Size must
        /// be positive for the loop to advance.
        /// </summary>
        private List<List<ItemToRevaluate>> SplitItemsToRevaluate(List<ItemToRevaluate> itemsToRevaluate, int size)
        {
            List<List<ItemToRevaluate>> itemsToRevaluateList = new List<List<ItemToRevaluate>>();

            for (int i = 0; i < itemsToRevaluate.Count; i += size)
            {
                // Math.Min trims the last slice so GetRange never reads past the end.
                itemsToRevaluateList.Add(itemsToRevaluate.GetRange(i, Math.Min(size, itemsToRevaluate.Count - i)));
            }

            return itemsToRevaluateList;
        }

        private List<string> GetRevaluationXmlData(List<ItemToRevaluate> itemsToRevaluate, int size)
        {
            // Batches are cut at a fixed 1000 items, and each batch becomes one XML document and
            // later one revaluation posting.
            List<List<ItemToRevaluate>> itemsToRevaluateList = SplitItemsToRevaluate(itemsToRevaluate, 1000);

            List<string> xmlData = new List<string>();

            foreach (List<ItemToRevaluate> supItemsToRevaluate in itemsToRevaluateList)
            {
                xmlData.Add(GetRevaluationXmlData(supItemsToRevaluate));
            }

            return xmlData;
        }

        /// <summary>
        /// Builds one revaluation document as XML text: a header carrying translated remarks with
        /// the run's start date and time, one row per item, then the footer.
        /// </summary>
        private string GetRevaluationXmlData(List<ItemToRevaluate> itemsToRevaluate)
        {
            StringBuilder xmlData = new StringBuilder();

            string itemRevaluationDocumentRemarks = CylaLia.Core.Translations.Translation.GetTranslatedMessage("CostRollOver_ItemRevaluationDocumentRemarks", this.StartDateTime.ToString("yyyy-MM-dd"), this.StartDateTime.ToString("HH:mm:ss"));

            xmlData.AppendLine(string.Format(RevaluationXmlData.Header, itemRevaluationDocumentRemarks));

            // Row numbers restart at 0 in every document, since each batch is built by its own
            // call.
            int rowNum = 0;

            foreach (ItemToRevaluate itemToRevaluate in itemsToRevaluate)
            {
                // Text values are HTML-encoded so characters such as &, < or quotes in codes do
                // not break the XML. The cost is written with six decimals in invariant culture,
                // e.g. 12.5 becomes 12.500000, whatever the machine's locale.
                string rowData = string.Format(RevaluationXmlData.Row
                    , rowNum
                    , WebUtility.HtmlEncode(itemToRevaluate.ItemCode)
                    , WebUtility.HtmlEncode(itemToRevaluate.WarehouseCode)
                    , itemToRevaluate.NewItemCost.ToString("0.000000", CultureInfo.InvariantCulture)
                    , WebUtility.HtmlEncode(itemToRevaluate.DistributionRule1)
                    , WebUtility.HtmlEncode(itemToRevaluate.DistributionRule2)
                    , WebUtility.HtmlEncode(itemToRevaluate.DistributionRule3)
                    , WebUtility.HtmlEncode(itemToRevaluate.DistributionRule4)
                    , WebUtility.HtmlEncode(itemToRevaluate.DistributionRule5)
                    , WebUtility.HtmlEncode(itemToRevaluate.ProjectCode)
                );

                xmlData.AppendLine(rowData);

                rowNum++;
            }

            xmlData.Append(RevaluationXmlData.Footer);

            return xmlData.ToString();
        }

        /// <summary>
        /// Reads the company's price decimal setting from OADM. It returns 2 when the query yields
        /// no row.
        /// </summary>
        private int GetPriceDecimalPrecision(DbTransaction transaction)
        {
            /// if something goes wrong -> 2 precision will be applied
            int priceDecimalPrecision = 2;

            using (DbCommand command = DataLayerConnection.CreateCommand())
            {
                command.CommandText = "SELECT \"PriceDec\" FROM \"OADM\"";

                // With a null transaction the query runs without one.
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }

                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Only the first row is read; the break stops the loop after it.
                        priceDecimalPrecision = Convert.ToInt32(reader["PriceDec"], CultureInfo.InvariantCulture);
                        break;
                    }
                }
            }

            return priceDecimalPrecision;
        }

        /// <summary>
        /// Posts one revaluation document per batch of up to 1000 items. A failed batch is logged
        /// and saved to its own error file, and the remaining batches still run, so batches added
        /// before or after a failure stay posted. A single exception is thrown once all batches
        /// have been tried.
        /// </summary>
        private void CreateRevaluationDocument(List<ItemToRevaluate> items)
        {
            bool addErrorOccurred = false;

            // The progress message is shown before the empty check, so it appears even when
            // nothing is posted.
            DisplayMessage("CostRollOver_RevaluatingItems"); // Item revaluation posting in Inventory
            if (items.Count == 0)
            {
                return;
            }

            Company company = CylaLia.Core.Connection.ConnectionHolder.GetCompany(this.Token);

            List<string> revaluationXmlDataList = GetRevaluationXmlData(items, 1000);

            // XML files go to the common application data folder. The start time and process id in
            // their names keep files of different runs and processes apart.
            string semaphorFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            string dateSuffix = StartDateTime.ToString("yyyyMMdd_HHmmss");
            int processId = Process.GetCurrentProcess().Id;

            int documentsCount = revaluationXmlDataList.Count;
            int documentCounter = 1;

            // The series is looked up once and applied to every document of this run.
            int revaluationSeries = GetDefaultRevaluationSeries();

            foreach (string revaluationXmlData in revaluationXmlDataList)
            {
                if (revaluationXmlDataList.Count > 1)
                {
                    DisplayMessage("CostRollOver_CreatingRevaluationDocuments", new object[]
                    {
                        documentCounter,
                        documentsCount
                    });
                }
                else
                {
                    DisplayMessage("CostRollOver_CreatingRevaluationDocument"); // Creating item revaluation posting
                }

                // Every batch reuses the same temporary path, so each write overwrites the
                // previous batch's XML before it is loaded.
                string semaphorPath = $@"{semaphorFolder}\RollOver_{dateSuffix}_{processId}_ItemsToRevaluateTemporary.xml";

                // The error file name carries the 1-based document counter, so each failed batch
                // keeps its own copy of the XML.
                string errorPath = $@"{semaphorFolder}\RollOver_{dateSuffix}_{processId}_ItemsToRevaluateError_{documentCounter}.xml";

                File.WriteAllText(semaphorPath, revaluationXmlData);

                MaterialRevaluation updater = (MaterialRevaluation)(CylaLia.Core.Connection.ConnectionHolder.GetCompany(this.Token).GetBusinessObject(BoObjectTypes.oMaterialRevaluation));
                // GetBusinessObjectFromXML builds the document from the file just written; this
                // object is the one that is added.
                updater = (MaterialRevaluation)company.GetBusinessObjectFromXML(semaphorPath, 0);
                
                // Marks the posting with U_CreatedByPF set to Y.
                updater.UserFields.Fields.Item("U_CreatedByPF").Value = "Y";

                // A series of -1 leaves the document's Series unchanged.
                if (revaluationSeries != -1)
                {
                    updater.Series = revaluationSeries;
                }

                // JournalMemo is limited to 50 chars
                string journalMemo = CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_Inventory_Revaluation");
                // A memo longer than 50 characters is cut to its first 50, e.g. 60 characters keep
                // 0–49.
                updater.JournalMemo = journalMemo.Count() > 50 ? journalMemo.Substring(0, 50) : journalMemo;

                // Add returns a non-zero code on failure, and the DI API's last error description
                // gives the reason.
                if (updater.Add() != 0)
                {
                    addErrorOccurred = true;

                    // some debug strings for temporary resolving some issues
                    string errorDescription = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetLastErrorDescription();

                    string currentErrorMessage = "";

                    if (IsItemCostManagedByWarehouses)
                    {
                        currentErrorMessage = CylaLia.Core.Translations.Translation.GetTranslatedMessage(
                        "CostRollOver_InventoryRevaluationDocumentCouldNotBeCreated", errorDescription);
                    }
                    else
                    {
                        // When item cost is not managed by warehouses, an error mentioning the
                        // warehouse column [MRV1.WhsCode] gets the message variant for a missing
                        // warehouse.
                        if (errorDescription.Contains("[MRV1.WhsCode]"))
                        {
                            currentErrorMessage = CylaLia.Core.Translations.Translation.GetTranslatedMessage(
                            "CostRollOver_InventoryRevaluationDocumentCouldNotBeCreated_NoWarehouse", errorDescription);
                        }
                        else
                        {
                            currentErrorMessage = CylaLia.Core.Translations.Translation.GetTranslatedMessage(
                            "CostRollOver_InventoryRevaluationDocumentCouldNotBeCreated", errorDescription);
                        }
                    }
                    
                    // Two errors are registered: the explanatory message, then one naming the
                    // document number, the error and the path of the saved XML.
                    CylaLia.Core.Exceptions.ExceptionHandler.RegisterError(currentErrorMessage, true);

                    CylaLia.Core.Exceptions.ExceptionHandler.RegisterError(
                        CylaLia.Core.Translations.Translation.GetTranslatedMessage("RollOver_ItemRevaluationDocNoCouldNotBeCreatedDueToAnErrorFilePath",
                        documentCounter, errorDescription, errorPath), true);

                    File.WriteAllText(errorPath, revaluationXmlData);

                    DisplayMessage("RollOver_ItemRevaluationDocNoCouldNotBeCreatedDueToAnError", new object[]
                    {
                        documentCounter,
                        errorDescription,
                    });

                    DisplayMessage("RollOver_MoreInfoAboutThisErrorCanBeFoundInEventHandler"); // More information about this error can be found in System / Event Log / Windows Logs / Application / Errors / ProcessForce / Error level.
                }

                // The counter advances for failed documents too, keeping numbers in messages and
                // error file names aligned with batch order.
                documentCounter++;
            }

            // The exception is thrown only after every batch has been tried, so one failure does
            // not stop later postings.
            if (addErrorOccurred)
            {
                // throw type does not matter
                throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("RollOver_OneOrMoreItemRevaluationDocumentsCouldNotBeCreated")); // One or more of item revaluation documents could not be created. View Event Log for more information.
            }
        }

        private int GetDefaultRevaluationSeries()
        {
            int objectCode = 0;

            // The object code reported through the out parameter is not used; only the returned
            // series matters.
            return CylaLia.Core.DI.Tools.DocumentsHelper.GetDefaultSeriesForDocumentFromSapService(this.Token, "162", out objectCode);
        }

        /// <summary>
        /// Maps branch id to series id, storing rows with no branch under the key ALL. Only the
        /// first row for each key is kept, and the query runs without a transaction.
        /// </summary>
        private Dictionary<string, int> GetBranchSeries()
        {
            Dictionary<string, int> branchSeries = new Dictionary<string, int>();

            using (DbCommand command = DataLayerConnection.CreateCommand())
            {
                command.CommandText = DatabaseConnectionType == CylaLia.Core.Connection.DatabaseType.SQL ? MsSqlQueries.GetBranchSeries : HanaQueries.GetBranchSeries;

                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string branchId = Convert.ToString(reader["BranchId"], CultureInfo.InvariantCulture);
                        int seriesId = Convert.ToInt32(reader["SeriesId"], CultureInfo.InvariantCulture);

                        // The key is computed the same way for the check and the add, so null and
                        // empty branch ids both land on ALL.
                        if (!branchSeries.ContainsKey(!string.IsNullOrEmpty(branchId) ? branchId : "ALL"))
                        {
                            branchSeries.Add(!string.IsNullOrEmpty(branchId) ? branchId : "ALL", seriesId);
                        }
                    }
                }
            }

            return branchSeries;
        }
    }
}
