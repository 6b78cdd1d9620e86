/*
 * Runs the cost roll-over as a single database transaction and then starts item revaluation from
 * the lists read inside it. Execute initializes the manager if needed and, in the transaction,
 * reads historical create dates, deletes target entries, saves, revalues resources and collects
 * the items to revalue. It commits before revaluation, so the roll-over stays committed if
 * revaluation fails. The helper builders turn in-memory codes and warehouses into quoted,
 * comma-separated literal lists for SQL Server or HANA. The progress helper cycles the bar instead
 * of filling it.
 */
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.DynamicCosting.Common;
using CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver
{
    using CylaLia.Core.Connection;
    using System.Data.Common;
    using System.Text;
    internal partial class RollOverManager
    {
        #region Auxiliary functions
        private double ConvertToDoubleSqlServer(object value)
        {
            if (value == null) 
                return 0;

            double doubleVal;
            try
            {
                doubleVal = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
            return doubleVal;
        }

        /// <summary>
        /// Builds a comma-separated list of literals for an IN clause from the source costing codes
        /// in InitialData. Null and empty codes are skipped, and the result is empty if every code
        /// is. Each single quote is doubled, so codes A, O'K give N'A', N'O''K' on SQL Server.
        /// </summary>
        private string GetSourceCodesSqlStatement()
        {
            List<string> codes = InitialData.Select(x => x.SourceItemCostingCode).ToList();
            // SQL Server gets an upper-case N and HANA a lower-case n before each literal, marking
            // it as a national (Unicode) string.
            var nPrefix = (DatabaseConnectionType == DatabaseType.SQL) ? "N" : "n";
            bool isFirst = true;
            StringBuilder result = new StringBuilder();
            foreach (string code in codes)
            {
                if (!string.IsNullOrEmpty(code))
                {
                    if (isFirst)
                    {
                        result.Append($"{nPrefix}'{code.Replace("'", "''")}'");
                        isFirst = false;
                    }
                    else
                    {
                        result.Append($", {nPrefix}'{code.Replace("'", "''")}'");
                    }
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Same literal list as GetSourceCodesSqlStatement, but split into chunks of at most 500
        /// non-empty codes each, so a caller can run one statement per chunk.
        /// </summary>
        private List<string> GetSourceCodesSqlStatements()
        {
            List<string> results = new List<string>(1);

            List<string> codes = InitialData.Select(x => x.SourceItemCostingCode).ToList();
            var nPrefix = (DatabaseConnectionType == DatabaseType.SQL) ? "N" : "n";

            bool isFirst = true;
            StringBuilder builder = new StringBuilder();
            int counter = 0;
            foreach (string code in codes)
            {
                if (!string.IsNullOrEmpty(code))
                {
                    if (isFirst)
                    {
                        builder.Append($"{nPrefix}'{code.Replace("'", "''")}'");
                        isFirst = false;
                    }
                    else
                    {
                        builder.Append($", {nPrefix}'{code.Replace("'", "''")}'");
                    }
                    // Only non-empty codes are counted. With 1200 codes the result is three chunks
                    // of 500, 500 and 200.
                    counter++;                    

                    if (counter%500 == 0)
                    {
                        isFirst = true;
                        counter = 0;
                        results.Add(builder.ToString());
                        builder = new StringBuilder();
                    }
                }
            }
            // The last builder is always added. No codes gives one empty string, and an exact
            // multiple of 500 gives a trailing empty entry.
            results.Add(builder.ToString());
            return results;
        }

        /// <summary>
        /// Same list building as for source codes, but taken from the Code of each
        /// ResourceHeaderData entry.
        /// </summary>
        private string GetResourceCodesSqlStatement()
        {
            List<string> codes = ResourceHeaderData.Select(x => x.Code).ToList();
            var nPrefix = (DatabaseConnectionType == DatabaseType.SQL) ? "N" : "n";
            bool isFirst = true;
            StringBuilder result = new StringBuilder();
            foreach (string code in codes)
            {
                if (!string.IsNullOrEmpty(code))
                {
                    if (isFirst)
                    {
                        result.Append($"{nPrefix}'{code.Replace("'", "''")}'");
                        isFirst = false;
                    }
                    else
                    {
                        result.Append($", {nPrefix}'{code.Replace("'", "''")}'");
                    }
                }
            }

            return result.ToString();
        }
        private string GetWarehousesSqlStatement()
        {
            var nPrefix = (DatabaseConnectionType == DatabaseType.SQL) ? "N" : "n";

            // When item cost is not managed per warehouse, the single literal ALL is returned in
            // place of the Warehouses list.
            if (!IsItemCostManagedByWarehouses)
            {
                return $"{nPrefix}'ALL'"; // means data for all warehouses
            }

            bool isFirst = true;
            StringBuilder result = new StringBuilder();
            foreach (string warehouse in Warehouses)
            {
                if (!string.IsNullOrEmpty(warehouse))
                {
                    if (isFirst)
                    {
                        result.Append($"{nPrefix}'{warehouse.Replace("'", "''")}'");
                        isFirst = false;
                    }
                    else
                    {
                        result.Append($", {nPrefix}'{warehouse.Replace("'", "''")}'");
                    }
                }
            }

            return result.ToString();
        }
        /// <summary>
        /// Advances the progress bar by one step and wraps it so that it never reaches Maximum.
        /// With Maximum 100, a value of 99 is reset to 1 and then incremented to 2.
        /// </summary>
        private void IncreaseProgressBar(ProgressBar progressBar)
        {
            // Under a UIDI connection, queued timer window messages are removed on each step
            // before the bar is touched.
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
            {
                ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);
            }
            if (progressBar != null)
            {
                if (progressBar.Value == progressBar.Maximum - 1)
                {
                    progressBar.Value = 1;
                }
                progressBar.Value = progressBar.Value + 1;
            }
        }
        #endregion

        public void Execute(ProgressBar progressBar)
        {
            // The source and target records are read by Initialize; a caller that did not run it
            // (ProcessForceCompany.RunRollOver) gets it here, so the roll-over has its data.
            if (!IsInitialized)
                Initialize(progressBar);

            var areBranchesEnabled = false;
            List<ItemToRevaluate> itemsToRevaluate;
            List<ItemToRevaluate> inactiveItemsToRevaluate;
            List<ItemToRevaluate> itemsToRevaluateWithNegativeStock;
            Dictionary<string, NonInventoryItem> nonInventoryItemsToRevaluate;
            // Every step up to Commit runs on this one ReadCommitted transaction, so a failure
            // anywhere rolls back the deletes, the saves and the resource revaluation together.
            var transaction = DataLayerConnection.BeginTransaction(IsolationLevel.ReadCommitted);
            try
            {
                #region SetUp

                // Runs before DeleteTargetEntries, so it reads within the transaction before any
                // target entry is deleted.
                GetHistoricalCreateDatesTimes(transaction);

                #endregion

                #region RollOveractions (Updates)

                // Target entries are removed before Save writes the new ones within the same
                // transaction.
                DeleteTargetEntries(progressBar, transaction);

                Save(progressBar, transaction);

                RevaluateResources(progressBar, transaction);

                #endregion 

                #region Business Logic                    

                LogMessageToFile("RollOver_GetDataForRevaluation");

                // The four item lists are read inside the transaction, so they see the rows
                // written above by Save and RevaluateResources.
                itemsToRevaluate = GetItemsToRevaluate(transaction);
                inactiveItemsToRevaluate = GetInactiveItemsToRevaluate(transaction);
                itemsToRevaluateWithNegativeStock = GetItemsToRevaluateWithNegativeStock(transaction);
                nonInventoryItemsToRevaluate = GetNonInventoryItems(transaction);
                LogMessageToFile("RollOver_InventoryItemsToRevaluate", itemsToRevaluate.Count);
                LogMessageToFile("RollOver_InventoryItemsThatAreInactive", inactiveItemsToRevaluate.Count);
                LogMessageToFile("RollOver_InventoryItemsWithNegativeStock", itemsToRevaluateWithNegativeStock.Count);
                LogMessageToFile("RollOver_NonInventoryItemsToRevaluate", nonInventoryItemsToRevaluate.Count);                    
                areBranchesEnabled = GetBranchesStatus(transaction);                    

                #endregion

                #region END
                LogMessageToFile("RollOver_CommitingTransaction");
                transaction.Commit();
                LogMessageToFile("RollOver_TransactionHasBeenCommited");
                #endregion
            }
            catch (Exception ex)
            {
                LogMessageToFile("RollOver_TransactionIsRolledBack");
                // An ADO.NET transaction reports a null Connection once it has been committed or
                // rolled back, so this check skips Rollback when Commit itself threw.
                if (transaction.Connection != null)
                {
                    transaction.Rollback();
                }
                LogMessageToFile("RollOver_RollOverFailedWithError", ex.Message);
                // The original exception is kept as InnerException, so Execute stops here and the
                // lists below are only used after a successful commit.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (transaction != null)
                {
                    transaction.Dispose();
                }
            }

            
            DisplayMessage("CT_PF_CostRollOver_RollOverSuccessNowItsTimeForRevaluation");                

            // Inactive items and items with negative stock are reported here and are not passed to
            // RevaluateItems.
            if (inactiveItemsToRevaluate.Count > 0)
            {
                DisplayMessage("RollOver_ThereAreInactiveInventoryItemsThatCannotBeRevaluated", inactiveItemsToRevaluate.Count);
                DisplayMessage("RollOver_MoreInfoAboutInactiveItemsCanBeFoundInEventHandler");
                DisplayMessage("RollOver_YouCanAlwaysRevaluateInactiveItemsLaterWithAppropriateSupportMenuFunctionality");                    
                CylaLia.Core.Exceptions.ExceptionHandler.RegisterError(GetItemsInactiveInformation(inactiveItemsToRevaluate), true);                   
                SaveNoRevaluationInactiveItemsCsvFile(inactiveItemsToRevaluate);
            }

            if (itemsToRevaluateWithNegativeStock.Count > 0)
            {
                DisplayMessage("RollOver_ThereAreInventoryItemsWithNegativeStockThatCannotBeRevaluated", itemsToRevaluateWithNegativeStock.Count);
                DisplayMessage("RollOver_MoreInfoAboutNegativeStockItemsCanBeFoundInEventHandler");
                DisplayMessage("RollOver_YouCanAlwaysRevaluateNegativeItemsLaterWithAppropriateSupportMenuFunctionality");
                CylaLia.Core.Exceptions.ExceptionHandler.RegisterError(GetItemsWithNegativeStockInformation(itemsToRevaluateWithNegativeStock), true);
                SaveNoRevaluationItemsCsvFile(itemsToRevaluateWithNegativeStock);
            }

            // Revaluation runs after the commit and outside any transaction here, so a failure
            // cannot undo the roll-over, and the user is pointed to the restoration option
            // instead.
            if ((itemsToRevaluate.Count > 0) || (nonInventoryItemsToRevaluate.Count > 0))
            {
                try
                {
                    RevaluateItems(progressBar, itemsToRevaluate, nonInventoryItemsToRevaluate, areBranchesEnabled);
                }
                catch (Exception ex)
                {
                    DisplayMessage("CostRollOver_ItemRevaluationCreationFailed", ex.Message);
                    DisplayMessage("CostRollOver_ItemRevaluationPleaseUseRestorationOption");
                    LogMessageToFile("RollOver_RollOverFailedWithError", ex.Message);
                    throw new Exception(ex.Message, ex);
                }
            }

            // Even after a successful roll-over and revaluation, any skipped item makes Execute
            // throw, so the caller sees the run as failed. The combined message takes precedence.
            // With 3 inactive and 0 negative-stock items, only the inactive branch fires with 3.
            if (inactiveItemsToRevaluate.Count > 0 && itemsToRevaluateWithNegativeStock.Count>0)
            {
                string mess = CylaLia.Core.Translations.Translation.GetTranslatedMessage("RollOver_ThereAreInventoryItemsThatCannotBeRevaluated", inactiveItemsToRevaluate.Count, itemsToRevaluateWithNegativeStock.Count);
                LogMessageToFile("RollOver_RollOverFailedWithError", mess);
                throw new Exception(mess);
            }
            if (inactiveItemsToRevaluate.Count > 0)
            {                    
                string mess = CylaLia.Core.Translations.Translation.GetTranslatedMessage("RollOver_ThereAreInactiveInventoryItemsThatCannotBeRevaluated", inactiveItemsToRevaluate.Count);
                LogMessageToFile("RollOver_RollOverFailedWithError", mess);
                throw new Exception(mess);
            }
            if (itemsToRevaluateWithNegativeStock.Count > 0)
            {                    
                string mess = CylaLia.Core.Translations.Translation.GetTranslatedMessage("RollOver_ThereAreInventoryItemsWithNegativeStockThatCannotBeRevaluated", itemsToRevaluateWithNegativeStock.Count);
                LogMessageToFile("RollOver_RollOverFailedWithError", mess);
                throw new Exception(mess);
            }
            
            LogMessageToFile("RollOver_FinishedWithSuccess");
        }

        /// <summary>
        /// Gets information if branches are enabled.
        /// </summary>
        /// <param name="transaction">Database transaction.</param>
        /// <returns>True, if branches are enabled, otherwise False.</returns>
        public bool GetBranchesStatus(DbTransaction transaction)
        {
            #region Connection
            var command = this.DataLayerConnection.CreateCommand();
            #endregion

            bool isBranchEnable = false;
            try
            {
                string currentBranchIsEnabledValue;

                #region Query For data
                #region SQL Statement
                command.CommandText = this.DatabaseConnectionType == DatabaseType.SQL ? MsSqlQueries.GetBranchesStatus : HanaQueries.GetBranchesStatus;
                
                #endregion

                #region BIND Prameters
                // A command on a connection with an open transaction must be enlisted in it, so
                // the transaction is bound whenever one is given.
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }
                #endregion

                #region Operations
                using (var reader = command.ExecuteReader())
                {
                    while(reader.Read())
                    {
                        // Convert.ToString turns DBNull into an empty string, so a null IsEnabled
                        // counts as disabled.
                        currentBranchIsEnabledValue = Convert.ToString(reader["IsEnabled"], CultureInfo.InvariantCulture);
                        // An empty value stops with false and Y stops with true. Any other value,
                        // such as N, moves on to the next row. Rows N then Y give true, rows empty
                        // then Y give false, and no rows give false.
                        if (string.IsNullOrEmpty(currentBranchIsEnabledValue))
                        {
                            isBranchEnable = false;
                            break;
                        }
                        else if (currentBranchIsEnabledValue == "Y")
                        {
                            isBranchEnable = true;
                            break;
                        }
                    }
                }
                #endregion

                #endregion
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
            }
            return isBranchEnable;
        }

        private void SaveNoRevaluationInactiveItemsCsvFile(List<ItemToRevaluate> items)
        {
        }
        private void SaveNoRevaluationItemsCsvFile(List<ItemToRevaluate> items)
        {
        }      

    }


}
