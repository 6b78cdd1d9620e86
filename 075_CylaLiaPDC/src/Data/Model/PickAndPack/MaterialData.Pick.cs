using System.Collections.ObjectModel;
using System.Linq;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
    public partial class MaterialData
    {
        /// <summary>
        /// The item's stock in the warehouse: its batches, its serial numbers, or (neither) its quantity on hand
        /// and its bins; WhsQuantity is their total and WhsState follows it.
        /// </summary>
        public void LoadWhsInfo(string WhsCode)
        {
            WhsQuantity = 0;
            ItemWhsInfo.Clear();
            switch (ManagedBy)
            {
                case ItemManagedBy.Batch:
                    GetBatchWhsInfo(WhsCode);
                    break;
                case ItemManagedBy.Serial:
                    GetSerialWhsInfo(WhsCode);
                    break;
                default:
                    GetNoNWhsInfo(WhsCode);
                    break;
            }
            ComputeWhsState();
        }

        /// <summary>
        /// A copy for a picked line: its own batch and serial rows (and their UDF values), so what is assigned on
        /// the line does not change the available item; it belongs to no line yet and has no listeners.
        /// </summary>
        public MaterialData Clone()
        {
            var copy = (MaterialData)MemberwiseClone();
            copy.PropertyChanged = null;
            copy.PickLine = null;
            copy.ItemWhsInfo = ItemWhsInfo == null ? null : new ObservableCollection<BatchSerialData>(ItemWhsInfo.Select(p => p.Clone()));
            return copy;
        }

        public partial class BatchSerialData
        {
            public BatchSerialData Clone()
            {
                var copy = (BatchSerialData)MemberwiseClone();
                copy.PropertyChanged = null;
                if (UDFItems != null)
                {
                    copy.UDFItems = UDFItems.CloneWithSetValues() as UDFITems;
                }
                return copy;
            }
        }
    }
}
