/*
 * Builds material revaluation documents in the SAP Business One DI API from items whose cost
 * changes during a roll-over. GetItemsToRevaluate reads those items from the database, one row per
 * warehouse or one per item with its default warehouse, depending on
 * IsItemCostManagedByWarehouses. Its list can then be passed to
 * CreateRevaluationDocumentForBranches. That method groups the items by branch and turns each
 * group into XML chunks. It loads each chunk into a document through a temporary file, then picks
 * a series, sets the memo and adds the document. Any failed add is logged and its XML saved, and
 * the run throws once the branch being processed is finished.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver
{
    internal partial class RollOverManager
    {
        #region Private Methods
        /// <summary>
        /// Creates one revaluation document per XML chunk for each branch, in ascending branch id
        /// order. A failed document does not stop the other chunks of the same branch. The progress
        /// message is shown even when the list is empty, and an empty list then returns without
        /// touching the company.
        /// </summary>
        private void CreateRevaluationDocumentForBranches(List<ItemToRevaluate> items)
        {
            // Declared outside the branch loop, so once a failure sets it, it stays set. It is
            // checked after each branch.
            bool exceptionOccurred = false;
            DisplayMessage("CostRollOver_RevaluatingItems");

            if (items.Count == 0)
            {
                return;
            }

            // Series lookup keyed by branch id; an "ALL" key serves as a fallback for any branch.
            // -1 from the next call means no default series.
            Dictionary<string, int> idToSeriesMappings = GetBranchSeries();

            int defaultSeriesNumber = GetDefaultRevaluationSeries();

            foreach (var branchGroup in items.GroupBy(item => item.BranchId).OrderBy(t => t.Key))
            {
                var company = ConnectionHolder.GetCompany(Token);
                // The branch's items go to GetRevaluationXmlData with 1000 as its second argument.
                // Each returned string is handled as one document's XML.
                var itemsPartitions = GetRevaluationXmlData(branchGroup.ToList(), 1000);

                // Files go to the shared application data folder, with names built from the run's
                // StartDateTime and the process id, for example RollOver_20240105_143000_1234_...
                // when the run started at 14:30:00.
                string temporaryDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                string timestamp = StartDateTime.ToString("yyyyMMdd_HHmmss");
                int pid = Process.GetCurrentProcess().Id;

                var itemsPartitionsCount = itemsPartitions.Count;
                int partitionNo = 1;

                foreach (var itemsPartition in itemsPartitions)
                {
                    // With more than one chunk the message shows progress as chunk number of
                    // total, for example 2 of 3.
                    if (itemsPartitions.Count > 1)
                    {
                        DisplayMessage("CostRollOver_CreatingRevaluationDocuments",partitionNo, itemsPartitionsCount);
                    }
                    else
                    {
                        DisplayMessage("CostRollOver_CreatingRevaluationDocument");
                    }

                    // The temporary path has no chunk number, so every chunk and branch in this
                    // run overwrites the same file. The error path adds partitionNo so that each
                    // failing chunk of a branch gets its own file.
                    string temporaryPathItemRevaluationBase = $@"{temporaryDirectory}\RollOver_{timestamp}_{pid}_ItemsToRevaluateTemporary.xml";
                    string errorPathItemRevaluationBase = $@"{temporaryDirectory}\RollOver_{timestamp}_{pid}_ItemsToRevaluateError_{partitionNo}.xml";

                    // GetBusinessObjectFromXML reads from a file path, so the chunk must be
                    // written to disk before the next step.
                    File.WriteAllText(temporaryPathItemRevaluationBase, itemsPartition);

                    MaterialRevaluation revaluationDocument = (MaterialRevaluation)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oMaterialRevaluation);
                    // Index 0 loads the first business object described in the file. The object
                    // created on the previous line is replaced by this one.
                    revaluationDocument = company.GetBusinessObjectFromXML(temporaryPathItemRevaluationBase, 0);
                    // Marks the document through the U_CreatedByPF user field with "Y".
                    revaluationDocument.UserFields.Fields.Item("U_CreatedByPF").Value = "Y";

                    // Series precedence: the branch's own series, then the "ALL" entry, then the
                    // default series unless it is -1. If none applies, Series is not assigned
                    // here.
                    if (idToSeriesMappings.ContainsKey(branchGroup.Key))
                    {
                        revaluationDocument.Series = idToSeriesMappings[branchGroup.Key];
                    }
                    else if (idToSeriesMappings.ContainsKey("ALL"))
                    {
                        revaluationDocument.Series = idToSeriesMappings["ALL"];
                    }
                    else if (defaultSeriesNumber != -1)
                    {
                        revaluationDocument.Series = defaultSeriesNumber;
                    }

                    var jMemo = Translation.GetTranslatedMessage("CT_PF_Inventory_Revaluation");

                    // Keeps at most the first 50 characters of the translated memo; a 62-character
                    // text becomes its first 50 characters, and shorter texts pass unchanged.
                    revaluationDocument.JournalMemo = jMemo.Count() > 50 ? jMemo.Substring(0, 50) : jMemo;

                    // Add returns 0 on success. Any other value is treated as failure, and the
                    // description is read from the company straight after.
                    if (revaluationDocument.Add() != 0)
                    {
                        exceptionOccurred = true;

                        string errorDescription = ConnectionHolder.GetCompany(Token).GetLastErrorDescription();
                        string exceptionMessage = "";

                        // The no-warehouse message is used only when costs are not managed by
                        // warehouse and the DI error names the MRV1.WhsCode column. Every other
                        // case gets the general message.
                        if (IsItemCostManagedByWarehouses)
                        {
                            exceptionMessage = Translation.GetTranslatedMessage("CostRollOver_InventoryRevaluationDocumentCouldNotBeCreated", errorDescription);
                        }
                        else if (errorDescription.Contains("[MRV1.WhsCode]"))
                        {
                            exceptionMessage = Translation.GetTranslatedMessage("CostRollOver_InventoryRevaluationDocumentCouldNotBeCreated_NoWarehouse", errorDescription);
                        }
                        else
                        {
                            exceptionMessage = Translation.GetTranslatedMessage("CostRollOver_InventoryRevaluationDocumentCouldNotBeCreated", errorDescription);
                        }

                        ExceptionHandler.RegisterError(exceptionMessage, true);
                        ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("RollOver_ItemRevaluationDocNoCouldNotBeCreatedDueToAnErrorFilePath", partitionNo, errorDescription, errorPathItemRevaluationBase), true);
                        // Saves the failed chunk's XML under the numbered error path so it can be
                        // inspected after the run.
                        File.WriteAllText(errorPathItemRevaluationBase, itemsPartition);
                        DisplayMessage("RollOver_ItemRevaluationDocNoCouldNotBeCreatedDueToAnError", partitionNo, errorDescription);
                        DisplayMessage("RollOver_MoreInfoAboutThisErrorCanBeFoundInEventHandler");
                    }
                    partitionNo++;
                }
                // Thrown after all chunks of the current branch have been tried. Branches that
                // sort later are then never processed.
                if (exceptionOccurred)
                {
                    throw new Exception(Translation.GetTranslatedMessage("RollOver_OneOrMoreItemRevaluationDocumentsCouldNotBeCreated"));
                }
            }
        }

        /// <summary>
        /// Returns the items whose cost should change, each new cost rounded to the company's price
        /// precision. The commands run on DataLayerConnection, and the given transaction, if not
        /// null, is attached only to the final select. The query text comes from MsSqlQueries or
        /// HanaQueries depending on DatabaseConnectionType.
        /// </summary>
        public List<ItemToRevaluate> GetItemsToRevaluate(DbTransaction transaction)
        {
            try
            {
                int priceDecimalLevel = GetPriceDecimalPrecision(transaction);
                var toRevaluate = new List<ItemToRevaluate>(1);
                // Single quotes are doubled so the category can sit inside a quoted SQL literal;
                // for example O'Neil becomes O''Neil. A null TargetCostCategory stays null.
                var costCategory = TargetCostCategory?.Replace("'", "''");

                if (IsItemCostManagedByWarehouses)
                {
                    // On HANA the data is staged in two steps, a declare statement and then a fill
                    // statement, before it is selected below. These two commands are not given the
                    // transaction. On SQL Server the single select further down does all the work.
                    if (this.DatabaseConnectionType == DatabaseType.Hana)
                    {
                        using (var command = DataLayerConnection.CreateCommand())
                        {
                            command.CommandText = HanaQueries.GetRevaluationDataBasedOnTemporaryTableDeclare;
                            command.ExecuteNonQuery();
                        }
                        using (var command = DataLayerConnection.CreateCommand())
                        {
                            // Arguments fill the query's format placeholders in order: cost
                            // category, warehouse SQL fragment, decimal precision and the ">="
                            // comparison operator.
                            command.CommandText = string.Format(HanaQueries.GetRevaluationDataBasedOnTemporaryTable, costCategory, WarehouseCodesSqlStatement, priceDecimalLevel, ">=");
                            command.ExecuteNonQuery();
                        }
                    }
                }
                else
                {
                    if (this.DatabaseConnectionType == DatabaseType.Hana)
                    {
                        using (var command = DataLayerConnection.CreateCommand())
                        {
                            command.CommandText = HanaQueries.GetRevaluationDataItemIsNotManagedByWarehouseBasedOnTemporaryTableDeclare;
                            command.ExecuteNonQuery();
                        }
                        using (var command = DataLayerConnection.CreateCommand())
                        {
                            // The non-warehouse query takes no warehouse fragment, so precision
                            // and ">=" shift to the second and third placeholders.
                            command.CommandText = string.Format(HanaQueries.GetRevaluationDataItemIsNotManagedByWarehouseBasedOnTemporaryTable, costCategory, priceDecimalLevel, ">=");
                            command.ExecuteNonQuery();
                        }
                    }
                }

                using (var command = DataLayerConnection.CreateCommand())
                {
                    if (IsItemCostManagedByWarehouses)
                    {
                        // Per-warehouse mode: each row carries its own WarehouseCode. It must use
                        // the same argument order as the HANA fill statement above.
                        command.CommandText = string.Format(
                           (this.DatabaseConnectionType == DatabaseType.SQL)? MsSqlQueries.GetRevaluationDataBasedOnTemporaryTable : HanaQueries.GetRevaluationDataBasedOnTemporaryTableSelect
                            , costCategory
                            , WarehouseCodesSqlStatement
                            , priceDecimalLevel
                            , ">=");
                        if (transaction != null)
                        {
                            command.Transaction = transaction;
                        }

                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var itemCode = Convert.ToString(reader["ItemCode"], CultureInfo.InvariantCulture);
                                var warehouseCode = Convert.ToString(reader["WarehouseCode"], CultureInfo.InvariantCulture);
                                var newItemCost = ConvertToDouble(reader["NewItemCost"]);
                                var currentItemCost = ConvertToDouble(reader["CurrentItemCost"]);
                                var ocrCode1 = Convert.ToString(reader["OcrCode1"], CultureInfo.InvariantCulture);
                                var ocrCode2 = Convert.ToString(reader["OcrCode2"], CultureInfo.InvariantCulture);
                                var ocrCode3 = Convert.ToString(reader["OcrCode3"], CultureInfo.InvariantCulture);
                                var ocrCode4 = Convert.ToString(reader["OcrCode4"], CultureInfo.InvariantCulture);
                                var ocrCode5 = Convert.ToString(reader["OcrCode5"], CultureInfo.InvariantCulture);
                                var projectCode = Convert.ToString(reader["ProjectCode"], CultureInfo.InvariantCulture);
                                var isInventoryItem = Convert.ToString(reader["IsInventoryItem"], CultureInfo.InvariantCulture);
                                var branchId = Convert.ToString(reader["BranchId"], CultureInfo.InvariantCulture);

                                // Math.Round uses round-half-to-even by default; with 2 decimals
                                // 0.125 becomes 0.12, and 1.23456 becomes 1.23. The current cost
                                // is left unrounded.
                                newItemCost = Math.Round(newItemCost, priceDecimalLevel);

                                var i = new ItemToRevaluate();
                                i.ItemCode = itemCode;
                                i.WarehouseCode = warehouseCode;
                                i.NewItemCost = newItemCost;
                                i.CurrentItemCost = currentItemCost;
                                i.DistributionRule1 = ocrCode1;
                                i.DistributionRule2 = ocrCode2;
                                i.DistributionRule3 = ocrCode3;
                                i.DistributionRule4 = ocrCode4;
                                i.DistributionRule5 = ocrCode5;
                                i.ProjectCode = projectCode;
                                // The item counts as an inventory item only when the column holds
                                // exactly "Y"; any other value, including empty, gives false.
                                i.IsInventoryItem = isInventoryItem == "Y";
                                i.BranchId = branchId;
                                toRevaluate.Add(i);
                            }
                        }
                    }
                    else
                    {
                        // Per-item mode: one row per item, with precision and ">=" as the second
                        // and third format arguments.
                        command.CommandText = string.Format(
                            (this.DatabaseConnectionType == DatabaseType.SQL) ? MsSqlQueries.GetRevaluationDataItemIsNotManagedByWarehouseBasedOnTemporaryTable : HanaQueries.GetRevaluationDataItemIsNotManagedByWarehouseBasedOnTemporaryTableSelect
                            , costCategory
                            , priceDecimalLevel
                            , ">=");
                        if (transaction != null)
                        {
                            command.Transaction = transaction;
                        }

                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var itemCode = Convert.ToString(reader["ItemCode"], CultureInfo.InvariantCulture);
                                var newItemCost = ConvertToDouble(reader["NewItemCost"]);
                                var currentItemCost = ConvertToDouble(reader["CurrentItemCost"]);
                                var ocrCode1 = Convert.ToString(reader["OcrCode1"], CultureInfo.InvariantCulture);
                                var ocrCode2 = Convert.ToString(reader["OcrCode2"], CultureInfo.InvariantCulture);
                                var ocrCode3 = Convert.ToString(reader["OcrCode3"], CultureInfo.InvariantCulture);
                                var ocrCode4 = Convert.ToString(reader["OcrCode4"], CultureInfo.InvariantCulture);
                                var ocrCode5 = Convert.ToString(reader["OcrCode5"], CultureInfo.InvariantCulture);
                                var projectCode = Convert.ToString(reader["ProjectCode"], CultureInfo.InvariantCulture);
                                // Without warehouse cost management the item's default warehouse
                                // column fills WarehouseCode, so each document line still has a
                                // warehouse.
                                var warehouseCode = Convert.ToString(reader["DefaultWarehouse"], CultureInfo.InvariantCulture);
                                var isInventoryItem = Convert.ToString(reader["IsInventoryItem"], CultureInfo.InvariantCulture);
                                var branchId = Convert.ToString(reader["BranchId"], CultureInfo.InvariantCulture);
                                newItemCost = Math.Round(newItemCost, priceDecimalLevel);
                                var i = new ItemToRevaluate();
                                i.ItemCode = itemCode;
                                i.NewItemCost = newItemCost;
                                i.CurrentItemCost = currentItemCost;
                                i.DistributionRule1 = ocrCode1;
                                i.DistributionRule2 = ocrCode2;
                                i.DistributionRule3 = ocrCode3;
                                i.DistributionRule4 = ocrCode4;
                                i.DistributionRule5 = ocrCode5;
                                i.ProjectCode = projectCode;
                                i.WarehouseCode = warehouseCode;
                                i.IsInventoryItem = isInventoryItem == "Y";
                                i.BranchId = branchId;
                                toRevaluate.Add(i);
                            }
                        }
                    }
                }

                // The list may be empty when no rows match. CreateRevaluationDocumentForBranches
                // then returns right after its message.
                return toRevaluate;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
