/*
 * Exposes the date, time, currency-check and order-change settings of the wrapped SAPbobsCOM admin
 * info object through the library's AdminInfo interface. Every getter reads the COM object and
 * every setter writes to it at once, so nothing is cached here.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdminInfo
    {
        /// <summary>
        /// Enum values cross between the SAPbobsCOM and CylaLia enum types through ConvertEnum, in
        /// one direction for reads and the other for writes.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoTimeTemplate TimeTemplate { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoTimeTemplate>(admininfo.TimeTemplate); set => admininfo.TimeTemplate = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoTimeTemplate>(value); }
        public CylaLia.BaseLayer.DI.BoDateTemplate DateTemplate { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoDateTemplate>(admininfo.DateTemplate); set => admininfo.DateTemplate = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDateTemplate>(value); }
        /// <summary>
        /// The string passes through both ways without conversion.
        /// </summary>
        public string DateSeparator { get => admininfo.DateSeparator; set => admininfo.DateSeparator = value; }
        public CylaLia.BaseLayer.DI.BoCurrencyCheck FCCheckAccount { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoCurrencyCheck>(admininfo.FCCheckAccount); set => admininfo.FCCheckAccount = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoCurrencyCheck>(value); }
        public CylaLia.BaseLayer.DI.BoYesNoEnum ChangedExistingOrders { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(admininfo.ChangedExistingOrders); set => admininfo.ChangedExistingOrders = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
    }
}
