/*
 * Exposes settings of the wrapped admininfo object as properties and keeps no state of its own, so
 * each get reads admininfo and each set writes it directly. Yes/no properties convert between this
 * layer's BoYesNoEnum and SAPbobsCOM.BoYesNoEnum through Wrapper.ConvertEnum in both directions.
 */
using System;

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCOMBridge, AdminInfo, IDisposable, IBaseSap
    {
        /// <summary>
        /// The getter converts the COM value into the local enum, and the setter converts it back
        /// before assigning.
        /// </summary>
        public BoYesNoEnum PurchaseOrderConfirmed
        {
            get => CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(
                admininfo.PurchaseOrderConfirmed);
            set => admininfo.PurchaseOrderConfirmed =
                CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        /// <summary>
        /// The value passes through without conversion or checks, so admininfo receives a null or
        /// empty string exactly as given.
        /// </summary>
        public string SDfltITWT
        {
            get => admininfo.SDfltITWT;
            set => admininfo.SDfltITWT = value;
        }

        public string PDfltITWT
        {
            get => admininfo.PDfltITWT;
            set => admininfo.PDfltITWT = value;
        }

        public BoYesNoEnum DefaultAccountCurrency
        {
            get => CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(
                admininfo.DefaultAccountCurrency);
            set => admininfo.DefaultAccountCurrency = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
        
        public BoYesNoEnum DeferredTaxforVendors
        {
            get => CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.DeferredTaxforVendors);
            set => admininfo.DeferredTaxforVendors = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
    }
}
