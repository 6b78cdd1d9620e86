/*
 * Exposes a group of company settings on the wrapper class, each as a property that reads from and
 * writes straight to the underlying companyinfo COM object. Enum-typed settings go through
 * Wrapper.ConvertEnum in both directions, while numeric settings pass through unchanged.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
    internal partial class CompanyInfoSap : BaseCOMBridge, CompanyInfo
    {
        public BoManageMethod SRIManagementSystem
        {
            // The getter maps the COM enum to this library's BoManageMethod and the setter maps
            // back, so callers never handle SAPbobsCOM types directly.
            get { return Wrapper.Wrapper.ConvertEnum<BoManageMethod>(companyinfo.SRIManagementSystem); }
            set { companyinfo.SRIManagementSystem = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoManageMethod>(value); }
        }

        public BoYesNoEnum AutoSRICreationOnReceipt
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(companyinfo.AutoSRICreationOnReceipt); }
            set { companyinfo.AutoSRICreationOnReceipt = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum IEPSPayer
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(companyinfo.IEPSPayer); }
            set { companyinfo.IEPSPayer = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        /// <summary>
        /// Values are forwarded as given, with no range check here.
        /// </summary>
        public int DefaultDaysForOrdCanc
        {
            get { return companyinfo.DefaultDaysForOrdCanc; }
            set { companyinfo.DefaultDaysForOrdCanc = value; }
        }

        public double PercentOfTotalAcquisition
        {
            get { return companyinfo.PercentOfTotalAcquisition; }
            set { companyinfo.PercentOfTotalAcquisition = value; }
        }
    }
}
