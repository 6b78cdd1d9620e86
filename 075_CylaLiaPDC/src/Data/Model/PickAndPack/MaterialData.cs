/*
 * Tracks a pick-and-pack material line and raises PropertyChanged from the setters of its bound
 * lists and text fields. It decides whether a batch count may be set by reading configuration and
 * order tables. It loads a warehouse's serial numbers into ItemWhsInfo and counts each one in
 * WhsQuantity. ComputeWhsState reads that count, so call it after the serials are loaded.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.PickAndPack;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
    public partial class MaterialData : INotifyPropertyChanged
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// How the item is managed: by batches, by serial numbers or neither (the selectors and the batch and
        /// serial lines branch on it).
        /// </summary>
        public enum ItemManagedBy
        {
            None,
            Batch,
            Serial
        }

        /// <summary>
        /// Returns true only for batch-managed items with no distribution number found. That number
        /// is looked up only when U_BatchCreate equals "Y" (case-insensitive) and a parent with a
        /// base tile exists. Example: if the flag is "N", the number stays empty and the result
        /// depends only on ManagedBy. Any exception is logged and gives false.
        /// </summary>
        private bool IfCanSetNrOfBatches()
        {
            try
            {
                string CreateUniqueBatchNumber = string.Empty;
                if (BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>("SELECT \"U_BatchCreate\" FROM \"@CT_PF_CONFIG\"").Result.First.U_BatchCreate.Value.ToString().Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                    if (parent != null && parent.BaseTile != null)
                    {
                        // The order row is chosen by the parent tile's MorDocEntry.
                        CreateUniqueBatchNumber = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(string.Format("SELECT \"U_DistNumber\" FROM \"@CT_PF_OMOR\" WHERE \"DocEntry\" = {0} ", parent.BaseTile.MorDocEntry)).Result.First.U_DistNumber.Value;
                    }
                return ManagedBy == ItemManagedBy.Batch && string.IsNullOrEmpty(CreateUniqueBatchNumber);

            }
            catch (Exception e)
            {
                logger.Error(e);
                return false;
            }
        }
        /// <summary>
        /// Unlike the properties below, this auto-property raises no PropertyChanged.
        /// </summary>
        public bool CanSetNrOfBatches { get;  set; }
        private ObservableCollection<PickPackAttributes> _AttributesList;
        public ObservableCollection<PickPackAttributes> AttributesList
        {
            get
            {
                return _AttributesList;
            }

            set
            {
                // Replacing the collection notifies bindings; adding items relies on
                // ObservableCollection's own events.
                _AttributesList = value;
                OnPropertyChanged("AttributesList");
            }
        }

        private ObservableCollection<BatchSerialData> _ItemWhsInfo;
        public ObservableCollection<BatchSerialData> ItemWhsInfo
        {
            get
            {
                return _ItemWhsInfo;
            }

            set
            {
                _ItemWhsInfo = value;
                OnPropertyChanged("ItemWhsInfo");
            }
        }

        private string _Classification;
        public string Classification
        {
            get
            {
                return _Classification;
            }

            set
            {
                _Classification = value;
                OnPropertyChanged("Classification");
            }
        }

        private string _AdditionalInformation;
        public string AdditionalInformation
        {
            get
            {
                return _AdditionalInformation;
            }

            set
            {
                _AdditionalInformation = value;
                OnPropertyChanged("AdditionalInformation");
            }
        }

        /// <summary>
        /// Maps stock against the remaining quantity to a state code. Example: WhsQuantity 0 gives
        /// 0; 10 against LeftQuantity 8 gives 3; 5 against 8 gives 2. Zero is tested first, so zero
        /// stock gives 0 even when LeftQuantity is also 0.
        /// </summary>
        public void ComputeWhsState()
        {
            if (WhsQuantity == 0)
            {
                WhsState =  0;
                return;
            }
            if (WhsQuantity >= LeftQuantity)
            {
                WhsState =  3;
                return;
            }
            WhsState =  2;
        }

        private void GetSerialWhsInfo(string WhsCode)
        {
            // The bin flag decides whether BinLocation matters in the request.
            var managedByBins = parent.ManagedByBins(WhsCode);
            SerialWhsReqData serialWhsReqData = new SerialWhsReqData
            {
                BinLocation = BinLocation,
                ItemCode = ItemCode,
                WhsCode = WhsCode,
                hasBin = managedByBins
            };
            // The call blocks on Result until the serials arrive.
            IEnumerable<GeneratedSerialData> serialData = BaseModel.AppEngineClient.Commands.GetSerialsData(serialWhsReqData).Result;
            foreach (var item in serialData)
            {
                var itemWhsInfo = new BatchSerialData(item, BSUdfItems, WhsCode, ItemManagedBy.Serial, ItemCode);
                // Each serial counts as one unit. The count is added to, not reset, so loading the
                // same warehouse twice doubles it.
                WhsQuantity += 1;
                ItemWhsInfo.Add(itemWhsInfo);
            }
        }

    }
}
