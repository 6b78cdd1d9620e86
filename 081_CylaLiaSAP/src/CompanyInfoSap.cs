/*
 * Wraps a COM CompanyInfo object held since construction, and converts each yes/no flag between
 * the project's enum and SAPbobsCOM's enum through Wrapper.ConvertEnum on every read and write;
 * the Token string is kept only in this wrapper.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CompanyInfo))]
    partial class CompanyInfoSap:BaseCOMBridge,CompanyInfo,IBaseSap
    {
        /// <summary>
        /// Every property except Token reads and writes straight through this reference, so changes
        /// reach the COM object at once.
        /// </summary>
        private SAPbobsCOM.CompanyInfo companyinfo;
        public SAPbobsCOM.CompanyInfo OriginalSapObject
        {
            get { return companyinfo; }
            private set { companyinfo = value; }
        }
        /// <summary>
        /// Backing field for Token; nothing here passes it on to the COM object.
        /// </summary>
        private string tokenValue;
        public CompanyInfoSap(SAPbobsCOM.CompanyInfo __companyinfo)
        {
            companyinfo = __companyinfo;
        }

        public string Token
        {
            get
            {
                return tokenValue;
            }

            set
            {
                tokenValue = value;
            }
        }

        public BoYesNoEnum EnableExpensesManagement
        {
            get
            {
                // Converted on every get, so the value is read live from the COM object rather
                // than cached.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(companyinfo.EnableExpensesManagement);
            }

            set
            {
                // Converts the project enum back to the SAPbobsCOM type the COM property requires
                // before assigning.
                companyinfo.EnableExpensesManagement = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum EnableAccountSegmentation
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(companyinfo.EnableAccountSegmentation);
            }

            set
            {
                companyinfo.EnableAccountSegmentation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
