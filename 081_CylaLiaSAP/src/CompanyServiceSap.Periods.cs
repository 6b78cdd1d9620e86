/*
 * Exposes the SAP company service's period calls through the base-layer interfaces. Each call
 * unwraps its argument to the underlying SAP object and forwards it to companyservice. The read
 * calls then wrap the result with GetWrapper(this) and record it in the inherited disposables list
 * before calling Execute with the method name. Each recorded descriptor holds a lambda that
 * repeats the same SAP call with the same captured argument.
 */
using CylaLia.BaseLayer.DI;
using System.Diagnostics.CodeAnalysis;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class CompanyServiceSap : BaseCOMBridge, CompanyService
    {

        public CylaLia.BaseLayer.DI.PeriodCategory GetPeriod(PeriodCategoryParams pIPeriodCategoryParams)
        {

            // The argument must be the SAP-backed type. Any other type makes the as cast yield
            // null, and reading OriginalSapObject then throws NullReferenceException.
            var _piperiodcategoryparams = (pIPeriodCategoryParams as PeriodCategoryParamsSap).OriginalSapObject;
            var toRet = companyservice.GetPeriod(_piperiodcategoryparams).GetWrapper(this);
            // The wrapper is registered before Execute runs. The lambda captures the unwrapped SAP
            // parameter, not the caller's wrapper.
            base.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = toRet,
                GetOriginSAPValueMethod = () => companyservice.GetPeriod(_piperiodcategoryparams),
                NameMethod = "GetPeriod"
            });
            Execute(OriginalSapObject, "GetPeriod");
            return toRet;
        }

        public void UpdatePeriod(CylaLia.BaseLayer.DI.PeriodCategory pIPeriodCategory)
        {

            // Same precondition: only a PeriodCategorySap is accepted. Nothing is registered here
            // because no object is returned.
            var p = (pIPeriodCategory as PeriodCategorySap).OriginalSapObject;
            companyservice.UpdatePeriod(p);
            Execute(OriginalSapObject, "UpdatePeriod");

        }

        public CylaLia.BaseLayer.DI.FinancePeriods GetFinancePeriods(PeriodCategoryParams pIPeriodCategoryParams)
        {

            var _piperiodcategoryparams = (pIPeriodCategoryParams as PeriodCategoryParamsSap).OriginalSapObject;
            var toRet = companyservice.GetFinancePeriods(_piperiodcategoryparams).GetWrapper(this);
            base.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = toRet,
                GetOriginSAPValueMethod = () => companyservice.GetFinancePeriods(_piperiodcategoryparams),
                NameMethod = "GetFinancePeriods"
            });
            Execute(OriginalSapObject, "GetFinancePeriods");
            return toRet;
        }

        public CylaLia.BaseLayer.DI.FinancePeriod GetFinancePeriod(FinancePeriodParams pIFinancePeriodParams)
        {

            var _pifinanceperiodparams = (pIFinancePeriodParams as FinancePeriodParamsSap).OriginalSapObject;
            // Same steps as GetPeriod, but the argument must be a FinancePeriodParamsSap.
            var toRet = companyservice.GetFinancePeriod(_pifinanceperiodparams).GetWrapper(this);
            base.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = toRet,
                GetOriginSAPValueMethod = () => companyservice.GetFinancePeriod(_pifinanceperiodparams),
                NameMethod = "GetFinancePeriod"
            });
            Execute(OriginalSapObject, "GetFinancePeriod");
            return toRet;
        }
    }
}
