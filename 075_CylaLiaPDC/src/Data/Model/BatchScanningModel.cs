/*
 * View model for a dialog that turns a typed batch number into one item, one bin/batch entry and a
 * quantity to pick. The constructor wires three commands and runs Logic, which filters the
 * manager's available items by the batch number and preselects an item's batch when exactly one
 * matches. ObtainStatus moves State between Batch, Bin and Qty according to what is still
 * unresolved, and selecting an item or a bin calls it again. Accepting the quantity hands the
 * model to the manager and sets IsOpen to false. Setters raise PropertyChanged for binding.
 */
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.Data.Model.PickAndPack;
using CylaLia.PDC.Data.Model.PickAndPack.Selectors;
using CylaLia.PDC.UI.Resources.Translations;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Contexts;

namespace CylaLia.PDC.Data.Model
{
    class BatchScanningModel : INotifyPropertyChanged
    {
        #region new models
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #region Properites
        private BasePickPackManager pickAndPack;
        public BasePickPackManager PickAndPack { get => pickAndPack; set => pickAndPack = value; }

        private string writtenBatch;
        public string WrittenBatch { get => writtenBatch; set => writtenBatch = value; }

        private BatchScanningModelState _State;
        public BatchScanningModelState State
        {
            get => _State; set
 { _State = value; OnPropertyChanged("State"); } }

        private bool _isOpen = true;
        public bool IsOpen
        {
            get => _isOpen; set
 { _isOpen = value; OnPropertyChanged("IsOpen"); } }

        private List<string> Bins = new List<string>();

        #region Commands
        public BaseCommand SelectBin { get; set; }
        public BaseCommand AcceptQuantity { get; set; }
        public BaseCommand SelectItem { get; set; }
        #endregion Commands
        #endregion
        private double quantity = 0;
        public double Quantity
        {
            get => quantity;
            // The field is stored before validation runs, so a rejected value stays in the field
            // when the exception propagates, and PropertyChanged is then not raised.
            set
            {
                quantity = value;
                ValidateQuantity(value);
                OnPropertyChanged("Quantity");
            }
        }

        private bool hidingAffirmativeButton = true;
        public bool HidingAffirmativeButton { get => hidingAffirmativeButton; set { hidingAffirmativeButton = value; OnPropertyChanged("HidingAffirmativeButton"); } }

        /// <summary>
        /// Needs Batch to be set. If the value exceeds Batch.Quantity, it throws with the
        /// translated message followed by that quantity. For example, with Batch.Quantity 5,
        /// setting 7 throws, while setting 5 passes.
        /// </summary>
        private void ValidateQuantity(double value)
        {
            if (Batch.Quantity < value
            && 0 > value)
                HidingAffirmativeButton = false;
            else
                HidingAffirmativeButton = true;
            if (Batch.Quantity < value)
                throw new Exception(Translations.InvalidQuantityOfBatch + Batch.Quantity.ToString() + ".");
        }

        #endregion models
        /// <summary>
        /// Leaves the commands, Items and Batches null.
        /// </summary>
        public BatchScanningModel()
        {
        }

        public BatchScanningModel(BasePickPackManager pickAndPack, string writtenBatch)
        {
            PickAndPack = pickAndPack;
            WrittenBatch = writtenBatch;
            SelectBin = new BaseCommand(CanSelectBin, ExecSelectBin);
            SelectItem = new BaseCommand(CanSelectItem, ExecSelectItem);
            AcceptQuantity = new BaseCommand(CanAcceptQuantity, ExecAcceptQuantity);
            // Logic reads pickAndPack and WrittenBatch, so it has to run after both are assigned.
            Logic();
        }

        #region INotifyPropertyChangedHandling
        private List<MaterialData> _Items;
        public List<MaterialData> Items { get => _Items; set { _Items = value; OnPropertyChanged("Items"); } }

        private MaterialData.BatchSerialData _Batch;
        public MaterialData.BatchSerialData Batch { get => _Batch; set { _Batch = value; OnPropertyChanged("Batch"); } }

        private List<MaterialData.BatchSerialData> _Batches;
        public List<MaterialData.BatchSerialData> Batches { get => _Batches; set { _Batches = value; OnPropertyChanged("Batches"); } }

        private string _SelectedBin;
        public string SelectedBin { get => _SelectedBin; set { _SelectedBin = value; OnPropertyChanged("SelectedBin"); } }


