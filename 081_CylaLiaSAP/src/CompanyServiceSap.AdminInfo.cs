/*
 * Implements the admin-info and period operations of the company service by forwarding each call
 * to the underlying SAP company service. Each SAP result is wrapped with the generic wrapper
 * factory and then registered in the shared disposables list, together with a delegate that
 * repeats the same SAP call and the method's name. Every method ends by passing the bridge's
 * original SAP object and its own name to Execute.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class CompanyServiceSap:BaseCOMBridge,CylaLia.BaseLayer.DI.CompanyService
    {

        public AdminInfo GetAdminInfo()
        {
            var _sapValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AdminInfo>(companyservice.GetAdminInfo(), this);
            // The registered delegate calls companyservice.GetAdminInfo again rather than
            // returning the first result.
            this.disposables.Add(new DisposeDecriptor
            {
                BaseObject = _sapValue,
                GetOriginSAPValueMethod = delegate() { return companyservice.GetAdminInfo(); },
                NameMethod = "GetAdminInfo"
            });
            this.Execute(OriginalSapObject, "GetAdminInfo");
            return _sapValue;
        }

        public void UpdateAdminInfo(AdminInfo pIAdminInfo)
        {

            // The argument must be an AdminInfoSap. For null or any other implementation, the
            // as-cast yields null and reading OriginalSapObject throws NullReferenceException.
            var _piadmininfo = (pIAdminInfo as AdminInfoSap).OriginalSapObject;
            companyservice.UpdateAdminInfo(_piadmininfo);
            this.Execute(OriginalSapObject, "UpdateAdminInfo");

        }

        public PeriodCategoryParams CreatePeriod(CylaLia.BaseLayer.DI.PeriodCategory pIPeriodCategory)
        {
            var _piperiodcategory = (pIPeriodCategory as PeriodCategorySap).OriginalSapObject;
            var _sapValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PeriodCategoryParams>(companyservice.CreatePeriod(_piperiodcategory), this);
            // The delegate captures _piperiodcategory, so repeating it calls CreatePeriod again
            // with the same SAP category object.
            this.disposables.Add(new DisposeDecriptor
            {
                BaseObject = _sapValue,
                GetOriginSAPValueMethod = delegate() { return companyservice.CreatePeriod(_piperiodcategory); },
                NameMethod = "CreatePeriod"
            });
            this.Execute(OriginalSapObject, "CreatePeriod");
            return _sapValue;

        }

        public PeriodCategoryParamsCollection GetPeriods()
        {
            var _sapValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PeriodCategoryParamsCollection>(companyservice.GetPeriods(), this);
            this.disposables.Add(new DisposeDecriptor
            {
                BaseObject = _sapValue,
                GetOriginSAPValueMethod = delegate() { return companyservice.GetPeriods(); },
                NameMethod = "GetPeriods"
            });
            this.Execute(OriginalSapObject, "GetPeriods");
            return _sapValue;

        }
    }
}
