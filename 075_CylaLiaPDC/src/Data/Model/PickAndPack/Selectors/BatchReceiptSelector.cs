using CylaLia.PDC.Data.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace CylaLia.PDC.Data.Model.PickAndPack.Selectors
{
    /// <summary>
    /// The batch or serial rows a receipt line is received under: batches take any quantity, serial numbers one
    /// each; baseAvailbleItems holds all the rows, AvailbleItems the ones shown.
    /// </summary>
    public class BatchReceiptSelector : INotifyPropertyChanged, ISelector
    {
        public BatchReceiptSelector(MaterialData data, PickLine line, BasePickPackManager manager)
        {
            Item = data;
            Line = line;
            Manager = manager;
            AutoAssign = new BaseCommand(ExecAutoAssign);
            Refresh();
        }

        public MaterialData Item { get; set; }

        public PickLine Line { get; set; }

        public BasePickPackManager Manager { get; set; }

        public BaseCommand AutoAssign { get; set; }

        public List<MaterialData.BatchSerialData> baseAvailbleItems { get; set; }

        private ObservableCollection<MaterialData.BatchSerialData> _AvailbleItems;

        public ObservableCollection<MaterialData.BatchSerialData> AvailbleItems
        {
            get { return _AvailbleItems; }
            set
            {
                _AvailbleItems = value;
                OnPropertyChanged("AvailbleItems");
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

        public void Refresh()
        {
            baseAvailbleItems = Item.ItemWhsInfo.ToList();
            AvailbleItems = new ObservableCollection<MaterialData.BatchSerialData>(baseAvailbleItems);
            CalculateSelectedQuantity();
        }

        /// <summary>
        /// A line without batches or serials receives its line quantity; otherwise what its rows carry.
        /// </summary>
        public void CalculateSelectedQuantity()
        {
            if (Item.ManagedBy == MaterialData.ItemManagedBy.None)
                PickedQuantity = Item.LineQuantity;
            else
                PickedQuantity = (double)baseAvailbleItems.Sum(p => (decimal)p.AssignedQuantity);
        }

        /// <summary>
        /// Puts the quantity on the rows in order: a batch row takes all of it, serial rows one each (a serial
        /// quantity must be whole; rows beyond it are cleared).
        /// </summary>
        public void ExecAutoAssign(object Quantity)
        {
            var left = Convert.ToDouble(Quantity);
            if (Item.ManagedBy == MaterialData.ItemManagedBy.Serial && left % 1 != 0)
                throw new ArgumentException("Value must be integer");
            foreach (var row in baseAvailbleItems)
            {
                if (Item.ManagedBy == MaterialData.ItemManagedBy.Serial)
                {
                    row.AssignedQuantity = left >= 1 ? 1 : 0;
                    left -= row.AssignedQuantity;
                }
                else
                {
                    row.AssignedQuantity = left;
                    left = 0;
                }
            }
            CalculateSelectedQuantity();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