        /// <summary>
        /// True only in the Qty state with a positive quantity no greater than the batch's
        /// LeftQuantity. For example, with LeftQuantity 3, a quantity of 3 enables the command and
        /// 4 disables it.
        /// </summary>
        private bool CanAcceptQuantity(object param)
        {
            if (State == BatchScanningModelState.Qty && Quantity > 0 && Batch.LeftQuantity >= Quantity)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The manager receives this whole model and reads the chosen item, batch and quantity from
        /// it. If it produced picked lines, the first one is validated, the manager's selected item
        /// is added, and Batch is assigned through that line's BatchIssueSelector. IsOpen is
        /// cleared even when the guard fails.
        /// </summary>
        private void ExecAcceptQuantity(object param)
        {
            if (Quantity != 0 && Items.Count > 0 && Batch != null)
            {
                PickAndPack.ExecAddNewItemByBatchScan(this);
                if (PickAndPack.PickedItems.Count > 0)
                {
                    PickAndPack.PickedItems[0].Validated = true;
                    pickAndPack.ExecAddNewItem(pickAndPack.SelectedItem);

                    ((PickAndPack.PickedItems[0]).SelectorManager as BatchIssueSelector).ExecAssign(Batch);
                }

            }
            IsOpen = false;
        }

        #region Bin
        private bool CanSelectBin(object Bin)
        {
            return Bin is MaterialData.BatchSerialData;
        }

        /// <summary>
        /// The parameter is the chosen batch entry, which carries the bin. After the state update,
        /// an issue line already picked for the current item can prefill Quantity with the nonzero
        /// AssignedQuantity of the entry that matches both bin and batch number. That assignment
        /// goes through the Quantity setter, so it may throw.
        /// </summary>
        private void ExecSelectBin(object para)
        {
            Batch = para as MaterialData.BatchSerialData;
            ObtainStatus();
            if (PickAndPack.PickedItems != null && PickAndPack.PickedItems.Count > 0)
            {
                var PickItem = PickAndPack.PickedItems.Where(x => x.Item.ItemCode == Items[0].ItemCode).FirstOrDefault() as IssuePickLine;

                if (PickItem != null)
                {
                    if (PickItem.Item.ItemWhsInfo.Where(y => y.BinCode == Batch.BinCode && y.DistNumber == Batch.DistNumber).FirstOrDefault() != null)
                    {
                        if (PickItem.Item.ItemWhsInfo.Where(y => y.BinCode == Batch.BinCode && y.DistNumber == Batch.DistNumber).FirstOrDefault().AssignedQuantity != 0)
                        {
                            Quantity = PickItem.Item.ItemWhsInfo.Where(y => y.BinCode == Batch.BinCode && y.DistNumber == Batch.DistNumber).FirstOrDefault().AssignedQuantity;
                        }
                    }
                }
            }
        }
        #endregion Bin

        #region Item
        public bool CanSelectItem(object item)
        {
            return item is MaterialData;
        }

        /// <summary>
        /// Narrows Items to the chosen item and rebuilds Batches from its entries that match the
        /// typed batch. A single match is preselected. Otherwise Batch is cleared, which leaves the
        /// state at Bin for the user to choose.
        /// </summary>
        public void ExecSelectItem(object item)
        {
            var SelectedItem = item as MaterialData;
            Items = new List<MaterialData>();
            Items.Add(SelectedItem);
            // This match compares batch numbers case-insensitively in the current culture.
            Batches = SelectedItem.ItemWhsInfo.Where(p => p.DistNumber.Equals(WrittenBatch, StringComparison.CurrentCultureIgnoreCase)).ToList();

            if (Batches.Count == 1)
            {
                Batch = Batches.First();
            }
            else
            {
                Batch = null;
            }
            ObtainStatus();
        }
        #endregion Item 

        /// <summary>
        /// Checks run in order of how much is resolved. A known Batch gives Qty, one item gives
        /// Bin, and anything else gives Batch. For example, two matching items give Batch,
        /// selecting one with two matching entries gives Bin, and selecting a bin gives Qty.
        /// </summary>
        private void ObtainStatus()
        {
            if (Batch != null)
            {
                State = BatchScanningModelState.Qty;
                return;
            }
            else if (Items.Count == 1)
            {
                State = BatchScanningModelState.Bin;
                return;
            }
            State = BatchScanningModelState.Batch;
        }

        /// <summary>
        /// With no await in the body, the method runs synchronously inside the constructor. Batches
        /// is filled only when exactly one item matches and otherwise stays null, which the next
        /// check allows for. No matching item leaves State at Batch.
        /// </summary>
        public async void Logic()
        {
            Items = pickAndPack.AvailbleItems.Where(x => x.ItemWhsInfo.Any(y => y.DistNumber.Equals(WrittenBatch, StringComparison.CurrentCultureIgnoreCase))).ToList();
            if (Items.Count == 1)
            {
                Batches = Items[0].ItemWhsInfo.Where(p => p.DistNumber.Equals(WrittenBatch, StringComparison.CurrentCultureIgnoreCase)).ToList();
            }
            if (Batches != null && Batches.Count == 1)
            {
                Batch = Batches.First();
            }
            ObtainStatus();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string name)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot leave it null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
