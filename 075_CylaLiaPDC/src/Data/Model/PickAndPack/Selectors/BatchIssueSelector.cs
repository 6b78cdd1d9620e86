/*
 * Lets a pick line choose which batches or serial numbers of a material supply its quantity, by
 * tracking an AssignedQuantity on each warehouse entry and the resulting PickedQuantity.
 * InitFromBase copies the material's warehouse entries; for serial-managed items it keeps the full
 * list in BaseAvailbleItems and shows only the first ten in AvailbleItems. Manual assignment
 * limits an entry to what the line still needs. Auto-assignment walks the entries in list order,
 * subtracts what other selectors for the same item and revision already claimed, and asks before
 * using locked batches. These paths recompute PickedQuantity through CalculateSelectedQuantity.
 */
using CylaLia.PDC.Data.Base;
using MahApps.Metro.Controls.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using static CylaLia.PDC.Data.Model.PickAndPack.MaterialData;

namespace CylaLia.PDC.Data.Model.PickAndPack.Selectors
{
    public class BatchIssueSelector : INotifyPropertyChanged, ISelector
    {
        public PickLine Line { get; set; }

        /// <summary>
        /// Set in the constructor and used for the scale readings and for the other picked lines
        /// whose claims auto-assignment subtracts.
        /// </summary>
        public IssuePickManager issuePickManager { get; set; }

        /// <summary>
        /// Item must be set before InitFromBase runs, because it reads Item's warehouse entries and
        /// management type.
        /// </summary>
        public BatchIssueSelector(MaterialData data, PickLine line, BasePickPackManager _issuePickManager)
        {
            Line = line;
            Item = data;

            InitFromBase();

            Assign = new BaseCommand(CanAssign, ExecAssign);
            AutoAssign = new BaseCommand(CanAutoAssign, ExecAutoAssign);
            RemoveAssignment = new BaseCommand(CanRemoveAssignment, ExecRemoveAssignment);
            GetWeightFromBalance = new BaseCommand(CanGetWeightFromBalance, ExecGetWeightFromBalance);
            // The cast goes through object, so a manager whose runtime type is not
            // IssuePickManager throws InvalidCastException here, while null passes through.
            issuePickManager = (IssuePickManager)(object)_issuePickManager;
        }

        public MaterialData Item { get; set; }
        private ObservableCollection<MaterialData.BatchSerialData> _AvailbleItems;
        /// <summary>
        /// The entries shown to the user; for serial-managed items this is a page of at most ten
        /// taken from BaseAvailbleItems.
        /// </summary>
        public ObservableCollection<MaterialData.BatchSerialData> AvailbleItems
        {
            get { return _AvailbleItems; }
            set
            {
                _AvailbleItems = value;
                OnPropertyChanged("AvailbleItems");
            }
        }
        private List<MaterialData.BatchSerialData> _BaseAvailbleItems;
        /// <summary>
        /// The full entry list, which InitFromBase fills only for serial-managed items; serial
        /// paths in ClearAssignments and ExecAutoAssign iterate it instead of the visible page.
        /// </summary>
        public List<MaterialData.BatchSerialData> BaseAvailbleItems
        {
            get
            {
                return _BaseAvailbleItems;
            }
            set
            {
                _BaseAvailbleItems = value;
                OnPropertyChanged("BaseAvailbleItems");
            }

        }

        private double _PickedQuantity;
        public double PickedQuantity
        {
            get { return _PickedQuantity; }
            set
            {
                _PickedQuantity = value;
                OnPropertyChanged("PickedQuantity");
            }
        }



        public BaseCommand GetWeightFromBalance { get; set; }
        public BaseCommand Assign { get; set; }
        public BaseCommand RemoveAssignment { get; set; }
        public BaseCommand AutoAssign { get; set; }

        public void Refresh()
        {
            InitFromBase();
        }

