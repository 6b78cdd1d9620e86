/*
 * Exposes the GTS settings of the wrapped `admininfo` object through the BaseLayer `AdminInfo`
 * interface. Each getter reads the matching member and each setter writes it straight back, so no
 * value is cached here.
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
        #region BaseLayer.DI.AdminInfo

        public string GTSSeparateCode { get { return admininfo.GTSSeparateCode; } set { admininfo.GTSSeparateCode = value; } }
        public int GTSDefaultChecker { get { return admininfo.GTSDefaultChecker; } set { admininfo.GTSDefaultChecker = value; } }
        public int GTSDefaultPayee { get { return admininfo.GTSDefaultPayee; } set { admininfo.GTSDefaultPayee = value; } }
        public double GTSMaxAmount { get { return admininfo.GTSMaxAmount; } set { admininfo.GTSMaxAmount = value; } }
        /// <summary>
        /// The interface and SAPbobsCOM declare separate enum types, so `Wrapper.ConvertEnum`
        /// translates the value on each read and each write.
        /// </summary>
        public CylaLia.BaseLayer.DI.GTSResponseToExceedingEnum GTSResponseToExceeding { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.GTSResponseToExceedingEnum>( admininfo.GTSResponseToExceeding); } set { admininfo.GTSResponseToExceeding = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.GTSResponseToExceedingEnum>(value); } }

        #endregion BaseLayer.DI.AdminInfo
    }
}
