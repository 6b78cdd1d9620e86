/*
 * Loads per-batch stock for this item from one warehouse and holds the pick-manager link and the
 * commands that the pick screen binds to.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.PDC.Data.Base;

using System.Collections.Generic;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
    public partial class MaterialData : INotifyPropertyChanged
    {
        /// <summary>
        /// Neither WhsQuantity nor ItemWhsInfo is cleared first, so each call adds its batches on
        /// top of what is already there.
        /// </summary>
        private void GetBatchWhsInfo(string WhsCode)
        {
            // parent must be set before this call, since it decides whether bin-level batches are
            // requested.
            bool managedByBins = parent.ManagedByBins(WhsCode);

            // Reading .Result blocks the calling thread until the batch query finishes.
            foreach (var item in BaseModel.AppEngineClient.Commands.GetBatchesForItem(ItemCode, RevisionCode, WhsCode, BinLocation, managedByBins).Result)
            {
                BatchSerialData batchSerialData = new BatchSerialData(item, BSUdfItems, WhsCode, ItemCode);
                // Running total, e.g. batches of 3 and 5 raise WhsQuantity by 8.
                WhsQuantity += item.Quantity;
                this.ItemWhsInfo.Add(batchSerialData);
            }
        }

        private BasePickPackManager _parent;
        public BasePickPackManager parent { get => _parent; set => _parent = value; }
        public BaseCommand ShowSubstitutes { get; set; }

        public BaseCommand GetWeightFromBalance { get; set; }

        public BaseCommand SetSubstitute { get; set; }

        public BaseCommand CancelSubstitute { get; set; }

        public BaseCommand NextPage { get; set; }

        public BaseCommand PrevPage { get; set; }

        public List<SubstituteItem> AlternativeItems { get; set; }

        public PickLine PickLine { get; internal set; }
    }
}
