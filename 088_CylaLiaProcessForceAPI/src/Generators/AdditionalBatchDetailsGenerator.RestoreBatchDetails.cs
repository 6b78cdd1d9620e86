/*
 * Rebuilds additional batch detail records from the UI in two passes. The first pass walks every
 * row of the restore query and hands the recordset to GenerateABT, and all those calls share one
 * Result. The second pass walks the replicate query and passes each row's Code to
 * SynchronizeAddToSap, which shares one service reference across calls. Each pass shows a progress
 * bar, logs per-row exceptions and carries on, and clears pending timer messages every 15 rows.
 * The closing status bar message depends on whether any rows existed, whether exceptions were
 * caught, and whether the shared Result stayed successful.
 */
using CylaLia.Core;
using System;
using CylaLia.Core.Connection;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.Core.Exceptions;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.Core.UI.ProgressBars;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Generators
{
    public partial class AdditionalBatchDetailsGenerator
    {
        [Log("extreeme")]
        public static Result RestoreBatchDetails(string Token, int docEntry, int objectType)
        {
            // docEntry and objectType are not used; only Token is passed on to the one-argument
            // overload.
            return RestoreBatchDetails(Token);
        }

        internal static void RestoreBatchDetailsUI()
        {
            // Res goes by ref into every GenerateABT call, so its state builds up across rows and
            // is only checked at the end.
            Result Res = new Result();
            bool Err = false;
            // NoData is set by the first query but cleared again if the replicate query has rows,
            // so the "no data" message appears only when both queries return nothing.
            bool NoData = false;
            using (CTRecordset rBatches = Query.SystemQueries.RestoreBatchDetails(string.Empty))
            {
                if (rBatches.RecordCount == 0)
                {
                    NoData = true;
                }
                else
                {
                    // The bar's maximum is RecordCount + 1 while the loop steps once per row; for
                    // example, 30 rows give a maximum of 31 and 30 NextPosition calls.
                    using (ProgressBarManager progressBarManager = new ProgressBarManager(ConnectionHolder.Application, Translation.GetTranslatedMessage("CT_PF_RestorewBatchDetailsMessage", new object[] { rBatches.RecordCount + 1 }), rBatches.RecordCount + 1))
                    {
                        int recCount = rBatches.RecordCount;
                        int current = 0;

                        // The index only counts passes; the recordset cursor moves through
                        // MoveNext at the end of each pass.
                        for (int i = 0; i < rBatches.RecordCount; i++)
                        {
                            progressBarManager.SetText(Translation.GetTranslatedMessage("CT_PF_RestoreAddtBatchdetails_MoveNext", current + 1, recCount));
                            try
                            {
                                // GenerateABT receives the recordset positioned on the current
                                // row, which is why MoveNext comes only after this call.
                                GenerateABT(string.Empty, rBatches, ref Res);
                            }
                            catch (Exception exc)
                            {
                                // DistNumber and ItemCode are read before MoveNext, so the logged
                                // message names the row that failed.
                                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_RestoreAdditionalBatchDetailsFailed", rBatches.Fields.Item("DistNumber").Value, rBatches.Fields.Item("ItemCode").Value), true, exc);
                                Err = true;
                            }
                            // MoveNext sits outside the try, so a row that throws still moves the
                            // cursor on instead of repeating.
                            rBatches.MoveNext();
                            current++;
                            // After rows 15, 30, 45 and so on, pending timer messages are removed.
                            if (current % 15 == 0)
                            {
                                ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);
                            }
                            progressBarManager.NextPosition();
                        }
                        progressBarManager.Stop();
                    }
                }
            }

            using (CTRecordset ReplicateBatches = Query.SystemQueries.ReplicateBatchDetails(string.Empty))
            {
                if (ReplicateBatches.RecordCount > 0)
                {
                    NoData = false;
                    using (ProgressBarManager progressBarManager = new ProgressBarManager(ConnectionHolder.Application, Translation.GetTranslatedMessage("CT_PF_ReplicateBatchDetailsMessage"), ReplicateBatches.RecordCount + 1))
                    {
                        // The service starts as null and is passed by ref, so SynchronizeAddToSap
                        // can set it once and later rows can reuse it.
                        BatchNumberDetailsService service = null;
                        int recCount = ReplicateBatches.RecordCount;
                        int current = 0;
                        for (int i = 0; i < ReplicateBatches.RecordCount; i++)
                        {
                            progressBarManager.SetText(Translation.GetTranslatedMessage("CT_PF_RestoreAddtBatchdetails_MoveNext", current + 1, recCount));
                            try
                            {
                                SynchronizeAddToSap(string.Empty, ReplicateBatches.Fields.Item("Code").Value, ref service);

                            }
                            catch (Exception exc)
                            {
                                // Replicate rows are named by their U_DistNumber and U_ItemCode
                                // columns, not the restore query's column names.
                                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_ReplicateAdditionalBatchDetailsFailed", ReplicateBatches.Fields.Item("U_DistNumber").Value, ReplicateBatches.Fields.Item("U_ItemCode").Value), true, exc);
                                Err = true;
                            }

                            ReplicateBatches.MoveNext();
                            current++;
                            if (current % 15 == 0)
                            {
                                ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);
                            }
                            progressBarManager.NextPosition();
                        }
                        progressBarManager.Stop();
                    }
                }
            }

            // Messages are checked in this order: no data, then caught exceptions, then
            // Res.Success. Res's own errors are registered only when nothing threw and Res reports
            // failure.
            if (NoData)
                ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_RestoreAdditionalBatchDetailsNoDataToRestore"), SAPbouiCOM.BoMessageTime.bmt_Medium, SAPbouiCOM.BoStatusBarMessageType.smt_Success);
            else
                if (Err)
                ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_RestoreAdditionalBatchDetailsFinishedWithErrors"), SAPbouiCOM.BoMessageTime.bmt_Medium, SAPbouiCOM.BoStatusBarMessageType.smt_Warning);
            else
                if (Res.Success)
                ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_RestoreAdditionalBatchDetailsFinished"), SAPbouiCOM.BoMessageTime.bmt_Medium, SAPbouiCOM.BoStatusBarMessageType.smt_Success);
            else
            {
                foreach (Error Error in Res.Errors)
                    ExceptionHandler.RegisterError(Error.Message, true);
                ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_RestoreAdditionalBatchDetailsFinishedWithWarnings"), SAPbouiCOM.BoMessageTime.bmt_Medium, SAPbouiCOM.BoStatusBarMessageType.smt_Warning);
            }
        }
    }
}
