/*
 * Resolves a scanned barcode into a quick issue selection, and records produced quantities for
 * this time registry entry. OpenQuickIssue matches the scan to an item, a batch or serial and a
 * bin on the shared issuePickManager, asks the user about locked batches, and then opens the quick
 * issue dialog with AfterDialogMethod as its callback. AfterDialogMethod turns that selection into
 * a picked line and copies the chosen batch quantity into the line's batch selector. CanAdd checks
 * the completion model before a registration, and ProcessQtyRegistration writes one record per
 * setup, run and reason quantity through CreateQtyRecord, reporting any failure in
 * LastDocumetnAddMessage.
 */
using CylaLia.PDC.Data.Model.PickAndPack;
using CylaLia.PDC.UI.Resources.Translations;
using NLog;
using System;
using System.ComponentModel;
using System.Linq;
using System.Timers;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {
        /// <summary>
        /// The method is async void, so callers cannot await it. Control returns to the caller at
        /// the first lock-confirmation dialog, and the quick issue dialog opens only after every
        /// lookup and prompt has finished.
        /// </summary>
        public async void OpenQuickIssue(string itemCode, string batchSerialNumber, string localization, double quantity,
            string itemSequence)
        {

            // Stays false when itemCode is empty or matches nothing. In that case the batch/serial
            // fallback lookup further down gets its turn.
            bool isItemSelected = false;
            if (!string.IsNullOrEmpty(itemCode))
            {
                MaterialData item;
                // With no sequence, the first item whose item code or barcode equals the scan
                // (ignoring case) is taken. With a sequence such as "2", the item's Sequence must
                // also print as "2".
                if (string.IsNullOrEmpty(itemSequence))
                    item = issuePickManager.AvailbleItems.Where(
                        p =>
                        {
                            return (string.Equals(p.ItemCode, itemCode,
                                       StringComparison.CurrentCultureIgnoreCase) ||
                                    string.Equals(p.BarCode, itemCode,
                                        StringComparison.CurrentCultureIgnoreCase));
                        }).FirstOrDefault();
                else
                {
                    item = issuePickManager.AvailbleItems.Where(
                        p =>
                        {
                            return (string.Equals(p.ItemCode, itemCode,
                                       StringComparison.CurrentCultureIgnoreCase) ||
                                    string.Equals(p.BarCode, itemCode,
                                        StringComparison.CurrentCultureIgnoreCase)) &&
                                   itemSequence.Equals(p.Sequence.ToString(), StringComparison.InvariantCultureIgnoreCase);
                        }).FirstOrDefault();
                }
                // Set when the user answers No to using a locked batch. It then keeps that batch
                // from being selected or given a quantity.
                bool blockBatch = false;
                if (item != null)
                {
                    isItemSelected = true;
                    // SelectedItem and item now refer to the same object, so the bin filter below
                    // changes this item's own ItemWhsInfo.
                    issuePickManager.SelectedItem = item;
                    if (item.ManagedBy == MaterialData.ItemManagedBy.Batch ||
                        item.ManagedBy == MaterialData.ItemManagedBy.Serial)
                    {
                        if (!string.IsNullOrEmpty(batchSerialNumber))
                        {
                            // Looks up the scanned batch or serial by DistNumber within the
                            // selected item's warehouse entries.
                            var batchSerial = issuePickManager.SelectedItem.ItemWhsInfo
                                .Where(p => string.Equals(p.DistNumber, batchSerialNumber,
                                    StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                            if (batchSerial != null && batchSerial.Locked)
                            {
                                bool result = await MainWindow.PickpackWindow.ShowMessageDialog(
                                    Translations.BatchIsNotReleased, batchSerial.DistNumber);
                                if (result == false)//false == NO
                                {
                                    blockBatch = true;
                                }

                            }
                            // An unknown number leaves SelectedBatch as it was. A locked batch the
                            // user refused is also not selected.
                            if (batchSerial != null && !blockBatch)
                            {
                                issuePickManager.SelectedBatch = batchSerial;
                            }
                        }

                        if (!string.IsNullOrEmpty(localization))
                        {
                            // The right-hand side still reads the full list before the assignment
                            // replaces it. Afterwards the item only shows entries in the scanned
                            // bin, and the list is empty if none match.
                            issuePickManager.SelectedItem.ItemWhsInfo = new System.Collections.ObjectModel.ObservableCollection<MaterialData.BatchSerialData>(item.ItemWhsInfo.Where(
                                p =>
                                {
                                    return string.Equals(p.BinCode.ToString(), localization,
                                        StringComparison.CurrentCultureIgnoreCase);
                                }).ToList());
                            // Evaluates to null when no entry lies in the scanned bin, because of
                            // the null-conditional on BinCode.
                            issuePickManager.selectedBinLocation = issuePickManager.SelectedItem.ItemWhsInfo
                                .Where(p =>
                                {
                                    return string.Equals(p.BinCode.ToString(), localization,
                                        StringComparison.CurrentCultureIgnoreCase);
                                }).FirstOrDefault()?.BinCode;
                        }
                        // Zero means no quantity was scanned. The quantity goes to whatever batch
                        // is currently selected on the manager.
                        if (quantity != 0 && issuePickManager.SelectedBatch != null && !blockBatch)
                        {
                            issuePickManager.SelectedBatch.AssignedQuantity = quantity;
                        }

                    }
                    else
                    {
                        // Items without batch or serial management have no per-bin entries to
                        // filter, so the scanned location is taken as given.
                        issuePickManager.selectedBinLocation = localization;
                    }
                }
            }
            // Fallback for a scan that names only a batch or serial number: the first item holding
            // that DistNumber is chosen.
            if (!(isItemSelected) && !string.IsNullOrEmpty(batchSerialNumber) &&
                issuePickManager.AvailbleItems.Count > 0)
            {
                MaterialData.BatchSerialData batchSerial = null;
                var item = issuePickManager.AvailbleItems.Where(p => p.ItemWhsInfo.Any(t => string.Equals(t.DistNumber, batchSerialNumber,
                        StringComparison.CurrentCultureIgnoreCase))).FirstOrDefault();


                // When a location is given, the batch must match both the number and the bin. A
                // batch with the right number in another bin therefore yields null and nothing is
                // selected.
                if (!string.IsNullOrEmpty(localization) && item != null)
                {
                    batchSerial = item.ItemWhsInfo
                    .Where(p => string.Equals(p.DistNumber, batchSerialNumber,
                        StringComparison.CurrentCultureIgnoreCase) &&
                        string.Equals(p.BinCode, localization,
                        StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                }
                else if (item != null)
                {
                    batchSerial = item.ItemWhsInfo
                       .Where(p => string.Equals(p.DistNumber, batchSerialNumber,
                           StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                }
                bool blockBatch = false;

                // On this path the release prompt is shown for batch-managed items only. The
                // item-code path above also prompts for serial-managed ones.
                if (batchSerial != null && item.ManagedBy == MaterialData.ItemManagedBy.Batch)
                {
                    if (batchSerial.Locked)
                    {
                        bool result = await MainWindow.PickpackWindow.ShowMessageDialog(
                            Translations.BatchIsNotReleased, batchSerial.DistNumber);
                        if (result == false)//false == NO
                        {
                            blockBatch = true;
                        }
                    }
                }

                // Item and batch are set together, so a refused or unmatched batch leaves the
                // previous selection untouched.
                if (batchSerial != null && !blockBatch)
                {
                    issuePickManager.SelectedItem = item;

                    issuePickManager.SelectedBatch = batchSerial;
                }
                // Applies only to a batch selected by this lookup.
                if (batchSerial != null && !blockBatch)
                {
                    // The bin is taken from the batch itself rather than from the scanned
                    // location.
                    issuePickManager.selectedBinLocation = issuePickManager.SelectedBatch.BinCode;
                    if (quantity != 0)
                    {
                        issuePickManager.SelectedBatch.AssignedQuantity = quantity;
                    }
                }
            }
            // Runs on every path, including when nothing matched, so the dialog still opens for
            // manual selection.
            Parent.blockOpenNextPickAndPackWindow = false;
            issuePickManager.VisibleAffirmativeButton = true;
            MainWindow.GlobalWindow.ShowQuickIssueDialog(issuePickManager,
                new MainWindow.AfterBarcodeDialogDelgate(AfterDialogMethod));
        }

        /// <summary>
        /// The quick issue dialog calls this back. It adds the current SelectedItem as a new picked
        /// line and treats the last entry of PickedItems as that new line.
        /// </summary>
        private void AfterDialogMethod(bool success)
        {
            issuePickManager.ExecAddNewItem(issuePickManager.SelectedItem);
            var lastAddedItem =
                       issuePickManager.PickedItems.LastOrDefault();
            if (lastAddedItem != null)
            {
                // The dialog's Quantity becomes the line quantity before any batch assignment.
                lastAddedItem.Item.LineQuantity = issuePickManager.Quantity;
                if (issuePickManager.SelectedItem.ManagedBy == MaterialData.ItemManagedBy.Batch ||
                    issuePickManager.SelectedItem.ManagedBy == MaterialData.ItemManagedBy.Serial)
                {
                    if (issuePickManager.SelectedBatch != null)
                    {
                        MaterialData.BatchSerialData BSD = null;
                        // Batch items are matched against the selector's AvailbleItems and serial
                        // items against BaseAvailbleItems. In both cases the match is by
                        // DistNumber.
                        if (issuePickManager.SelectedItem.ManagedBy == MaterialData.ItemManagedBy.Batch)
                        {
                            BSD = ((CylaLia.PDC.Data.Model.PickAndPack.Selectors.BatchIssueSelector)lastAddedItem.SelectorManager).AvailbleItems.Where(p => p.DistNumber == issuePickManager.SelectedBatch.DistNumber).FirstOrDefault();
                        }
                        else
                        {
                            BSD = ((CylaLia.PDC.Data.Model.PickAndPack.Selectors.BatchIssueSelector)lastAddedItem.SelectorManager).BaseAvailbleItems.Where(p => p.DistNumber == issuePickManager.SelectedBatch.DistNumber).FirstOrDefault();
                        }
                        if (BSD != null)
                        {
                            // Copies the quantity set during OpenQuickIssue onto the line's own
                            // batch entry. ExecAssign then applies it to the line.
                            BSD.AssignedQuantity = issuePickManager.SelectedBatch.AssignedQuantity;
                            ((CylaLia.PDC.Data.Model.PickAndPack.Selectors.BatchIssueSelector)lastAddedItem.SelectorManager).ExecAssign(BSD);

                        }

                    }
                }
            }
        }


        /// <summary>
        /// Gate for adding a registration; each failed check returns false.
        /// </summary>
        private bool CanAdd(object param)
        {
            // At least one resource is required.
            if (QtyComplateModel.Int32NumberOfResources < 1)
                return false;
            // The person and resource checks are skipped while Adding is true.
            if (QtyComplateModel.PassToOtherPerson && QtyComplateModel.PassToPersonID == 0 && !Adding)
                return false;

            if (QtyComplateModel.PassToOtherResource && string.IsNullOrEmpty(QtyComplateModel.SelectedResource) &&
                !Adding) return false;

            // A damaged quantity needs reasons whose quantities add up to a nonzero total. For
            // example, RunDamagedQty 3 with two reasons of 0 each sums to 0, so the check fails.
            if (QtyComplateModel.RunDamagedQty > 0)
            {
                if (QtyComplateModel.RunReasons == null ||
                    QtyComplateModel.RunReasons.Sum(p => p.Quantity) == 0)
                    return false;
            }

            if (QtyComplateModel.SetupDamagedQty > 0)
            {
                if (QtyComplateModel.SetupReasons == null ||
                    QtyComplateModel.SetupReasons.Sum(p => p.Quantity) == 0)
                    return false;
            }

            return true;
        }



        /// <summary>
        /// Writes the registrations one at a time. If one fails, the records written before it
        /// remain and the rest are skipped.
        /// </summary>
        private void ProcessQtyRegistration()
        {
            LastDocumetnAddMessage = string.Empty;
            AddingDocument = true;
            // Suppresses refreshes while records are being written. The finally block clears it
            // again.
            FreezeRefresh = true;
            try
            {
                if (QtyComplateModel != null)
                {
                    if (QtyComplateModel.SetupQuantity != 0)
                    {
                        // Setup quantities are written with type "S" and run quantities with "R",
                        // without a reason code or reason type.
                        CreateQtyRecord(QtyComplateModel.SetupQuantity, "S", "", "", QtyComplateModel.SetupRemarks);
                    }

                    if (QtyComplateModel.RunQuantity != 0)
                    {
                        CreateQtyRecord(QtyComplateModel.RunQuantity, "R", "", "", QtyComplateModel.RunRemarks);
                    }

                    if (QtyComplateModel.SetupReasons != null && QtyComplateModel.SetupReasons.Count > 0)
                    {
                        // Reason lines are written only if their quantity is positive and Added is
                        // false.
                        foreach (var l in QtyComplateModel.SetupReasons.Where(l => l.Quantity > 0 && !l.Added))
                        {
                            CreateQtyRecord(l.Quantity, "S", l.ReasonCode, l.Type, l.Remarks);
                        }
                    }

                    if (QtyComplateModel.RunReasons != null && QtyComplateModel.RunReasons.Count > 0)
                    {
                        foreach (var l in QtyComplateModel.RunReasons.Where(l => l.Quantity > 0 && !l.Added))
                        {
                            CreateQtyRecord(l.Quantity, "R", l.ReasonCode, l.Type, l.Remarks);
                        }
                    }
                }
            }
            catch (AggregateException ex)
            {
                // CreateQtyRecord blocks on Task.Result, which wraps a server failure in an
                // AggregateException. The inner exception carries the useful message.
                if (ex.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                    LastDocumetnAddMessage = ex.InnerException.Message;
                }
                else
                {
                    logger.LogException(LogLevel.Error, ex.Message, ex);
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
                // Clears the busy flags and hides the completion model whether or not a record
                // failed.
                AddingDocument = false;
                FreezeRefresh = false;
                Adding = false;
                Parent.Parent.BW.Executing = false;
                if (QtyComplateModel != null && QtyComplateModel.Visible)
                {
                    QtyComplateModel.Visible = false;
                }
            }
        }

        /// <summary>
        /// Builds one time-quantity registration from this entry's order document, resource line,
        /// employee and code fields, then sends it.
        /// </summary>
        private void CreateQtyRecord(double qty, string Type, string reasonCode, string reasonType, string remarks)
        {
            CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeQuantityRegistration.TimeQuantityRegistration tqr
                = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeQuantityRegistration.TimeQuantityRegistration();

            tqr.Code = 0;
            tqr.Name = "";
            tqr.U_Quantity = qty;
            tqr.U_BaseEntry = MorDocEntry;
            tqr.U_BaseLine = ResourceLineNum;
            tqr.U_Type = Type;
            tqr.U_SourceType = "PDC";
            tqr.U_EmpID = EmployeeID;
            tqr.U_TileCode = code;


            tqr.U_ReasonCode = reasonCode;
            // An empty reason type maps to "". "Rework" maps to "RW" regardless of case, and any
            // other value maps to "SC".
            tqr.U_ReasonType = string.IsNullOrEmpty(reasonType) ? "" : reasonType.Equals("Rework", StringComparison.CurrentCultureIgnoreCase) ? "RW" : "SC";
            tqr.U_Remarks = remarks;

            // Result blocks the calling thread until the server command completes. A failure
            // surfaces as an AggregateException for ProcessQtyRegistration to catch.
            var t = BaseModel.AppEngineClient.Commands.CreateTimeQuantityRegistration(tqr).Result;
        }
    }
}
