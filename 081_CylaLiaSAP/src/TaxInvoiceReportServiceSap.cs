/*
 * Adapts the SAP Business One tax invoice report COM service to the CylaLia.BaseLayer.DI
 * interface. Each operation unwraps its CylaLia argument to the underlying SAP COM object, calls
 * the COM service, and wraps any returned COM object with this bridge as its parent. Every report
 * operation then calls the inherited Execute with its method name. DisposeImp releases the held
 * COM object.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TaxInvoiceReportService))]
    class TaxInvoiceReportServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.TaxInvoiceReportService
	{
		public SAPbobsCOM.TaxInvoiceReportService OriginalSapObject
		{
			get
			{
				return taxinvoicereportservice;
			}
			private set
			{
				taxinvoicereportservice = value;
			}
		}
		private SAPbobsCOM.TaxInvoiceReportService taxinvoicereportservice;

        public TaxInvoiceReportServiceSap(SAPbobsCOM.TaxInvoiceReportService __taxinvoicereportservice)
        {
            // The passed COM object is stored as is; no null check is made.
            taxinvoicereportservice = __taxinvoicereportservice;
        }

        #region TaxInvoiceReportService Members

		public string Token { get { return token; } set { token = value; } }
		private string token;

		public object GetDataInterface(CylaLia.BaseLayer.DI.TaxInvoiceReportServiceDataInterfaces enumMSDI)
		{
			{
				// The BaseLayer enum value is converted to its SAP counterpart before the COM
				// call.
				var temp = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TaxInvoiceReportServiceDataInterfaces>(enumMSDI);
				return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(taxinvoicereportservice.GetDataInterface(temp), this);
			}
		}

		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			{
				return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(taxinvoicereportservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
			}
		}

		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			{
				return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(taxinvoicereportservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
			}
		}

		public CylaLia.BaseLayer.DI.TaxInvoiceReport GetTaxInvoiceReport(CylaLia.BaseLayer.DI.TaxInvoiceReportParams pITaxInvoiceReportParams)
		{
			{
				// Precondition: the argument must be a TaxInvoiceReportParamsSap, otherwise the
				// as-cast yields null and reading OriginalSapObject throws NullReferenceException.
				var _pitaxinvoicereportparams = (pITaxInvoiceReportParams as TaxInvoiceReportParamsSap).OriginalSapObject;
				var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxInvoiceReport>(taxinvoicereportservice.GetTaxInvoiceReport(_pitaxinvoicereportparams), this);
                // The descriptor's lambda captures the unwrapped params, so the same COM call can
                // be repeated to get the report again from SAP.
                disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = ()=> taxinvoicereportservice.GetTaxInvoiceReport(_pitaxinvoicereportparams), NameMethod = "GetTaxInvoiceReport"});
				Execute(OriginalSapObject, "GetTaxInvoiceReport");
				return result;
			}
		}

		public void UpdateTaxInvoiceReport(CylaLia.BaseLayer.DI.TaxInvoiceReport pITaxInvoiceReport)
		{
			{
				// Same precondition as above: only TaxInvoiceReportSap arguments carry a COM
				// object to pass on.
				var p = (pITaxInvoiceReport as TaxInvoiceReportSap).OriginalSapObject;
				taxinvoicereportservice.UpdateTaxInvoiceReport(p);
				Execute(OriginalSapObject, "UpdateTaxInvoiceReport");
			}
		}

		public void CancelTaxInvoiceReport(CylaLia.BaseLayer.DI.TaxInvoiceReportParams pITaxInvoiceReportParams)
		{
			{
				var p = (pITaxInvoiceReportParams as TaxInvoiceReportParamsSap).OriginalSapObject;
				taxinvoicereportservice.CancelTaxInvoiceReport(p);
				Execute(OriginalSapObject, "CancelTaxInvoiceReport");
			}
		}

		#endregion

		#region IBaseSap Members

	    public override void DisposeImp()
		{
			{
				CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
				// Clearing the field after release makes later getters return null instead of the
				// released COM object.
				OriginalSapObject = null;
			}
		}

		public override object GetOriginalSapObject()
		{
			{
				var result = taxinvoicereportservice;
				return result;
			}
		}

		public override void SetOriginalSapObject(object newObject)
		{
			{
				// The dynamic assignment converts at run time, so an object that is not a
				// TaxInvoiceReportService fails here rather than at compile time.
				taxinvoicereportservice = (dynamic)newObject;
			}
		}
		#endregion
	}
}
