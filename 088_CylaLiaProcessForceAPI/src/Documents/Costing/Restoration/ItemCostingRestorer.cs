/*
 * Restores missing item costing data in four steps that share one database transaction. It adds an
 * item costing record for each item, revision and cost category combination returned by a query.
 * It then empties the rolled cost precision rows of the item costings named by a second query and
 * saves them, and applies the warehouse additions and removals that ItemCostingSynchronizer
 * reports for each item costing code. Finally it revaluates item costings for standard raw
 * materials that have a positive price. Each list is loaded only after the previous step has
 * finished, and a failure either commits or rolls back the shared work before a wrapped exception
 * is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;

using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core;

using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using CylaLia.ProcessForce.API.Documents.Costing.Synchronization;

using CylaLia.ProcessForce.API.Queries.CostingQueries;

using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.Costing.Restoration
{
    /// <summary>
    /// Represents an item costing restorer that checks for missing item costing documents and related ones in the database, and restores them.
    /// </summary>
    public class ItemCostingRestorer
    {
        // Attributes

        /// <summary>
        /// The database connection token assigned to the current instance.
        /// </summary>
        internal string Token;

        /// <summary>
        /// Translated format strings for the progress bar text, loaded once in the constructor. The
        /// item costing text is given five arguments (item, revision, cost category, position,
        /// count); the precision and warehouse texts are given three (code, position, count).
        /// </summary>
        private string ItemCostingProgressBarText;
        private string PrecisionProgressBarText;
        private string WarehousesProgressBarText;

        // Properties

        /// <summary>
        /// Returns the list of item costing records (UDT/UDO combination) to be restored.
        /// </summary>
        private List<ItemCostingData> MissingItemCostingData { get; set; }

        /// <summary>
        /// Returns the list of item costing records that need precision data to be restored.
        /// </summary>
        private List<string> MissingPrecisionData { get; set; }

        /// <summary>
        /// Returns the list of warehouse code to synchronize data grouped by item costing code.
        /// </summary>
        private Dictionary<string, WarehouseSyncData> MissingWarehouses { get; set; }

        // Constructor & Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemCostingRestorer"/> class.
        /// </summary>
        /// <param name="token">The database connection token.</param>
        public ItemCostingRestorer(string token)
        {
            // The token selects the connection used for every transaction call, query and document
            // created by this instance.
            this.Token = token;

            // The two lists start empty and are appended to by Initialize and
            // InitializeMissingPrecision. MissingWarehouses is replaced by the synchronizer's
            // dictionary rather than filled.
            MissingItemCostingData = new List<ItemCostingData>(1);
            MissingPrecisionData = new List<string>(1);
            MissingWarehouses = new Dictionary<string, WarehouseSyncData>(1);

            ItemCostingProgressBarText = Translation.GetTranslatedMessage("CT_PF_ItemCostingRebuild_Rebuilding");
            PrecisionProgressBarText = Translation.GetTranslatedMessage("CT_PF_ItemCostingRebuild_RebuildingPrecision");
            WarehousesProgressBarText = Translation.GetTranslatedMessage("CT_PF_ItemCostingRebuild_RebuildingWarehouses");
        }

        // Public Methods

        /// <summary>
        /// Restores the item costing records in the database.
        /// </summary>
        /// <returns>
        /// Returns true if the restoration succeded. Otherwise, it returns false.
        /// </returns>
        [PostSharp.Patterns.Diagnostics.Log]
        public bool Restore()
        {
            // RestoreItemCosting ends either by returning true or by throwing a wrapped exception,
            // so a failure reaches the caller as an exception.
            if (!RestoreItemCosting())
            {
                return false;
            }

            return true;
        }

        // Private Methods

        private bool RestoreItemCosting()
        {
            // True only when this method opened the transaction itself. If the caller already had
            // one open, the work joins it, and this method neither commits nor rolls it back.
            bool TransactionIsStarted = false;

            SAPbouiCOM.ProgressBar progressBar = null;

            // The key of the row being processed, kept outside the loops so the catch block can
            // name the last record in its message.
            string currentItemCode = "";
            string currentRevisionCode = "";
            string currentCostCategoryCode = "";

            string currentItemCostingCode = "";

            // Reset at the start of each step and shown in the failure prompt, so they report the
            // position and count of the step that failed.
            int loopIndex = 0;
            int loopMax = 0;

            // Set only after the add step and the loading of the precision list succeed. Until
            // then, a failure is reported with the item, revision and cost category; afterwards it
            // is reported with an item costing code and the precision prompt.
            bool recordsWereAdded = false;

            bool warehousesWereAdded = false;

            IItemCosting ItemCosting;

            try
            {
                if (ConnectionHolder.InTransaction(Token))
                {
                    TransactionIsStarted = false;
                }
                else
                {
                    ConnectionHolder.StartTransaction(Token);
                    TransactionIsStarted = true;
                }

                Initialize();

                loopIndex = 0;
                loopMax = MissingItemCostingData.Count;

                if (ConnectionHolder.ConType == ConnectionType.UIDI)
                {
                    // The maximum is the row count plus one and is at least 2. For example, 0 rows
                    // gives 2 and 5 rows gives 6.
                    int maxProgressValue = (MissingItemCostingData.Count == 0 ? 1 : MissingItemCostingData.Count) + 1;
                    progressBar = ConnectionHolder.Application.StatusBar.CreateProgressBar("", maxProgressValue, false);
                    progressBar.Value = 0;
                }

                // The progress bar exists only on UI connections, so every access to it is guarded
                // by the same connection type check.
                foreach (ItemCostingData RowData in MissingItemCostingData)
                {
                    currentItemCode = RowData.ItemCode;
                    currentRevisionCode = RowData.RevisionCode;
                    currentCostCategoryCode = RowData.CostCategoryCode;

                    loopIndex++;

                    if (ConnectionHolder.ConType == ConnectionType.UIDI)
                    {
                        // The call to RemoveWindowsMessage for timer messages runs on every 20th
                        // row, that is, rows 20, 40, 60 and so on.
                        if (loopIndex % 20 == 0)
                        {
                            ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);
                        }

                        progressBar.Text = string.Format(ItemCostingProgressBarText, RowData.ItemCode, RowData.RevisionCode, RowData.CostCategoryCode, loopIndex, loopMax);
                        // Keeps Value below Maximum. With 5 rows the maximum is 6 and Value steps
                        // 1 to 5, so the reset to 1 only takes effect if there are more iterations
                        // than rows.
                        if (progressBar.Value == progressBar.Maximum - 1)
                        {
                            progressBar.Value = 1;
                        }

                        progressBar.Value++;
                    }

                    // A new document object is created for each row. A non-zero result from Add
                    // throws, which sends control to the catch block with the current row still
                    // recorded.
                    ItemCosting = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemCosting) as IItemCosting;
                    ItemCosting.U_ItemCode = RowData.ItemCode;
                    ItemCosting.U_RevCode = RowData.RevisionCode;
                    ItemCosting.U_CostCategoryCode = RowData.CostCategoryCode;

                    if (ItemCosting.Add() != 0)
                    {
                        throw new Exception($"Item costing adding failure (item: {RowData.ItemCode}, revision: {RowData.RevisionCode}, cost category: {RowData.CostCategoryCode}).");
                    }

                    ItemCosting.Dispose();
                }

                // The precision query runs only after every missing record has been added in this
                // transaction.
                InitializeMissingPrecision();

                loopIndex = 0;
                loopMax = MissingPrecisionData.Count;

                recordsWereAdded = true;

                if (ConnectionHolder.ConType == ConnectionType.UIDI)
                {
                    // The previous bar is released before the next step creates its own, so only
                    // one bar is held at a time.
                    Memory.ReleaseComObject(progressBar);

                    int maxProgressValue = (MissingPrecisionData.Count == 0 ? 1 : MissingPrecisionData.Count) + 1;
                    progressBar = ConnectionHolder.Application.StatusBar.CreateProgressBar("", maxProgressValue, false);
                    progressBar.Value = 0;
                }

                foreach (string PrecisionData in MissingPrecisionData)
                {
                    currentItemCostingCode = PrecisionData;

                    loopIndex++;

                    if (ConnectionHolder.ConType == ConnectionType.UIDI)
                    {
                        if (loopIndex % 20 == 0)
                        {
                            ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);
                        }

                        progressBar.Text = string.Format(PrecisionProgressBarText, PrecisionData, loopIndex, loopMax);
                        if (progressBar.Value == progressBar.Maximum - 1)
                        {
                            progressBar.Value = 1;
                        }

                        progressBar.Value++;
                    }

                    ItemCosting = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemCosting) as IItemCosting;

                    if (ItemCosting.GetByKey(PrecisionData) != 0)
                    {
                        throw new Exception($"Item costing data could not be retrieved (Item Costing Code: {PrecisionData}).");
                    }

                    // Rows are deleted from the last position to the first, so removing one never
                    // shifts the positions still to be deleted. With 3 rows, positions 2, 1 and 0
                    // are removed in that order.
                    int rolledCostPrecisionRowsCount = ItemCosting.RolledCostPrecision.Count;
                    for (int i = rolledCostPrecisionRowsCount - 1; i >= 0; i--)
                    {
                        ItemCosting.RolledCostPrecision.DelRowAtPos(i);
                    }

                    // Update saves the item costing with its precision collection now empty.
                    if (ItemCosting.Update() != 0)
                    {
                        throw new Exception($"Item costing updating failure (Item Costing Code: {PrecisionData}).");
                    }

                    ItemCosting.Dispose();
                }

                InitializeMissingWarehouses();

                loopIndex = 0;
                // Keys are item costing codes, and each key is looked up with GetByKey below.
                loopMax = MissingWarehouses.Keys.Count;

                warehousesWereAdded = true;

                if (ConnectionHolder.ConType == ConnectionType.UIDI)
                {
                    Memory.ReleaseComObject(progressBar);

                    int maxProgressValue = (MissingWarehouses.Count == 0 ? 1 : MissingWarehouses.Count) + 1;
                    progressBar = ConnectionHolder.Application.StatusBar.CreateProgressBar("", maxProgressValue, false);
                    progressBar.Value = 0;
                }

                foreach (string Code in MissingWarehouses.Keys)
                {
                    currentItemCostingCode = Code;

                    loopIndex++;

                    if (ConnectionHolder.ConType == ConnectionType.UIDI)
                    {
                        if (loopIndex % 20 == 0)
                        {
                            ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);
                        }

                        progressBar.Text = string.Format(WarehousesProgressBarText, Code, loopIndex, loopMax);
                        if (progressBar.Value == progressBar.Maximum - 1)
                        {
                            progressBar.Value = 1;
                        }

                        progressBar.Value++;
                    }

                    // Codes with nothing to add or remove are skipped without loading the
                    // document, but they still advance the progress count.
                    if (MissingWarehouses[Code].WarehousesToAdd.Count == 0 && MissingWarehouses[Code].WarehousesToRemove.Count == 0)
                    {
                        continue;
                    }

                    ItemCosting = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemCosting) as IItemCosting;

                    if (ItemCosting.GetByKey(Code) != 0)
                    {
                        throw new Exception($"Item costing data could not be retrieved (Item Costing Code: {Code}).");
                    }

                    // The add and remove lists come from the synchronizer, and the document is
                    // saved only when synchronization reports success.
                    Result Result = ItemCosting.SynchronizeWarehouses(MissingWarehouses[Code].WarehousesToAdd, MissingWarehouses[Code].WarehousesToRemove);
                    if (!Result.Success)
                    {
                        throw new Exception($"The warehouse entries could not be synchronized (Item Costing Code: {Code}).");
                    }

                    if (ItemCosting.Update() != 0)
                    {
                        throw new Exception($"Item costing updating failure (Item Costing Code: {Code}).");
                    }
                }

                // Revaluation runs last, inside the same transaction, and has no progress bar of
                // its own. A failure here is reported with the warehouse step's last code and
                // counters.
                RefreshPrices();

                // Checking InTransaction as well avoids ending a transaction that is no longer
                // open.
                if (TransactionIsStarted && ConnectionHolder.InTransaction(Token))
                {
                    TransactionIsStarted = false;
                    ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                }

                if (ConnectionHolder.ConType == ConnectionType.UIDI)
                {
                    progressBar.Stop();
                    Memory.ReleaseComObject(progressBar);
                }

                return true;
            }
            catch (Exception ex)
            {
                // All phases share one transaction. On failure on a UI connection the user chooses
                // whether to keep the partial work (Yes, button 1, commits) or discard it; other
                // connections discard it. The prompt shows the position and count of the phase
                // that was running.
                if (TransactionIsStarted && ConnectionHolder.InTransaction(Token))
                {
                    // Before the add step has finished, the prompt uses the item costing message.
                    // Otherwise the precision message covers the precision, warehouse and
                    // revaluation steps alike.
                    if (!recordsWereAdded)
                    {
                        if (ConnectionHolder.ConType == ConnectionType.UIDI && ConnectionHolder.Application.MessageBox(
                            string.Format(Translation.GetTranslatedMessage("CT_PF_ItemCostingRestoreErrorCommitOrRollback"), loopIndex, loopMax),
                            1,
                            Translation.GetTranslatedMessage("Yes"),
                            Translation.GetTranslatedMessage("No"),
                            "") == 1)
                        {
                            ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                        }
                        else
                        {
                            ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                        }
                    }
                    else
                    {
                        if (ConnectionHolder.ConType == ConnectionType.UIDI && ConnectionHolder.Application.MessageBox(
                            string.Format(Translation.GetTranslatedMessage("CT_PF_ItemCostingRestoreErrorCommitOrRollbackPrecision"), loopIndex, loopMax),
                            1,
                            Translation.GetTranslatedMessage("Yes"),
                            Translation.GetTranslatedMessage("No"),
                            "") == 1)
                        {
                            ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                        }
                        else
                        {
                            ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                        }
                    }
                }

                // progressBar can still be null if the failure happened before it was created, for
                // example while starting the transaction or in Initialize.
                if (ConnectionHolder.ConType == ConnectionType.UIDI && progressBar != null)
                {
                    progressBar.Stop();
                    Memory.ReleaseComObject(progressBar);
                }

                // The original exception is kept as the inner exception. The message names the
                // item, revision and cost category for the add step, or the item costing code for
                // later steps.
                if (!recordsWereAdded)
                {
                    throw new Exception($"Item costing creation failure: {ex.Message}. Last record: {currentItemCode} / {currentRevisionCode} / {currentCostCategoryCode}.", ex);
                }
                else
                {
                    throw new Exception($"Item costing creation failure: {ex.Message}. Last record: {currentItemCostingCode}.", ex);
                }
            }
        }

        /// <summary>
        /// Fills MissingItemCostingData from the ItemCode, RevCode and CostCode columns, appending
        /// one entry per returned row. The finally block releases the recordset even when the early
        /// return for zero rows is taken. Errors are rethrown with the original message text only,
        /// with no inner exception.
        /// </summary>
        private void Initialize()
        {
            CTRecordset rs = (new CostingBaseQueries()).GetItemCostingRestoreData(Token);
            try
            {
                int iCount = rs.RecordCount;

                if (iCount == 0)
                {
                    return;
                }

                for (int i = 0; i < iCount; i++)
                {
                    MissingItemCostingData.Add(new ItemCostingData(
                        rs.Fields.Item("ItemCode").Value,
                        rs.Fields.Item("RevCode").Value,
                        rs.Fields.Item("CostCode").Value));

                    // MoveNext advances the cursor, so the loop reads exactly RecordCount rows in
                    // query order.
                    rs.MoveNext();
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"Item costing data initialization failure: {ex.Message}");
            }
            finally
            {
                rs.CleanMemory();
            }
        }

        /// <summary>
        /// Fills MissingPrecisionData with the Code column of each returned row. These codes are
        /// later passed to GetByKey, so they must be item costing keys.
        /// </summary>
        private void InitializeMissingPrecision()
        {
            CTRecordset rs = (new CostingBaseQueries()).GetItemCostingPrecisionRestoreData(Token);
            try
            {
                int iCount = rs.RecordCount;

                if (iCount == 0)
                {
                    return;
                }

                for (int i = 0; i < iCount; i++)
                {
                    MissingPrecisionData.Add(rs.Fields.Item("Code").Value);

                    rs.MoveNext();
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"Precision data initialization failure: {ex.Message}");
            }
            finally
            {
                rs.CleanMemory();
            }
        }

        /// <summary>
        /// Replaces MissingWarehouses with the synchronizer's WarehousesToSynchronize after
        /// InitializeWarehouses has built it. That call order is required for the dictionary to be
        /// populated. Failures are rethrown with only the original message.
        /// </summary>
        private void InitializeMissingWarehouses()
        {
            ItemCostingSynchronizer Synchronizer = new ItemCostingSynchronizer(Token);

            try
            {
                Synchronizer.InitializeWarehouses();
                MissingWarehouses = Synchronizer.WarehousesToSynchronize;
            }
            catch (Exception ex)
            {
                throw new Exception($"Warehouse data initialization failure: {ex.Message}");
            }
        }

        /// <summary>
        /// Revaluates each item costing returned by the standard raw material query, using the
        /// row's Price. There is no catch block, so any exception goes straight to
        /// RestoreItemCosting's catch while the finally block still releases the recordset.
        /// </summary>
        private void RefreshPrices()
        {
            CTRecordset rs = (new CostingBaseQueries()).GetStandardRawMaterialsForRefreshingPrices(Token);
            try
            {
                int iCount = rs.RecordCount;

                if (iCount == 0)
                {
                    return;
                }

                for (int i = 0; i < iCount; i++)
                {
                    // The invariant culture makes text values parse with a period as the decimal
                    // separator, whatever the thread's culture is.
                    double iPrice = Convert.ToDouble(rs.Fields.Item("Price").Value, System.Globalization.CultureInfo.InvariantCulture);
                    // Rows with a zero or negative price are skipped, but the cursor still moves
                    // on below.
                    if (iPrice > 0)
                    {
                        dynamic itemCode_ = rs.Fields.Item("ItemCode").Value;
                        dynamic revCode_ = rs.Fields.Item("RevCode").Value;
                        dynamic costCode_ = rs.Fields.Item("CostCode").Value;
                        // The item costing is located by item, revision and cost category instead
                        // of by code. Get returns false when it cannot be found, and that case
                        // throws.
                        IItemCosting itemCosting_ = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemCosting) as IItemCosting;
                        if (!itemCosting_.Get(itemCode_, revCode_, costCode_))
                        {
                            throw new Exception(string.Format("Item costing could not be retrieved (item: {0}, revision: {1}, cost category: {2}).", itemCode_, revCode_, costCode_));
                        }

                        // The new price is applied in memory and saved by the following Update. A
                        // non-zero result from Update aborts the whole restore.
                        itemCosting_.Revaluate(iPrice);
                        if (itemCosting_.Update() != 0)
                        {
                            throw new Exception(string.Format("Item costing price updating failure (item: {0}, revision: {1}, cost category: {2}).", itemCode_, revCode_, costCode_));
                        }
                    }

                    rs.MoveNext();
                }
            }
            finally
            {
                rs.CleanMemory();
            }
        }
    }
}