        public void InitFromBase()
        {
            // BatchSerialData is a reference type, so the new collection holds the same entry
            // objects as Item.ItemWhsInfo and keeps any AssignedQuantity already on them.
            AvailbleItems = new ObservableCollection<MaterialData.BatchSerialData>(Item.ItemWhsInfo.ToList());

            // Starts from the line's quantity rather than from a sum of assignments.
            PickedQuantity = Item.LineQuantity;

            if (Item.ManagedBy == MaterialData.ItemManagedBy.Serial)
            {
                BaseAvailbleItems = new List<MaterialData.BatchSerialData>();
                for (int i = 0; i < this.AvailbleItems.Count; i++)
                {
                    BaseAvailbleItems.Add(AvailbleItems[i]);
                }
                // Example: 23 serials give a first page of entries 0 to 9 and Pages "1/3", since
                // 23 / 10.0 = 2.3 rounds up to 3.
                if (AvailbleItems.Count > 10)
                {
                    AvailbleItems.Clear();
                    for (int j = 0; j < 10; j++)
                    {
                        AvailbleItems.Add(BaseAvailbleItems[j]);
                    }
                }
                Item.Pages = string.Format("{0}/{1}", "1", Math.Ceiling(BaseAvailbleItems.Count / 10.0).ToString());
            }
        }

