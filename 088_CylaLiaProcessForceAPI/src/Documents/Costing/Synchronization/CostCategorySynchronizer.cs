/*
 * Brings item costing and resource costing records in line with what two costing queries report.
 * Rows whose key columns are all empty name an existing record to delete, and rows whose key
 * columns are all filled describe a record to add. Initialize reads both recordsets into four
 * pending lists. Synchronize then runs four phases in a fixed order under one transaction keyed by
 * Token: remove item costing, remove resource costing, add item costing, add resource costing. In
 * the UI connection each phase shows its own status-bar progress bar, handed from phase to phase
 * by ref together with the entry reached. On failure the user chooses whether to commit or roll
 * back.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting;
using CylaLia.ProcessForce.API.Queries.CostingQueries;
using SAPbobsCOM;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.Costing.Synchronization
{
    /// <summary>
    /// Holds the pending work for one connection token; Synchronize is the only public entry point
    /// and drives the private methods below.
    /// </summary>
    public class CostCategorySynchronizer
    {
        /// <summary>
        /// Format strings for the four progress bars, translated once here rather than once per
        /// entry; each phase passes its own arguments to them in the string.Format calls below.
        /// </summary>
        private readonly string ItemCostingRemoveProgressBarText;
        private readonly string ResourceCostingRemoveProgressBarText;
        private readonly string ItemCostingCreateProgressBarText;
        private readonly string ResourceCostingCreateProgressBarText;

        /// <summary>
        /// Connection token passed to every query, document factory and transaction call, so all
        /// reads and writes share one connection and transaction.
        /// </summary>
        internal string Token;

        /// <summary>
        /// Filled by Initialize: item costing records to add, as item, revision and cost category
        /// triples, and codes of existing item costing records to delete.
        /// </summary>
        private List<ItemCostingHeader> ItemCostingToAdd { get; set; }
        private List<string> ItemCostingToRemove { get; set; }

        /// <summary>
        /// Filled by Initialize: resource costing records to add, as resource and cost category
        /// pairs, and codes of existing resource costing records to delete.
        /// </summary>
        private List<ResourceCostingHeader> ResourceCostingToAdd { get; set; }
        private List<string> ResourceCostingToRemove { get; set; }

        /// <summary>
        /// Lists start empty so Synchronize can read their counts even when the queries return no
        /// rows.
        /// </summary>
        public CostCategorySynchronizer(string token)
        {
            Token = token;
            ResourceCostingToAdd = new List<ResourceCostingHeader>();
            ResourceCostingToRemove = new List<string>();
            ItemCostingToAdd = new List<ItemCostingHeader>();
            ItemCostingToRemove = new List<string>();

            ItemCostingRemoveProgressBarText = Translation.GetTranslatedMessage("CT_PF_ItemCostingRemoveProgressBarText");
            ResourceCostingRemoveProgressBarText =
                Translation.GetTranslatedMessage("CT_PF_ResourceCostingRemoveProgressBarText");
            ItemCostingCreateProgressBarText = Translation.GetTranslatedMessage("CT_PF_ItemCostingCreateProgressBarText");
            ResourceCostingCreateProgressBarText =
                Translation.GetTranslatedMessage("CT_PF_ResourceCostingCreateProgressBarText");
        }

        /// <summary>
        /// Returns true when there was nothing to do or all four phases succeeded, and false when a
        /// phase's Result is not successful. Before returning false it registers a phase-level
        /// message on that Result. It throws when any step throws, after ending a transaction it
        /// opened itself.
        /// </summary>
        public bool Synchronize()
        {
            // True only when this call opened the transaction; only then does it commit or roll
            // back, so a transaction opened by the caller is left for the caller to end.
            var useTransaction = false;
            ProgressBar progressBar = null;

            // stopped is the 1-based index of the entry a phase reached, written by the phase
            // through ref, and quantity is the size of the current phase's list. Both fill the
            // commit-or-rollback prompt: an exception while handling the 7th of 12 entries shows 7
            // and 12.
            var stopped = 0;
            var quantity = 0;

            // Each flag is set just before its phase starts, so the catch block can tell which
            // phase was running; with none set it reports the item costing removal phase.
            var doRemoveResourceCosting = false;
            var doCreateItemCosting = false;
            var doCreateResourceCosting = false;

            try
            {
                // A query error here reaches the catch block before any transaction is opened, so
                // nothing is committed or rolled back.
                Initialize();

                // Nothing to do: returns before a transaction is opened.
                if (ItemCostingToAdd.Count == 0 &&
                    ItemCostingToRemove.Count == 0 &&
                    ResourceCostingToAdd.Count == 0 &&
                    ResourceCostingToRemove.Count == 0)
                    return true;

                // An open transaction belongs to the caller and is joined as is; otherwise this
                // call opens one and becomes responsible for ending it.
                if (ConnectionHolder.InTransaction(Token))
                    useTransaction = false;
                else
                {
                    ConnectionHolder.StartTransaction(Token);
                    useTransaction = true;
                }

                Result result = null;

                // Item Costing
                quantity = ItemCostingToRemove.Count;
                // Phase 1. Each phase walks its whole list, adding one Error per entry that fails,
                // and only then is Success checked.
                result = RemoveItemCosting(ref progressBar, ref stopped);
                if (!result.Success)
                {
                    // Only a transaction opened here is ended. In the UI connection MessageBox
                    // returns the number of the button pressed, so 1 (Yes) commits the work of the
                    // entries and phases done so far, and any other answer rolls back. Without a
                    // UI there is no one to ask, and the work is rolled back.
                    if (useTransaction && ConnectionHolder.InTransaction(Token))
                    {
                        if (ConnectionHolder.ConType == ConnectionType.UIDI)
                        {
                            if (ConnectionHolder.Application.MessageBox(
                                    string.Format(
                                        Translation.GetTranslatedMessage("CT_PF_SyncItemCostingRemoveErrorCommitOrRollback"),
                                        stopped, quantity), 1, Translation.GetTranslatedMessage("Yes"),
                                    Translation.GetTranslatedMessage("No")) == 1)
                                ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                            else
                                ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                        }
                        else
                            ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                    }

                    // Adds a phase-level message to the same Result and returns false, so the
                    // later phases never run.
                    result.Register(
                        Translation.GetTranslatedMessage(
                            "CT_PF_CostCategorySynchronize_ItemCostingRemoveFailure"));
                    return false;
                }

                // Resource Costing
                quantity = ResourceCostingToRemove.Count;
                // Marks phase 2 as started for the message choice in the catch block.
                doRemoveResourceCosting = true;
                result = RemoveResourceCosting(ref progressBar, ref stopped);
                if (!result.Success)
                {
                    // Same commit-or-rollback choice as after phase 1, with the resource removal
                    // prompt.
                    if (useTransaction && ConnectionHolder.InTransaction(Token))
                    {
                        if (ConnectionHolder.ConType == ConnectionType.UIDI)
                        {
                            if (ConnectionHolder.Application.MessageBox(
                                    string.Format(
                                        Translation.GetTranslatedMessage(
                                            "CT_PF_SyncResourceCostingRemoveErrorCommitOrRollback"), stopped, quantity),
                                    1, Translation.GetTranslatedMessage("Yes"), Translation.GetTranslatedMessage("No")) ==
                                1)
                                ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                            else
                                ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                        }
                        else
                            ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                    }

                    // Registers the resource removal failure and skips both add phases.
                    result.Register(
                        Translation.GetTranslatedMessage(
                            "CT_PF_CostCategorySynchronize_ResourceCostingRemoveFailure"));
                    return false;
                }

                // Item Costing
                quantity = ItemCostingToAdd.Count;
                // Adds run only after both removals, so records deleted in phases 1 and 2 are gone
                // before new ones are added in the same transaction.
                doCreateItemCosting = true;
                result = CreateItemCosting(ref progressBar, ref stopped);
                if (!result.Success)
                {
                    // Same commit-or-rollback choice, with the item costing creation prompt.
                    if (useTransaction && ConnectionHolder.InTransaction(Token))
                    {
                        if (ConnectionHolder.ConType == ConnectionType.UIDI)
                        {
                            if (ConnectionHolder.Application.MessageBox(
                                    string.Format(
                                        Translation.GetTranslatedMessage("CT_PF_SyncItemCostingCreateErrorCommitOrRollback"),
                                        stopped, quantity), 1, Translation.GetTranslatedMessage("Yes"),
                                    Translation.GetTranslatedMessage("No")) == 1)
                                ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                            else
                                ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                        }
                        else
                            ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                    }

                    // Registers the item costing add failure and skips phase 4.
                    result.Register(
                        Translation.GetTranslatedMessage("CT_PF_CostCategorySynchronize_ItemCostingCreateFailure"));
                    return false;
                }

                // Resource Costing
                quantity = ResourceCostingToAdd.Count;
                // Marks phase 4 as started, which the catch block checks first.
                doCreateResourceCosting = true;
                // Last phase; in the UI connection it also releases the progress bar when it
                // finishes.
                result = CreateResourceCosting(ref progressBar, ref stopped);
                if (!result.Success)
                {
                    if (useTransaction && ConnectionHolder.InTransaction(Token))
                    {
                        if (ConnectionHolder.ConType == ConnectionType.UIDI)
                        {
                            if (ConnectionHolder.Application.MessageBox(
                                    string.Format(
                                        Translation.GetTranslatedMessage(
                                            "CT_PF_SyncResourceCostingCreateErrorCommitOrRollback"), stopped, quantity), 1,
                                    Translation.GetTranslatedMessage("Yes"), Translation.GetTranslatedMessage("No")) == 1)
                                ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                            else
                                ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                        }
                        else
                            ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                    }

                    result.Register(
                        Translation.GetTranslatedMessage(
                            "CT_PF_CostCategorySynchronize_ResourceCostingCreateFailure"));
                    return false;
                }

                // All four phases succeeded: commit only a transaction opened here, since a
                // caller's transaction stays open.
                if (useTransaction && ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);

                return true;
            }
            catch (Exception ex)
            {
                // An exception from any phase or transaction call lands here. The same
                // commit-or-rollback choice is offered, with the prompt of the latest phase whose
                // flag was set.
                if (useTransaction && ConnectionHolder.InTransaction(Token))
                {
                    if (ConnectionHolder.ConType == ConnectionType.UIDI)
                    {
                        var message = "";
                        // Checked from the last phase back because flags set earlier stay true: a
                        // throw in phase 4 has all three flags set.
                        if (doCreateResourceCosting)
                            message = Translation.GetTranslatedMessage(
                                "CT_PF_SyncResourceCostingCreateErrorCommitOrRollback", stopped, quantity);
                        else if (doCreateItemCosting)
                            message = Translation.GetTranslatedMessage(
                                "CT_PF_SyncItemCostingCreateErrorCommitOrRollback", stopped, quantity);
                        else if (doRemoveResourceCosting)
                            message = Translation.GetTranslatedMessage(
                                "CT_PF_SyncResourceCostingRemoveErrorCommitOrRollback", stopped, quantity);
                        else
                            message = Translation.GetTranslatedMessage(
                                "CT_PF_SyncItemCostingRemoveErrorCommitOrRollback", stopped, quantity);
                        if (ConnectionHolder.Application.MessageBox(message, 1,
                                Translation.GetTranslatedMessage("Yes"),
                                Translation.GetTranslatedMessage("No")) == 1)
                            ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                        else
                            ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                    }
                    else
                        ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                }

                // Rethrows with the same message and the original exception as the inner
                // exception, after the transaction has been ended.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fills the four pending lists from the two synchronization queries. Each row is
        /// classified by its key columns: all empty queues the row's costing code for deletion, all
        /// filled queues a new record, and rows with only some columns filled are skipped.
        /// </summary>
        private void Initialize()
        {
            try
            {
                // Resource Costing
                var recordset = new CostingBaseQueries().GetResourceCostingToSynchronize(Token);
                // The recordset is released in finally even when reading a row throws.
                try
                {
                    var recordCount = recordset.RecordCount;
                    if (recordCount > 0)
                        for (var loop = 0; loop < recordCount; loop++)
                        {
                            // Values come from the current row; MoveNext at the end of the loop
                            // body advances it, and the loop runs RecordCount times.
                            string resourceCode = recordset.Fields.Item("ORSC_RscCode").Value;
                            string costCategoryCode = recordset.Fields.Item("OCCT_CostCode").Value;

                            // Example: a row with empty ORSC_RscCode and OCCT_CostCode queues its
                            // ORCT_Code for deletion, a row with resource R1 and category C1
                            // queues a new R1/C1 record, and a row with only one of the two is
                            // ignored.
                            if (string.IsNullOrEmpty(resourceCode) && string.IsNullOrEmpty(costCategoryCode))
                                ResourceCostingToRemove.Add(recordset.Fields.Item("ORCT_Code").Value);
                            else if (!string.IsNullOrEmpty(resourceCode) && !string.IsNullOrEmpty(costCategoryCode))
                                ResourceCostingToAdd.Add(new ResourceCostingHeader(resourceCode, costCategoryCode));

                            recordset.MoveNext();
                        }
                }
                finally
                {
                    recordset.CleanMemory();
                }
                // Item Costing
                recordset = new CostingBaseQueries().GetItemCostingToSynchronize(Token);
                // Same pattern for item costing, with item, revision and cost category as key
                // columns and OITC_Code as the record to delete.
                try
                {
                    var recordCount = recordset.RecordCount;
                    if (recordCount > 0)
                        for (var loop = 0; loop < recordCount; loop++)
                        {
                            string itemCode = recordset.Fields.Item("OITM_ItemCode").Value;
                            string revisionCode = recordset.Fields.Item("IDT1_Revision").Value;
                            string costCategoryCode = recordset.Fields.Item("OCCT_CostCode").Value;

                            // All three key columns must be empty to delete, or all three filled
                            // to add; a row with, say, an item but no revision falls through both
                            // tests.
                            if (string.IsNullOrEmpty(itemCode) && string.IsNullOrEmpty(revisionCode) &&
                                string.IsNullOrEmpty(costCategoryCode))
                                ItemCostingToRemove.Add(recordset.Fields.Item("OITC_Code").Value);
                            else if (!string.IsNullOrEmpty(itemCode) && !string.IsNullOrEmpty(revisionCode) &&
                                     !string.IsNullOrEmpty(costCategoryCode))
                                ItemCostingToAdd.Add(new ItemCostingHeader(itemCode, revisionCode, costCategoryCode));


                            recordset.MoveNext();
                        }
                }
                finally
                {
                    recordset.CleanMemory();
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure with an "Initialization failure" prefix; only the message is
                // carried over, not the original exception.
                throw new Exception($"Initialization failure: {ex.Message}");
            }
        }

        /// <summary>
        /// Phase 1: deletes every queued item costing record by code, recording an Error for each
        /// one that cannot be loaded or deleted and continuing with the rest. It creates the first
        /// progress bar, which the next phase releases and replaces. stopped is updated before each
        /// entry, so it names the entry in progress if anything throws.
        /// </summary>
        private Result RemoveItemCosting(ref ProgressBar progressBar, ref int stopped)
        {
            var i = 0;
            var quantity = ItemCostingToRemove.Count;

            // Start activity
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
            {
                // Maximum is the entry count plus one, with an empty list counted as one: 3
                // entries give 4 and none give 2. Value starts at 0 and gains one per entry, so
                // after the last of 3 entries it stands at 3, one below Maximum.
                var progressBarMaximizer = (ItemCostingToRemove.Count == 0 ? 1 : ItemCostingToRemove.Count) + 1;
                progressBar = ConnectionHolder.Application.StatusBar.CreateProgressBar("", progressBarMaximizer, false);
                progressBar.Value = 0;
            }

            var result = new Result();
            foreach (string itemCostingCode in ItemCostingToRemove)
            {
                i++;
                stopped = i;

                if (ConnectionHolder.ConType == ConnectionType.UIDI)
                {
                    // Every 20th entry (20, 40, ...) pending timer messages are removed from the
                    // UI application's queue during the loop.
                    if (i % 20 == 0)
                        ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
                    progressBar.Text = string.Format(ItemCostingRemoveProgressBarText, itemCostingCode, i, quantity);
                    // Keeps Value below Maximum: at Maximum - 1 it drops back to 1 before the
                    // increment. With Maximum one above this list's size, a single pass ends
                    // exactly at Maximum - 1 without wrapping.
                    if (progressBar.Value == progressBar.Maximum - 1)
                        progressBar.Value = 1;
                    progressBar.Value += 1;
                }

                // A fresh document object per entry; a non-zero return from GetByKey or Delete
                // counts as failure for that code.
                IItemCosting itemCosting = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemCosting);
                if (itemCosting.GetByKey(itemCostingCode) != 0)
                    result.Add(new Error(Translation.GetTranslatedMessage(
                        "CT_PF_CostCategorySynchronization_ItemCostingCouldNotBeRetrieved", itemCostingCode)));
                else
                {
                    if (itemCosting.Delete() != 0)
                        result.Add(new Error(Translation.GetTranslatedMessage(
                            "CT_PF_CostCategorySynchronization_ItemCostingCouldNotBeRemoved", itemCostingCode)));

                    itemCosting.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// Phase 2: works like RemoveItemCosting, but on the queued resource costing codes.
        /// </summary>
        private Result RemoveResourceCosting(ref ProgressBar progressBar, ref int stopped)
        {
            var i = 0;
            var quantity = ResourceCostingToRemove.Count;

            // Start activity
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
            {
                // Releases the bar left by phase 1 before creating this phase's own bar with the
                // same sizing.
                Memory.ReleaseComObject(progressBar);
                var progressBarMaximizer = (ResourceCostingToRemove.Count == 0 ? 1 : ResourceCostingToRemove.Count) + 1;
                progressBar = ConnectionHolder.Application.StatusBar.CreateProgressBar("", progressBarMaximizer, false);
                progressBar.Value = 0;
            }

            var result = new Result();
            foreach (string resourceCostingCode in ResourceCostingToRemove)
            {
                i++;
                stopped = i;

                if (ConnectionHolder.ConType == ConnectionType.UIDI)
                {
                    if (i % 20 == 0)
                        ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
                    progressBar.Text = string.Format(ResourceCostingRemoveProgressBarText, resourceCostingCode, i, quantity);
                    if (progressBar.Value == progressBar.Maximum - 1)
                        progressBar.Value = 1;
                    progressBar.Value += 1;
                }

                // A non-zero return from GetByKey or Delete adds an Error naming the resource
                // costing code, and the loop moves on.
                IResourceCosting resourceCosting = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ResourceCosting);
                if (resourceCosting.GetByKey(resourceCostingCode) != 0)
                    result.Add(new Error(Translation.GetTranslatedMessage(
                        "CT_PF_CostCategorySynchronization_ResourceCostingCouldNotBeRetrieved", resourceCostingCode)));
                else
                {
                    if (resourceCosting.Delete() != 0)
                        result.Add(new Error(Translation.GetTranslatedMessage(
                            "CT_PF_CostCategorySynchronization_ResourceCostingCouldNotBeRemoved", resourceCostingCode)));

                    resourceCosting.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// Phase 3: adds one item costing document per queued triple, setting cost category, item
        /// and revision before Add. It records an Error naming the triple when Add returns
        /// non-zero.
        /// </summary>
        private Result CreateItemCosting(ref ProgressBar progressBar, ref int stopped)
        {
            var i = 0;
            var quantity = ItemCostingToAdd.Count;

            // Start activity
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
            {
                // Releases phase 2's bar and sizes a new one on the add list, as in phase 1.
                Memory.ReleaseComObject(progressBar);
                var progressBarMaximizer = (ItemCostingToAdd.Count == 0 ? 1 : ItemCostingToAdd.Count) + 1;
                progressBar = ConnectionHolder.Application.StatusBar.CreateProgressBar("", progressBarMaximizer, false);
                progressBar.Value = 0;
            }

            var result = new Result();
            foreach (ItemCostingHeader itemCosting in ItemCostingToAdd)
            {
                i++;
                stopped = i;

                if (ConnectionHolder.ConType == ConnectionType.UIDI)
                {
                    if (i % 20 == 0)
                        ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
                    // Passes item, revision and category, then the position and total, in that
                    // order, to the translated format.
                    progressBar.Text = string.Format(ItemCostingCreateProgressBarText, itemCosting.ItemCode,
                        itemCosting.RevisionCode, itemCosting.CostCategoryCode, i, quantity);
                    if (progressBar.Value == progressBar.Maximum - 1)
                        progressBar.Value = 1;
                    progressBar.Value += 1;
                }

                IItemCosting itemCostingDocument = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemCosting);
                itemCostingDocument.U_CostCategoryCode = itemCosting.CostCategoryCode;
                itemCostingDocument.U_ItemCode = itemCosting.ItemCode;
                itemCostingDocument.U_RevCode = itemCosting.RevisionCode;

                if (itemCostingDocument.Add() != 0)
                    result.Add(new Error(Translation.GetTranslatedMessage(
                        "CT_PF_CostCategorySynchronization_ItemCostingCouldNotBeAdded", itemCosting.ItemCode,
                        itemCosting.RevisionCode, itemCosting.CostCategoryCode)));

                // Disposed whether or not Add succeeded.
                itemCostingDocument.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Phase 4: adds one resource costing document per queued resource and category pair,
        /// recording an Error when Add returns non-zero.
        /// </summary>
        private Result CreateResourceCosting(ref ProgressBar progressBar, ref int stopped)
        {
            var i = 0;
            var quantity = ResourceCostingToAdd.Count;

            // Start activity
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
            {
                // Releases phase 3's bar before creating this phase's own.
                Memory.ReleaseComObject(progressBar);
                var progressBarMaximizer = (ResourceCostingToAdd.Count == 0 ? 1 : ResourceCostingToAdd.Count) + 1;
                progressBar = ConnectionHolder.Application.StatusBar.CreateProgressBar("", progressBarMaximizer, false);
                progressBar.Value = 0;
            }

            var result = new Result();
            foreach (ResourceCostingHeader resourceCosting in ResourceCostingToAdd)
            {
                i++;
                stopped = i;

                if (ConnectionHolder.ConType == ConnectionType.UIDI)
                {
                    if (i % 20 == 0)
                        ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
                    // Passes resource and category, then the position and total, to the translated
                    // format.
                    progressBar.Text = string.Format(ResourceCostingCreateProgressBarText, resourceCosting.ResourceCode,
                        resourceCosting.CostCategoryCode, i, quantity);
                    if (progressBar.Value == progressBar.Maximum - 1)
                        progressBar.Value = 1;
                    progressBar.Value += 1;
                }

                IResourceCosting resourceCostingDocument = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ResourceCosting);
                resourceCostingDocument.U_RscCode = resourceCosting.ResourceCode;
                resourceCostingDocument.U_CostCategoryCode = resourceCosting.CostCategoryCode;

                if (resourceCostingDocument.Add() != 0)
                    result.Add(new Error(Translation.GetTranslatedMessage(
                        "CT_PF_CostCategorySynchronization_ResourceCostingCouldNotBeAdded", resourceCosting.ResourceCode,
                        resourceCosting.CostCategoryCode)));

                // Disposed whether or not Add succeeded.
                resourceCostingDocument.Dispose();
            }

            // Last phase, so its bar is released here rather than by a following phase.
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
                Memory.ReleaseComObject(progressBar);

            return result;
        }
    }
}
