/*
 * Rolls costs over from one cost category to another for a list of items. The internal RollOver
 * checks its inputs first. It then processes the items in order, calling the private per-item
 * RollOver for each one. That call runs a CostRollOverExecutor inside a transaction, which it
 * opens only when none is already active. The first item that fails stops the loop, and that
 * item's errors plus a summary error are returned in a Result. When the connection type is UIDI, a
 * status-bar progress bar is shown and stopped on both the success and the failure exit.
 */
using CylaLia.ProcessForce.API.Costing.Data;
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Costing.Executors;
using SAPbobsCOM;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Connection;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Documents.Costing;
namespace CylaLia.ProcessForce.API.Costing.Performers
{
    public  class RollOverPerformer
    {
        
        /// <summary>
        /// Connection token passed to every transaction, costing and executor call.
        /// </summary>
        string Token;
        
        /// <summary>
        /// Static delegate to CostingTools; when it returns true, RollOver requires at least one
        /// warehouse.
        /// </summary>
        public  static bool GetIsItemCostManagedPerWarehouse(string Token)
        {
            
            return CostingTools.GetItemCostWarehouseManagementState(Token);
        }
        public List<RollOverItem> Items { get; set; }
        public List<string> Warehouses { get; set; }
        public string FromCostCategory { get; set; }
        public string ToCostCategory { get; set; }

        public RollOverPerformer(string token, List<RollOverItem> items, List<string> warehouses, string fromCostCategory, string toCostCategory)
        {
            this.Token = token;
            Items = items;
            Warehouses = warehouses;
            this.FromCostCategory = fromCostCategory;
            this.ToCostCategory = toCostCategory;
        }

        /// <summary>
        /// Returns a Result with no errors added on success; each validation failure returns a
        /// single error before any transaction or progress bar is created.
        /// </summary>
        internal Result RollOver(bool rollOverResourceCosting)
        {
            Result result = new Result();
            // Uses string equality, so two null categories also count as the same and are
            // rejected.
            if(FromCostCategory == ToCostCategory)
            {
                result.Add(new Error(30400001, Translation.GetTranslatedMessage("CT_PF_RollOverPerformer_CostCategoriesCannotBeTheSameError")));
                return result;
            }
            if(Items == null || Items.Count == 0)
            {
                result.Add(new Error(30400002, Translation.GetTranslatedMessage("CT_PF_RollOverPerformer_InvalidItemsError")));
                return result;
            }
            if(GetIsItemCostManagedPerWarehouse (Token))
            {
                if(Warehouses == null || Warehouses.Count == 0)
                {
                    result.Add(new Error(30400003, Translation.GetTranslatedMessage("CT_PF_RollOverPerformer_WarehousesAreNotDefinedError")));
                    return result;
                }
            }
            // prb stays null unless the connection type is UIDI, so each use of it sits behind the
            // same check.
            SAPbouiCOM.ProgressBar prb = null;
            if (ConnectionHolder.ConType == CylaLia.Core.Connection.ConnectionType.UIDI)
            {
                prb = CylaLia.Core.Connection.ConnectionHolder.Application.StatusBar.CreateProgressBar("", Items.Count, false);
                prb.Value = 0;
            }
            foreach (RollOverItem item in Items)
            {
                if (ConnectionHolder.ConType == CylaLia.Core.Connection.ConnectionType.UIDI)
                {
                    prb.Text = Translation.GetTranslatedMessage("CT_PF_CostRollOver_ProgressBarText", item.ItemCode);
                    // Resets the value to 1 at Maximum-1 before incrementing, so the bar never
                    // reaches Maximum; with three items the values run 1, 2, 2.
                    if (prb.Value == prb.Maximum-1)
                    {
                        prb.Value = 1;
                    }
                    prb.Value += 1;
                }

                // Stops at the first failing item; items before it were already committed by the
                // per-item call whenever that call opened its own transaction, and they are not
                // undone here.
                Result rollOverResult = RollOver(item, rollOverResourceCosting);
                if (!rollOverResult.Success)
                {
                    if (ConnectionHolder.ConType == CylaLia.Core.Connection.ConnectionType.UIDI)
                    {
                        ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage(
                            "CT_PF_RollOverPerformer_RollOverFailed", item.ItemCode), SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Error);
                        prb.Stop();
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(prb);
                    }
                    // The item's own errors come first, followed by one summary error naming the
                    // item code.
                    result.Errors.AddRange(rollOverResult.Errors);
                    result.Add(new Error(30400004, Translation.GetTranslatedMessage(
                        "CT_PF_RollOverPerformer_RollOverFailed", item.ItemCode)));
                    return result;
                }  
            }
            if (ConnectionHolder.ConType == CylaLia.Core.Connection.ConnectionType.UIDI)
            {
                prb.Stop();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(prb);
            }
            return result;
        }

        /// <summary>
        /// Runs the executor for one item, committing on success and rolling back on failure or
        /// exception, but only for a transaction this call opened.
        /// </summary>
        private Result RollOver(RollOverItem item, bool rollOverResourceCosting)
        {
            Result result = new Result();
            // True only when this call started the transaction, so a transaction the caller
            // already had open is never committed or rolled back here.
            bool wasInTransaction = false;
            
            try
            {
                if(ConnectionHolder.InTransaction(Token))
                {
                    wasInTransaction = false;
                }
                else
                {
                    ConnectionHolder.StartTransaction(Token);
                    wasInTransaction = true;
                }
                CostRollOverExecutor exec = new CostRollOverExecutor(Token, item, Warehouses, FromCostCategory, ToCostCategory);
                Result execResult = exec.Execute(rollOverResourceCosting);
                if(!execResult.Success)
                {
                    // Re-checks InTransaction so EndTransaction is called only while a transaction
                    // is still open.
                    if (wasInTransaction && ConnectionHolder.InTransaction(Token))
                    {
                        wasInTransaction = false;
                        ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                    }
                    result.Errors.AddRange(execResult.Errors);
                    result.Add(new Error(30400007, Translation.GetTranslatedMessage("CT_PF_RollOverPerformer_RollOverExecutionError"
                        , item.ItemCode)));
                    return result;
                }

                // Clearing the flag before EndTransaction means that if the commit throws, the
                // catch block does not try to end the same transaction again.
                if (wasInTransaction && ConnectionHolder.InTransaction(Token))
                {
                    wasInTransaction = false;
                    ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                }
                return result;
            }
            catch (Exception ex)
            {
                if (wasInTransaction && ConnectionHolder.InTransaction(Token))
                {
                    wasInTransaction = false;
                    ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                }
                // Exceptions are logged through ExceptionHandler and turned into an error Result,
                // so they do not propagate to the calling loop.
                ExceptionHandler.RegisterError(ex.Message, true, ex);
                result.Add(new Error(30400006, Translation.GetTranslatedMessage(
                    "CT_PF_RollOverPerformer_RollOverException"
                    , item.ItemCode, ex.Message)));
                return result;
            }
            
        }
    }
}
