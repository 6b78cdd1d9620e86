/*
 * Exposes the SAP Business One company service through the CylaLia.BaseLayer.DI.CompanyService
 * interface by holding one SAPbobsCOM.CompanyService object and forwarding each call to it. The
 * constructor hands that object both to BaseCOMBridge and to a private field. Every method passes
 * its arguments straight through and returns the SAP result unchanged, with no conversion, caching
 * or checks of its own.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CompanyService))]
    internal partial class CompanyServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CompanyService
    {

        /// <summary>
        /// The same COM object reaches BaseCOMBridge and the field, so both refer to one SAP
        /// service instance.
        /// </summary>
        public CompanyServiceSap(SAPbobsCOM.CompanyService companyservice)
            : base(companyservice)
        {
            this.companyservice = companyservice;
        }
        public CompanyInfo GetCompanyInfo()
        {
            return companyservice.GetCompanyInfo();
        }

        public AdminInfo GetAdminInfo()
        {
            return companyservice.GetAdminInfo();
        }

        /// <summary>
        /// Returns the params object for one named category; GetPeriodCategory takes such an
        /// object, whether it comes from here, from GetPeriodCategoryParams or from
        /// GetDefaultPeriodCategoryParams.
        /// </summary>
        public PeriodCategoryParams GetPeriodCategoryParam(string sPeriodCategory)
        {
            return companyservice.GetPeriodCategoryParam(sPeriodCategory);
        }

        public PeriodCategoryParamsCollection GetPeriodCategoryParams()
        {
            return companyservice.GetPeriodCategoryParams();
        }

        public PeriodCategory GetPeriodCategory(PeriodCategoryParams _piperiodcategoryparams)
        {
            return companyservice.GetPeriodCategory(_piperiodcategoryparams);
        }

        public FinancePeriods GetFinancePeriods()
        {
            return companyservice.GetFinancePeriods();
        }

        public FinancePeriod GetFinancePeriod(FinancePeriodParams _pifinanceperiodparams)
        {
            return companyservice.GetFinancePeriod(_pifinanceperiodparams);
        }

        /// <summary>
        /// Combines a PeriodCategory, such as one from GetPeriodCategory, with finance period
        /// parameters to create a period through SAP.
        /// </summary>
        public FinancePeriod CreatePeriodWithFinanceParams(PeriodCategory _piperiodcategory, FinancePeriodParams _pifinanceperiodparams)
        {
            return companyservice.CreatePeriodWithFinanceParams(_piperiodcategory, _pifinanceperiodparams);
        }

        public PeriodCategoryParams GetDefaultPeriodCategoryParams()
        {
            return companyservice.GetDefaultPeriodCategoryParams();
        }

        public FeatureStatusCollection GetFeatureStatus()
        {
            return companyservice.GetFeatureStatus();
        }

        public Blob GetBlob(BlobParams _piblobparams)
        {
            return companyservice.GetBlob(_piblobparams);
        }

        public PathAdmin GetPathAdmin()
        {
            return companyservice.GetPathAdmin();
        }

        /// <summary>
        /// The service code string goes to SAP without any check here.
        /// </summary>
        public GeneralService GetGeneralService(string sServiceCode)
        {
            return companyservice.GetGeneralService(sServiceCode);
        }

        public RoundedData RoundDecimal(DecimalData _pidecimaldata)
        {
            return companyservice.RoundDecimal(_pidecimaldata);
        }

        public ItemPriceReturnParams GetItemPrice(ItemPriceParams _piitempriceparams)
        {
            return companyservice.GetItemPrice(_piitempriceparams);
        }

        public AdvancedGLAccountReturnParams GetAdvancedGLAccount(AdvancedGLAccountParams _piadvancedglaccountparams)
        {
            return companyservice.GetAdvancedGLAccount(_piadvancedglaccountparams);
        }
        /// <summary>
        /// Set by the constructor and read by every forwarding method.
        /// </summary>
        private SAPbobsCOM.CompanyService companyservice;
    }
}
