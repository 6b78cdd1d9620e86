/*
 * Bulk-copies the roll-over's costing detail rows from DataToSave.DatabaseDataSet into the
 * database, inside the caller's transaction. Each method handles one pair of tables: a user table
 * and the log table LogTableManager names for it. Details copy set table 1 to @CT_PF_ITC1 and set
 * table 8 to Log1. Coproducts copy set table 2 to @CT_PF_ITC2 and table 9 to Log2. Scraps copy
 * table 3 to @CT_PF_ITC3 and table 10 to Log3. After each copy, the method clears queued timer
 * messages when running under UI-DI and advances the shared progress bar once, so a method that
 * copies both tables adds two steps.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Database.Bulk;
using CylaLia.ProcessForce.API.Common;
using CylaLia.ProcessForce.API.DynamicCosting.Common;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using Translations = CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver
{
    partial class RollOverManager
    {
        private void SaveCostingDetailsData(SAPbouiCOM.ProgressBar progressBar, DbTransaction transaction)
        {
            // Only table 1 is checked. When it is empty, the method returns here, so the Log1 copy
            // and both progress steps are skipped even if table 8 has rows.
            if (DataToSave.DatabaseDataSet.Tables[1].Rows.Count == 0)
                return;

            // SQL Server quotes the name in brackets and the other database type uses double
            // quotes. The name must be quoted in both cases because it starts with '@'.
            string tableName = (DatabaseConnectionType == DatabaseType.SQL ? "[@CT_PF_ITC1]" : "\"@CT_PF_ITC1\"");
            // KeepIdentity and the shared transaction are passed to the factory. The using block
            // disposes the copier even when the catch below rethrows.
            using (BulkMassiveCopy bcp = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.KeepIdentity, transaction))
            {
                // Batch size 1000 and timeout 600 are used by both copies here. They are twice the
                // 500/300 used by the coproduct and scrap methods.
                bcp.BatchSize = 1000;
                bcp.BulkCopyTimeout = 600;
                bcp.DestinationTableName = tableName;
                // Columns are mapped by name, so every source name here must exist as a column of
                // table 1 and every destination name must exist in @CT_PF_ITC1. A rename on either
                // side breaks the copy at WriteToServer.
                bcp.AddColumnsMapping("Code", "Code");
                bcp.AddColumnsMapping("LineId", "LineId");
                bcp.AddColumnsMapping("Object", "Object");
                bcp.AddColumnsMapping("LogInst", "LogInst");
                bcp.AddColumnsMapping("U_LineNum", "U_LineNum");
                bcp.AddColumnsMapping("U_Use", "U_Use");
                bcp.AddColumnsMapping("U_WhsCode", "U_WhsCode");
                bcp.AddColumnsMapping("U_Type", "U_Type");
                bcp.AddColumnsMapping("U_PriceList", "U_PriceList");
                bcp.AddColumnsMapping("U_WhenZero", "U_WhenZero");
                bcp.AddColumnsMapping("U_ItemCost", "U_ItemCost");
                bcp.AddColumnsMapping("U_FixOH", "U_FixOH");
                bcp.AddColumnsMapping("U_FixOHPrct", "U_FixOHPrct");
                bcp.AddColumnsMapping("U_FixOHPrctCost", "U_FixOHPrctCost");
                bcp.AddColumnsMapping("U_FixOHOther", "U_FixOHOther");
                bcp.AddColumnsMapping("U_FixOHSubTotal", "U_FixOHSubTotal");
                bcp.AddColumnsMapping("U_VarOH", "U_VarOH");
                bcp.AddColumnsMapping("U_VarOHPrct", "U_VarOHPrct");
                bcp.AddColumnsMapping("U_VarOHPrctCost", "U_VarOHPrctCost");
                bcp.AddColumnsMapping("U_VarOHOther", "U_VarOHOther");
                bcp.AddColumnsMapping("U_VarOHSubTotal", "U_VarOHSubTotal");
                bcp.AddColumnsMapping("U_Total", "U_Total");
                bcp.AddColumnsMapping("U_Remarks", "U_Remarks");
                try
                {
                    // Close is inside the try, so an error raised while flushing on close goes
                    // through the same handling as an error raised during the write.
                    bcp.WriteToServer(DataToSave.DatabaseDataSet.Tables[1]);
                    bcp.Close();
                }
                catch (Exception ex)
                {
                    // The error is classified only by searching its message text for this English
                    // phrase. Errors that do not contain it fall to the final else. That else
                    // reuses the "row not found" message key and wraps the original exception.
                    if (ex.Message.Contains("unique constraint violated"))
                    {
                        Exception innerException = null;
                        // Looks up which source row clashes with a unique key in the destination,
                        // inside the same transaction. Any exception from that lookup comes back
                        // through innerException rather than being thrown.
                        DataRow constraintViolatedRow = FindConstraintViolatedRow(DataToSave.DatabaseDataSet.Tables[1], tableName, out innerException, transaction);
                        if (constraintViolatedRow != null)
                        {
                            // Writes the offending row out to a CSV file before the exception is
                            // thrown, so the row data is kept after the failure.
                            SaveFaultRowCsvFile(tableName, DataToSave.DatabaseDataSet.Tables[1], constraintViolatedRow);

                            // The table name is shown without quotes and '@': "\"@CT_PF_ITC1\""
                            // becomes "CT_PF_ITC1", while "[@CT_PF_ITC1]" becomes "[CT_PF_ITC1]"
                            // because brackets are not stripped. Positions 0 and 1 are the row's
                            // first two columns. The lookup's exception is chained as the cause,
                            // not the original copy error.
                            throw new Exception(Translations.Translation.GetTranslatedMessage("DynamicCostingRollOver_UniqueConstraintViolatedRow",
                                new object[] { tableName.Replace("\"", "").Replace("@", ""), constraintViolatedRow[0], constraintViolatedRow[1] }), innerException);

                        }
                        else
                        {
                            // The message says a violation happened but no row could be matched.
                            // The bulk-copy error itself is chained as the inner exception.
                            throw new Exception(Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound",
                                new object[] { tableName.Replace("\"", "").Replace("@", "") }), ex);
                        }
                    }
                    else
                        throw new Exception(Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound",
                                new object[] { tableName.Replace("\"", "").Replace("@", "") }), ex);
                }

            }
            // Only under the UI-DI connection type, pending timer window messages queued in the
            // client application are removed after the long copy.
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
                ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);
            // First progress step for this method, reached only after the user-table copy
            // succeeded.
            IncreaseProgressBar(progressBar);
            // The log table name comes from LogTableManager rather than a literal. It is quoted
            // the same way as the user table, and the error messages below strip the same
            // characters from it.
            tableName = (DatabaseConnectionType == DatabaseType.SQL ? String.Format("[{0}]", LogTableManager.Log1) : String.Format("\"{0}\"", LogTableManager.Log1));
            // This second copier uses the same connection and transaction as the first. A failure
            // here happens after the ITC1 rows were written in that transaction.
            using (BulkMassiveCopy bcp = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.KeepIdentity, transaction))
            {
                // Same batch size and timeout as the ITC1 copy above.
                bcp.BatchSize = 1000;
                bcp.BulkCopyTimeout = 600;
                bcp.DestinationTableName = tableName;
                // The log table takes exactly the same column list as @CT_PF_ITC1, so table 8 must
                // carry every one of these columns.
                bcp.AddColumnsMapping("Code", "Code");
                bcp.AddColumnsMapping("LineId", "LineId");
                bcp.AddColumnsMapping("Object", "Object");
                bcp.AddColumnsMapping("LogInst", "LogInst");
                bcp.AddColumnsMapping("U_LineNum", "U_LineNum");
                bcp.AddColumnsMapping("U_Use", "U_Use");
                bcp.AddColumnsMapping("U_WhsCode", "U_WhsCode");
                bcp.AddColumnsMapping("U_Type", "U_Type");
                bcp.AddColumnsMapping("U_PriceList", "U_PriceList");
                bcp.AddColumnsMapping("U_WhenZero", "U_WhenZero");
                bcp.AddColumnsMapping("U_ItemCost", "U_ItemCost");
                bcp.AddColumnsMapping("U_FixOH", "U_FixOH");
                bcp.AddColumnsMapping("U_FixOHPrct", "U_FixOHPrct");
                bcp.AddColumnsMapping("U_FixOHPrctCost", "U_FixOHPrctCost");
                bcp.AddColumnsMapping("U_FixOHOther", "U_FixOHOther");
                bcp.AddColumnsMapping("U_FixOHSubTotal", "U_FixOHSubTotal");
                bcp.AddColumnsMapping("U_VarOH", "U_VarOH");
                bcp.AddColumnsMapping("U_VarOHPrct", "U_VarOHPrct");
                bcp.AddColumnsMapping("U_VarOHPrctCost", "U_VarOHPrctCost");
                bcp.AddColumnsMapping("U_VarOHOther", "U_VarOHOther");
                bcp.AddColumnsMapping("U_VarOHSubTotal", "U_VarOHSubTotal");
                bcp.AddColumnsMapping("U_Total", "U_Total");
                bcp.AddColumnsMapping("U_Remarks", "U_Remarks");
                try
                {
                    // The log rows come from set table 8, not table 1. Nothing here checks that
                    // table 8 has rows.
                    bcp.WriteToServer(DataToSave.DatabaseDataSet.Tables[8]);
                    bcp.Close();
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("unique constraint violated"))
                    {
                        Exception innerException = null;
                        // The lookup searches table 8 against the log table name, so a reported
                        // row belongs to the log data.
                        DataRow constraintViolatedRow = FindConstraintViolatedRow(DataToSave.DatabaseDataSet.Tables[8], tableName, out innerException, transaction);
                        if (constraintViolatedRow != null)
                        {
                            // The CSV is written from table 8's schema and the clashing row found
                            // there.
                            SaveFaultRowCsvFile(tableName, DataToSave.DatabaseDataSet.Tables[8], constraintViolatedRow);

                            // Same message key as the user-table case, filled with the log table's
                            // unquoted name and the row's first two values.
                            throw new Exception(Translations.Translation.GetTranslatedMessage("DynamicCostingRollOver_UniqueConstraintViolatedRow",
                                new object[] { tableName.Replace("\"", "").Replace("@", ""), constraintViolatedRow[0], constraintViolatedRow[1] }), innerException);

                        }
                        else
                        {
                            // No clashing row was found in table 8, so the original bulk-copy
                            // error is chained instead.
                            throw new Exception(Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound",
                                new object[] { tableName.Replace("\"", "").Replace("@", "") }), ex);
                        }
                    }
                    else
                        throw new Exception(Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound",
                                new object[] { tableName.Replace("\"", "").Replace("@", "") }), ex);
                }

            }
            // Clears the timer messages again after the second copy, under UI-DI only.
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
                ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);
            // Second progress step, so a full run of this method advances the bar twice.
            IncreaseProgressBar(progressBar);
        }

        private void SaveCoproductsData(SAPbouiCOM.ProgressBar progressBar, DbTransaction transaction)
        {
            // An empty table 2 ends the method before either copy, so table 9 is not written and
            // no progress step is taken.
            if (DataToSave.DatabaseDataSet.Tables[2].Rows.Count == 0)
                return;
            // Quoting follows the same rule as the other user tables: brackets for SQL Server,
            // double quotes otherwise.
            string tableName = (DatabaseConnectionType == DatabaseType.SQL ? "[@CT_PF_ITC2]" : "\"@CT_PF_ITC2\"");
            // A copier is created per table and disposed by the using block, and it joins the
            // caller's transaction.
            using (BulkMassiveCopy bcp = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.KeepIdentity, transaction))
            {
                // Smaller batch and shorter timeout than the details copy: 500 rows and 300
                // against 1000 and 600.
                bcp.BatchSize = 500;
                bcp.BulkCopyTimeout = 300;
                bcp.DestinationTableName = tableName;
                // By-name mapping again. Table 2 must contain all 25 listed columns, including the
                // cost-percentage value columns that the details table does not have.
                bcp.AddColumnsMapping("Code", "Code");
                bcp.AddColumnsMapping("LineId", "LineId");
                bcp.AddColumnsMapping("Object", "Object");
                bcp.AddColumnsMapping("LogInst", "LogInst");
                bcp.AddColumnsMapping("U_LineNum", "U_LineNum");
                bcp.AddColumnsMapping("U_Use", "U_Use");
                bcp.AddColumnsMapping("U_WhsCode", "U_WhsCode");
                bcp.AddColumnsMapping("U_SequenceNo", "U_SequenceNo");
                bcp.AddColumnsMapping("U_ItemCode", "U_ItemCode");
                bcp.AddColumnsMapping("U_Type", "U_Type");
                bcp.AddColumnsMapping("U_PriceList", "U_PriceList");
                bcp.AddColumnsMapping("U_WhenZero", "U_WhenZero");
                bcp.AddColumnsMapping("U_ItemCost", "U_ItemCost");
                bcp.AddColumnsMapping("U_ItemCostPrct", "U_ItemCostPrct");
                bcp.AddColumnsMapping("U_ItemCostPrctValue", "U_ItemCostPrctValue");
                bcp.AddColumnsMapping("U_RscCost", "U_RscCost");
                bcp.AddColumnsMapping("U_RscCostPrct", "U_RscCostPrct");
                bcp.AddColumnsMapping("U_RscCostPrctValue", "U_RscCostPrctValue");
                bcp.AddColumnsMapping("U_FixOH", "U_FixOH");
                bcp.AddColumnsMapping("U_FixOHPrct", "U_FixOHPrct");
                bcp.AddColumnsMapping("U_FixOHPrctValue", "U_FixOHPrctValue");
                bcp.AddColumnsMapping("U_VarOH", "U_VarOH");
                bcp.AddColumnsMapping("U_VarOHPrct", "U_VarOHPrct");
                bcp.AddColumnsMapping("U_VarOHPrctValue", "U_VarOHPrctValue");
                bcp.AddColumnsMapping("U_Remarks", "U_Remarks");
                try
                {
                    // Writes all rows of table 2. Close follows inside the try, so its errors are
                    // handled by the catch below.
                    bcp.WriteToServer(DataToSave.DatabaseDataSet.Tables[2]);
                    bcp.Close();
                }
                catch (Exception ex)
                {
                    // Only messages containing this phrase trigger the row search. Any other
                    // failure is rethrown under the "row not found" key with the original error
                    // inside.
                    if (ex.Message.Contains("unique constraint violated"))
                    {
                        Exception innerException = null;
                        // Searches table 2 for the row that clashes with @CT_PF_ITC2, within the
                        // same transaction. The lookup's own exception comes back through
                        // innerException.
                        DataRow constraintViolatedRow = FindConstraintViolatedRow(DataToSave.DatabaseDataSet.Tables[2], tableName, out innerException, transaction);
                        if (constraintViolatedRow != null)
                        {
                            // Saves the clashing coproduct row to a CSV before failing.
                            SaveFaultRowCsvFile(tableName, DataToSave.DatabaseDataSet.Tables[2], constraintViolatedRow);

                            // Reports the stripped table name and the row's first two values, for
                            // example CT_PF_ITC2 in the double-quoted case.
                            throw new Exception(Translations.Translation.GetTranslatedMessage("DynamicCostingRollOver_UniqueConstraintViolatedRow",
                                new object[] { tableName.Replace("\"", "").Replace("@", ""), constraintViolatedRow[0], constraintViolatedRow[1] }), innerException);

                        }
                        else
                        {
                            // A violation was reported but no row in table 2 matched, so the
                            // bulk-copy error is chained.
                            throw new Exception(Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound",
                                new object[] { tableName.Replace("\"", "").Replace("@", "") }), ex);
                        }
                    }
                    else
                        throw new Exception(Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound",
                                new object[] { tableName.Replace("\"", "").Replace("@", "") }), ex);
                }

            }
            // Under UI-DI, removes queued timer messages after the coproduct copy.
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
                ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);
            // First of this method's two progress steps.
            IncreaseProgressBar(progressBar);
            // Quotes the Log2 name from LogTableManager according to the database type.
            tableName = (DatabaseConnectionType == DatabaseType.SQL ? String.Format("[{0}]", LogTableManager.Log2) : String.Format("\"{0}\"", LogTableManager.Log2));
            // The log copy runs in the same transaction as the coproduct copy. If it throws, the
            // earlier write stays pending in that transaction.
            using (BulkMassiveCopy bcp = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.KeepIdentity, transaction))
            {
                // Same limits as the coproduct copy above.
                bcp.BatchSize = 500;
                bcp.BulkCopyTimeout = 300;
                bcp.DestinationTableName = tableName;
                // Same 25 columns as @CT_PF_ITC2, so table 9 must match table 2's column names.
                bcp.AddColumnsMapping("Code", "Code");
                bcp.AddColumnsMapping("LineId", "LineId");
                bcp.AddColumnsMapping("Object", "Object");
                bcp.AddColumnsMapping("LogInst", "LogInst");
                bcp.AddColumnsMapping("U_LineNum", "U_LineNum");
                bcp.AddColumnsMapping("U_Use", "U_Use");
                bcp.AddColumnsMapping("U_WhsCode", "U_WhsCode");
                bcp.AddColumnsMapping("U_SequenceNo", "U_SequenceNo");
                bcp.AddColumnsMapping("U_ItemCode", "U_ItemCode");
                bcp.AddColumnsMapping("U_Type", "U_Type");
                bcp.AddColumnsMapping("U_PriceList", "U_PriceList");
                bcp.AddColumnsMapping("U_WhenZero", "U_WhenZero");
                bcp.AddColumnsMapping("U_ItemCost", "U_ItemCost");
                bcp.AddColumnsMapping("U_ItemCostPrct", "U_ItemCostPrct");
                bcp.AddColumnsMapping("U_ItemCostPrctValue", "U_ItemCostPrctValue");
                bcp.AddColumnsMapping("U_RscCost", "U_RscCost");
                bcp.AddColumnsMapping("U_RscCostPrct", "U_RscCostPrct");
                bcp.AddColumnsMapping("U_RscCostPrctValue", "U_RscCostPrctValue");
                bcp.AddColumnsMapping("U_FixOH", "U_FixOH");
                bcp.AddColumnsMapping("U_FixOHPrct", "U_FixOHPrct");
                bcp.AddColumnsMapping("U_FixOHPrctValue", "U_FixOHPrctValue");
                bcp.AddColumnsMapping("U_VarOH", "U_VarOH");
                bcp.AddColumnsMapping("U_VarOHPrct", "U_VarOHPrct");
                bcp.AddColumnsMapping("U_VarOHPrctValue", "U_VarOHPrctValue");
                bcp.AddColumnsMapping("U_Remarks", "U_Remarks");
                try
                {
                    // The source is set table 9, which is not checked for rows before copying.
                    bcp.WriteToServer(DataToSave.DatabaseDataSet.Tables[9]);
                    bcp.Close();
                }
                catch (Exception ex)
                {
                    // The same message-text test decides whether to search for the offending log
                    // row.
                    if (ex.Message.Contains("unique constraint violated"))
                    {
                        Exception innerException = null;
                        // Searches table 9 against the Log2 table name.
                        DataRow constraintViolatedRow = FindConstraintViolatedRow(DataToSave.DatabaseDataSet.Tables[9], tableName, out innerException, transaction);
                        if (constraintViolatedRow != null)
                        {
                            // The CSV holds table 9's layout and the row found there.
                            SaveFaultRowCsvFile(tableName, DataToSave.DatabaseDataSet.Tables[9], constraintViolatedRow);

                            // Message for a found log row: the table name without quotes or '@',
                            // plus the row's first two values.
                            throw new Exception(Translations.Translation.GetTranslatedMessage("DynamicCostingRollOver_UniqueConstraintViolatedRow",
                                new object[] { tableName.Replace("\"", "").Replace("@", ""), constraintViolatedRow[0], constraintViolatedRow[1] }), innerException);

                        }
                        else
                        {
                            // No row found, so the original copy error becomes the inner
                            // exception.
                            throw new Exception(Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound",
                                new object[] { tableName.Replace("\"", "").Replace("@", "") }), ex);
                        }
                    }
                    else
                        throw new Exception(Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound",
                                new object[] { tableName.Replace("\"", "").Replace("@", "") }), ex);
                }

            }
            // Under UI-DI only, clears timer messages after the Log2 copy.
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
                ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);
            // Second progress step for the coproduct save.
            IncreaseProgressBar(progressBar);
        }

        private void SaveScrapsData(SAPbouiCOM.ProgressBar progressBar, DbTransaction transaction)
        {
            // An empty table 3 skips both copies and both progress steps, whatever table 10 holds.
            if (DataToSave.DatabaseDataSet.Tables[3].Rows.Count == 0)
                return;
            // Bracket-quoted for SQL Server and double-quoted otherwise, as the other user tables
            // are.
            string tableName = (DatabaseConnectionType == DatabaseType.SQL ? "[@CT_PF_ITC3]" : "\"@CT_PF_ITC3\"");

            // One copier per table, bound to the caller's transaction and disposed on exit,
            // including after a rethrow.
            using (BulkMassiveCopy bcp = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.KeepIdentity, transaction))
            {
                // Same 500-row batch and 300 timeout as the coproduct copies.
                bcp.BatchSize = 500;
                bcp.BulkCopyTimeout = 300;
                bcp.DestinationTableName = tableName;
                // By-name mapping requires table 3 to carry every listed column, in the same shape
                // as the coproduct data.
                bcp.AddColumnsMapping("Code", "Code");
                bcp.AddColumnsMapping("LineId", "LineId");
                bcp.AddColumnsMapping("Object", "Object");
                bcp.AddColumnsMapping("LogInst", "LogInst");
                bcp.AddColumnsMapping("U_LineNum", "U_LineNum");
                bcp.AddColumnsMapping("U_Use", "U_Use");
                bcp.AddColumnsMapping("U_WhsCode", "U_WhsCode");
                bcp.AddColumnsMapping("U_SequenceNo", "U_SequenceNo");
                bcp.AddColumnsMapping("U_ItemCode", "U_ItemCode");
                bcp.AddColumnsMapping("U_Type", "U_Type");
                bcp.AddColumnsMapping("U_PriceList", "U_PriceList");
                bcp.AddColumnsMapping("U_WhenZero", "U_WhenZero");
                bcp.AddColumnsMapping("U_ItemCost", "U_ItemCost");
                bcp.AddColumnsMapping("U_ItemCostPrct", "U_ItemCostPrct");
                bcp.AddColumnsMapping("U_ItemCostPrctValue", "U_ItemCostPrctValue");
                bcp.AddColumnsMapping("U_RscCost", "U_RscCost");
                bcp.AddColumnsMapping("U_RscCostPrct", "U_RscCostPrct");
                bcp.AddColumnsMapping("U_RscCostPrctValue", "U_RscCostPrctValue");
                bcp.AddColumnsMapping("U_FixOH", "U_FixOH");
                bcp.AddColumnsMapping("U_FixOHPrct", "U_FixOHPrct");
                bcp.AddColumnsMapping("U_FixOHPrctValue", "U_FixOHPrctValue");
                bcp.AddColumnsMapping("U_VarOH", "U_VarOH");
                bcp.AddColumnsMapping("U_VarOHPrct", "U_VarOHPrct");
                bcp.AddColumnsMapping("U_VarOHPrctValue", "U_VarOHPrctValue");
                bcp.AddColumnsMapping("U_Remarks", "U_Remarks");
                try
                {
                    // Writes table 3 and then closes. Both calls sit inside the try, so both are
                    // covered by the catch.
                    bcp.WriteToServer(DataToSave.DatabaseDataSet.Tables[3]);
                    bcp.Close();
                }
                catch (Exception ex)
                {
                    // Failures are classified only by this message phrase. Anything else is
                    // reported under the "not found" key with the original error chained.
                    if (ex.Message.Contains("unique constraint violated"))
                    {
                        Exception innerException = null;
                        // Searches table 3 for the row that breaks the unique key on @CT_PF_ITC3.
                        DataRow constraintViolatedRow = FindConstraintViolatedRow(DataToSave.DatabaseDataSet.Tables[3], tableName, out innerException, transaction);
                        if (constraintViolatedRow != null)
                        {
                            // Saves that scrap row to CSV before throwing.
                            SaveFaultRowCsvFile(tableName, DataToSave.DatabaseDataSet.Tables[3], constraintViolatedRow);

                            // Reports, for example, CT_PF_ITC3 with the row's first two values.
                            // The lookup's exception is the inner cause.
                            throw new Exception(Translations.Translation.GetTranslatedMessage("DynamicCostingRollOver_UniqueConstraintViolatedRow",
                                new object[] { tableName.Replace("\"","").Replace("@",""), constraintViolatedRow[0],constraintViolatedRow[1]}), innerException);

                        }
                        else
                        {
                            // Row search came back empty, so the bulk-copy error is chained.
                            throw new Exception(Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound",
                                new object[] { tableName.Replace("\"","").Replace("@","") }), ex);
                        }
                    }
                    else
                        throw new Exception(Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound",
                                new object[] {tableName.Replace("\"","").Replace("@","") }), ex);
                }
            }
            // Under UI-DI, removes pending timer messages after the scrap copy.
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
                ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);
            // First progress step of the scrap save.
            IncreaseProgressBar(progressBar);
            // The Log3 name from LogTableManager, quoted for the active database type.
            tableName = (DatabaseConnectionType == DatabaseType.SQL ? String.Format("[{0}]", LogTableManager.Log3) : String.Format("\"{0}\"", LogTableManager.Log3));
            // Second copier in the same transaction. A failure here follows a successful ITC3
            // write that is not yet committed by this method.
            using (BulkMassiveCopy bcp = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.KeepIdentity, transaction))
            {
                // Same limits as the ITC3 copy.
                bcp.BatchSize = 500;
                bcp.BulkCopyTimeout = 300;
                bcp.DestinationTableName = tableName;
                // Table 10 must expose the same 25 column names as table 3.
                bcp.AddColumnsMapping("Code", "Code");
                bcp.AddColumnsMapping("LineId", "LineId");
                bcp.AddColumnsMapping("Object", "Object");
                bcp.AddColumnsMapping("LogInst", "LogInst");
                bcp.AddColumnsMapping("U_LineNum", "U_LineNum");
                bcp.AddColumnsMapping("U_Use", "U_Use");
                bcp.AddColumnsMapping("U_WhsCode", "U_WhsCode");
                bcp.AddColumnsMapping("U_SequenceNo", "U_SequenceNo");
                bcp.AddColumnsMapping("U_ItemCode", "U_ItemCode");
                bcp.AddColumnsMapping("U_Type", "U_Type");
                bcp.AddColumnsMapping("U_PriceList", "U_PriceList");
                bcp.AddColumnsMapping("U_WhenZero", "U_WhenZero");
                bcp.AddColumnsMapping("U_ItemCost", "U_ItemCost");
                bcp.AddColumnsMapping("U_ItemCostPrct", "U_ItemCostPrct");
                bcp.AddColumnsMapping("U_ItemCostPrctValue", "U_ItemCostPrctValue");
                bcp.AddColumnsMapping("U_RscCost", "U_RscCost");
                bcp.AddColumnsMapping("U_RscCostPrct", "U_RscCostPrct");
                bcp.AddColumnsMapping("U_RscCostPrctValue", "U_RscCostPrctValue");
                bcp.AddColumnsMapping("U_FixOH", "U_FixOH");
                bcp.AddColumnsMapping("U_FixOHPrct", "U_FixOHPrct");
                bcp.AddColumnsMapping("U_FixOHPrctValue", "U_FixOHPrctValue");
                bcp.AddColumnsMapping("U_VarOH", "U_VarOH");
                bcp.AddColumnsMapping("U_VarOHPrct", "U_VarOHPrct");
                bcp.AddColumnsMapping("U_VarOHPrctValue", "U_VarOHPrctValue");
                bcp.AddColumnsMapping("U_Remarks", "U_Remarks");
                try
                {
                    // Copies set table 10 without first checking its row count.
                    bcp.WriteToServer(DataToSave.DatabaseDataSet.Tables[10]);
                    bcp.Close();
                }
                catch (Exception ex)
                {
                    // The same text test picks between the row search and the generic message.
                    if (ex.Message.Contains("unique constraint violated"))
                    {
                        Exception innerException = null;
                        // Searches table 10 against the Log3 table name.
                        DataRow constraintViolatedRow = FindConstraintViolatedRow(DataToSave.DatabaseDataSet.Tables[10], tableName, out innerException, transaction);
                        if (constraintViolatedRow != null)
                        {
                            // Writes the clashing log row from table 10 to CSV.
                            SaveFaultRowCsvFile(tableName, DataToSave.DatabaseDataSet.Tables[10], constraintViolatedRow);

                            // Builds the found-row message from the stripped Log3 name and the
                            // row's first two values.
                            throw new Exception(Translations.Translation.GetTranslatedMessage("DynamicCostingRollOver_UniqueConstraintViolatedRow",
                                new object[] { tableName.Replace("\"", "").Replace("@", ""), constraintViolatedRow[0], constraintViolatedRow[1] }), innerException);

                        }
                        else
                        {
                            // No matching row in table 10, so the original copy error is chained.
                            throw new Exception(Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound",
                                new object[] { tableName.Replace("\"", "").Replace("@", "") }), ex);
                        }
                    }
                    else
                        throw new Exception(Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound",
                                new object[] { tableName.Replace("\"", "").Replace("@", "") }), ex);
                }

            }
            // Under UI-DI only, clears timer messages after the final copy.
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
                ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);
            // Second and last progress step of the scrap save.
            IncreaseProgressBar(progressBar);
        }
    }
}
