/*
 * Wraps an SAPbobsCOM CashDiscountsService COM object behind the CashDiscountsService interface,
 * forwarding each call to the wrapped object. COM results are passed to Wrapper.GetWrapper with
 * this bridge as parent. Methods that return a COM object record a DisposeDecriptor in the
 * inherited disposables list, then call Execute with the method name. UpdateCashDiscount and
 * DeleteCashDiscount return nothing, so they record no descriptor and only call Execute. After
 * DisposeImp, the wrapped reference is null and any forwarding method that uses it throws.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute ties this bridge to the SAP COM type it wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.CashDiscountsService))]
    internal class CashDiscountsServiceSap : BaseCOMBridge, CashDiscountsService
    {
        private SAPbobsCOM.CashDiscountsService cashdiscountsservice;
        public SAPbobsCOM.CashDiscountsService OriginalSapObject
        {
            get { return cashdiscountsservice; }
            private set { cashdiscountsservice = value; }
        }
        /// <summary>
        /// The constructor only stores the COM object and does no null check, so a null argument
        /// surfaces on the first forwarded call.
        /// </summary>
        public CashDiscountsServiceSap(SAPbobsCOM.CashDiscountsService __cashdiscountsservice)
        {  cashdiscountsservice = __cashdiscountsservice; }
        private string token;
        public string Token
        {
            get {  return token; }
            set { token = value; }
        }
        public object GetDataInterface(CashDiscountsServiceDataInterfaces enumMSDI)
        {
            // The interface enum is converted to the matching SAP enum, because the COM method
            // accepts only its own type.
            var _enumMSDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CashDiscountsServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper(cashdiscountsservice.GetDataInterface(_enumMSDI), this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(cashdiscountsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(cashdiscountsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        public CashDiscountParams AddCashDiscount(CashDiscount pICashDiscount)
        {
            // The argument must be the CashDiscountSap wrapper. For any other type, the as cast
            // yields null and reading OriginalSapObject throws a NullReferenceException.
            var _picashdiscount = (pICashDiscount as CashDiscountSap).OriginalSapObject;
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CashDiscountParams>(cashdiscountsservice.AddCashDiscount(_picashdiscount), this);
            // The lambda captures the unwrapped argument, so whenever it is invoked, it issues
            // AddCashDiscount again against the current COM object with that same argument.
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => cashdiscountsservice.AddCashDiscount(_picashdiscount), NameMethod = "AddCashDiscount" });
            Execute(OriginalSapObject, "AddCashDiscount");
            return result;
        }
        public void UpdateCashDiscount(CashDiscount pICashDiscount)
        {
            var _picashdiscount = (pICashDiscount as CashDiscountSap).OriginalSapObject;
            cashdiscountsservice.UpdateCashDiscount(_picashdiscount);
            Execute(OriginalSapObject, "UpdateCashDiscount");
        }
        public void DeleteCashDiscount(CashDiscountParams pICashDiscountParams)
        {
            // As with CashDiscountSap above, only a CashDiscountParamsSap argument can be
            // unwrapped here.
            var _picashdiscountparams = (pICashDiscountParams as CashDiscountParamsSap).OriginalSapObject;
            cashdiscountsservice.DeleteCashDiscount(_picashdiscountparams);
            Execute(OriginalSapObject, "DeleteCashDiscount");
        }
        public CashDiscount GetCashDiscount(CashDiscountParams pICashDiscountParams)
        {
            var _picashdiscountparams = (pICashDiscountParams as CashDiscountParamsSap).OriginalSapObject;
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CashDiscount>(cashdiscountsservice.GetCashDiscount(_picashdiscountparams), this);
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => cashdiscountsservice.GetCashDiscount(_picashdiscountparams), NameMethod = "GetCashDiscount" });
            Execute(OriginalSapObject, "GetCashDiscount");
            return result;
        }
        public CashDiscountsParams GetCashDiscountList()
        {
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CashDiscountsParams>(cashdiscountsservice.GetCashDiscountList(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => cashdiscountsservice.GetCashDiscountList(), NameMethod = "GetCashDiscountList" });
            Execute(OriginalSapObject, "GetCashDiscountList");
            return result;
        }
        public override void DisposeImp()
        {
            // The COM object is released first and the reference nulled afterwards, so
            // GetOriginalSapObject returns null from then on.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return cashdiscountsservice;
        }
        public override void SetOriginalSapObject(dynamic newObject)
        {
            // The dynamic value is converted at runtime, and assigning an object that isn't the
            // SAP service type throws a binder exception.
            cashdiscountsservice = newObject;
        }
    }
}
