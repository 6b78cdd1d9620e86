/*
 * Copies prepared resource costing rows from ResourceDataToSave.DatabaseDataSet into the costing
 * tables and their log tables, and builds or runs the statements that delete target entries before
 * a roll-over. The dataset is read by position: tables 0, 1 and 4 go to @CT_PF_ORCT, @CT_PF_RCT1
 * and @CT_PF_RCT2, and tables 2, 3 and 5 go to the matching LogTableManager resource log tables.
 * Every bulk copy and delete is enlisted in the caller's DbTransaction. After each step the
 * progress bar advances, and in UIDI mode queued timer messages are removed first. The three
 * Get…DeleteSqlStatement helpers return batches of at most 1000 keys each.
 */
using CylaLia.ProcessForce.API.DynamicCosting.Common;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver
{
    using CylaLia.ProcessForce.API.DynamicCosting.Common;
    using CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data;
    using CylaLia.Core.Connection;
    using CylaLia.Core.DI.Database.Bulk;
    using CylaLia.ProcessForce.API.DynamicCosting;
    using CylaLia.ProcessForce.API.Tools;
    using SAPbobsCOM;
    using SAPbouiCOM;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using System.Text;
    using Translation = CylaLia.Core.Translations.Translation;

    internal partial class RollOverManager
    {
        #region Resource Costing

        private void SaveResourceHeaderData(ProgressBar progressBar, DbTransaction transaction)
        {

            #region Header 

            // The check looks only at table 0, so when it is empty the log copy in table 2 is
            // skipped as well, whatever it holds.
            if (this.ResourceDataToSave.DatabaseDataSet.Tables[0].Rows.Count == 0)
            {
                return;
            }

            // The copier is created with the caller's transaction, so the rows become permanent
            // only when that transaction commits.
            using (var write = BulkMassiveCopy.CreateBulkMassiveCopy(this.DataLayerConnection, BulkMassiveCopyOptions.Default, transaction))
            {
                // Rows are sent in batches of 500, and each copy may run for up to 300 before it
                // times out.
                write.BatchSize = 500;
                write.BulkCopyTimeout = 300;
                // SQL Server identifiers are wrapped in brackets; any other database type, such as
                // the HANA path used elsewhere in this class, gets double quotes, because the
                // table name contains '@'.
                write.DestinationTableName = this.DatabaseConnectionType == DatabaseType.SQL ? "[@CT_PF_ORCT]" : "\"@CT_PF_ORCT\"";
                write.AddColumnsMapping("Code", "Code");
                write.AddColumnsMapping("Name", "Name");
                write.AddColumnsMapping("DocEntry", "DocEntry");
                write.AddColumnsMapping("Canceled", "Canceled");
                write.AddColumnsMapping("Object", "Object");
                write.AddColumnsMapping("LogInst", "LogInst");
                write.AddColumnsMapping("UserSign", "UserSign");
                write.AddColumnsMapping("Transfered", "Transfered");
                write.AddColumnsMapping("CreateDate", "CreateDate");
                write.AddColumnsMapping("CreateTime", "CreateTime");
                write.AddColumnsMapping("UpdateDate", "UpdateDate");
                write.AddColumnsMapping("UpdateTime", "UpdateTime");
                write.AddColumnsMapping("DataSource", "DataSource");
                write.AddColumnsMapping("U_PFVersion", "U_PFVersion");
                write.AddColumnsMapping("U_PFDBVersion", "U_PFDBVersion");
                write.AddColumnsMapping("U_RscCode", "U_RscCode");
                write.AddColumnsMapping("U_CostCategoryCode", "U_CostCategoryCode");
                write.AddColumnsMapping("U_Sorting", "U_Sorting");                

                // Source and destination columns have the same names, so the DataTable must hold
                // every mapped column under exactly these names.
                write.WriteToServer(this.ResourceDataToSave.DatabaseDataSet.Tables[0]);
            }

            // Only when the connection runs through the UI API is there an Application to call; it
            // drops queued bo_WM_TIMER messages before the progress bar is moved.
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
            {
                ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
            }
            // Each successful bulk copy is one progress step; the caller has to size the progress
            // bar to match these increments.
            this.IncreaseProgressBar(progressBar);

            // A second, separate copier sends the log rows in the same transaction, so a failure
            // here also rolls back the header rows written above.
            using (var write = BulkMassiveCopy.CreateBulkMassiveCopy(this.DataLayerConnection, BulkMassiveCopyOptions.Default, transaction))
            {
                write.BatchSize = 500;
                write.BulkCopyTimeout = 300;
                // The log table name comes from LogTableManager and is quoted the same way as the
                // main table.
                write.DestinationTableName = this.DatabaseConnectionType == DatabaseType.SQL ? $"[{LogTableManager.ResourceLogHeader}]" : $"\"{LogTableManager.ResourceLogHeader}\"";
                write.AddColumnsMapping("Code", "Code");
                write.AddColumnsMapping("Name", "Name");
                write.AddColumnsMapping("DocEntry", "DocEntry");
                write.AddColumnsMapping("Canceled", "Canceled");
                write.AddColumnsMapping("Object", "Object");
                write.AddColumnsMapping("LogInst", "LogInst");
                write.AddColumnsMapping("UserSign", "UserSign");
                write.AddColumnsMapping("Transfered", "Transfered");
                write.AddColumnsMapping("CreateDate", "CreateDate");
                write.AddColumnsMapping("CreateTime", "CreateTime");
                write.AddColumnsMapping("UpdateDate", "UpdateDate");
                write.AddColumnsMapping("UpdateTime", "UpdateTime");
                write.AddColumnsMapping("DataSource", "DataSource");
                write.AddColumnsMapping("U_PFVersion", "U_PFVersion");
                write.AddColumnsMapping("U_PFDBVersion", "U_PFDBVersion");
                write.AddColumnsMapping("U_RscCode", "U_RscCode");
                write.AddColumnsMapping("U_CostCategoryCode", "U_CostCategoryCode");
                write.AddColumnsMapping("U_Sorting", "U_Sorting");                

                // Table 2 holds the log copy of the header rows and must have the same column
                // layout as table 0.
                write.WriteToServer(ResourceDataToSave.DatabaseDataSet.Tables[2]);
            }

            if (ConnectionHolder.ConType == ConnectionType.UIDI)
            {
                ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
            }
            this.IncreaseProgressBar(progressBar);

            #endregion
        }

        private void SaveResourceCostsData(ProgressBar progressBar, DbTransaction transaction)
        {
            #region Resource Costs

            // Only table 1 is checked; an empty table 1 skips both copies even when table 3 has
            // rows.
            if (this.ResourceDataToSave.DatabaseDataSet.Tables[1].Rows.Count == 0)
            {
                return;
            }

            // The quoted name is kept in a variable because the error handling below reuses it for
            // the row lookup, the CSV file name and the message.
            var headerMapping = this.DatabaseConnectionType == DatabaseType.SQL ? "[@CT_PF_RCT1]" : "\"@CT_PF_RCT1\"";

            // The message key is passed as is; DisplayMessage is expected to resolve it.
            DisplayMessage($"CostRollOver_CopyRscCostingData");

            using (var write = BulkMassiveCopy.CreateBulkMassiveCopy(this.DataLayerConnection, BulkMassiveCopyOptions.Default, transaction))
            {
                write.BatchSize = 500;
                write.BulkCopyTimeout = 300;
                write.DestinationTableName = headerMapping;                

                write.AddColumnsMapping("Code", "Code");
                write.AddColumnsMapping("LineId", "LineId");
                write.AddColumnsMapping("Object", "Object");
                write.AddColumnsMapping("LogInst", "LogInst");
                write.AddColumnsMapping("U_LineNum", "U_LineNum");
                write.AddColumnsMapping("U_CostType", "U_CostType");
                write.AddColumnsMapping("U_HourRate", "U_HourRate");
                write.AddColumnsMapping("U_FixOH", "U_FixOH");
                write.AddColumnsMapping("U_FixOHPrct", "U_FixOHPrct");
                write.AddColumnsMapping("U_FixOHPrctCost", "U_FixOHPrctCost");
                write.AddColumnsMapping("U_FixOHOther", "U_FixOHOther");
                write.AddColumnsMapping("U_FixOHSubTotal", "U_FixOHSubTotal");
                write.AddColumnsMapping("U_VarOH", "U_VarOH");
                write.AddColumnsMapping("U_VarOHPrct", "U_VarOHPrct");
                write.AddColumnsMapping("U_VarOHPrctCost", "U_VarOHPrctCost");
                write.AddColumnsMapping("U_VarOHOther", "U_VarOHOther");
                write.AddColumnsMapping("U_VarOHSubTotal", "U_VarOHSubTotal");
                write.AddColumnsMapping("U_Total", "U_Total");
                write.AddColumnsMapping("U_Remarks", "U_Remarks");                
                
                try
                {
                    // Close is called inside the try so that errors raised while the last batch is
                    // flushed reach the same handler.
                    write.WriteToServer(this.ResourceDataToSave.DatabaseDataSet.Tables[1]);
                    write.Close();
                }
                catch (Exception ex)
                {
                    // A failure counts as a duplicate key only when its message text contains this
                    // exact phrase (case-sensitive match). Every other failure goes to the final
                    // else branch.
                    if (ex.Message.Contains("unique constraint violated"))
                    {
                        Exception ex2 = null;
                        // The lookup runs on the same transaction so that it sees the rows this
                        // roll-over already wrote. It returns the row that clashes, or null when
                        // none is found; the out exception is not read here.
                        var faultDataRow = this.FindConstraintViolatedRow(this.ResourceDataToSave.DatabaseDataSet.Tables[1], headerMapping, out ex2, transaction: transaction);

                        if (faultDataRow != null)
                        {
                            // The clashing row is saved to a CSV file before the throw, so the
                            // data is kept after the transaction is rolled back.
                            this.SaveFaultRowCsvFile(headerMapping, this.ResourceDataToSave.DatabaseDataSet.Tables[1], faultDataRow);
                            // The table name loses its double quotes and '@' for display:
                            // "\"@CT_PF_RCT1\"" becomes CT_PF_RCT1, while the SQL form
                            // "[@CT_PF_RCT1]" keeps its brackets as [CT_PF_RCT1]. The values in
                            // the first two columns of the row identify it in the message.
                            throw new Exception(Translation.GetTranslatedMessage("DynamicCostingRollOver_UniqueConstraintViolatedRow", headerMapping.Replace("\"", "").Replace("@", ""), faultDataRow[0], faultDataRow[1]));
                        }
                        else
                        {
                            // The original exception is attached as the inner exception, so the
                            // database error text stays available.
                            throw new Exception(Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", headerMapping.Replace("\"", "").Replace("@", "")), ex);
                        }
                    }
                    else
                    {
                        // Failures that are not duplicate keys get the same not-found message key,
                        // with the original error as the inner exception.
                        throw new Exception(Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", headerMapping.Replace("\"", "").Replace("@", "")), ex);
                    }
                }
            }

            if (ConnectionHolder.ConType == ConnectionType.UIDI)
            {
                ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
            }
            this.IncreaseProgressBar(progressBar);

            // headerMapping now names the log table, so errors from the second copy report the log
            // table instead of @CT_PF_RCT1.
            headerMapping = this.DatabaseConnectionType == DatabaseType.SQL ? $"[{LogTableManager.ResourceLog1}]" : $"\"{LogTableManager.ResourceLog1}\"";

            using (var write = BulkMassiveCopy.CreateBulkMassiveCopy(this.DataLayerConnection, BulkMassiveCopyOptions.Default, transaction))
            {
                write.BatchSize = 500;
                write.BulkCopyTimeout = 300;
                write.DestinationTableName = headerMapping;                

                write.AddColumnsMapping("Code", "Code");
                write.AddColumnsMapping("LineId", "LineId");
                write.AddColumnsMapping("Object", "Object");
                write.AddColumnsMapping("LogInst", "LogInst");
                write.AddColumnsMapping("U_LineNum", "U_LineNum");
                write.AddColumnsMapping("U_CostType", "U_CostType");
                write.AddColumnsMapping("U_HourRate", "U_HourRate");
                write.AddColumnsMapping("U_FixOH", "U_FixOH");
                write.AddColumnsMapping("U_FixOHPrct", "U_FixOHPrct");
                write.AddColumnsMapping("U_FixOHPrctCost", "U_FixOHPrctCost");
                write.AddColumnsMapping("U_FixOHOther", "U_FixOHOther");
                write.AddColumnsMapping("U_FixOHSubTotal", "U_FixOHSubTotal");
                write.AddColumnsMapping("U_VarOH", "U_VarOH");
                write.AddColumnsMapping("U_VarOHPrct", "U_VarOHPrct");
                write.AddColumnsMapping("U_VarOHPrctCost", "U_VarOHPrctCost");
                write.AddColumnsMapping("U_VarOHOther", "U_VarOHOther");
                write.AddColumnsMapping("U_VarOHSubTotal", "U_VarOHSubTotal");
                write.AddColumnsMapping("U_Total", "U_Total");
                write.AddColumnsMapping("U_Remarks", "U_Remarks");

                try
                {
                    // Table 3 holds the log copy of the cost lines and is mapped with the same
                    // column list as table 1.
                    write.WriteToServer(this.ResourceDataToSave.DatabaseDataSet.Tables[3]);
                    write.Close();
                }
                catch (Exception ex)
                {
                    // The duplicate-key handling works as for the main table, but the lookup and
                    // the CSV file use table 3.
                    if (ex.Message.Contains("unique constraint violated"))
                    {
                        Exception ex2 = null;
                        var faultDataRow = this.FindConstraintViolatedRow(this.ResourceDataToSave.DatabaseDataSet.Tables[3], headerMapping, out ex2, transaction: transaction);

                        if (faultDataRow != null)
                        {
                            this.SaveFaultRowCsvFile(headerMapping, this.ResourceDataToSave.DatabaseDataSet.Tables[3], faultDataRow);
                            throw new Exception(Translation.GetTranslatedMessage("DynamicCostingRollOver_UniqueConstraintViolatedRow", headerMapping.Replace("\"", "").Replace("@", ""), faultDataRow[0], faultDataRow[1]));
                        }
                        else
                        {
                            throw new Exception(Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", headerMapping.Replace("\"", "").Replace("@", "")), ex);
                        }
                    }
                    else
                    {
                        throw new Exception(Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", headerMapping.Replace("\"", "").Replace("@", "")), ex);
                    }
                }
            }

            if (ConnectionHolder.ConType == ConnectionType.UIDI)
            {
                ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
            }
            this.IncreaseProgressBar(progressBar);
            #endregion Resource Costs
        }

        private void SaveResourceOverheadCostsData(ProgressBar progressBar, DbTransaction transaction)
        {
            #region Resource Overhead

            // An empty table 4 returns at once, so table 5 is not written and the progress bar
            // does not advance.
            if (ResourceDataToSave.DatabaseDataSet.Tables[4].Rows.Count == 0)
            {
                return;
            }

            // The overhead lines use their own column set (time type, overhead type codes and
            // value) instead of the cost columns.
            var headerMapping = DatabaseConnectionType == DatabaseType.SQL ? "[@CT_PF_RCT2]" : "\"@CT_PF_RCT2\"";

            DisplayMessage("CostRollOver_SavingResourceOverheadCostsData");

            using (var write = BulkMassiveCopy.CreateBulkMassiveCopy(this.DataLayerConnection, BulkMassiveCopyOptions.Default, transaction))
            {
                write.BatchSize = 500;
                write.BulkCopyTimeout = 300;
                write.DestinationTableName = headerMapping;

                write.AddColumnsMapping("Code", "Code");
                write.AddColumnsMapping("LineId", "LineId");
                write.AddColumnsMapping("Object", "Object");
                write.AddColumnsMapping("LogInst", "LogInst");
                write.AddColumnsMapping("U_LineNum", "U_LineNum");
                write.AddColumnsMapping("U_ResourceTimeType", "U_ResourceTimeType");
                write.AddColumnsMapping("U_OverheadTypeCode", "U_OverheadTypeCode");
                write.AddColumnsMapping("U_OverheadTypeName", "U_OverheadTypeName");
                write.AddColumnsMapping("U_OverheadType", "U_OverheadType");
                write.AddColumnsMapping("U_OverheadSubtype", "U_OverheadSubtype");
                write.AddColumnsMapping("U_Value", "U_Value");

                try
                {
                    // Close inside the try sends any remaining rows before the copier is disposed,
                    // so flush errors get the same handling.
                    write.WriteToServer(this.ResourceDataToSave.DatabaseDataSet.Tables[4]);
                    write.Close();
                }
                catch (Exception ex)
                {
                    // When a duplicate key is found here, the CSV file and the message refer to
                    // @CT_PF_RCT2 and the row from table 4.
                    if (ex.Message.Contains("unique constraint violated"))
                    {
                        Exception ex2 = null;
                        var faultDataRow = this.FindConstraintViolatedRow(this.ResourceDataToSave.DatabaseDataSet.Tables[4], headerMapping, out ex2, transaction: transaction);

                        if (faultDataRow != null)
                        {
                            this.SaveFaultRowCsvFile(headerMapping, this.ResourceDataToSave.DatabaseDataSet.Tables[4], faultDataRow);
                            throw new Exception(Translation.GetTranslatedMessage("DynamicCostingRollOver_UniqueConstraintViolatedRow", headerMapping.Replace("\"", "").Replace("@", ""), faultDataRow[0], faultDataRow[1]));
                        }
                        else
                        {
                            throw new Exception(Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", headerMapping.Replace("\"", "").Replace("@", "")), ex);
                        }
                    }
                    else
                    {
                        throw new Exception(Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", headerMapping.Replace("\"", "").Replace("@", "")), ex);
                    }
                }
            }

            if (ConnectionHolder.ConType == ConnectionType.UIDI)
            {
                ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
            }
            this.IncreaseProgressBar(progressBar);

            // The log table name for the overhead copy replaces the main table name from here on.
            headerMapping = this.DatabaseConnectionType == DatabaseType.SQL ? $"[{LogTableManager.ResourceLog2}]" : $"\"{LogTableManager.ResourceLog2}\"";

            using (var write = BulkMassiveCopy.CreateBulkMassiveCopy(this.DataLayerConnection, BulkMassiveCopyOptions.Default, transaction))
            {
                write.BatchSize = 500;
                write.BulkCopyTimeout = 300;
                write.DestinationTableName = headerMapping;

                write.AddColumnsMapping("Code", "Code");
                write.AddColumnsMapping("LineId", "LineId");
                write.AddColumnsMapping("Object", "Object");
                write.AddColumnsMapping("LogInst", "LogInst");
                write.AddColumnsMapping("U_LineNum", "U_LineNum");
                write.AddColumnsMapping("U_ResourceTimeType", "U_ResourceTimeType");
                write.AddColumnsMapping("U_OverheadTypeCode", "U_OverheadTypeCode");
                write.AddColumnsMapping("U_OverheadTypeName", "U_OverheadTypeName");
                write.AddColumnsMapping("U_OverheadType", "U_OverheadType");
                write.AddColumnsMapping("U_OverheadSubtype", "U_OverheadSubtype");
                write.AddColumnsMapping("U_Value", "U_Value");

                try
                {
                    // Table 5 must carry the same columns as table 4, because both copies use the
                    // same mapping.
                    write.WriteToServer(this.ResourceDataToSave.DatabaseDataSet.Tables[5]);
                    write.Close();
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("unique constraint violated"))
                    {
                        Exception ex2 = null;
                        var faultDataRow = this.FindConstraintViolatedRow(this.ResourceDataToSave.DatabaseDataSet.Tables[5], headerMapping, out ex2, transaction: transaction);

                        if (faultDataRow != null)
                        {
                            this.SaveFaultRowCsvFile(headerMapping, this.ResourceDataToSave.DatabaseDataSet.Tables[5], faultDataRow);
                            throw new Exception(Translation.GetTranslatedMessage("DynamicCostingRollOver_UniqueConstraintViolatedRow", headerMapping.Replace("\"", "").Replace("@", ""), faultDataRow[0], faultDataRow[1]));
                        }
                        else
                        {
                            throw new Exception(Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", headerMapping.Replace("\"", "").Replace("@", "")), ex);
                        }
                    }
                    else
                    {
                        throw new Exception(Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", headerMapping.Replace("\"", "").Replace("@", "")), ex);
                    }
                }
            }

            if (ConnectionHolder.ConType == ConnectionType.UIDI)
            {
                ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
            }
            this.IncreaseProgressBar(progressBar);

            #endregion
        }

        #endregion

        #region Cleanup

        /// <summary>
        /// Runs seven delete statements in a fixed order on the caller's transaction: header,
        /// costing details, coproducts, scrap, rolled costs, overhead and costed BOM lines. Each
        /// statement is the SQL Server or HANA form of a …DataBasedOnTemporaryTable query, and
        /// those queries decide which rows are removed.
        /// </summary>
        private void DeleteTargetEntries(ProgressBar progressBar, DbTransaction transaction)
        {
            // Counts the rows reported by each ExecuteNonQuery; the value is not returned or read
            // later in this method.
            var totalDeleted = 0;

            #region Header

            try
            {
                // The header step chooses its query with an if/else; the later steps make the same
                // choice with a conditional expression.
                if (this.DatabaseConnectionType == DatabaseType.SQL)
                {
                    using (DbCommand command = this.DataLayerConnection.CreateCommand())
                    {
                        command.CommandText = MsSqlQueries.DeleteHeaderDataBasedOnTemporaryTable;
                        // Without the transaction, the command would run outside the work done so
                        // far and could not be rolled back with it.
                        command.Transaction = transaction;
                        totalDeleted += command.ExecuteNonQuery();
                    }
                }
                else
                {
                    using (DbCommand command = this.DataLayerConnection.CreateCommand())
                    {
                        command.CommandText = HanaQueries.DeleteHeaderDataBasedOnTemporaryTable;
                        command.Transaction = transaction;
                        totalDeleted += command.ExecuteNonQuery();
                    }
                }

                // The progress bar advances only after the delete succeeds, so a failed step
                // leaves the count one short.
                this.IncreaseProgressBar(progressBar);
            }
            catch (Exception ex)
            {
                // Only the message text of the failure goes into the new exception; the original
                // exception and its stack trace are not attached. The following steps do not run.
                throw new Exception(string.Format("Item Costing Header entries could not be deleted: {0}", ex.Message));
            }
            #endregion
            #region Costing Details

            try
            {
                using (DbCommand command = this.DataLayerConnection.CreateCommand())
                {
                    // Each step after the header builds its command the same way, and only the
                    // query constant and the error text differ.
                    command.CommandText = this.DatabaseConnectionType == DatabaseType.SQL ? MsSqlQueries.DeleteCostingDetailsDataBasedOnTemporaryTable : HanaQueries.DeleteCostingDetailsDataBasedOnTemporaryTable;
                    command.Transaction = transaction;
                    totalDeleted += command.ExecuteNonQuery();
                }
                this.IncreaseProgressBar(progressBar);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Costing Details entries could not be deleted: {0}", ex.Message));
            }


            #endregion
            #region Coproducts

            // Coproducts are deleted after costing details; the order is fixed only by the
            // sequence of these blocks.
            try
            {
                using (DbCommand command = this.DataLayerConnection.CreateCommand())
                {
                    command.CommandText = this.DatabaseConnectionType == DatabaseType.SQL ? MsSqlQueries.DeleteCoproductsDataBasedOnTemporaryTable : HanaQueries.DeleteCoproductsDataBasedOnTemporaryTable;
                    command.Transaction = transaction;
                    totalDeleted += command.ExecuteNonQuery();
                }

                this.IncreaseProgressBar(progressBar);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Coproducts entries could not be deleted: {0}", ex.Message));
            }
            #endregion

            #region Scrap
            try
            {
                using (DbCommand command = this.DataLayerConnection.CreateCommand())
                {
                    command.CommandText = this.DatabaseConnectionType == DatabaseType.SQL ? MsSqlQueries.DeleteScrapDataBasedOnTemporaryTable : HanaQueries.DeleteScrapDataBasedOnTemporaryTable;
                    command.Transaction = transaction;
                    totalDeleted += command.ExecuteNonQuery();
                }
                this.IncreaseProgressBar(progressBar);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Scrap entries could not be deleted: {0}", ex.Message));
            }
            #endregion

            #region Rolled Costs
            try
            {
                using (DbCommand command = this.DataLayerConnection.CreateCommand())
                {
                    command.CommandText = this.DatabaseConnectionType == DatabaseType.SQL ? MsSqlQueries.DeleteRolledCostsDataBasedOnTemporaryTable : HanaQueries.DeleteRolledCostsDataBasedOnTemporaryTable;
                    command.Transaction = transaction;
                    totalDeleted += command.ExecuteNonQuery();
                }
                this.IncreaseProgressBar(progressBar);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Rolled Costs entries could not be deleted: {0}", ex.Message));
            }
            #endregion
            #region Overhead Costs
            try
            {
                using (DbCommand command = this.DataLayerConnection.CreateCommand())
                {
                    command.CommandText = this.DatabaseConnectionType == DatabaseType.SQL ? MsSqlQueries.DeleteOverheadDataBasedOnTemporaryTable : HanaQueries.DeleteOverheadDataBasedOnTemporaryTable;
                    command.Transaction = transaction;
                    totalDeleted += command.ExecuteNonQuery();
                }
                this.IncreaseProgressBar(progressBar);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Overhead Costs entries could not be deleted: {0}", ex.Message));
            }
            #endregion

            #region Costed Bom Lines
            // Costed BOM lines come last, and their failure text names that step so the caller can
            // tell which delete stopped the run.
            try
            {
                using (DbCommand command = this.DataLayerConnection.CreateCommand())
                {
                    command.CommandText = this.DatabaseConnectionType == DatabaseType.SQL ? MsSqlQueries.DeleteCostedBomLinesDataBasedOnTemporaryTable : HanaQueries.DeleteCostedBomLinesDataBasedOnTemporaryTable;
                    command.Transaction = transaction;
                    totalDeleted += command.ExecuteNonQuery();
                }
                this.IncreaseProgressBar(progressBar);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Costed Bom Lines entries could not be deleted: {0}", ex.Message));
            }
            #endregion
        }

        /// <summary>
        /// Builds the delete statements for every HeaderData entry flagged Delete, with at most
        /// 1000 codes per statement. Each statement fills the query's {0} with the code list and
        /// {1} to {7} with the log header and log tables 1 to 6. The statements are returned and
        /// not run here.
        /// </summary>
        private List<string> GetHeaderDeleteSqlStatement()
        {
            // The list starts with room for one statement but grows as needed; it stays empty when
            // no header is flagged.
            var result = new List<string>(1);
            var deleteCounter = 0;
            // Each statement holds at most 1000 codes, which keeps the IN-style list in the query
            // short; 2500 flagged headers give three statements of 1000, 1000 and 500 codes.
            var packageSize = 1000;

            // The template comes from the query class for the current database type and must
            // contain placeholders {0} to {7}.
            var deleteHeaderStatementFormated = this.DatabaseConnectionType == DatabaseType.SQL ? MsSqlQueries.GetHeaderDeleteSqlStatement
                                                                                                  : HanaQueries.GetHeaderDeleteSqlStatement;
            var deleteHeaderSB = new StringBuilder();

            // Headers not flagged Delete are skipped and do not count toward the batch size.
            foreach (var localHeader in this.HeaderData)
            {
                if (localHeader.Delete)
                {
                    // Each code becomes a Unicode literal with embedded single quotes doubled, so
                    // O'Neil becomes N'O''Neil'. A null code gives an empty literal N''.
                    deleteHeaderSB.Append(string.Format("N'{0}', ", localHeader.Code?.Replace("'", "''")));
                    deleteCounter++;
                    // The counter resets after each full batch, so every statement holds exactly
                    // 1000 codes except possibly the last.
                    if (deleteCounter == packageSize)
                    {
                        deleteCounter = 0;
                        // An "END" marker is added so that the trailing separator can be removed
                        // with one Replace: "N'A', N'B', END" becomes "N'A', N'B'".
                        deleteHeaderSB.Append("END");
                        // Replace removes every ", END" in the text, not only the last one.
                        result.Add(string.Format(deleteHeaderStatementFormated, deleteHeaderSB.ToString().Replace(", END", ""),
                            LogTableManager.LogHeader,
                            LogTableManager.Log1,
                            LogTableManager.Log2,
                            LogTableManager.Log3,
                            LogTableManager.Log4,
                            LogTableManager.Log5,
                            LogTableManager.Log6));
                        // A new builder starts the next batch, so codes from one statement never
                        // carry over into the next.
                        deleteHeaderSB = new StringBuilder();
                    }
                }
            }

            // Writes the last partial batch. After a reset the counter is always below 1000, so
            // this runs whenever any codes are left over.
            if (deleteCounter != 0 && deleteCounter < packageSize)
            {
                deleteHeaderSB.Append("END");
                result.Add(string.Format(deleteHeaderStatementFormated, deleteHeaderSB.ToString().Replace(", END", ""),
                        LogTableManager.LogHeader,
                        LogTableManager.Log1,
                        LogTableManager.Log2,
                        LogTableManager.Log3,
                        LogTableManager.Log4,
                        LogTableManager.Log5,
                        LogTableManager.Log6));
            }
            // The statements come back in the order the headers appear in HeaderData.
            return result;
        }

        /// <summary>
        /// Builds delete statements for every entry in ResourceCostingCodesToDelete, in batches of
        /// 1000 codes. {0} is the code list, {1} is the resource log header table and {2} is the
        /// resource log table 1; there is no Delete flag to filter on.
        /// </summary>
        private List<string> GetResourceDeleteSqlStatement()
        {
            var result = new List<string>(1);
            var deleteCounter = 0;
            var packageSize = 1000;

            var deleteHeaderStatementFormated = this.DatabaseConnectionType == DatabaseType.SQL ? MsSqlQueries.DeleteResourceData
                                                                                                  : HanaQueries.DeleteResourceData;
            var deleteHeaderSB = new StringBuilder();

            // Only the dictionary values are read; each value's Code goes into the list, and the
            // keys are ignored.
            foreach (var localResourceCosting in this.ResourceCostingCodesToDelete.Values)
            {
                // Each fragment begins and ends with a space, so two codes give " N'R1',  N'R2', "
                // with single quotes inside the codes doubled.
                deleteHeaderSB.Append($" N'{localResourceCosting.Code?.Replace("'", "''")}', ");
                deleteCounter++;
                if (deleteCounter == packageSize)
                {
                    deleteCounter = 0;
                    // The "END" marker turns " N'R1',  N'R2', END" into " N'R1',  N'R2'" once ",
                    // END" is replaced below.
                    deleteHeaderSB.Append("END");
                    // The template needs only placeholders {0} to {2}; resource log table 2 is not
                    // passed to it.
                    result.Add(string.Format(deleteHeaderStatementFormated, deleteHeaderSB.ToString().Replace(", END", ""),
                        LogTableManager.ResourceLogHeader,
                        LogTableManager.ResourceLog1));
                    deleteHeaderSB = new StringBuilder();
                }
            }

            // Flushes the last partial batch; an empty dictionary leads to an empty list.
            if (deleteCounter != 0 && deleteCounter < packageSize)
            {
                deleteHeaderSB.Append("END");
                result.Add(string.Format(deleteHeaderStatementFormated, deleteHeaderSB.ToString().Replace(", END", ""),
                       LogTableManager.ResourceLogHeader,
                       LogTableManager.ResourceLog1));
            }
            return result;
        }

        /// <summary>
        /// Builds delete conditions for CostingDetailsData rows flagged Delete. Each row is matched
        /// on the pair of Code and U_WhsCode, and up to 1000 pairs are joined with OR to fill
        /// placeholder {0} of the template.
        /// </summary>
        private List<string> GetCostingDetailsDeleteSqlStatement()
        {
            var result = new List<string>(1);
            var deleteCounter = 0;
            var packageSize = 1000;

            var deleteHeaderStatementFormated = this.DatabaseConnectionType == DatabaseType.SQL ? MsSqlQueries.GetCostingDetailsDeleteSqlStatement
                                                                                                  : HanaQueries.GetCostingDetailsDeleteSqlStatement;
            StringBuilder deleteHeaderSB = new StringBuilder();
            // Column names are in double quotes for both database types, and each value is a
            // Unicode literal.
            var deleteSqlRowFormated = " ( \"Code\" = N'{0}' AND \"U_WhsCode\" = N'{1}' ) OR ";
            // Rows not flagged Delete are skipped and do not count toward the batch of 1000.
            foreach (var costingDetailsRow in this.CostingDetailsData)
            {
                if (costingDetailsRow.Delete)
                {
                    // Quotes in the item and warehouse codes are doubled. A null value gives N'',
                    // so it matches only an empty string, not NULL.
                    deleteHeaderSB.Append(string.Format(deleteSqlRowFormated, costingDetailsRow.Code?.Replace("'", "''"), costingDetailsRow.U_WhsCode?.Replace("'", "''")));
                    deleteCounter++;
                    if (deleteCounter == packageSize)
                    {
                        deleteCounter = 0;
                        // Appending "END" and then removing " OR END" drops the OR after the last
                        // pair: "( … ) OR END" becomes "( … )".
                        deleteHeaderSB.Append("END");
                        // Only {0} is filled, so this template must not contain any other
                        // placeholder; string.Format throws on an index it cannot fill.
                        result.Add(string.Format(deleteHeaderStatementFormated, deleteHeaderSB.ToString().Replace(" OR END", "")));
                        deleteHeaderSB = new StringBuilder();
                    }
                }
            }

            // Any pairs left after the last full batch form one more statement.
            if (deleteCounter != 0 && deleteCounter < packageSize)
            {
                deleteHeaderSB.Append("END");
                result.Add(string.Format(deleteHeaderStatementFormated, deleteHeaderSB.ToString().Replace(" OR END", "")));
            }
            // Returns no statements when no costing detail row is flagged Delete.
            return result;
        }

        #endregion
    }
}
