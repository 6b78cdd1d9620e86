/*
 * Presents an SAP DI COM PaymentCalculationService through the CylaLia base-layer interface. Each
 * call is forwarded to the held COM object, and its result is wrapped by Wrapper.GetWrapper with
 * this bridge as parent. GetPaymentAmount also records a descriptor for its result before calling
 * Execute. DisposeImp releases the COM object and clears the field that all calls use.
 */
using System;
using NLog;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CBL = CylaLia.BaseLayer;
using CSDI = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PaymentCalculationService))]
    class PaymentCalculationServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PaymentCalculationService
      {
			private SAPbobsCOM.PaymentCalculationService paymentcalculationservice;
			private string token;
			public SAPbobsCOM.PaymentCalculationService OriginalSapObject
      {
				get
        {
					return paymentcalculationservice;
				}
				private set
        {
					paymentcalculationservice = value;
				}
			}
      public PaymentCalculationServiceSap(SAPbobsCOM.PaymentCalculationService __paymentcalculationservice)
      {
				paymentcalculationservice = __paymentcalculationservice;
			}
			public string Token
      {
				get
        {
					return token;
				}
				set
        {
					token = value;
				}
			}
			
			public object GetDataInterface(CylaLia.BaseLayer.DI.PaymentCalculationServiceDataInterfaces enumMSDI )
			{
				// The COM method accepts only its own enum type, so the base-layer value is
				// converted first.
				SAPbobsCOM.PaymentCalculationServiceDataInterfaces _enummsdi = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.PaymentCalculationServiceDataInterfaces>(enumMSDI);
				return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(paymentcalculationservice.GetDataInterface(_enummsdi), this);
			}

				public object GetDataInterfaceFromXMLFile(string bstrFileName)
			{
				return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(paymentcalculationservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
			}

				public object GetDataInterfaceFromXMLString(string bstrXMLString)
			{
				return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(paymentcalculationservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
			}

				public CylaLia.BaseLayer.DI.PaymentAmountParamsCollection GetPaymentAmount( CylaLia.BaseLayer.DI.PaymentBPCode pIPaymentBPCode,  CylaLia.BaseLayer.DI.PaymentInvoiceEntries pIPaymentInvoiceEntries)
			{
				// The as casts give null for arguments not backed by the Sap wrapper classes, and
				// reading OriginalSapObject then throws NullReferenceException.
				SAPbobsCOM.PaymentBPCode _pipaymentbpcode =  (pIPaymentBPCode as PaymentBPCodeSap).OriginalSapObject;
				SAPbobsCOM.PaymentInvoiceEntries _pipaymentinvoiceentries =  (pIPaymentInvoiceEntries as PaymentInvoiceEntriesSap).OriginalSapObject;
				var result =  paymentcalculationservice.GetPaymentAmount(_pipaymentbpcode,_pipaymentinvoiceentries).GetWrapper(this);
				// The lambda repeats the same COM call with the same unwrapped arguments. It reads
				// the field when it is invoked, so it uses whatever object SetOriginalSapObject
				// last stored.
				disposables.Add(new DisposeDecriptor{ BaseObject = result, GetOriginSAPValueMethod = () => 
					{return paymentcalculationservice.GetPaymentAmount(_pipaymentbpcode,_pipaymentinvoiceentries); }, NameMethod = "GetPaymentAmount" });
				this.Execute(this.OriginalSapObject, "GetPaymentAmount");
				return result;
			}

				public override void DisposeImp()
			{
				// After release the field is nulled, so GetOriginalSapObject returns null from
				// then on.
				CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
				OriginalSapObject = null;
			}
			public override object GetOriginalSapObject()
			{
				return paymentcalculationservice;
			}
			public override void SetOriginalSapObject(object newObject)
			{
				// The dynamic conversion is checked only at runtime, so an object of the wrong COM
				// type fails here.
				paymentcalculationservice = (dynamic)newObject;
			}
    }

}
