/*
 * Surfaces stock-system and tax settings of the shared admininfo COM object as properties, with no
 * local copy, so every get and set goes straight to the COM object. Enum properties pass values
 * through Wrapper.ConvertEnum in both directions, while the string property passes through
 * unchanged.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class AdminInfoSap: BaseCOMBridge,AdminInfo
    {
        public BoInventorySystem ContinuousStockSystem {
            get => Wrapper.Wrapper.ConvertEnum<BoInventorySystem>(admininfo.ContinuousStockSystem); 
            // The conversion result is cast to the SAPbobsCOM enum because the COM property is
            // typed with that enum, not the local one.
            set => admininfo.ContinuousStockSystem = (SAPbobsCOM.BoInventorySystem)Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoInventorySystem>(value); 
        }

        public BoYesNoEnum RoundTaxAmounts {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.RoundTaxAmounts); 
            set => admininfo.RoundTaxAmounts = (SAPbobsCOM.BoYesNoEnum)Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); 
        }

        public BoYesNoEnum BlockDelNotesforPurchase {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.BlockDelNotesforPurchase); 
            set => admininfo.BlockDelNotesforPurchase = (SAPbobsCOM.BoYesNoEnum)Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); 
        }

        /// <summary>
        /// A plain string needs no conversion, so the value goes through as is.
        /// </summary>
        public string FileNumberinIncomeTax {
            get => admininfo.FileNumberinIncomeTax; 
            set => admininfo.FileNumberinIncomeTax = value; 
        }

        public BoYesNoEnum DeferredTax {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.DeferredTax); 
            set => admininfo.DeferredTax = (SAPbobsCOM.BoYesNoEnum)Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); 
        }
    }
}
