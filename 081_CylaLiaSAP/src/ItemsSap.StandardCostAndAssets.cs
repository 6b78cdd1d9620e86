/*
 * Exposes an item's standard production cost, cost-rollup flag, asset flags, attachment entry and
 * linked resource by passing each read and write straight through to the wrapped items object.
 * Yes/no flags go through Wrapper.ConvertEnum in both directions, so callers see the layer's own
 * enum type instead of the SAPbobsCOM one.
 */
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class ItemsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Items
    {
        public double ProdStdCost
        {
           get => items.ProdStdCost;
           set => items.ProdStdCost=value;
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum InCostRollup
        {
            get { return SAP.Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(items.InCostRollup); }
            // The converted value is cast to the SAPbobsCOM enum before it is assigned, and the
            // two asset flags below follow the same pattern.
            set { items.InCostRollup = (SAPbobsCOM.BoYesNoEnum)SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum VirtualAssetItem
        {
            get { return SAP.Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(items.VirtualAssetItem); }
            set { items.VirtualAssetItem = (SAPbobsCOM.BoYesNoEnum)SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum EnforceAssetSerialNumbers
        {
            get { return SAP.Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(items.EnforceAssetSerialNumbers); }
            set { items.EnforceAssetSerialNumbers = (SAPbobsCOM.BoYesNoEnum)SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public int AttachmentEntry
        {
            get { return items.AttachmentEntry; }
            set { items.AttachmentEntry = value; }
        }

        /// <summary>
        /// Only a getter is defined, so callers cannot set the linked resource through this class.
        /// </summary>
        public string LinkedResource
        {
            get { return items.LinkedResource;}
        }
    }
}
