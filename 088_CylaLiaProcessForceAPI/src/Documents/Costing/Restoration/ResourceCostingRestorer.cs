/*
 * Creates resource costing documents for resource and cost category pairs returned by a restore
 * query. Restore calls RestoreResourceCosting, which first runs Initialize to load the pairs into
 * MissingResourceCosting and then adds one ResourceCosting document per pair. The transaction is
 * opened and ended here only when none is already open on the token. Otherwise the caller's
 * transaction is left alone. UI connections also show a status-bar progress bar. Any failure stops
 * the loop and is rethrown with the last resource and category reached.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Queries.CostingQueries;
using SAPbouiCOM;
using System;
using System.Collections.Generic;


namespace CylaLia.ProcessForce.API.Documents.Costing.Restoration
{
    public class ResourceCostingRestorer
    {
        #region Fields

        /// <summary>
        /// Filled by Initialize and walked by RestoreResourceCosting, one document per entry.
        /// </summary>
        private List<ResourceCostingData> MissingResourceCosting;
        /// <summary>
        /// Translated once, then formatted for each record with the resource, the category, the
        /// current count and the total.
        /// </summary>
        private string ResourceCostingProgressBarText;

        /// <summary>
        /// Connection token passed to every ConnectionHolder, factory and query call.
        /// </summary>
        internal string Token;

        #endregion

        #region Constructor

        public ResourceCostingRestorer(string token)
        {
            Token = token;
            MissingResourceCosting = new List<ResourceCostingData>();
            ResourceCostingProgressBarText = Translation.GetTranslatedMessage("CT_PF_ResourceCostingRebuild_Rebuilding");
        }

        #endregion

        #region Methods

        public bool Restore()
        {
            return RestoreResourceCosting();
        }

        private bool RestoreResourceCosting()
        {
            // Set to true only when this method opens the transaction, so only then does it commit
            // or roll back.
            var startedTransaction = false;
            ProgressBar progressBar = null;
            // Declared outside the try so the rethrown exception and the error prompt can report
            // the last record and count reached.
            string currentResource = "";
            string currentCategory = "";
            var currentCount = 0;
            var totalCount = 0;
            try
            {
                if (ConnectionHolder.InTransaction(Token))
                    startedTransaction = false;
                else
                {
                    ConnectionHolder.StartTransaction(Token);
                    startedTransaction = true;
                }

                Initialize();
                currentCount = 0;
                totalCount = this.MissingResourceCosting.Count;
                if (ConnectionHolder.ConType == ConnectionType.UIDI)
                {
                    // An empty list counts as one record, then one is added, so 5 records give a
                    // maximum of 6 and 0 records give 2.
                    int maximum = (MissingResourceCosting.Count == 0 ? 1 : MissingResourceCosting.Count) + 1;
                    progressBar = ConnectionHolder.Application.StatusBar.CreateProgressBar("", maximum, false);
                    progressBar.Value = 0;
                }
                foreach (var record in MissingResourceCosting)
                {
                    currentResource = record.ResourceCode;
                    currentCategory = record.CostCategoryCode;
                    currentCount++;
                    if (ConnectionHolder.ConType == ConnectionType.UIDI)
                    {
                        // Every 20th record, pending timer window messages are removed from the UI
                        // queue.
                        if (currentCount % 20 == 0)
                            ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
                        progressBar.Text = string.Format(ResourceCostingProgressBarText, record.ResourceCode, record.CostCategoryCode, currentCount, totalCount);
                        // Restarts the bar at 1 once Value reaches Maximum - 1, so the increment
                        // below never goes past the maximum.
                        if (progressBar.Value == progressBar.Maximum - 1)
                            progressBar.Value = 1;
                        progressBar.Value = progressBar.Value + 1;
                    }
                   
                    // A nonzero Add result throws, which skips Dispose for that document and sends
                    // control to the catch block.
                    var costing = API.Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.ResourceCosting) as API.Documents.Costing.ResourceCosting.IResourceCosting;
                    costing.U_RscCode = record.ResourceCode;
                    costing.U_CostCategoryCode = record.CostCategoryCode;
                    if (costing.Add() != 0)
                        throw new Exception($"Resource costing adding failure (resource: {record.ResourceCode}, cost category: {record.CostCategoryCode}).");
                    costing.Dispose();
                    
                }
                // Commits only a transaction this method opened that is still active. The flag is
                // cleared first, so the catch block will not try to end it again if the commit
                // throws.
                if (startedTransaction && ConnectionHolder.InTransaction(Token))
                {
                    startedTransaction = false;
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                }
                if (ConnectionHolder.ConType == ConnectionType.UIDI)
                {
                    progressBar.Stop();
                    Memory.ReleaseComObject(progressBar);
                }
                return true;
            }
            catch (Exception e)
            {
                // In a UI connection the user chooses: answer 1 commits the documents added so
                // far. Any other answer, and any non-UI connection, rolls back.
                if (startedTransaction && ConnectionHolder.InTransaction(Token))
                {
                    if (ConnectionHolder.ConType == ConnectionType.UIDI && ConnectionHolder.Application.MessageBox(string.Format(Translation.GetTranslatedMessage("CT_PF_ResourceCostingRestoreErrorCommitOrRollback"), currentCount, totalCount), 1, Translation.GetTranslatedMessage("Yes"),
                        Translation.GetTranslatedMessage("No"), "") == 1)
                        ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                    else
                        ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                // The bar is still null if the failure came before it was created, for example
                // inside Initialize.
                if (ConnectionHolder.ConType == ConnectionType.UIDI && progressBar != null)
                {
                    progressBar.Stop();
                    Memory.ReleaseComObject(progressBar);
                }
                // The original exception is kept as the inner exception.
                throw new Exception($"Resource costing creation failure: {e.Message}. Last record: {currentResource} / {currentCategory}.", e);
            }
        }

        /// <summary>
        /// Appends one pair per row, read from the RscCode and CostCode fields. Errors are rethrown
        /// with the message only. The recordset is cleaned in finally on every path, including the
        /// early return.
        /// </summary>
        private void Initialize()
        {
            var queries = new CostingBaseQueries();
            var recordSet = queries.GetResourceCostingRestoreData(Token);

            try
            {
                var count = recordSet.RecordCount;
                // With no rows the list stays empty, and the restore loop adds nothing.
                if (count == 0)
                    return;
                for (int i = 0; i < count; i++)
                {
                    MissingResourceCosting.Add(new ResourceCostingData(recordSet.Fields.Item("RscCode").Value, recordSet.Fields.Item("CostCode").Value));
                    recordSet.MoveNext();
                }
            }
            catch(Exception e)
            {
                throw new Exception($"Resource costing data initialization failure: {e.Message}");
            }
            finally
            {
                recordSet.CleanMemory();
            }


        }

        #endregion
    }
}
