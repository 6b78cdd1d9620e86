/*
 * Builds a pick receipt for a manufacturing order from the lines the user picked, and manages how
 * lines join the pick list. Lines enter through ExecAddNewItem, which sets a default quantity and
 * moves a Loaded document into Update state. PrepareMaterialData fills an item's warehouse choices
 * and one new batch or serial entry. ExecConfirm checks the order status, then runs
 * CreateNewPickReceipt on a separate thread while a progress view is shown. That method either
 * creates a new receipt (Add state) or appends the unloaded lines to the stored receipt (Update
 * state). It reports its outcome through AddingDocument and LastDocumentAddMessage.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.PDC.Data.Model.PickAndPack.Selectors;
using CylaLia.PDC.Data.Model.PickAndPack.StateModel;
using CylaLia.PDC.Data.Model.Printing;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt;
using MahApps.Metro.Controls.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CylaLia.PDC.Data.Model.UDF;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
    public partial class ReceiptPickManager : BasePickPackManager
    {
        #region Load Document

        /// <summary>
        /// Clears DocumentHistory and rebuilds the material history for docentry, using the UDF
        /// definitions of "CT_PF_PRE2", the same table the constructor loads into BSUdfItems.
        /// Failures are only logged, so the history may stay empty after an error.
        /// </summary>
        public override void LoadMaterialHistory(int docentry)
        {
            try
            {
                DocumentHistory.Clear();
                MaterialHistoryModel = new History.ReceiptMaterialHistory(UDFManager.GetUDFs(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.ObjectTypes.PDC_MOR, "CT_PF_PRE2"), docentry);
            }
            catch (AggregateException ex)
            {
                // An AggregateException wraps the real failure, so its inner exception is logged
                // when present; otherwise the wrapper itself is logged.
                if (ex.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Loading only moves the state machine to Loaded. ExecAddNewItem later promotes Loaded to
        /// Update when the first line is added.
        /// </summary>
        protected override void ExecLoadDocument(object param)
        {
            ChangeStatus(DocumentStateManager.State.Loaded);
        }

        /// <summary>
        /// Runs before any receipt object is built. A single picked line below zero throws, and the
        /// catch in CreateNewPickReceipt turns that into LastDocumentAddMessage, so nothing is
        /// sent. Zero quantities pass.
        /// </summary>
        private void ValidationNegativeQty()
        {
            if (PickedItems.Any(p => p.Item.LineQuantity < 0))
            {
                throw new Exception(UI.Resources.Translations.Translations.CantReceiptNegativeQty);
            }
        }

        /// <summary>
        /// Runs on the worker thread started by ExecConfirm. It builds one required item per picked
        /// line that is not yet loaded; its shape depends on how the item is managed. All errors
        /// are caught, and their message is stored in LastDocumentAddMessage rather than thrown.
        /// </summary>
        private void CreateNewPickReceipt()
        {
            try
            {
                // AddingDocument stays true for the whole run and is reset in the finally block,
                // whatever the outcome.
                AddingDocument = true;
                LastDocumentAddMessage = string.Empty;

                ValidationNegativeQty();
                // The header is dated today and carries the manager's remarks and employee. In
                // Update state this object is replaced below, so these values apply only to new
                // receipts.
                var pickReceipt = new ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt.PickReceipt();
                pickReceipt.U_Date = DateTime.Today;
                pickReceipt.U_Remarks = Remarks;
                pickReceipt.U_Employee = BaseModel.EmployeeID;

                pickReceipt.RequiredItems = new System.Collections.Generic.List<PickReceiptRequiredItems>();

                if (StateManager.DocumentState == DocumentStateManager.State.Update)
                {
                    // The fetched receipt replaces the one built above, including its
                    // RequiredItems, so new lines are appended after the lines already stored.
                    // .Result blocks this worker thread, and a failure arrives as an
                    // AggregateException in the outer catch.
                    pickReceipt = BaseModel.AppEngineClient.Commands.GetPickReceipt(PickEntry).Result;
                }

                // Lines marked Loaded already belong to the stored receipt and are skipped, so
                // they are not sent twice.
                foreach (var pickItem in PickedItems.Where(p => p.Loaded == false))
                {
                    // Without a chosen warehouse, DefaultWhsCode is used. The same code drives the
                    // bin check below and, for unmanaged items, both the source and destination
                    // warehouse.
                    var whsCode = pickItem.Item.SelectedWarehouse == null
                                                                     ? DefaultWhsCode
                                                                     : pickItem.Item.SelectedWarehouse.WhsCode;
                    // Decides whether each picked entry gets a bin allocation record.
                    bool isManagedByBin = ManagedByBins(whsCode);
                    PickReceiptRequiredItems requiredReceiptItem;
                    PickReceiptPickedItems pickedItem;
                    // Unmanaged items get one picked entry holding the whole line quantity. Serial
                    // and batch items get one entry per selector row with AssignedQuantity above
                    // zero. A ManagedBy value matching none of the cases adds nothing for the
                    // line.
                    switch (pickItem.Item.ManagedBy)
                    {
                        case MaterialData.ItemManagedBy.None:

                            requiredReceiptItem = new PickReceiptRequiredItems();
                            requiredReceiptItem.U_DocType = "59";
                            requiredReceiptItem.U_ItemCode = pickItem.Item.ItemCode;
                            requiredReceiptItem.U_PickedQty = pickItem.Item.LineQuantity;
                            requiredReceiptItem.U_PlannedQty = pickItem.Item.PlannedQuantity;
                            requiredReceiptItem.U_BaseEntry = BaseTile.MorDocEntry;
                            requiredReceiptItem.U_BaseLineNo = pickItem.Item.BaseLineNum;

                            requiredReceiptItem.U_SrcWhsCode = whsCode;
                            requiredReceiptItem.U_DstWhsCode = whsCode;
                            requiredReceiptItem.U_OprCode = BaseTile.OperationCode;
                            requiredReceiptItem.U_BaseRef = pickItem.Item.Type;
                            requiredReceiptItem.U_BaseType = "999000001";
                            requiredReceiptItem.U_RevisionCode = pickItem.Item.RevisionCode;

                            pickedItem = new PickReceiptPickedItems();
                            // The single picked entry carries the full line quantity. For example,
                            // LineQuantity 7 gives one entry of 7.
                            pickedItem.U_Quantity = pickItem.Item.LineQuantity;
                            pickedItem.U_ItemCode = pickItem.Item.ItemCode;

                            if (isManagedByBin)
                            {
                                // The whole line quantity is allocated to the item's one
                                // BinLocation.
                                var binAll = new PickReceiptBinAllocations();
                                binAll.U_Quantity = pickItem.Item.LineQuantity;
                                binAll.U_BinAbsEntry = pickItem.Item.BinLocation;

                                if (pickedItem.BinAllocations == null)
                                {
                                    pickedItem.BinAllocations = new System.Collections.Generic.List<PickReceiptBinAllocations>();
                                }
                                pickedItem.BinAllocations.Add(binAll);
                            }

                            if (pickedItem.UDFs == null)
                            {
                                pickedItem.UDFs = new Dictionary<string, object>();
                            }
                            try
                            {
                                // UDF values for an unmanaged item come from the first available
                                // row of the line's selector. With another selector type the
                                // as-cast yields null and the member access throws. An empty row
                                // list makes First throw. Both cases are caught below and logged,
                                // leaving UDFs empty.
                                foreach (var head in (pickItem.SelectorManager as BatchReceiptSelector).AvailbleItems.First().UDFItems.UDFItems)
                                {
                                    try
                                    {
                                      // Dictionary.Add throws for a key already present; the empty
                                      // catch drops that entry and keeps the first value.
                                      pickedItem.UDFs.Add(head.Key, head.Value.Value);
                                    }
                                    catch { }
                                }
                            }
                            catch (Exception ex)
                            {
                                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
                            }

                            if (requiredReceiptItem.PickedItems == null)
                            {
                                requiredReceiptItem.PickedItems = new System.Collections.Generic.List<PickReceiptPickedItems>();
                            }

                            requiredReceiptItem.PickedItems.Add(pickedItem);

                            pickReceipt.RequiredItems.Add(requiredReceiptItem);

                            break;

                        // Serial rows come from baseAvailbleItems, not AvailbleItems as in the
                        // batch case. The number, lot and manufacturer fields use the Sn-named
                        // properties, while dates and status use the Bn-named ones.
                        case MaterialData.ItemManagedBy.Serial:

                            requiredReceiptItem = new PickReceiptRequiredItems();
                            requiredReceiptItem.U_DocType = "59";
                            requiredReceiptItem.U_ItemCode = pickItem.Item.ItemCode;
                            requiredReceiptItem.U_PickedQty = pickItem.Item.LineQuantity;
                            requiredReceiptItem.U_PlannedQty = pickItem.Item.PlannedQuantity;
                            requiredReceiptItem.U_BaseEntry = BaseTile.MorDocEntry;
                            requiredReceiptItem.U_BaseLineNo = pickItem.Item.BaseLineNum;
                            if (pickItem.Item.SelectedWarehouse == null)
                            {
                                requiredReceiptItem.U_SrcWhsCode = DefaultWhsCode;
                                requiredReceiptItem.U_DstWhsCode = DefaultWhsCode;
                            }
                            else
                            {
                                requiredReceiptItem.U_SrcWhsCode = pickItem.Item.SelectedWarehouse.WhsCode;
                                requiredReceiptItem.U_DstWhsCode = pickItem.Item.SelectedWarehouse.WhsCode;
                            }

                            requiredReceiptItem.U_OprCode = BaseTile.OperationCode;
                            requiredReceiptItem.U_BaseRef = pickItem.Item.Type;
                            requiredReceiptItem.U_BaseType = "999000001";

                            requiredReceiptItem.U_RevisionCode = pickItem.Item.RevisionCode;

                            // Each serial with an assigned quantity becomes its own picked entry.
                            // For example, three serials assigned 1 each give three entries of 1,
                            // and with bins three allocations of 1. U_PickedQty above still comes
                            // from LineQuantity, not from this sum. If no row has a quantity, the
                            // required item is still added without any picked entries from here.
                            foreach (var item in (pickItem.SelectorManager as BatchReceiptSelector).baseAvailbleItems.Where(p => p.AssignedQuantity > 0))
                            {
                                pickedItem = new PickReceiptPickedItems();
                                pickedItem.U_SnDistNumber = item.DistNumber;
                                pickedItem.U_Quantity = item.AssignedQuantity;
                                pickedItem.U_ItemCode = pickItem.Item.ItemCode;

                                pickedItem.U_BnConsDate = item.ConsumeDate;
                                pickedItem.U_BnExpDate = item.ExpDate;
                                pickedItem.U_BnInDate = item.InspectionDate;
                                pickedItem.U_BnLInspDate = item.LastInspectionDate;
                                pickedItem.U_SnLotNumber = item.LotNumber;
                                pickedItem.U_SnMnfNumber = item.MnfSerial;
                                pickedItem.U_BnNInspDate = item.NextInspectionDate;
                                pickedItem.U_BnQCStatus = item.QCStatus;
                                pickedItem.U_BnStatus = item.Status;
                                pickedItem.U_BnWConsDate = item.WarningConsumeDate;
                                pickedItem.U_BnWExpDate = item.WarningExpiryDate;
                                pickedItem.U_SupNumber = item.SuppNumber;

                                if (pickedItem.UDFs == null)
                                {
                                    pickedItem.UDFs = new Dictionary<string, object>();
                                }

                                // Here the UDF values come from each serial row's own set, not
                                // from the selector's first row as for unmanaged items.
                                foreach (var head in item.UDFItems.UDFItems)
                                {
                                    try
                                    {
                                      pickedItem.UDFs.Add(head.Key, head.Value.Value);
                                    }
                                    catch { }
                                }

                                // Each entry gets its own allocation with that entry's assigned
                                // quantity, all pointing at the line's single BinLocation.
                                if (isManagedByBin)
                                {
                                    var binAll = new PickReceiptBinAllocations();
                                    binAll.U_Quantity = item.AssignedQuantity;
                                    binAll.U_BinAbsEntry = pickItem.Item.BinLocation;

                                    if (pickedItem.BinAllocations == null)
                                    {
                                        pickedItem.BinAllocations = new System.Collections.Generic.List<PickReceiptBinAllocations>();
                                    }

                                    pickedItem.BinAllocations.Add(binAll);
                                }

                                if (requiredReceiptItem.PickedItems == null)
                                {
                                    requiredReceiptItem.PickedItems = new System.Collections.Generic.List<PickReceiptPickedItems>();
                                }

                                requiredReceiptItem.PickedItems.Add(pickedItem);
                            }
                            pickReceipt.RequiredItems.Add(requiredReceiptItem);

                            break;

                        // Same construction as the serial case, but rows come from AvailbleItems
                        // and the number, lot and manufacturer values go to the Bn-named fields.
                        case MaterialData.ItemManagedBy.Batch:

                            requiredReceiptItem = new PickReceiptRequiredItems();
                            requiredReceiptItem.U_DocType = "59";
                            requiredReceiptItem.U_ItemCode = pickItem.Item.ItemCode;
                            requiredReceiptItem.U_PickedQty = pickItem.Item.LineQuantity;
                            requiredReceiptItem.U_PlannedQty = pickItem.Item.PlannedQuantity;
                            requiredReceiptItem.U_BaseEntry = BaseTile.MorDocEntry;
                            requiredReceiptItem.U_BaseLineNo = pickItem.Item.BaseLineNum;
                            if (pickItem.Item.SelectedWarehouse == null)
                            {
                                requiredReceiptItem.U_SrcWhsCode = DefaultWhsCode;
                                requiredReceiptItem.U_DstWhsCode = DefaultWhsCode;
                            }
                            else
                            {
                                requiredReceiptItem.U_SrcWhsCode = pickItem.Item.SelectedWarehouse.WhsCode;
                                requiredReceiptItem.U_DstWhsCode = pickItem.Item.SelectedWarehouse.WhsCode;
                            }

                            requiredReceiptItem.U_OprCode = BaseTile.OperationCode;
                            requiredReceiptItem.U_BaseRef = pickItem.Item.Type;
                            requiredReceiptItem.U_BaseType = "999000001";

                            requiredReceiptItem.U_RevisionCode = pickItem.Item.RevisionCode;

                            // Only batches with an assigned quantity are sent. For example, batch
                            // A with 4 and batch B with 0 produce a single entry for A with
                            // quantity 4.
                            foreach (var item in (pickItem.SelectorManager as BatchReceiptSelector).AvailbleItems.Where(p => p.AssignedQuantity > 0))
                            {
                                pickedItem = new PickReceiptPickedItems();
                                pickedItem.U_BnDistNumber = item.DistNumber;
                                pickedItem.U_Quantity = item.AssignedQuantity;
                                pickedItem.U_ItemCode = pickItem.Item.ItemCode;

                                pickedItem.U_BnConsDate = item.ConsumeDate;
                                pickedItem.U_BnExpDate = item.ExpDate;
                                pickedItem.U_BnInDate = item.InspectionDate;
                                pickedItem.U_BnLInspDate = item.LastInspectionDate;
                                pickedItem.U_BnLotNumber = item.LotNumber;
                                pickedItem.U_BnMnfSerial = item.MnfSerial;
                                pickedItem.U_BnNInspDate = item.NextInspectionDate;
                                pickedItem.U_BnQCStatus = item.QCStatus;
                                pickedItem.U_BnStatus = item.Status;
                                pickedItem.U_BnWConsDate = item.WarningConsumeDate;
                                pickedItem.U_BnWExpDate = item.WarningExpiryDate;
                                pickedItem.U_SupNumber = item.SuppNumber;

                                if (pickedItem.UDFs == null)
                                {
                                    pickedItem.UDFs = new Dictionary<string, object>();
                                }
                                // Each batch contributes its own UDF values; duplicate keys are
                                // skipped as in the unmanaged case.
                                foreach (var head in item.UDFItems.UDFItems)
                                {
                                    try
                                    {
                                      pickedItem.UDFs.Add(head.Key, head.Value.Value);
                                    }
                                    catch { }
                                }
                                // With bins, the batch's assigned quantity is allocated to the
                                // line's BinLocation.
                                if (isManagedByBin)
                                {
                                    var binAll = new PickReceiptBinAllocations();
                                    binAll.U_Quantity = item.AssignedQuantity;
                                    binAll.U_BinAbsEntry = pickItem.Item.BinLocation;

                                    if (pickedItem.BinAllocations == null)
                                    {
                                        pickedItem.BinAllocations = new System.Collections.Generic.List<PickReceiptBinAllocations>();
                                    }

                                    pickedItem.BinAllocations.Add(binAll);
                                }

                                if (requiredReceiptItem.PickedItems == null)
                                {
                                    requiredReceiptItem.PickedItems = new System.Collections.Generic.List<PickReceiptPickedItems>();
                                }
                                requiredReceiptItem.PickedItems.Add(pickedItem);
                            }
                            pickReceipt.RequiredItems.Add(requiredReceiptItem);

                            break;
                    }
                }
                // This holds the document the server returns on create. Only a non-null value with
                // a DocEntry triggers the steps after the create call.
                ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt.PickReceipt _pickReceipt = null;
                // A new document is created in Add state. In Update state the stored receipt with
                // the new lines appended is sent as an update and _pickReceipt stays null, so
                // neither printing nor the tile notice below happens.
                if (StateManager.DocumentState == DocumentStateManager.State.Add)
                {
                    // .Result blocks until the server returns the stored receipt. Its DocEntry and
                    // DocNum feed the printing step and the tile notice.
                    _pickReceipt = BaseModel.AppEngineClient.Commands.CreatePickReceipt(pickReceipt).Result;
                    // Printing happens only when BaseModel.isConnectedToNorraZo is set and the
                    // returned receipt has a positive DocEntry.
                    if (BaseModel.isConnectedToNorraZo && _pickReceipt != null && _pickReceipt.DocEntry > 0)
                    {
#pragma warning disable 4014
                        Task.Run(() =>
                        {
                            try
                            {
                                Printer printer = new Printer(documentType: "CTPFPickReceipt");
                                printer.PrintAfterAddDoc(_pickReceipt.DocEntry, "");
                            }
                            catch (AggregateException ex)
                            {
                                if (ex.InnerException != null)
                                {
                                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                                }
                                else
                                {
                                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
                                }
                            }
                            catch (Exception ex)
                            {
                                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
                            }
                        });
#pragma warning restore 4014
                    }
                }
                else if (StateManager.DocumentState == DocumentStateManager.State.Update)
                {
                    // Wait blocks until the update completes. A failure surfaces as an
                    // AggregateException handled by the outer catch.
                    BaseModel.AppEngineClient.Commands.UpdatePickReceipt(PickEntry, pickReceipt).Wait();
                }

                // Tells the tile about the newly created document so it can record the movement
                // with its DocEntry and DocNum.
                if (_pickReceipt != null && BaseTile != null && StateManager.DocumentState == DocumentStateManager.State.Add)
                {
                    BaseTile.MaterialMovmentCreated(_pickReceipt.DocEntry, _pickReceipt.DocNum, "CT_PF_PickReceipt");
                }
            }
            catch (Exception ex)
            {
                // Failures from .Result or .Wait arrive wrapped, so the inner message becomes the
                // user-facing text. The plain exception from ValidationNegativeQty takes the else
                // branch with its own message.
                if (ex.InnerException != null && ex is AggregateException)
                {
                    LastDocumentAddMessage = ex.InnerException.Message;
                    logger.Log(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    LastDocumentAddMessage = ex.Message;
                    logger.Log(NLog.LogLevel.Error, ex.Message, ex);
                }
            }
            finally
            {
                // Cleared on every path, including failures and validation errors.
                AddingDocument = false;
            }
        }

        /// <summary>
        /// Gives outside callers access to the protected ExecConfirm.
        /// </summary>
        public void ExecConfirmFromOutside(object param)
        {
            ExecConfirm(param);
        }

        /// <summary>
        /// Checks the order status first and starts the receipt only when the order accepts
        /// receipts. It is on the caller's thread, and errors here are logged rather than thrown.
        /// </summary>
        protected override void ExecConfirm(object param)
        {
            try
            {
                // BaseTile's MorDocEntry is used when BaseTile exists; otherwise the manager's own
                // MorDocEntry is used. The number is placed directly into the SQL text, and the
                // status of the first returned row is read.
                string moStatus = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(string.Format($@"SELECT ""U_Status"" FROM ""@CT_PF_OMOR"" WHERE ""DocEntry"" = {BaseTile?.MorDocEntry ?? MorDocEntry}")).Result.First.U_Status.Value;
                // These two status values block the receipt. A dialog is shown and the method
                // returns without starting the worker thread.
                if (moStatus == "FI" || moStatus == "CL")
                {
                    try
                    {
                        MessageDialogResult result = MessageDialogResult.Canceled;
                        var settings = new MetroDialogSettings()
                        {
                            AffirmativeButtonText = UI.Resources.Translations.Translations.Ok,
                            NegativeButtonText = UI.Resources.Translations.Translations.Cancel,

                            FirstAuxiliaryButtonText = UI.Resources.Translations.Translations.Cancel,
                            ColorScheme = MetroDialogColorScheme.Accented,
                            AnimateShow = true,
                            AnimateHide = true,
                            AutoCloseDialogAfter = 4000
                        };
                        // The dialog is not awaited and closes itself after 4000 ms. Only a
                        // synchronous failure reaches the catch below. The exception it throws
                        // lands in the outer catch and is only logged.
                        DialogManager.ShowMessageAsync(param as MahApps.Metro.Controls.MetroWindow, UI.Resources.Translations.Translations.CantReceipt, UI.Resources.Translations.Translations.MOClosedFinished, MessageDialogStyle.Affirmative, settings);
                    }
                    catch
                    {
                        throw new Exception(UI.Resources.Translations.Translations.CantReceipt + " - " + UI.Resources.Translations.Translations.MOClosedFinished);
                    }

                    return;
                }

                // CreateNewPickReceipt runs on its own thread, so this thread can go on to show
                // the progress view with this manager.
                var pickThread = new Thread(CreateNewPickReceipt);
                pickThread.Start();

                MainWindow.GlobalWindow.ShowProgress(param as MahApps.Metro.Controls.MetroWindow, this, UI.Resources.Translations.Translations.MaterialReceiptMessage);
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
        }

        #endregion Load Document

        /// <summary>
        /// The UDF sets are loaded only when still null, so sets that are already present are kept.
        /// "CT_PF_PRE1" supplies the line templates and "CT_PF_PRE2" the batch and serial entry
        /// templates; each is initialised once here.
        /// </summary>
        public ReceiptPickManager(string RscCode, ColumnManager.ColumnManager manager, TimeRegistryEntry parent) : base(RscCode, MovmentType.Receipt, manager, parent)
        {
            Type = MovmentType.Receipt;
            if (LineUdfitems == null)
            {
                LineUdfitems = UDFManager.GetUDFs(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.ObjectTypes.PDC_MOR, "CT_PF_PRE1");
                LineUdfitems.InitItems();
            }
            if (BSUdfItems == null)
            {
                BSUdfItems = UDFManager.GetUDFs(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.ObjectTypes.PDC_MOR, "CT_PF_PRE2");
                BSUdfItems.InitItems();
            }
        }

        /// <summary>
        /// Replaces the item's warehouse list from a query and throws when the item has none. It
        /// then selects a warehouse and resets ItemWhsInfo to one new entry for that warehouse.
        /// </summary>
        public override void PrepareMaterialData(MaterialData data)
        {
            data.Warehouses = new System.Collections.ObjectModel.ObservableCollection<WarehouseData>();

            // Single quotes in the item code are doubled before the code is formatted into the SQL
            // text, so AB'1 becomes AB''1.
            var wareHouseInfo = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(string.Format(QueryBase.GetQuery(Query.GetMaterialItemWhsInfo, BaseModel.Configuration.IsHana), data.ItemCode?.Replace("'", "''"))).Result;
            foreach (var item in wareHouseInfo)
            {
                data.Warehouses.Add(new WarehouseData { WhsCode = item.WhsCode.Value, WhsName = item.WhsName.Value });
            }
            if (!data.Warehouses.Any())
            {
                throw new Exception("Please check warehouses for item: " + data.ItemCode);
            }
            // DefaultWhsCode wins only when it is set and in the list; otherwise the first
            // warehouse is used. For example, with warehouses 02 and 01, a default of 01 selects
            // 01, and an empty default selects 02.
            if (!string.IsNullOrEmpty(DefaultWhsCode) && data.Warehouses.Any(p => p.WhsCode == DefaultWhsCode))
            {
                data.SelectedWarehouse = data.Warehouses.First(p => p.WhsCode == DefaultWhsCode);
            }
            else
            {
                data.SelectedWarehouse = data.Warehouses.First();
            }

            data.ItemWhsInfo.Clear();

            // The entry is flagged as a new line. Its UDFItems get a clone of BSUdfItems, so
            // values typed into it do not change the shared template.
            var itm = new MaterialData.BatchSerialData(data.ItemCode, "", BSUdfItems, data.SelectedWarehouse.WhsCode);
            itm.NewLineMarker = true;
            itm.RevisionCode = data.RevisionCode;
            itm.RevisonName = data.RevisionName;
            itm.UDFItems = BSUdfItems.Clone() as UDFITems;
            data.ItemWhsInfo.Add(itm);
        }

        /// <summary>
        /// The confirm command is never disabled here. Order status and negative quantities are
        /// checked later, in ExecConfirm and CreateNewPickReceipt.
        /// </summary>
        public override bool CanOK(object param)
        {
            return true;
        }

        /// <summary>
        /// The query text is chosen per database flavour through BaseModel.Configuration.IsHana.
        /// </summary>
        protected override string GetQuery()
        {
            return QueryBase.GetQuery(Query.GetMaterialData, BaseModel.Configuration.IsHana);
        }

        /// <summary>
        /// Accepts either one MaterialData or a ListView with selected rows. Each new item becomes
        /// a ReceiptPickLine with a default quantity. Errors are logged, not thrown.
        /// </summary>
        public override void ExecAddNewItem(object param)
        {
            try
            {
                base.ExecAddNewItem(param);
                MaterialData item = null;
                if (param is MaterialData)
                {
                    item = param as MaterialData;
                }
                else if (param is System.Windows.Controls.ListView && (param as System.Windows.Controls.ListView).SelectedItems != null && (param as System.Windows.Controls.ListView).SelectedItems.Count > 0)
                {
                    // If SelectedItems is not an ObservableCollection<object>, the as-cast gives
                    // null and Cast throws. The outer catch logs that, and nothing is added.
                    System.Collections.Generic.List<MaterialData> lstItems = ((param as System.Windows.Controls.ListView).SelectedItems as System.Collections.ObjectModel.ObservableCollection<object>).Cast<MaterialData>().ToList();
                    // The first selected item is kept so the shared duplicate check further down
                    // sees it. Because the loop has already added it, that check returns there.
                    item = lstItems.FirstOrDefault();
                    foreach (MaterialData elem in lstItems)
                    {
                        // Items already on the list are matched by reference and skipped, so a
                        // second selection never creates a duplicate line.
                        if (PickedItems.Any(p => p.Item == elem))
                        {
                            continue;
                        }
                        var pItem = new ReceiptPickLine(elem, this);
                        pItem.UDFItems = (UDFITems)LineUdfitems.Clone();
                        pItem.LineNr = PickedItems.Count + 1;
                        // Remaining quantity is Planned minus Actual minus TotalPicked; for
                        // example, 10 - 3 - 2 = 5. With UseLeftQty "B" or "R" the line gets 5, and
                        // a negative remainder becomes 0. Otherwise it gets one PackSize when the
                        // remainder covers it: PackSize 4 gives 4, PackSize 6 gives 0.
                        if (BaseModel.Configuration.UseLeftQty == "B" || BaseModel.Configuration.UseLeftQty == "R")
                        {
                            pItem.Item.LineQuantity = pItem.Item.PlannedQuantity - pItem.Item.ActualQuantity - pItem.Item.TotalPicked >= 0 ? pItem.Item.PlannedQuantity - pItem.Item.ActualQuantity - pItem.Item.TotalPicked : 0;
                        }
                        else
                        {
                            pItem.Item.LineQuantity = pItem.Item.PlannedQuantity - pItem.Item.ActualQuantity - pItem.Item.TotalPicked >= pItem.Item.PackSize ? pItem.Item.PackSize : 0;
                        }
                        if (!PickedItems.Any(p => p.Item == elem))
                        {
                            PickedItems.Add(pItem);
                        }
                    }
                    // The first addition to a loaded document switches it to Update, so
                    // CreateNewPickReceipt appends to the stored receipt instead of creating one.
                    if (StateManager.DocumentState == DocumentStateManager.State.Loaded)
                    {
                        StateManager.DocumentState = DocumentStateManager.State.Update;
                    }
                    (param as System.Windows.Controls.ListView).UnselectAll();
                }
                // An item that is already present adds nothing; this ends both the duplicate
                // MaterialData case and the ListView path.
                if (PickedItems.Any(p => p.Item == item))
                {
                    return;
                }

                // Single-item path: it uses the same UDF clone, numbering and quantity rules as
                // the list path above.
                var newItem = new ReceiptPickLine(item, this);
                newItem.UDFItems = (UDFITems)LineUdfitems.Clone();
                newItem.LineNr = PickedItems.Count + 1;
                if (BaseModel.Configuration.UseLeftQty == "B" || BaseModel.Configuration.UseLeftQty == "R")
                {
                    newItem.Item.LineQuantity = newItem.Item.PlannedQuantity - newItem.Item.ActualQuantity - newItem.Item.TotalPicked >= 0 ? newItem.Item.PlannedQuantity - newItem.Item.ActualQuantity - newItem.Item.TotalPicked : 0;
                }
                else
                {
                    newItem.Item.LineQuantity = newItem.Item.PlannedQuantity - newItem.Item.ActualQuantity - newItem.Item.TotalPicked >= newItem.Item.PackSize ? newItem.Item.PackSize : 0;
                }
                PickedItems.Add(newItem);
                // As in the list path, adding a line to a loaded document moves it to Update.
                if (StateManager.DocumentState == DocumentStateManager.State.Loaded)
                {
                    StateManager.DocumentState = DocumentStateManager.State.Update;
                }
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
        }
    }
}
