/*
 * Issues material against a base document as a pick order. The constructor reads two configuration
 * values into static properties and loads the line and batch/serial UDF sets if they are not yet
 * present. Lines are added from the material list or by batch scanning, and adding to a Loaded
 * document switches it to Update. ExecConfirm checks the base document's status and then runs
 * CreateNewPickOrder on a background thread, which builds a pick order from the newly added lines
 * and either creates it (Add) or updates the stored one (Update). LoadMaterialHistory reloads past
 * transactions and UpdateQuantities recomputes what is left to issue from them.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder;
using CylaLia.PDC.Data.Model.ColumnManager;
using CylaLia.PDC.Data.Model.PickAndPack.Selectors;
using CylaLia.PDC.Data.Model.PickAndPack.StateModel;
using CylaLia.PDC.Data.Model.PickAndPack.History;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation;
using CylaLia.PDC.UI.Resources.Translations;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.PDC.Data.Model.UDF;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
    public partial class IssuePickManager : BasePickPackManager
    {
        /// <summary>
        /// Static, so every instance sees the values written by the most recently constructed
        /// manager.
        /// </summary>
        private static string _ManIssType;
        private static string _ManIssVis;

        public IssuePickManager(string RscCode, ColumnManager.ColumnManager manager, TimeRegistryEntry parent) : base(RscCode, MovmentType.Issue, manager, parent)
        {
            // The query blocks on Result, and both configuration values are taken from the first
            // returned row of the dynamic result.
            dynamic xx =
                BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(
                    "SELECT \"U_ManIssType\", \"U_ManIssVis\" FROM \"@CT_PF_CONFIG\"")
                    .Result;
            ManIssType = xx.First.U_ManIssType.Value;
            ManIssVis = xx.First.U_ManIssVis.Value;
            Type = MovmentType.Issue;
            // The UDF sets are only fetched and initialised while still null, so a set that is
            // already loaded is reused rather than rebuilt.
            if (LineUdfitems == null)
            {
                LineUdfitems = UDFManager.GetUDFs(ObjectTypes.PickOrderLines, "CT_PF_POR1");
                LineUdfitems.InitItems();
            }

            if (BSUdfItems == null)
            {
                BSUdfItems = UDFManager.GetUDFs(ObjectTypes.BatchSerialTransaction, "CT_PF_OABT");
                BSUdfItems.InitItems();
            }
        }

        public static string ManIssType
        {
            get => _ManIssType;

            set => _ManIssType = value;
        }

        public static string ManIssVis
        {
            get => _ManIssVis;

            set => _ManIssVis = value;
        }

        /// <summary>
        /// The parameter is a list whose element 0 is the thing to label and element 1 the owning
        /// window. The type test is an exact GetType match, so any other type, including a
        /// subclass, falls through to document printing. Each branch only asks label printing for a
        /// printer with the window.
        /// </summary>
        protected override void ExecPrintLabel(object param)
        {
            try
            {
                var paramList = param as List<object>;
                var window = paramList[1] as MetroWindow;
                var type = paramList[0].GetType();
                if (type == typeof(MaterialData.BatchSerialData))
                    PrintLabelForBatch(paramList[0] as MaterialData.BatchSerialData, window);
                else if (type == typeof(MaterialData))
                    PrintLabelForLine(paramList[0] as MaterialData, window);
                else
                    PrintLabelForDocument(window);
            }
            catch (AggregateException e)
            {
                // Results of blocking on Result or Wait come wrapped in an AggregateException, so
                // the inner exception is logged when there is one because it carries the real
                // error.
                if (e.InnerException != null)
                    logger.LogException(NLog.LogLevel.Error, e.InnerException.Message, e.InnerException);
                else logger.LogException(NLog.LogLevel.Error, e.Message, e);
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
        }

        private void PrintLabelForBatch(MaterialData.BatchSerialData data, MetroWindow window)
        {
            BaseModel.LabelPrinting.GetPrinter(window);
        }

        private void PrintLabelForLine(MaterialData line, MetroWindow window)
        {
            BaseModel.LabelPrinting.GetPrinter(window);
        }

        private void PrintLabelForDocument(MetroWindow window)
        {
            BaseModel.LabelPrinting.GetPrinter(window);
        }

        public override void LoadMaterialHistory(int docentry)
        {
            // The batch/serial UDF set is fetched fresh here rather than taken from BSUdfItems.
            DocumentHistory.Clear();
            MaterialHistoryModel =
                new IssueMaterialHistory(UDFManager.GetUDFs(ObjectTypes.BatchSerialTransaction, "CT_PF_OABT"), docentry);
            // What is left to issue follows from the history just loaded.
            UpdateQuantities();
        }

        /// <summary>
        /// Only moves the state manager to Loaded, with the same logging used by the other
        /// commands.
        /// </summary>
        [Obsolete]
        protected override void ExecLoadDocument(object param)
        {
            try
            {
                ChangeStatus(DocumentStateManager.State.Loaded);
            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                    logger.LogException(NLog.LogLevel.Error, e.InnerException.Message, e.InnerException);
                else logger.LogException(NLog.LogLevel.Error, e.Message, e);
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs first in CreateNewPickOrder, before any server call, so a negative line quantity
        /// ends up in that method's catch and becomes LastDocumentAddMessage.
        /// </summary>
        private void ValidationNegativeQty()
        {
            if (PickedItems.Any(p => p.Item.LineQuantity < 0))
                throw new Exception(Translations.CantIssueNegativeQty);
        }

        /// <summary>
        /// Runs on the thread started by ExecConfirm. AddingDocument stays true for the whole run
        /// and is reset in finally even when a step fails. LastDocumentAddMessage is cleared first
        /// and afterwards holds the error text of any failure, or stays empty on success.
        /// </summary>
        private void CreateNewPickOrder()
        {
            try 
            {
                AddingDocument = true;
                LastDocumentAddMessage = string.Empty;

                ValidationNegativeQty();

                // The header built here only applies in Add state, because in Update state the
                // whole object is replaced by the stored pick order.
                var po = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder.PickOrder();
                po.U_Employee = BaseModel.EmployeeID;
                po.U_Remarks = Remarks;
                po.U_Date = DateTime.Today;
                po.RequiredItems = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder.PickOrderRequiredItems>();

                // In Update state the new lines below are appended to the required items of the
                // pick order fetched by PickEntry, and that object is sent back as the update.
                if (StateManager.DocumentState == DocumentStateManager.State.Update)
                    po = BaseModel.AppEngineClient.Commands.GetPickOrder(PickEntry).Result;

                // Lines marked Loaded are already part of the stored pick order, so only lines
                // added in this session are converted.
                foreach (var pickedItem in PickedItems.Where(p => !p.Loaded))
                {
                    // A line without a selected warehouse uses DefaultWhsCode. The same warehouse
                    // is written as both source and destination, and it decides whether bin
                    // allocations are attached.
                    string warehouse = pickedItem.Item.SelectedWarehouse == null
                        ? DefaultWhsCode
                        : pickedItem.Item.SelectedWarehouse.WhsCode;
                    bool useBins = ManagedByBins(warehouse);
                    var ro = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder.PickOrderRequiredItems();
                    ro.U_DocType = "60";
                    ro.U_ItemCode = pickedItem.Item.ItemCode;
                    ro.U_PickedQty = pickedItem.Item.LineQuantity;
                    ro.U_PlannedQty = pickedItem.Item.PlannedQuantity;
                    // Base entry and operation come from BaseTile when one is set, otherwise from
                    // this manager's own values.
                    ro.U_BaseEntry = BaseTile?.MorDocEntry ?? MorDocEntry;
                    ro.U_OprCode = BaseTile?.OperationCode ?? OprCode;
                    ro.U_BaseLineNo = pickedItem.Item.BaseLineNum;
                    ro.U_Revision = pickedItem.Item.RevisionCode;
                    ro.U_BaseRef = "IT";
                    ro.U_BaseType = "999000001";
                    ro.U_SrcWhsCode = warehouse;
                    ro.U_DstWhsCode = warehouse;

                    // Each line becomes one required item, and how its picked items are split
                    // depends on how the item is managed. For any other ManagedBy value no
                    // required item is added.
                    switch (pickedItem.Item.ManagedBy)
                    {
                        // A plain item becomes a single picked item for the full line quantity.
                        // With bins it gets one allocation at the line's BinLocation.
                        case MaterialData.ItemManagedBy.None:
                            var pio = new PickOrderPickedItems();
                            pio.U_Quantity = pickedItem.Item.LineQuantity;
                            pio.U_ItemCode = pickedItem.Item.ItemCode;

                            if (useBins)
                            {
                                var ba = new PickOrderBinAllocations();
                                ba.U_Quantity = pickedItem.Item.LineQuantity;
                                ba.U_BinAbsEntry = pickedItem.Item.BinLocation;
                                if (pio.BinAllocations == null) pio.BinAllocations = new List<PickOrderBinAllocations>();
                                pio.BinAllocations.Add(ba);
                            }

                            if (ro.PickedItems == null) ro.PickedItems = new List<PickOrderPickedItems>();
                            ro.PickedItems.Add(pio);
                            po.RequiredItems.Add(ro);
                            break;
                        // A serial item gets one picked item of quantity 1 for each warehouse
                        // entry with AssignedQuantity above 0. For example, two assigned serials
                        // give two picked items under the same required item. The bin allocation
                        // carries the entry's AssignedQuantity.
                        case MaterialData.ItemManagedBy.Serial:
                            foreach (var batch in pickedItem.Item.ItemWhsInfo.Where(p => p.AssignedQuantity > 0))
                            {
                                var pio2 = new PickOrderPickedItems();
                                pio2.U_SnDistNumber = batch.DistNumber;
                                pio2.U_SnMnfNumber = batch.MnfSerial;
                                pio2.U_SnLotNumber = batch.LotNumber;
                                pio2.U_SnSysNumber = batch.SysNumber;
                                pio2.U_Quantity = 1;
                                pio2.U_ItemCode = pickedItem.Item.ItemCode;

                                if (useBins)
                                {
                                    var ba2 = new PickOrderBinAllocations();
                                    ba2.U_Quantity = batch.AssignedQuantity;
                                    ba2.U_BinAbsEntry = batch.BinAbs;
                                    if (pio2.BinAllocations == null) pio2.BinAllocations = new List<PickOrderBinAllocations>();
                                    pio2.BinAllocations.Add(ba2);
                                }

                                if (ro.PickedItems == null) ro.PickedItems = new List<PickOrderPickedItems>();
                                ro.PickedItems.Add(pio2);
                            }

                            po.RequiredItems.Add(ro);
                            break;
                        // Batch quantities come from the line's selector and are grouped by
                        // DistNumber, so a batch spread over bins becomes one picked item with the
                        // summed quantity and one bin allocation per bin entry. For example, batch
                        // B1 with 3 in one bin and 2 in another gives a picked item of 5 with
                        // allocations of 3 and 2.
                        case MaterialData.ItemManagedBy.Batch:
                            foreach (var batches in (pickedItem.SelectorManager as BatchIssueSelector).AvailbleItems
                                .Where(p => p.AssignedQuantity > 0).GroupBy(p => p.DistNumber))
                            {
                                var first = batches.First();
                                var pio3 = new PickOrderPickedItems();
                                pio3.U_BnDistNumber = first.DistNumber;
                                pio3.U_Quantity = batches.Sum(p => p.AssignedQuantity);
                                pio3.U_ItemCode = pickedItem.Item.ItemCode;
                                if (useBins)
                                    foreach (var batch in batches)
                                    {
                                        var ba3 = new PickOrderBinAllocations();
                                        ba3.U_Quantity = batch.AssignedQuantity;
                                        ba3.U_BinAbsEntry = batch.BinAbs;
                                        if (pio3.BinAllocations == null)
                                            pio3.BinAllocations = new List<PickOrderBinAllocations>();
                                        pio3.BinAllocations.Add(ba3);
                                    }

                                if (ro.PickedItems == null) ro.PickedItems = new List<PickOrderPickedItems>();
                                ro.PickedItems.Add(pio3);
                            }

                            po.RequiredItems.Add(ro);
                            break;
                    }
                }

                // Only the create path returns a document, so poc stays null after an update.
                CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder.PickOrder poc = null;

                // A pick order is created in Add state. In Update state the stored pick order with
                // the new lines appended is sent as an update.
                if (StateManager.DocumentState == DocumentStateManager.State.Add)
                    poc = BaseModel.AppEngineClient.Commands.CreatePickOrder(po).Result;
                else if (StateManager.DocumentState == DocumentStateManager.State.Update)
                    BaseModel.AppEngineClient.Commands.UpdatePickOrder(PickEntry, po).Wait();

                // BaseTile is told about the new document's DocEntry and DocNum only when a pick
                // order was actually created in Add state.
                if (poc != null && BaseTile != null && StateManager.DocumentState == DocumentStateManager.State.Add)
                    BaseTile.MaterialMovmentCreated(poc.DocEntry, poc.DocNum, "CT_PF_PickOrder");
            }
            catch (Exception ex)
            {
                // For a wrapped failure the inner message is shown and logged, since the
                // AggregateException's own message says little about the cause.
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
                AddingDocument = false;
            }
        }

        /// <summary>
        /// Reads the base document's status first. For the status values FI or CL it shows a
        /// message and returns without creating anything. Otherwise it starts CreateNewPickOrder on
        /// a new thread and shows progress for this manager on the given window.
        /// </summary>
        protected override void ExecConfirm(object param)
        {
            try
            {
                // The DocEntry is written straight into the SQL text, taken from BaseTile when set
                // and otherwise from this manager, so the same base document is used as in the
                // pick order lines.
                string st = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(
                        $"SELECT \"U_Status\" FROM \"@CT_PF_OMOR\" WHERE \"DocEntry\" = {(BaseTile?.MorDocEntry ?? MorDocEntry)}")
                    .Result.First.U_Status.Value;

                if ((st == "FI") || (st == "CL"))
                {
                    try
                    {
                        // The dialog closes by itself after 4000 ms and is not awaited, so the
                        // method returns immediately.
                        var set = new MetroDialogSettings()
                        {
                            AffirmativeButtonText = Translations.Ok,
                            NegativeButtonText = Translations.Cancel,
                            FirstAuxiliaryButtonText = Translations.Cancel,
                            ColorScheme = MetroDialogColorScheme.Accented,
                            AnimateShow = true,
                            AnimateHide = true,
                            AutoCloseDialogAfter = 4000
                        };
                        DialogManager.ShowMessageAsync(param as MetroWindow, Translations.CantIssue, Translations.MOClosedFinished,
                                MessageDialogStyle.Affirmative, set);
                    }
                    catch
                    {
                        // A failure while opening the dialog is turned into an exception with the
                        // same text, which the outer handler logs.
                        throw new Exception($"{Translations.CantIssue} - {Translations.MOClosedFinished}");
                    }

                    return;
                }

                // CreatePickOrder and UpdatePickOrder are blocked on inside CreateNewPickOrder, so
                // it runs on its own thread while the progress display is shown.
                var thread = new System.Threading.Thread(CreateNewPickOrder);
                thread.Start();
                MainWindow.GlobalWindow.ShowProgress(param as MetroWindow, this,
                    Translations.MaterialIssueMessage);
            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                    logger.LogException(NLog.LogLevel.Error, e.InnerException.Message, e.InnerException);
                else logger.LogException(NLog.LogLevel.Error, e.Message, e);
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Entry point for the weight wizard that follows the same confirm path, using the given
        /// window as the dialog owner.
        /// </summary>
        public void CreatePickOrderFromWeightWizard(object param)
        {
            try
            {
                ExecConfirm(param);
            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                    logger.LogException(NLog.LogLevel.Error, e.InnerException.Message, e.InnerException);
                else logger.LogException(NLog.LogLevel.Error, e.Message, e);
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Confirms using the main pick-pack window as the dialog owner.
        /// </summary>
        public void QuickConfirm()
        {
            ExecConfirm(MainWindow.PickpackWindow);
        }

        /// <summary>
        /// Selects the HANA or non-HANA variant of the material query from the configuration.
        /// </summary>
        protected override string GetQuery()
        {
            return QueryBase.GetQuery(Query.GetPickOrdersMaterialToUse, BaseModel.Configuration.IsHana);
        }

        /// <summary>
        /// The base handler runs first. A single MaterialData or every selected row of a ListView
        /// then becomes a new line. Items are cloned, so editing the line's quantity leaves the
        /// source list untouched.
        /// </summary>
        public override void ExecAddNewItem(object param)
        {
            try
            {
                base.ExecAddNewItem(param);
                if (param.GetType() == typeof(MaterialData))
                {
                    var item = new IssuePickLine((param as MaterialData).Clone(), this);
                    item.Item.LineQuantity = 0;
                    // Quantity starts at 0 unless UseLeftQty is "O" or "B", in which case it is
                    // prefilled with the quantity still left to issue.
                    if (BaseModel.Configuration.UseLeftQty == "O" ||
                        BaseModel.Configuration.UseLeftQty == "B")
                        item.Item.LineQuantity =
                            item.Item.LeftQuantity;

                    // Line numbers are 1-based and follow the order in which lines were added.
                    item.LineNr = PickedItems.Count + 1;
                    PickedItems.Add(item);
                    // Adding to a Loaded document switches it to Update, so that confirming later
                    // appends to the stored pick order instead of creating a new one.
                    if (StateManager.DocumentState == DocumentStateManager.State.Loaded)
                        StateManager.DocumentState =
                            DocumentStateManager.State.Update;
                }
                else if (
                    param is ListView &&
                    (param as ListView).SelectedItems != null &&
                    (param as ListView).SelectedItems.Count > 0)
                {
                    foreach (MaterialData item in
                        ((param as ListView).SelectedItems as System.Collections.ObjectModel.ObservableCollection<object>).Cast<MaterialData>().ToList())
                    {
                        var li = new IssuePickLine(item.Clone(), this);
                        li.Item.LineQuantity = 0;
                        if (BaseModel.Configuration.UseLeftQty == "O" ||
                            BaseModel.Configuration.UseLeftQty == "B")
                            li.Item.LineQuantity =
                                li.Item.LeftQuantity;
                        li.LineNr = PickedItems.Count + 1;
                        PickedItems.Add(li);
                        if (StateManager.DocumentState ==
                            DocumentStateManager.State.Loaded)
                            StateManager.DocumentState =
                                DocumentStateManager.State.Update;
                    }

                    (param as ListView).UnselectAll();
                }
            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                    logger.LogException(NLog.LogLevel.Error, e.InnerException.Message, e.InnerException);
                else logger.LogException(NLog.LogLevel.Error, e.Message, e);
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// bs.Items[0] is the scanned item, bs.Batch names the bin and batch, and bs.Quantity is
        /// the new quantity for that bin/batch. A new or existing line is updated accordingly, and
        /// a Loaded document moves to Update.
        /// </summary>
        public override void ExecAddNewItemByBatchScan(object param)
        {
            try
            {
                base.ExecAddNewItemByBatchScan(param);
                var bs = param as BatchScanningModel;
                var x = bs.Quantity;
                var item = bs.Items[0];

                // The check for an existing line compares against the same MaterialData object,
                // but the line that gets changed is the first one with the same ItemCode.
                if (PickedItems.Any(p => p.Item == item))
                {
                    // The line quantity is adjusted by the difference between the new scan and
                    // what was already assigned to that bin and batch. For example, a line of 5
                    // with 2 assigned there and a scan of 3 gives 5 + 3 - 2 = 6, and the
                    // assignment becomes 3.
                    var z = PickedItems.Where(p => p.Item.ItemCode == item.ItemCode)
                        .FirstOrDefault().Item
                        .ItemWhsInfo.Where(r => r.BinCode == bs.Batch.BinCode && r.DistNumber == bs.Batch.DistNumber)
                        .FirstOrDefault().AssignedQuantity;
                    PickedItems.Where(p => p.Item.ItemCode == item.ItemCode).FirstOrDefault().Item.LineQuantity =
                        PickedItems.Where(p => p.Item.ItemCode == item.ItemCode).FirstOrDefault().Item.LineQuantity +
                        bs.Quantity - z;
                    PickedItems.Where(p => p.Item.ItemCode == item.ItemCode).FirstOrDefault().Item
                        .ItemWhsInfo.Where(r => r.BinCode == bs.Batch.BinCode && r.DistNumber == bs.Batch.DistNumber)
                        .FirstOrDefault().AssignedQuantity = x;

                    if (StateManager.DocumentState == DocumentStateManager.State.Loaded)
                        StateManager.DocumentState =
                            DocumentStateManager.State.Update;
                }
                else
                {
                    // A new line starts from the clone's quantity plus the scanned quantity, and
                    // the matching bin/batch entry is assigned that scanned quantity.
                    var li = new IssuePickLine(item.Clone(), this);
                    li.Item.LineQuantity = li.Item.LineQuantity + x;
                    li.Item.ItemWhsInfo.Where(p =>
                        p.BinCode == bs.Batch.BinCode && p.DistNumber == bs.Batch.DistNumber).FirstOrDefault().AssignedQuantity = x;
                    li.LineNr = PickedItems.Count + 1;
                    PickedItems.Add(li);
                    if (StateManager.DocumentState == DocumentStateManager.State.Loaded)
                        StateManager.DocumentState =
                            DocumentStateManager.State.Update;
                }
            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                    logger.LogException(NLog.LogLevel.Error, e.InnerException.Message, e.InnerException);
                else logger.LogException(NLog.LogLevel.Error, e.Message, e);
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// For each available item, sums MovedQuantity over history transactions with the same
        /// ItemCode and base line. When the item is bound to an operation, only transactions of the
        /// current operation (the parent's, otherwise OprCode) or with no operation are counted.
        /// </summary>
        internal void UpdateQuantities()
        {
            foreach (var item in AvailbleItems)
            {
                var done = 0.0;

                foreach (var transaction in MaterialHistoryModel.Lines
                    .Where(p => p.ItemCode == item.ItemCode && p.BaseLine == item.BaseLineNum)
                    .SelectMany(t => t.Transactions))
                    if ((item.BindedToOperaton && (((parent?.OperationCode ?? OprCode) == transaction.OprCode) || string.IsNullOrEmpty(transaction.OprCode))) || !item.BindedToOperaton)
                        done += transaction.MovedQuantity;
                    
                // Left quantity is planned minus done, floored at 0. For example, planned 10 with
                // moves of 4 and 7 gives 0, while planned 10 with a single move of 4 gives 6.
                item.LeftQuantity = item.PlannedQuantity - done < 0
                    ? 0
                    : item.PlannedQuantity - done;
                item.BaseLeftQuantity = item.LeftQuantity;
                item.ComputeWhsState();
                // Taken after ComputeWhsState, so the snapshot reflects the warehouse quantity
                // recomputed from the new left quantity.
                item.OriginalWhsQty = item.WhsQuantity;
            }
        }
    }
}
