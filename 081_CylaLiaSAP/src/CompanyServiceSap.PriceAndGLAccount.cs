/*
 * Exposes SAP's CompanyService item-price and advanced G/L account lookups through the base
 * layer's CompanyService interface. Each lookup unwraps the SAP parameter wrapper, calls the COM
 * service, wraps the COM result and registers it in disposables with a lambda that repeats the
 * same COM call. The overrides below read, replace and release the underlying COM object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

using System;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP
{
    partial class CompanyServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CompanyService
    {
        public CylaLia.BaseLayer.DI.ItemPriceReturnParams GetItemPrice(CylaLia.BaseLayer.DI.ItemPriceParams pIItemPriceParams)
        {
            // The argument must be an ItemPriceParamsSap; for any other implementation the as-cast
            // gives null and reading OriginalSapObject throws.
            var _piitempriceparams = (pIItemPriceParams as ItemPriceParamsSap).OriginalSapObject;
            var _pioitempricereturnparams_SAPObject = companyservice.GetItemPrice(_piitempriceparams);
            var _pioitempricereturnparams = Wrapper.Wrapper.GetWrapper(_pioitempricereturnparams_SAPObject as SAPbobsCOM.ItemPriceReturnParams, this) as ItemPriceReturnParams;
            // The lambda captures the unwrapped parameters, so it can fetch a fresh COM result for
            // the same request.
            disposables.Add(new DisposeDecriptor()
                {
                   BaseObject=_pioitempricereturnparams,
                   GetOriginSAPValueMethod =()=>{return companyservice.GetItemPrice(_piitempriceparams);},
                   NameMethod="GetItemPrice" });
            Execute(OriginalSapObject, "GetItemPrice");
            return _pioitempricereturnparams;
        }

        public CylaLia.BaseLayer.DI.AdvancedGLAccountReturnParams GetAdvancedGLAccount(CylaLia.BaseLayer.DI.AdvancedGLAccountParams pIAdvancedGLAccountParams)
        {
            var _piadvancedglaccountparams = (pIAdvancedGLAccountParams as AdvancedGLAccountParamsSap).OriginalSapObject;
            var _pioadvancedglaccountreturnparams_SAPObject = companyservice.GetAdvancedGLAccount(_piadvancedglaccountparams);
            var _pioadvancedglaccountreturnparams = Wrapper.Wrapper.GetWrapper(_pioadvancedglaccountreturnparams_SAPObject as SAPbobsCOM.AdvancedGLAccountReturnParams, this) as AdvancedGLAccountReturnParams;
            // Registered the same way as GetItemPrice, under the name GetAdvancedGLAccount.
            disposables.Add(new DisposeDecriptor()
                {
                   BaseObject=_pioadvancedglaccountreturnparams,
                   GetOriginSAPValueMethod =()=>{return companyservice.GetAdvancedGLAccount(_piadvancedglaccountparams);},
                   NameMethod="GetAdvancedGLAccount" });
            Execute(OriginalSapObject, "GetAdvancedGLAccount");
            return _pioadvancedglaccountreturnparams;
        }



        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {
            return companyservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Any object that is not a SAPbobsCOM.CompanyService leaves companyservice null.
            companyservice = newObject as SAPbobsCOM.CompanyService;
        }
    }
}
