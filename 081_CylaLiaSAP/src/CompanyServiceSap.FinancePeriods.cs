/*
 * Exposes the SAP company service's finance-period, feature-status and blob calls through wrapper
 * types. Each method unwraps its wrapper arguments to the underlying SAPbobsCOM objects, calls the
 * shared companyservice field, then calls Execute with its own name. Methods that return a value
 * wrap the COM result with Wrapper.GetWrapper. They also add it to the shared disposables list
 * with a lambda that repeats the same service call.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	internal partial class CompanyServiceSap : BaseCOMBridge, CompanyService
	{
		public void UpdateFinancePeriod(FinancePeriod pIFinancePeriod)
		{
            // A null argument, or one that is not a FinancePeriodSap, makes the as-cast yield
            // null, so this line throws NullReferenceException before the service is called.
            SAPbobsCOM.FinancePeriod _pifinanceperiod = (pIFinancePeriod as FinancePeriodSap).OriginalSapObject;
            companyservice.UpdateFinancePeriod(_pifinanceperiod);
Execute(OriginalSapObject, @"UpdateFinancePeriod");
            return;
		}
		public PeriodCategoryParams CreatePeriodWithFinanceParams(PeriodCategory pIPeriodCategory, FinancePeriodParams pIFinancePeriodParams)
		{
            SAPbobsCOM.PeriodCategory _piperiodcategory = (pIPeriodCategory as PeriodCategorySap).OriginalSapObject;
            SAPbobsCOM.FinancePeriodParams _pifinanceperiodparams = (pIFinancePeriodParams as FinancePeriodParamsSap).OriginalSapObject;
            // The lambda captures the unwrapped arguments, so invoking it calls
            // CreatePeriodWithFinanceParams again with the same category and parameters rather
            // than reusing this result.
            dynamic _wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PeriodCategoryParams>(companyservice.CreatePeriodWithFinanceParams(_piperiodcategory, _pifinanceperiodparams), this); disposables.Add(new DisposeDecriptor() { BaseObject = _wrapper, GetOriginSAPValueMethod = () => { return companyservice.CreatePeriodWithFinanceParams(_piperiodcategory, _pifinanceperiodparams); }, NameMethod = @"CreatePeriodWithFinanceParams" });
Execute(OriginalSapObject, @"CreatePeriodWithFinanceParams");
            return _wrapper;
		}
		public FeatureStatusCollection GetFeaturesStatus()
		{
            dynamic _wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.FeatureStatusCollection>(companyservice.GetFeaturesStatus(), this); disposables.Add(new DisposeDecriptor() { BaseObject = _wrapper, GetOriginSAPValueMethod = () => { return companyservice.GetFeaturesStatus(); }, NameMethod = @"GetFeaturesStatus" });
Execute(OriginalSapObject, @"GetFeaturesStatus");
            return _wrapper;
		}
		public Blob GetBlob(BlobParams pIBlobParams)
		{
            // The same as-cast rule applies here: the argument must be a non-null BlobParamsSap.
            SAPbobsCOM.BlobParams _piblobparams = (pIBlobParams as BlobParamsSap).OriginalSapObject;
            dynamic _wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Blob>(companyservice.GetBlob(_piblobparams), this); disposables.Add(new DisposeDecriptor() { BaseObject = _wrapper, GetOriginSAPValueMethod = () => { return companyservice.GetBlob(_piblobparams); }, NameMethod = @"GetBlob" });
Execute(OriginalSapObject, @"GetBlob");
            return _wrapper;
		}
	}
}