        /// <summary>
        /// Enabled only with a selected scale and a net weight no greater than the entry's quantity
        /// plus the tolerance; quantity 5 with tolerance 0.2 allows a net weight of 5.1 but not
        /// 5.3.
        /// </summary>
        private bool CanGetWeightFromBalance(object param)
        {
            var mat = param as MaterialData.BatchSerialData;
            if (issuePickManager != null && issuePickManager.WeightingManager != null && issuePickManager.WeightingManager.SelectedScale != null && (mat.Quantity + issuePickManager.WeightingManager.Tolerance) >= issuePickManager.WeightingManager.NetWeight)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The scale's net weight becomes the entry's assignment, and the recomputed total is
        /// written back to the material's line quantity.
        /// </summary>
        public async void ExecGetWeightFromBalance(object param)
        {
            var mat = param as MaterialData.BatchSerialData;
            double qty = issuePickManager.WeightingManager.NetWeight;

            mat.AssignedQuantity = qty;
            CalculateSelectedQuantity();
            Item.LineQuantity = PickedQuantity;
        }


        private bool CanAssign(object param)
        {
            if (param == null)
                return false;

            return true;
        }

        /// <summary>
        /// Auto-assignment is blocked for a locked material, but manual assignment is not.
        /// </summary>
        private bool CanAutoAssign(object obj)
        {
            if (Item.Locked)
                return false;
            return true;
        }

        private bool CanRemoveAssignment(object param)
        {
            if (param == null || Item.ManagedBy == ItemManagedBy.None)
                return false;

            return true;
        }

        /// <summary>
        /// The sum over the visible entries is taken before the null check and before any change
        /// below, and both branches compare against it.
        /// </summary>
        public async void ExecAssign(object param)
        {
            MaterialData.BatchSerialData mat = param as MaterialData.BatchSerialData;
            var sumLinesQty = AvailbleItems.Sum(p => p.AssignedQuantity);
            if (mat == null)
                return;

            // Declining the prompt for an unreleased batch leaves every assignment unchanged.
            var rejectLockedBatch = mat.Locked;
            if (rejectLockedBatch)
                rejectLockedBatch = !(await MainWindow.PickpackWindow.ShowMessageDialog(CylaLia.PDC.UI.Resources.Translations.Translations.BatchIsNotReleased, mat.DistNumber));

            if (rejectLockedBatch)
                return;

            // When the visible assignments already meet or exceed the line quantity, an entry with
            // negative LeftQuantity is reduced by that amount. The line quantity then takes the
            // sum computed at the start of the method.
            if (sumLinesQty >= this.Line.Item.LineQuantity)
            {
                if (mat.LeftQuantity < 0)//to decrement line from the first one
                    mat.AssignedQuantity = (mat.AssignedQuantity + mat.LeftQuantity);

                Line.Item.LineQuantity = sumLinesQty;
            }
            else
            {
                // Summing in decimal avoids binary rounding in the comparison. Example: line
                // quantity 12 with 5 assigned elsewhere leaves 7 to assign; an entry holding 4
                // gets 4. If 12 or more is already assigned elsewhere, this entry gets 0.
                decimal sumOfLinesDifferentThanCurrent = AvailbleItems.Where(p => p != mat).Sum(p => (decimal)p.AssignedQuantity);

                if ((decimal)Line.Item.LineQuantity <= sumOfLinesDifferentThanCurrent)
                {
                    mat.AssignedQuantity = 0;
                }
                else
                {
                    decimal quantityToAssign = (decimal)Line.Item.LineQuantity - sumOfLinesDifferentThanCurrent;

                    if (quantityToAssign > (decimal)mat.Quantity)
                    {
                        mat.AssignedQuantity = mat.Quantity;
                    }
                    else
                    {
                        mat.AssignedQuantity = (double)quantityToAssign;
                    }
                }
            }

            CalculateSelectedQuantity();
        }

        /// <summary>
        /// Recomputes PickedQuantity from the entries' current assigned amounts.
        /// </summary>
        private void ExecRemoveAssignment(object param)
        {
            CalculateSelectedQuantity();
        }

        /// <summary>
        /// Untracked items mirror the line quantity. Serial items sum every warehouse entry, so
        /// assignments on pages not shown still count. Batch items sum only the visible list.
        /// </summary>
        public void CalculateSelectedQuantity()
        {
            switch (Item.ManagedBy)
            {
                case ItemManagedBy.None:
                    PickedQuantity = Item.LineQuantity;
                    break;
                case ItemManagedBy.Serial:
                    PickedQuantity = (double)Item.ItemWhsInfo.Sum(p => (decimal)p.AssignedQuantity);
                    break;
                case ItemManagedBy.Batch:

                    PickedQuantity = (double)AvailbleItems.Sum(p => (decimal)p.AssignedQuantity);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Serial items reset the full list so that hidden pages are cleared as well; other items
        /// reset a snapshot of the visible list.
        /// </summary>
        private void ClearAssignments()
        {
            foreach (MaterialData.BatchSerialData mat in Item.ManagedBy == MaterialData.ItemManagedBy.Serial ? BaseAvailbleItems : AvailbleItems.ToList())
            {
                mat.AssignedQuantity = 0;
            }
        }

        /// <summary>
        /// <para>Forward allocation: the quantity is taken from the available batches or serial numbers in list order.</para>
        /// <para>Assume we have 3 batches:</para>
        /// <para>BATCH 1: 10 ITEMS</para>
        /// <para>BATCH 2: 10 ITEMS</para>
        /// <para>BATCH 3: 10 ITEMS</para>
        /// <para>Allocating 15 items takes 10 from batch 1 and 5 from batch 2.</para>
        /// </summary>
        /// <param name="Quantity"></param>
        public async void ExecAutoAssign(object Quantity)
        {
            // The request is checked against the warehouse quantity before anything is cleared, so
            // a refused request keeps the existing assignments.
            var leftQuantity = Convert.ToDouble(Quantity);
            if(leftQuantity> Item.WhsQuantity)
            {
                await DialogManager.ShowMessageAsync(MainWindow.PickpackWindow, "Error", CylaLia.PDC.UI.Resources.Translations.Translations.SelectedQtyIsGreaterThanAvailable);
                return;
            }
            // Clearing comes before the integer check, so a fractional serial request still ends
            // with every entry at zero.
            ClearAssignments();
            if (Item.ManagedBy == MaterialData.ItemManagedBy.Serial && leftQuantity % 1 != 0)
            {
                await DialogManager.ShowMessageAsync(MainWindow.PickpackWindow, "Error", "Value must be integer");
                return;
            }
            // Entries are used in list order and the loop stops once the request reaches exactly
            // zero.
            foreach (MaterialData.BatchSerialData item in Item.ManagedBy == MaterialData.ItemManagedBy.Serial ? this.BaseAvailbleItems : AvailbleItems.ToList())
            {
                double leftAvailableItemQty;
                // In this branch the whole entry fits inside what is still requested.
                if (item.Quantity <= leftQuantity )//we can allocate stock we view at item.
                {
                    leftAvailableItemQty = item.Quantity;
                    if (Item.ManagedBy != ItemManagedBy.None) //subtracting quantity allocated to the same item and the same batch that's always true for Serial
                    {
                        /* The quantity of @item already taken by the other lines of the same item and revision is subtracted from what is available in @item. */
                        foreach (var line in issuePickManager.PickedItems.Where(p => p.Item.ItemCode == this.Line.Item.ItemCode && p.Item.RevisionCode == this.Line.Item.RevisionCode && !(p.Item.Sequence == Line.Item.Sequence)))
                        {
                            // Sibling lines are read through their selectors and matched by
                            // DistNumber. Example: an entry of 10 with 4 assigned on another line
                            // leaves 6 available here.
                            MaterialData.BatchSerialData instance = null;
                            if (Item.ManagedBy == ItemManagedBy.Serial)
                                instance = ((line.SelectorManager as BatchIssueSelector).BaseAvailbleItems.Where(p => p.DistNumber == item.DistNumber).FirstOrDefault());
                            else
                                instance = ((line.SelectorManager as BatchIssueSelector).AvailbleItems.Where(p => p.DistNumber == item.DistNumber).FirstOrDefault());
                            if (instance != null)
                                leftAvailableItemQty -= instance.AssignedQuantity;
                        }
                    }
                    // An entry fully claimed elsewhere is skipped; a locked one is used only if
                    // the user allows it.
                    if (leftAvailableItemQty > 0)
                    {
                        if (item.Locked)
                        {
                            var batchAllowed = await MainWindow.PickpackWindow.ShowMessageDialog(CylaLia.PDC.UI.Resources.Translations.Translations.BatchIsNotReleased, item.DistNumber);
                            if (batchAllowed)
                            {
                                item.AssignedQuantity = leftAvailableItemQty;
                                leftQuantity -= item.AssignedQuantity;
                            }
                        }
                        else
                        {
                            item.AssignedQuantity = leftAvailableItemQty;
                            leftQuantity -= item.AssignedQuantity;
                        }
                    }

                }
                else //leftQuantity <= item.Quantity so it means thats the last item on the list/ the batch from which we will allocate the stock
                {
                    // In this branch the remaining request is smaller than the entry's quantity.
                    leftAvailableItemQty = item.Quantity;
                    if (Item.ManagedBy != ItemManagedBy.None) //subtracting quantity allocated to the same item and the same batch that's always true for Serial
                    {
                        /* The quantity of @item already taken by the other lines of the same item and revision is subtracted from what is available in @item. */
                        foreach (var line in issuePickManager.PickedItems.Where(p => p.Item.ItemCode == this.Line.Item.ItemCode && p.Item.RevisionCode == this.Line.Item.RevisionCode && !(p.Item.Sequence == Line.Item.Sequence)))
                        {
                            MaterialData.BatchSerialData instance = null;
                            if (Item.ManagedBy == ItemManagedBy.Serial)
                                instance = ((line.SelectorManager as BatchIssueSelector).BaseAvailbleItems.Where(p => p.DistNumber == item.DistNumber).FirstOrDefault());
                            else
                                instance = ((line.SelectorManager as BatchIssueSelector).AvailbleItems.Where(p => p.DistNumber == item.DistNumber).FirstOrDefault());
                            if (instance != null)
                                leftAvailableItemQty -= instance.AssignedQuantity;
                        }
                    }
                    if (leftAvailableItemQty > 0)
                    {
                        // Example: 3 still requested from an entry of 10 with 8 claimed elsewhere
                        // leaves 2 available, so 2 is assigned and 1 is carried to the next entry.
                        // With 5 available, 3 is assigned and the request reaches zero.
                        if (leftAvailableItemQty >= leftQuantity)
                        {
                            if (item.Locked)
                            {

                                var batchAllowed = await MainWindow.PickpackWindow.ShowMessageDialog(CylaLia.PDC.UI.Resources.Translations.Translations.BatchIsNotReleased, item.DistNumber);
                                if (batchAllowed)
                                {
                                    item.AssignedQuantity = leftQuantity;
                                    leftAvailableItemQty -= leftQuantity;
                                    leftQuantity = 0;
                                }
                            }
                            else
                            {
                                item.AssignedQuantity = leftQuantity;
                                leftAvailableItemQty -= leftQuantity;
                                leftQuantity = 0;

                            }
                        }
                        else//leftAvailableItemQty <leftQuantity
                        {
                            if (item.Locked)
                            {

                                var batchAllowed = await MainWindow.PickpackWindow.ShowMessageDialog(CylaLia.PDC.UI.Resources.Translations.Translations.BatchIsNotReleased, item.DistNumber);
                                if (batchAllowed)
                                {
                                    item.AssignedQuantity = leftAvailableItemQty;
                                    leftQuantity -= leftAvailableItemQty;
                                    leftAvailableItemQty = 0;
                                }

                            }
                            else
                            {
                                item.AssignedQuantity = leftAvailableItemQty;
                                leftQuantity -= leftAvailableItemQty;
                                leftAvailableItemQty = 0;
                            }
                        }
                    }
                }
                // The exact comparison ends the loop only once one of the branches has set
                // leftQuantity to 0.
                if (leftQuantity == 0)
                    break;
            }
            // Recomputes the total from the assignments made above so that bindings on
            // PickedQuantity update.
            CalculateSelectedQuantity();
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Copying the handler to a local first means that a subscriber removed between the null
        /// check and the call cannot cause a null invocation.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
