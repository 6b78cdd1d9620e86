/*
 * Drives two flows for a time-registry entry: preparing and opening a quick-issue dialog from a
 * scanned item, batch/serial number and bin, and posting setup and run quantity registrations.
 * OpenQuickIssue preselects an item, batch and bin on issuePickManager, after a confirmation
 * prompt for locked batches. It then opens the dialog with AfterDialogMethod as its callback,
 * which adds the selected item to the picked list and carries the batch quantity onto the new
 * line's batch selector. CanAdd gates the quantity registration, and ProcessQtyRegistration writes
 * one record per nonzero quantity and reason line through CreateQtyRecord, resetting the busy
 * flags however it ends.
 */
using CylaLia.PDC.Data.Model;
using CylaLia.PDC.Data.Model.PickAndPack;
using CylaLia.PDC.Data.Model.PickAndPack.Selectors;
using CylaLia.PDC.UI.Resources.Translations;
using NLog;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Translations = CylaLia.PDC.UI.Resources.Translations.Translations;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {
        /// <summary>
        /// Declared async void so it can await the locked-batch prompts before the dialog opens;
        /// callers cannot await it, and the dialog is shown only after any prompt has been
        /// answered. An empty itemCode, or one that matches no item, falls through to the lookup by
        /// batch/serial number.
        /// </summary>
        public async void OpenQuickIssue(string itemCode, string batchSerialNumber, string localization, double quantity, string itemSequence)
        {
            // Stays false when no item matched by code, which is what switches to the batch-number
            // lookup further down.
            bool isItemSelected = false;
            if (!string.IsNullOrEmpty(itemCode))
            {
                MaterialData item = null;
                // Matches itemCode against either ItemCode or BarCode, case-insensitively; with a
                // sequence, the item's Sequence as text must also match, so the same code on two
                // lines can be told apart. The first match wins.
                if (string.IsNullOrEmpty(itemSequence))
                    item = issuePickManager.AvailbleItems.Where(p => string.Equals(p.ItemCode, itemCode, StringComparison.CurrentCultureIgnoreCase) || string.Equals(p.BarCode, itemCode, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                else
                    item = issuePickManager.AvailbleItems.Where(p => (string.Equals(p.ItemCode, itemCode, StringComparison.CurrentCultureIgnoreCase) || string.Equals(p.BarCode, itemCode, StringComparison.CurrentCultureIgnoreCase)) && itemSequence.Equals(p.Sequence.ToString(), StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                bool blockBatch = false;
                if (item != null)
                {
                    isItemSelected = true;
                    issuePickManager.SelectedItem = item;
                    if (item.ManagedBy == MaterialData.ItemManagedBy.Batch || item.ManagedBy == MaterialData.ItemManagedBy.Serial)
                    {
                        if (!string.IsNullOrEmpty(batchSerialNumber))
                        {
                            var batchSerial = issuePickManager.SelectedItem.ItemWhsInfo.Where(p => string.Equals(p.DistNumber, batchSerialNumber, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                            // A locked batch is taken only if the user confirms the prompt;
                            // declining sets blockBatch, which keeps it from being selected and
                            // from receiving the quantity.
                            if (batchSerial != null && batchSerial.Locked)
                            {
                                if (!await MainWindow.PickpackWindow.ShowMessageDialog(Translations.BatchIsNotReleased, batchSerial.DistNumber))
                                    blockBatch = true;
                            }
                            if (batchSerial != null && !blockBatch)
                                issuePickManager.SelectedBatch = batchSerial;
                        }
                        if (!string.IsNullOrEmpty(localization))
                        {
                            // Narrows the item's warehouse entries to those in the given bin,
                            // replacing the collection on the selected item itself; since
                            // SelectedItem is item, the next line searches the already filtered
                            // list. If no entry is in that bin, the list becomes empty and the bin
                            // location becomes null.
                            issuePickManager.SelectedItem.ItemWhsInfo = new System.Collections.ObjectModel.ObservableCollection<MaterialData.BatchSerialData>(item.ItemWhsInfo.Where(p => string.Equals(p.BinCode.ToString(), localization, StringComparison.CurrentCultureIgnoreCase)).ToList());
                            issuePickManager.selectedBinLocation = item.ItemWhsInfo.Where(p => string.Equals(p.BinCode.ToString(), localization, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault()?.BinCode;
                        }
                        // A quantity of 0 means none was given, so whatever quantity the batch
                        // already has is left in place.
                        if (quantity != 0 && issuePickManager.SelectedBatch != null && !blockBatch)
                            issuePickManager.SelectedBatch.AssignedQuantity = quantity;
                    }
                    else { issuePickManager.selectedBinLocation = localization; }
                }
            }
            // With no item matched, the batch/serial number alone picks the item, taking the first
            // available item that holds an entry with that number.
            if (!isItemSelected)
            {
                if (!string.IsNullOrEmpty(batchSerialNumber))
                {
                    if (issuePickManager.AvailbleItems.Count > 0)
                    {
                        var item = issuePickManager.AvailbleItems.Where(p => p.ItemWhsInfo.Any(t => string.Equals(t.DistNumber, batchSerialNumber, StringComparison.CurrentCultureIgnoreCase))).FirstOrDefault();
                        MaterialData.BatchSerialData batchSerial = null;
                        // With a bin given, the entry must also sit in that bin; if it does not,
                        // batchSerial stays null and nothing is selected.
                        if (!string.IsNullOrEmpty(localization) && item != null)
                            batchSerial = item.ItemWhsInfo.Where(p => string.Equals(p.DistNumber, batchSerialNumber, StringComparison.CurrentCultureIgnoreCase) && string.Equals(p.BinCode, localization, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                        else if (item != null)
                            batchSerial = item.ItemWhsInfo.Where(p => string.Equals(p.DistNumber, batchSerialNumber, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

                        bool blockBatch = false;
                        if (batchSerial != null)
                        {
                            // On this path the release prompt is shown only for batch-managed
                            // items, whereas the path above also prompts for serial-managed ones.
                            if (item.ManagedBy == MaterialData.ItemManagedBy.Batch)
                            {
                                if (batchSerial.Locked)
                                {
                                    if (!await MainWindow.PickpackWindow.ShowMessageDialog(Translations.BatchIsNotReleased, batchSerial.DistNumber))
                                        blockBatch = true;
                                }
                            }
                        }

                        if (batchSerial != null && !blockBatch)
                        {
                            issuePickManager.SelectedItem = item;
                            issuePickManager.SelectedBatch = batchSerial;
                        }
                        if (batchSerial != null && !blockBatch)
                        {
                            // The bin comes from the matched batch entry rather than from the
                            // localization argument.
                            issuePickManager.selectedBinLocation = issuePickManager.SelectedBatch.BinCode;
                            if (quantity != 0)
                                issuePickManager.SelectedBatch.AssignedQuantity = quantity;
                        }
                    }
                }
            }

            // Resets the parent's flag and shows the confirm button before handing the manager to
            // the dialog; AfterDialogMethod runs when the dialog returns.
            Parent.blockOpenNextPickAndPackWindow = false;
            issuePickManager.VisibleAffirmativeButton = true;
            MainWindow.GlobalWindow.ShowQuickIssueDialog(issuePickManager, AfterDialogMethod);
        }

        /// <summary>
        /// Callback for the quick-issue dialog. The last picked item is treated as the line just
        /// added by ExecAddNewItem, and its line quantity is taken from the dialog's Quantity.
        /// </summary>
        private void AfterDialogMethod(bool success)
        {
            issuePickManager.ExecAddNewItem(issuePickManager.SelectedItem);
            var AddedItem = issuePickManager.PickedItems.LastOrDefault();
            if (AddedItem != null)
            {
                AddedItem.Item.LineQuantity = issuePickManager.Quantity;
                if (issuePickManager.SelectedItem.ManagedBy == MaterialData.ItemManagedBy.Batch || issuePickManager.SelectedItem.ManagedBy == MaterialData.ItemManagedBy.Serial)
                {
                    if (issuePickManager.SelectedBatch != null)
                    {
                        PickAndPack.MaterialData.BatchSerialData selectedBatchItem = null;
                        // Batch-managed items look the batch up in the selector's AvailbleItems,
                        // serial-managed ones in BaseAvailbleItems, both by exact DistNumber; the
                        // dialog's assigned quantity is then copied over and assigned through the
                        // selector.
                        if (issuePickManager.SelectedItem.ManagedBy == MaterialData.ItemManagedBy.Batch)
                            selectedBatchItem = (AddedItem.SelectorManager as BatchIssueSelector).AvailbleItems.Where(p => p.DistNumber == issuePickManager.SelectedBatch.DistNumber).FirstOrDefault();
                        else
                            selectedBatchItem = (AddedItem.SelectorManager as BatchIssueSelector).BaseAvailbleItems.Where(p => p.DistNumber == issuePickManager.SelectedBatch.DistNumber).FirstOrDefault();
                        if (selectedBatchItem != null)
                        {
                            selectedBatchItem.AssignedQuantity = issuePickManager.SelectedBatch.AssignedQuantity;
                            (AddedItem.SelectorManager as BatchIssueSelector).ExecAssign(selectedBatchItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enables adding a quantity registration. Example: RunDamagedQty 2 with run reasons whose
        /// quantities sum to 0 returns false until a reason quantity is entered. While Adding is
        /// true, a missing pass-to person or resource no longer blocks.
        /// </summary>
        private bool CanAdd(object param)
        {
            if (QtyComplateModel.Int32NumberOfResources < 1)
                return false;
            if (QtyComplateModel.PassToOtherPerson)
                if (QtyComplateModel.PassToPersonID == 0 && !Adding)
                    return false;
            if (QtyComplateModel.PassToOtherResource)
                if (string.IsNullOrEmpty(QtyComplateModel.SelectedResource) && !Adding)
                    return false;

            if (QtyComplateModel.RunDamagedQty > 0)
            {
                if (QtyComplateModel.RunReasons == null)
                    return false;
                if (QtyComplateModel.RunReasons.Sum(p => p.Quantity) == 0)
                    return false;
            }
            if (QtyComplateModel.SetupDamagedQty > 0)
            {
                if (QtyComplateModel.SetupReasons == null)
                    return false;
                if (QtyComplateModel.SetupReasons.Sum(p => p.Quantity) == 0)
                    return false;
            }

            return true;
        }

        private void ProcessQtyRegistration()
        {
            // Cleared first so the message reports only a failure from this run.
            LastDocumetnAddMessage = string.Empty;
            AddingDocument = true;
            FreezeRefresh = true;
            try
            {
                if (QtyComplateModel != null)
                {
                    // Plain setup and run quantities are written without reason code or type; S
                    // marks setup and R marks run.
                    if (QtyComplateModel.SetupQuantity != 0)
                    {
                        CreateQtyRecord(QtyComplateModel.SetupQuantity, "S", "", "", QtyComplateModel.SetupRemarks);
                    }
                    if (QtyComplateModel.RunQuantity != 0)
                    {
                        CreateQtyRecord(QtyComplateModel.RunQuantity, "R", "", "", QtyComplateModel.RunRemarks);
                    }

                    if (QtyComplateModel.SetupReasons != null && QtyComplateModel.SetupReasons.Count > 0)
                    {
                        // Reason lines already marked Added or with no quantity are skipped; this
                        // method does not set Added itself.
                        foreach (var rec in QtyComplateModel.SetupReasons.Where(l => l.Quantity > 0 && !l.Added))
                        {
                            CreateQtyRecord(rec.Quantity, "S", rec.ReasonCode, rec.Type, rec.Remarks);
                        }
                    }

                    if (QtyComplateModel.RunReasons != null && QtyComplateModel.RunReasons.Count > 0)
                    {
                        foreach (var rec in QtyComplateModel.RunReasons.Where(l => l.Quantity > 0 && !l.Added))
                        {
                            CreateQtyRecord(rec.Quantity, "R", rec.ReasonCode, rec.Type, rec.Remarks);
                        }
                    }
                }
            }
            catch (AggregateException ex)
            {
                // CreateQtyRecord blocks on Task.Result, so failures from the create command
                // arrive wrapped in an AggregateException; the inner message is the one logged and
                // shown. Records written before the failure stay written, and later ones are not
                // attempted.
                if (ex.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                    LastDocumetnAddMessage = ex.InnerException.Message;
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
                    LastDocumetnAddMessage = ex.Message;
                }
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Fatal, ex.Message, ex);
                LastDocumetnAddMessage = ex.Message;
            }
            finally
            {
                // Runs on success or failure so the entry, the background worker flag and the
                // quantity panel are not left in the busy state.
                AddingDocument = false;
                FreezeRefresh = false;
                Adding = false;
                Parent.Parent.BW.Executing = false;
                if (QtyComplateModel != null)
                    if (QtyComplateModel.Visible)
                        QtyComplateModel.Visible = false;
            }
        }

        /// <summary>
        /// Builds one registration tied to this entry's base document, resource line, employee and
        /// tile, then waits synchronously for the create command.
        /// </summary>
        private void CreateQtyRecord(double qty, string Type, string reasonCode, string reasonType, string remarks)
        {
            CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeQuantityRegistration.TimeQuantityRegistration q = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeQuantityRegistration.TimeQuantityRegistration();
            q.Code = 0;
            q.Name = "";
            q.U_Quantity = qty;
            q.U_BaseEntry = MorDocEntry;
            q.U_BaseLine = ResourceLineNum;
            q.U_Type = Type;
            q.U_SourceType = "PDC";
            q.U_EmpID = EmployeeID;
            q.U_TileCode = code;

            q.U_ReasonCode = reasonCode;
            // Maps the reason type: null or empty gives an empty string, Rework in any letter case
            // gives RW, and any other value gives SC; for example Scrap becomes SC.
            q.U_ReasonType = string.IsNullOrEmpty(reasonType) ? "" : reasonType.Equals("Rework", StringComparison.CurrentCultureIgnoreCase) ? "RW" : "SC";
            q.U_Remarks = remarks;
            // The returned result is discarded; only an exception from the call reaches the
            // caller.
            _ = BaseModel.AppEngineClient.Commands.CreateTimeQuantityRegistration(q).Result;
        }
    }
}
