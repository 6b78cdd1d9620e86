/*
 * Part of MaterialData that decides whether the number of batches may be set, exposes list and
 * text properties that raise change notifications, grades warehouse stock against the remaining
 * quantity, and loads serial stock rows for one warehouse. Loading serials adds to WhsQuantity,
 * which ComputeWhsState then reads.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.PickAndPack;
using System;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using System.Collections.ObjectModel;
using System.ComponentModel;
using NLog;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
    public partial class MaterialData : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns true only when the item is batch-managed and no distribution number was read.
        /// The order lookup runs only when the config flag is "Y" in any letter case and parent and
        /// BaseTile both exist; otherwise progress stays empty. Any exception is logged and yields
        /// false.
        /// </summary>
        private bool IfCanSetNrOfBatches()
        {
            try
            {
                string progress = string.Empty;
                if (BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(@"SELECT ""U_BatchCreate"" FROM ""@CT_PF_CONFIG""").Result.First.U_BatchCreate.Value.ToString().Equals("Y", StringComparison.CurrentCultureIgnoreCase)
                    && parent != null && parent.BaseTile!=null)
                {
                    progress = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(string.Format(@"SELECT ""U_DistNumber"" FROM ""@CT_PF_OMOR"" WHERE ""DocEntry"" = {0} ", parent.BaseTile.MorDocEntry)).Result.First.U_DistNumber.Value;

                }

                return ManagedBy == ItemManagedBy.Batch && string.IsNullOrEmpty(progress);

            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
        }
        public bool CanSetNrOfBatches { get; set; }
        public ObservableCollection<PickPackAttributes> AttributesList
        {
            get { return _AttributesList; }
            set { _AttributesList = value; OnPropertyChanged("AttributesList"); }
        }
        public ObservableCollection<BatchSerialData> ItemWhsInfo
        {
            get { return _ItemWhsInfo; }
            set { _ItemWhsInfo = value; OnPropertyChanged("ItemWhsInfo"); }
        }
        public string Classification
        {
            get { return _Classification; }
            set { _Classification = value; OnPropertyChanged("Classification"); }
        }
        public string AdditionalInformation
        {
            get { return _AdditionalInformation; }
            set { _AdditionalInformation = value; OnPropertyChanged("AdditionalInformation"); }
        }
        public void ComputeWhsState()
        {
            // Three grades: 0 for no stock, 3 when stock covers LeftQuantity, and 2 for partial
            // stock. For example, WhsQuantity 5 and LeftQuantity 8 give 2.
            if (WhsQuantity == 0)
                WhsState = 0;
            else if (WhsQuantity >= LeftQuantity)
                WhsState = 3;
            else
                WhsState = 2;
        }

        /// <summary>
        /// Needs parent and ItemWhsInfo to be non-null. The bin flag comes from the parent for this
        /// warehouse. Neither WhsQuantity nor ItemWhsInfo is cleared first, so repeated calls
        /// accumulate.
        /// </summary>
        private void GetSerialWhsInfo(string WhsCode)
        {
            var hasBin = parent.ManagedByBins(WhsCode);
            var Query = new SerialWhsReqData();

            Query.BinLocation = BinLocation;
            Query.ItemCode = ItemCode;
            Query.WhsCode = WhsCode;
            Query.hasBin = hasBin;

            foreach (var item in BaseModel.AppEngineClient.Commands.GetSerialsData(Query).Result)
            {
                var bindingData = new BatchSerialData(item, BSUdfItems, WhsCode, ItemManagedBy.Serial, ItemCode);
                // Each returned serial counts as one unit of stock.
                this.WhsQuantity += 1;
                ItemWhsInfo.Add(bindingData);
            }
        }
    }
}
