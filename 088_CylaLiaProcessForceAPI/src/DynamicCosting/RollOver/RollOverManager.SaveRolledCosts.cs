/*
 * Bulk-copies three pairs of in-memory DataTables from DataToSave.DatabaseDataSet into the
 * database, all inside a transaction the caller supplies. Tables 4, 5 and 6 go to @CT_PF_ITC5,
 * @CT_PF_ITC6 and @CT_PF_ITC7, and tables 11, 12 and 13 go to the tables named by
 * LogTableManager.Log5, Log6 and Log7. Each method writes its main table first, then its log table
 * with the same column list, and calls IncreaseProgressBar after each successful write. On a
 * unique-constraint failure, FindConstraintViolatedRow looks for the offending row,
 * SaveFaultRowCsvFile dumps it, and a translated exception is thrown. Nothing here commits or
 * rolls back the transaction.
 */
using CylaLia.ProcessForce.API.DynamicCosting.Common;
using CylaLia.Core;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database.Bulk;
using System;
using System.Data.Common;
using System.Linq;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver
{
    internal partial class RollOverManager
    {
        private void SaveRolledCostsData(SAPbouiCOM.ProgressBar progressBar, DbTransaction transaction)
        {
            // Only the main table is checked. When table 4 is empty the method returns before the
            // log write and before either progress step, even if table 11 holds rows. When table 4
            // has rows, table 11 is written even if it is empty.
            if (DataToSave.DatabaseDataSet.Tables[4].Rows.Count == 0)
                return;
            // DatabaseType.SQL gets bracket quoting and every other database type gets double
            // quotes. The quoting keeps the @ inside the identifier. This same quoted string is
            // passed to FindConstraintViolatedRow and SaveFaultRowCsvFile and is shown in the
            // error text.
            var tableName = DatabaseConnectionType == DatabaseType.SQL ? "[@CT_PF_ITC5]" : "\"@CT_PF_ITC5\"";
            // The copier is bound to the caller's transaction, so these rows stand or fall with
            // everything else in it. The using block disposes the copier even when WriteToServer
            // throws and Close is never reached.
            using (var bulk = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.Default, transaction))
            {
                // This pass uses 1000-row batches and a 600 timeout, which is double the 500 and
                // 300 set in SaveOverheadCostsData and SaveCostedBomLinesData.
                bulk.BatchSize = 1000;
                bulk.BulkCopyTimeout = 600;
                bulk.DestinationTableName = tableName;
                // Each mapping pairs identical source and destination names, so every name listed
                // must be a column of table 4 and a column of @CT_PF_ITC5. The list is repeated
                // word for word for the log write below, so a column change here usually means the
                // same change there.
                bulk.AddColumnsMapping("Code", "Code");
                bulk.AddColumnsMapping("LineId", "LineId");
                bulk.AddColumnsMapping("Object", "Object");
                bulk.AddColumnsMapping("LogInst", "LogInst");
                bulk.AddColumnsMapping("U_LineNum", "U_LineNum");
                bulk.AddColumnsMapping("U_Use", "U_Use");
                bulk.AddColumnsMapping("U_RtgCode", "U_RtgCode");
                bulk.AddColumnsMapping("U_WhsCode", "U_WhsCode");
                bulk.AddColumnsMapping("U_ATLMaterial", "U_ATLMaterial");
                bulk.AddColumnsMapping("U_ATLResources", "U_ATLResources");
                bulk.AddColumnsMapping("U_ATLFixOH", "U_ATLFixOH");
                bulk.AddColumnsMapping("U_ATLVarOH", "U_ATLVarOH");
                bulk.AddColumnsMapping("U_ATLTotal", "U_ATLTotal");
                bulk.AddColumnsMapping("U_LLMaterial", "U_LLMaterial");
                bulk.AddColumnsMapping("U_LLResources", "U_LLResources");
                bulk.AddColumnsMapping("U_LLFixOH", "U_LLFixOH");
                bulk.AddColumnsMapping("U_LLVarOH", "U_LLVarOH");
                bulk.AddColumnsMapping("U_LLTotal", "U_LLTotal");
                bulk.AddColumnsMapping("U_CAMaterial", "U_CAMaterial");
                bulk.AddColumnsMapping("U_CAResources", "U_CAResources");
                bulk.AddColumnsMapping("U_CAFixOH", "U_CAFixOH");
                bulk.AddColumnsMapping("U_CAVarOH", "U_CAVarOH");
                bulk.AddColumnsMapping("U_CATotal", "U_CATotal");
                bulk.AddColumnsMapping("U_TCMaterial", "U_TCMaterial");
                bulk.AddColumnsMapping("U_TCResources", "U_TCResources");
                bulk.AddColumnsMapping("U_TCFixOH", "U_TCFixOH");
                bulk.AddColumnsMapping("U_TCVarOH", "U_TCVarOH");
                bulk.AddColumnsMapping("U_TCTotal", "U_TCTotal");

                try
                {
                    // Sends all rows of table 4 in batches of BatchSize. For example, 2500 rows
                    // with a batch size of 1000 go as 1000, 1000 and 500.
                    bulk.WriteToServer(DataToSave.DatabaseDataSet.Tables[4]);
                    bulk.Close();
                }
                catch (Exception e)
                {
                    // This is a case-sensitive substring test on the exception text. Only a
                    // provider message containing exactly this phrase takes the row-search path.
                    // Any other failure, including a duplicate reported in different words, goes
                    // to the last else. That branch reuses the not-found message key and attaches
                    // the provider exception as InnerException.
                    if (e.Message.Contains("unique constraint violated"))
                    {
                        Exception ex;

                        // The search runs on the same transaction, so it can see rows written
                        // earlier in it. A null result leads to the not-found message instead of
                        // naming a row.
                        var violatedRow = FindConstraintViolatedRow(DataToSave.DatabaseDataSet.Tables[4], tableName, out ex, transaction);
                        if (violatedRow != null)
                        {
                            // The full row is written to a file before the throw. The exception
                            // itself carries only the first two values of the row.
                            SaveFaultRowCsvFile(tableName, DataToSave.DatabaseDataSet.Tables[4], violatedRow);
                            // The shown table name loses double quotes and @ signs but keeps
                            // brackets. So "@CT_PF_ITC5" with quotes shows as CT_PF_ITC5, while
                            // [@CT_PF_ITC5] shows as [CT_PF_ITC5]. In this branch the original
                            // exception is not attached as InnerException.
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("DynamicCostingRollOver_UniqueConstraintViolatedRow", tableName.Replace("\"", "").Replace("@", ""), violatedRow[0], violatedRow[1]));
                        }
                        else
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", tableName.Replace("\"", "").Replace("@", "")),e);
                    }
                    else
                        throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", tableName.Replace("\"", "").Replace("@", "")), e);
                }
            }

            //Hack: Due to that if we operate database using queries from DI API engine gets appilication message that some
            //message appeared and some operation required.
            if (CylaLia.Core.Connection.ConnectionHolder.ConType == ConnectionType.UIDI)
                CylaLia.Core.Connection.ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);

            // Reached only after a successful write, because every catch path throws. This is the
            // first of this method's two progress steps.
            IncreaseProgressBar(progressBar);

            // Reuses tableName for the log table, quoted by the same rule around whatever name
            // LogTableManager.Log5 holds. From here on, the row search, the CSV dump and the
            // messages all use this log name.
            tableName = DatabaseConnectionType == DatabaseType.SQL ? $"[{LogTableManager.Log5}]" : $"\"{LogTableManager.Log5}\"";

            // A second copier on the same transaction. If this write fails, the rows already sent
            // to @CT_PF_ITC5 stay pending in the transaction, and the caller decides whether they
            // are kept or discarded.
            using (var bulk = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.Default, transaction))
            {
                // Batch size and timeout match this method's main write.
                bulk.BatchSize = 1000;
                bulk.BulkCopyTimeout = 600;
                bulk.DestinationTableName = tableName;
                // These are the same 28 mappings as the main write, so table 11 must carry the
                // same column names as table 4.
                bulk.AddColumnsMapping("Code", "Code");
                bulk.AddColumnsMapping("LineId", "LineId");
                bulk.AddColumnsMapping("Object", "Object");
                bulk.AddColumnsMapping("LogInst", "LogInst");
                bulk.AddColumnsMapping("U_LineNum", "U_LineNum");
                bulk.AddColumnsMapping("U_Use", "U_Use");
                bulk.AddColumnsMapping("U_RtgCode", "U_RtgCode");
                bulk.AddColumnsMapping("U_WhsCode", "U_WhsCode");
                bulk.AddColumnsMapping("U_ATLMaterial", "U_ATLMaterial");
                bulk.AddColumnsMapping("U_ATLResources", "U_ATLResources");
                bulk.AddColumnsMapping("U_ATLFixOH", "U_ATLFixOH");
                bulk.AddColumnsMapping("U_ATLVarOH", "U_ATLVarOH");
                bulk.AddColumnsMapping("U_ATLTotal", "U_ATLTotal");
                bulk.AddColumnsMapping("U_LLMaterial", "U_LLMaterial");
                bulk.AddColumnsMapping("U_LLResources", "U_LLResources");
                bulk.AddColumnsMapping("U_LLFixOH", "U_LLFixOH");
                bulk.AddColumnsMapping("U_LLVarOH", "U_LLVarOH");
                bulk.AddColumnsMapping("U_LLTotal", "U_LLTotal");
                bulk.AddColumnsMapping("U_CAMaterial", "U_CAMaterial");
                bulk.AddColumnsMapping("U_CAResources", "U_CAResources");
                bulk.AddColumnsMapping("U_CAFixOH", "U_CAFixOH");
                bulk.AddColumnsMapping("U_CAVarOH", "U_CAVarOH");
                bulk.AddColumnsMapping("U_CATotal", "U_CATotal");
                bulk.AddColumnsMapping("U_TCMaterial", "U_TCMaterial");
                bulk.AddColumnsMapping("U_TCResources", "U_TCResources");
                bulk.AddColumnsMapping("U_TCFixOH", "U_TCFixOH");
                bulk.AddColumnsMapping("U_TCVarOH", "U_TCVarOH");
                bulk.AddColumnsMapping("U_TCTotal", "U_TCTotal");
                try
                {
                    // Table 11 is the log counterpart of table 4. The main and log index pairs in
                    // this file are 4 and 11, 5 and 12, and 6 and 13, each seven apart.
                    bulk.WriteToServer(DataToSave.DatabaseDataSet.Tables[11]);
                    bulk.Close();
                }
                catch (Exception e)
                {
                    // Same error routing as the main write, except that table 11 and the log table
                    // name are searched, dumped and reported.
                    if (e.Message.Contains("unique constraint violated"))
                    {
                        Exception ex;

                        // The search checks table 11 against the log table, not against
                        // @CT_PF_ITC5.
                        var violatedRow = FindConstraintViolatedRow(DataToSave.DatabaseDataSet.Tables[11], tableName, out ex, transaction);
                        if (violatedRow != null)
                        {
                            SaveFaultRowCsvFile(tableName, DataToSave.DatabaseDataSet.Tables[11], violatedRow);
                            // As before, the first two values of the found row fill the message,
                            // and the CSV file holds the rest.
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("DynamicCostingRollOver_UniqueConstraintViolatedRow", tableName.Replace("\"", "").Replace("@", ""), violatedRow[0], violatedRow[1]));
                        }
                        else
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", tableName.Replace("\"", "").Replace("@", "")), e);
                    }
                    else
                        throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", tableName.Replace("\"", "").Replace("@", "")), e);
                }
            }

            //Hack: Due to that if we operate database using queries from DI API engine gets appilication message that some
            //message appeared and some operation required.
            if (CylaLia.Core.Connection.ConnectionHolder.ConType == ConnectionType.UIDI)
                CylaLia.Core.Connection.ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);

            // This is the second progress step. A non-empty table 4 leads to two
            // IncreaseProgressBar calls in this method, and an empty one leads to none.
            IncreaseProgressBar(progressBar);
        }

        private void SaveOverheadCostsData(SAPbouiCOM.ProgressBar progressBar,DbTransaction transaction)
        {
            // Only table 5 decides whether anything runs. When it is empty, the status message,
            // both writes and both progress steps are all skipped.
            if (DataToSave.DatabaseDataSet.Tables[5].Rows.Count == 0)
                return;
            var tableName = DatabaseConnectionType == DatabaseType.SQL ? "[@CT_PF_ITC6]" : "\"@CT_PF_ITC6\"";
            // The status message comes after the empty check, so a run with no overhead rows shows
            // nothing.
            DisplayMessage("CostRollOver_SavingOverheadCostsData");
            using (var bulk = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.Default, transaction))
            {
                // Batch size 500 and timeout 300, half of what SaveRolledCostsData uses.
                bulk.BatchSize = 500;
                bulk.BulkCopyTimeout = 300;
                bulk.DestinationTableName = tableName;
                // Code, LineId, Object, LogInst, U_LineNum and U_WhsCode also appear in the other
                // two methods' lists. The remaining five mappings belong only to this table pair.
                bulk.AddColumnsMapping("Code", "Code");
                bulk.AddColumnsMapping("LineId", "LineId");
                bulk.AddColumnsMapping("Object", "Object");
                bulk.AddColumnsMapping("LogInst", "LogInst");
                bulk.AddColumnsMapping("U_LineNum", "U_LineNum");
                bulk.AddColumnsMapping("U_WhsCode", "U_WhsCode");
                bulk.AddColumnsMapping("U_OverheadTypeCode", "U_OverheadTypeCode");
                bulk.AddColumnsMapping("U_OverheadTypeName", "U_OverheadTypeName");
                bulk.AddColumnsMapping("U_OverheadType", "U_OverheadType");
                bulk.AddColumnsMapping("U_OverheadSubtype", "U_OverheadSubtype");
                bulk.AddColumnsMapping("U_Value", "U_Value");

                try
                {
                    // Table 5 holds the main overhead rows. Its log counterpart is table 12.
                    bulk.WriteToServer(DataToSave.DatabaseDataSet.Tables[5]);
                    bulk.Close();
                }
                catch (Exception e)
                {
                    // Same substring test as in the other writes. Every failure that is not a
                    // matching duplicate is reported under the not-found key, with the provider
                    // exception attached.
                    if (e.Message.Contains("unique constraint violated"))
                    {
                        Exception ex;

                        // Table 5 and the ITC6 name are passed together, so the search checks
                        // these rows against this table.
                        var violatedRow = FindConstraintViolatedRow(DataToSave.DatabaseDataSet.Tables[5], tableName, out ex, transaction);
                        if (violatedRow != null)
                        {
                            // The CSV dump takes the quoted ITC6 name, the whole of table 5 and
                            // the found row.
                            SaveFaultRowCsvFile(tableName, DataToSave.DatabaseDataSet.Tables[5], violatedRow);
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("DynamicCostingRollOver_UniqueConstraintViolatedRow", tableName.Replace("\"", "").Replace("@", ""), violatedRow[0], violatedRow[1]));
                        }
                        else
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", tableName.Replace("\"", "").Replace("@", "")), e);
                    }
                    else
                        throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", tableName.Replace("\"", "").Replace("@", "")), e);
                }
            }

            //Hack: Due to that if we operate database using queries from DI API engine gets appilication message that some
            //message appeared and some operation required.
            if (CylaLia.Core.Connection.ConnectionHolder.ConType == ConnectionType.UIDI)
                CylaLia.Core.Connection.ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);

            // First progress step of this method, reached only after table 5 was written without
            // error.
            IncreaseProgressBar(progressBar);

            // Log table for the overhead rows, quoted by the same rule as the main table.
            tableName = DatabaseConnectionType == DatabaseType.SQL ? $"[{LogTableManager.Log6}]" : $"\"{LogTableManager.Log6}\"";

            // Same options and mappings as the main overhead write, fed from table 12 within the
            // same transaction.
            using (var bulk = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.Default, transaction))
            {
                // Batch size and timeout match the main overhead write.
                bulk.BatchSize = 500;
                bulk.BulkCopyTimeout = 300;
                bulk.DestinationTableName = tableName;
                // These 11 mappings repeat the main write's list, so table 12 must have the same
                // column names as table 5.
                bulk.AddColumnsMapping("Code", "Code");
                bulk.AddColumnsMapping("LineId", "LineId");
                bulk.AddColumnsMapping("Object", "Object");
                bulk.AddColumnsMapping("LogInst", "LogInst");
                bulk.AddColumnsMapping("U_LineNum", "U_LineNum");
                bulk.AddColumnsMapping("U_WhsCode", "U_WhsCode");
                bulk.AddColumnsMapping("U_OverheadTypeCode", "U_OverheadTypeCode");
                bulk.AddColumnsMapping("U_OverheadTypeName", "U_OverheadTypeName");
                bulk.AddColumnsMapping("U_OverheadType", "U_OverheadType");
                bulk.AddColumnsMapping("U_OverheadSubtype", "U_OverheadSubtype");
                bulk.AddColumnsMapping("U_Value", "U_Value");

                try
                {
                    // Table 12 pairs with table 5.
                    bulk.WriteToServer(DataToSave.DatabaseDataSet.Tables[12]);
                    bulk.Close();
                }
                catch (Exception e)
                {
                    if (e.Message.Contains("unique constraint violated"))
                    {
                        Exception ex;

                        // Searches table 12 against the Log6 table name.
                        var violatedRow = FindConstraintViolatedRow(DataToSave.DatabaseDataSet.Tables[12], tableName, out ex, transaction);
                        if (violatedRow != null)
                        {
                            SaveFaultRowCsvFile(tableName, DataToSave.DatabaseDataSet.Tables[12], violatedRow);
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("DynamicCostingRollOver_UniqueConstraintViolatedRow", tableName.Replace("\"", "").Replace("@", ""), violatedRow[0], violatedRow[1]));
                        }
                        else
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", tableName.Replace("\"", "").Replace("@", "")), e);
                    }
                    else
                        throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", tableName.Replace("\"", "").Replace("@", "")), e);
                }
            }

            // Same UIDI timer-message removal as after every other successful write. A failed
            // write never reaches it, because each catch path throws.
            if (CylaLia.Core.Connection.ConnectionHolder.ConType == ConnectionType.UIDI)
                CylaLia.Core.Connection.ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);

            // Second progress step. A non-empty table 5 always leads to two calls here.
            IncreaseProgressBar(progressBar);

        }

        private void SaveCostedBomLinesData(SAPbouiCOM.ProgressBar progressBar, DbTransaction transaction)
        {
            // Only table 6 is tested. An empty table 6 skips the message, both writes and both
            // progress steps, whatever table 13 holds.
            if (DataToSave.DatabaseDataSet.Tables[6].Rows.Count == 0)
                return;
            // Same quoting rule as the other main tables.
            var tableName = DatabaseConnectionType == DatabaseType.SQL ? "[@CT_PF_ITC7]" : "\"@CT_PF_ITC7\"";

            // Shown after the empty check, as in SaveOverheadCostsData.
            DisplayMessage("CostRollOver_CopyItemCostingData");
            using (var bulk = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.Default, transaction))
            {
                // Batch size and timeout are the same as in SaveOverheadCostsData.
                bulk.BatchSize = 500;
                bulk.BulkCopyTimeout = 300;
                bulk.DestinationTableName = tableName;
                // The linking columns such as U_Guid, U_ParentGuid and U_ParentBomGuid are copied
                // exactly as they stand. Nothing here checks that a parent value matches a row in
                // the same batch or table.
                bulk.AddColumnsMapping("Code", "Code");
                bulk.AddColumnsMapping("LineId", "LineId");
                bulk.AddColumnsMapping("Object", "Object");
                bulk.AddColumnsMapping("LogInst", "LogInst");
                bulk.AddColumnsMapping("U_LineNum", "U_LineNum");
                bulk.AddColumnsMapping("U_LineLevel", "U_LineLevel");
                bulk.AddColumnsMapping("U_LineType", "U_LineType");
                bulk.AddColumnsMapping("U_Guid", "U_Guid");
                bulk.AddColumnsMapping("U_ParentGuid", "U_ParentGuid");
                bulk.AddColumnsMapping("U_ParentBomGuid", "U_ParentBomGuid");
                bulk.AddColumnsMapping("U_BomCode", "U_BomCode");
                bulk.AddColumnsMapping("U_ParentBomCode", "U_ParentBomCode");
                bulk.AddColumnsMapping("U_BomItemType", "U_BomItemType");
                bulk.AddColumnsMapping("U_BomLineNo", "U_BomLineNo");
                bulk.AddColumnsMapping("U_ItemCode", "U_ItemCode");
                bulk.AddColumnsMapping("U_RtgCode", "U_RtgCode");
                bulk.AddColumnsMapping("U_RtgLineNo", "U_RtgLineNo");
                bulk.AddColumnsMapping("U_OprCode", "U_OprCode");
                bulk.AddColumnsMapping("U_OprLineNo", "U_OprLineNo");
                bulk.AddColumnsMapping("U_SequenceNo", "U_SequenceNo");
                bulk.AddColumnsMapping("U_RscCode", "U_RscCode");
                bulk.AddColumnsMapping("U_RevCode", "U_RevCode");
                bulk.AddColumnsMapping("U_WhsCode", "U_WhsCode");
                bulk.AddColumnsMapping("U_QuantityEx", "U_QuantityEx");
                bulk.AddColumnsMapping("U_InventoryUoM", "U_InventoryUoM");
                bulk.AddColumnsMapping("U_RscTime", "U_RscTime");
                bulk.AddColumnsMapping("U_RscTimeInSec", "U_RscTimeInSec");
                bulk.AddColumnsMapping("U_RscTimeQty", "U_RscTimeQty");
                bulk.AddColumnsMapping("U_RscTimeRate", "U_RscTimeRate");
                bulk.AddColumnsMapping("U_CostingType", "U_CostingType");
                bulk.AddColumnsMapping("U_CostingPriceListId", "U_CostingPriceListId");
                bulk.AddColumnsMapping("U_ATLMaterialEx", "U_ATLMaterialEx");
                bulk.AddColumnsMapping("U_ATLResourcesEx", "U_ATLResourcesEx");
                bulk.AddColumnsMapping("U_ATLFixOHEx", "U_ATLFixOHEx");
                bulk.AddColumnsMapping("U_ATLVarOHEx", "U_ATLVarOHEx");
                bulk.AddColumnsMapping("U_ATLTotalEx", "U_ATLTotalEx");
                bulk.AddColumnsMapping("U_LLMaterialEx", "U_LLMaterialEx");
                bulk.AddColumnsMapping("U_LLResourcesEx", "U_LLResourcesEx");
                bulk.AddColumnsMapping("U_LLFixOHEx", "U_LLFixOHEx");
                bulk.AddColumnsMapping("U_LLVarOHEx", "U_LLVarOHEx");
                bulk.AddColumnsMapping("U_LLTotalEx", "U_LLTotalEx");
                bulk.AddColumnsMapping("U_CAMaterialEx", "U_CAMaterialEx");
                bulk.AddColumnsMapping("U_CAResourcesEx", "U_CAResourcesEx");
                bulk.AddColumnsMapping("U_CAFixOHEx", "U_CAFixOHEx");
                bulk.AddColumnsMapping("U_CAVarOHEx", "U_CAVarOHEx");
                bulk.AddColumnsMapping("U_CATotalEx", "U_CATotalEx");
                bulk.AddColumnsMapping("U_TCMaterialEx", "U_TCMaterialEx");
                bulk.AddColumnsMapping("U_TCResourcesEx", "U_TCResourcesEx");
                bulk.AddColumnsMapping("U_TCFixOHEx", "U_TCFixOHEx");
                bulk.AddColumnsMapping("U_TCVarOHEx", "U_TCVarOHEx");
                bulk.AddColumnsMapping("U_TCTotalEx", "U_TCTotalEx");

                try
                {
                    // Table 6 holds the main rows for this method. Its log counterpart is table
                    // 13.
                    bulk.WriteToServer(DataToSave.DatabaseDataSet.Tables[6]);
                    bulk.Close();
                }
                catch (Exception e)
                {
                    // Same case-sensitive phrase test. A different wording from the provider skips
                    // the row search and falls to the not-found message.
                    if (e.Message.Contains("unique constraint violated"))
                    {
                        Exception ex;

                        // Table 6 is searched against the ITC7 name on the caller's transaction.
                        var violatedRow = FindConstraintViolatedRow(DataToSave.DatabaseDataSet.Tables[6], tableName, out ex, transaction);
                        if (violatedRow != null)
                        {
                            // The full row goes to the CSV file before the translated exception is
                            // thrown.
                            SaveFaultRowCsvFile(tableName, DataToSave.DatabaseDataSet.Tables[6], violatedRow);
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("DynamicCostingRollOver_UniqueConstraintViolatedRow", tableName.Replace("\"", "").Replace("@", ""), violatedRow[0], violatedRow[1]));
                        }
                        else
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", tableName.Replace("\"", "").Replace("@", "")), e);
                    }
                    else
                        throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", tableName.Replace("\"", "").Replace("@", "")), e);
                }
            }

            //Hack: Due to that if we operate database using queries from DI API engine gets appilication message that some
            //message appeared and some operation required.
            if (CylaLia.Core.Connection.ConnectionHolder.ConType == ConnectionType.UIDI)
                CylaLia.Core.Connection.ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);

            // First progress step, reached only after table 6 was written without error.
            IncreaseProgressBar(progressBar);

            // Log table for this method, named by LogTableManager.Log7 and quoted like the others.
            tableName = DatabaseConnectionType == DatabaseType.SQL ? $"[{LogTableManager.Log7}]" : $"\"{LogTableManager.Log7}\"";

            // A third-from-last or final use of the shared transaction. If this write fails, the
            // @CT_PF_ITC7 rows from above are still pending for the caller.
            using (var bulk = BulkMassiveCopy.CreateBulkMassiveCopy(DataLayerConnection, BulkMassiveCopyOptions.Default, transaction))
            {
                bulk.BatchSize = 500;
                bulk.BulkCopyTimeout = 300;
                bulk.DestinationTableName = tableName;
                // These 51 mappings repeat the main write's list, so table 13 must carry every one
                // of these column names.
                bulk.AddColumnsMapping("Code", "Code");
                bulk.AddColumnsMapping("LineId", "LineId");
                bulk.AddColumnsMapping("Object", "Object");
                bulk.AddColumnsMapping("LogInst", "LogInst");
                bulk.AddColumnsMapping("U_LineNum", "U_LineNum");
                bulk.AddColumnsMapping("U_LineLevel", "U_LineLevel");
                bulk.AddColumnsMapping("U_LineType", "U_LineType");
                bulk.AddColumnsMapping("U_Guid", "U_Guid");
                bulk.AddColumnsMapping("U_ParentGuid", "U_ParentGuid");
                bulk.AddColumnsMapping("U_ParentBomGuid", "U_ParentBomGuid");
                bulk.AddColumnsMapping("U_BomCode", "U_BomCode");
                bulk.AddColumnsMapping("U_ParentBomCode", "U_ParentBomCode");
                bulk.AddColumnsMapping("U_BomItemType", "U_BomItemType");
                bulk.AddColumnsMapping("U_BomLineNo", "U_BomLineNo");
                bulk.AddColumnsMapping("U_ItemCode", "U_ItemCode");
                bulk.AddColumnsMapping("U_RtgCode", "U_RtgCode");
                bulk.AddColumnsMapping("U_RtgLineNo", "U_RtgLineNo");
                bulk.AddColumnsMapping("U_OprCode", "U_OprCode");
                bulk.AddColumnsMapping("U_OprLineNo", "U_OprLineNo");
                bulk.AddColumnsMapping("U_SequenceNo", "U_SequenceNo");
                bulk.AddColumnsMapping("U_RscCode", "U_RscCode");
                bulk.AddColumnsMapping("U_RevCode", "U_RevCode");
                bulk.AddColumnsMapping("U_WhsCode", "U_WhsCode");
                bulk.AddColumnsMapping("U_QuantityEx", "U_QuantityEx");
                bulk.AddColumnsMapping("U_InventoryUoM", "U_InventoryUoM");
                bulk.AddColumnsMapping("U_RscTime", "U_RscTime");
                bulk.AddColumnsMapping("U_RscTimeInSec", "U_RscTimeInSec");
                bulk.AddColumnsMapping("U_RscTimeQty", "U_RscTimeQty");
                bulk.AddColumnsMapping("U_RscTimeRate", "U_RscTimeRate");
                bulk.AddColumnsMapping("U_CostingType", "U_CostingType");
                bulk.AddColumnsMapping("U_CostingPriceListId", "U_CostingPriceListId");
                bulk.AddColumnsMapping("U_ATLMaterialEx", "U_ATLMaterialEx");
                bulk.AddColumnsMapping("U_ATLResourcesEx", "U_ATLResourcesEx");
                bulk.AddColumnsMapping("U_ATLFixOHEx", "U_ATLFixOHEx");
                bulk.AddColumnsMapping("U_ATLVarOHEx", "U_ATLVarOHEx");
                bulk.AddColumnsMapping("U_ATLTotalEx", "U_ATLTotalEx");
                bulk.AddColumnsMapping("U_LLMaterialEx", "U_LLMaterialEx");
                bulk.AddColumnsMapping("U_LLResourcesEx", "U_LLResourcesEx");
                bulk.AddColumnsMapping("U_LLFixOHEx", "U_LLFixOHEx");
                bulk.AddColumnsMapping("U_LLVarOHEx", "U_LLVarOHEx");
                bulk.AddColumnsMapping("U_LLTotalEx", "U_LLTotalEx");
                bulk.AddColumnsMapping("U_CAMaterialEx", "U_CAMaterialEx");
                bulk.AddColumnsMapping("U_CAResourcesEx", "U_CAResourcesEx");
                bulk.AddColumnsMapping("U_CAFixOHEx", "U_CAFixOHEx");
                bulk.AddColumnsMapping("U_CAVarOHEx", "U_CAVarOHEx");
                bulk.AddColumnsMapping("U_CATotalEx", "U_CATotalEx");
                bulk.AddColumnsMapping("U_TCMaterialEx", "U_TCMaterialEx");
                bulk.AddColumnsMapping("U_TCResourcesEx", "U_TCResourcesEx");
                bulk.AddColumnsMapping("U_TCFixOHEx", "U_TCFixOHEx");
                bulk.AddColumnsMapping("U_TCVarOHEx", "U_TCVarOHEx");
                bulk.AddColumnsMapping("U_TCTotalEx", "U_TCTotalEx");

                try
                {
                    // Table 13 pairs with table 6, seven indices apart like the other pairs.
                    bulk.WriteToServer(DataToSave.DatabaseDataSet.Tables[13]);
                    bulk.Close();
                }
                catch (Exception e)
                {
                    if (e.Message.Contains("unique constraint violated"))
                    {
                        Exception ex;

                        // Table 13 is searched against the Log7 name.
                        var violatedRow = FindConstraintViolatedRow(DataToSave.DatabaseDataSet.Tables[13], tableName, out ex, transaction);
                        if (violatedRow != null)
                        {
                            // Table 13 and its quoted log name go to the CSV dump.
                            SaveFaultRowCsvFile(tableName, DataToSave.DatabaseDataSet.Tables[13], violatedRow);
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("DynamicCostingRollOver_UniqueConstraintViolatedRow", tableName.Replace("\"", "").Replace("@", ""), violatedRow[0], violatedRow[1]));
                        }
                        else
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", tableName.Replace("\"", "").Replace("@", "")), e);
                    }
                    else
                        throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("DynamiCostingRollOver_UniqueConstraintViolatedRowButWasNotFound", tableName.Replace("\"", "").Replace("@", "")), e);
                }
            }

            //Hack: Due to that if we operate database using queries from DI API engine gets appilication message that some
            //message appeared and some operation required.
            if (CylaLia.Core.Connection.ConnectionHolder.ConType == ConnectionType.UIDI)
                CylaLia.Core.Connection.ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);

            // Second progress step of this method. Across all three methods, non-empty main tables
            // give six IncreaseProgressBar calls in total.
            IncreaseProgressBar(progressBar);
        }
    }
}
