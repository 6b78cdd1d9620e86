/*
 * Adapts a SAPbobsCOM.ReportFilterService COM object to the
 * CylaLia.BaseLayer.DI.ReportFilterService interface by holding it in one field that every member
 * reads. The tax filter methods unwrap their wrapper argument to its SAP object, call the
 * same-named SAP method, and then call Execute with the held object and the method name. Methods
 * that return objects pass the SAP result through Wrapper.GetWrapper with this as the second
 * argument. The three tax filter methods that return a value also record a DisposeDecriptor in the
 * inherited disposables collection. DisposeImp releases and nulls the held object, so any later
 * call fails with a NullReferenceException.
 */
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ReportFilterService))]
    internal class ReportFilterServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ReportFilterService, CylaLia.BaseLayer.IBaseSap
    {
        private SAPbobsCOM.ReportFilterService reportfilterservice = null;

        public SAPbobsCOM.ReportFilterService OriginalSapObject
        {
            get
            {
                return reportfilterservice;
            }
            private set
            {
                reportfilterservice = (SAPbobsCOM.ReportFilterService)value;
            }
        }

        public ReportFilterServiceSap(SAPbobsCOM.ReportFilterService __reportfilterservice)
        {
            reportfilterservice = __reportfilterservice;
        }

        /// <summary>
        /// Plain storage: the setter does no validation, and nothing in this class reads the value.
        /// </summary>
        private string token;

        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = (string)value;
            }
        }

        public object GetDataInterface(CylaLia.BaseLayer.DI.ReportFilterServiceDataInterfaces enumMSDI)
        {
            // The caller's enum is converted to the SAP enum before the COM call, because the SAP
            // method takes only its own enum type.
            var _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ReportFilterServiceDataInterfaces>(enumMSDI);
            // Because the result is typed dynamic, the GetWrapper overload below is chosen at
            // runtime from the actual type of the returned object.
            dynamic _returnValue = reportfilterservice.GetDataInterface(_enummsdi);
            return (object)Wrapper.Wrapper.GetWrapper(_returnValue, this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            string _bstrfilename = (string)bstrFileName;
            dynamic _returnValue = reportfilterservice.GetDataInterfaceFromXMLFile(_bstrfilename);
            return (object)Wrapper.Wrapper.GetWrapper(_returnValue, this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            string _bstrxmlstring = (string)bstrXMLString;
            dynamic _returnValue = reportfilterservice.GetDataInterfaceFromXMLString(_bstrxmlstring);
            return (object)Wrapper.Wrapper.GetWrapper(_returnValue, this);
        }

        public CylaLia.BaseLayer.DI.TaxReportFilter GetTaxReportFilter(CylaLia.BaseLayer.DI.TaxReportFilterParams pITaxReportFilterParams)
        {
            // A null argument, or one that is not a TaxReportFilterParamsSap, makes the as-cast
            // yield null, and reading OriginalSapObject then throws a NullReferenceException
            // before any SAP call is made.
            SAPbobsCOM.TaxReportFilterParams _pitaxreportfilterparams = ((object)pITaxReportFilterParams as TaxReportFilterParamsSap).OriginalSapObject;

            dynamic _returnValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxReportFilter>(reportfilterservice.GetTaxReportFilter(_pitaxreportfilterparams), this);

            // The lambda reads the reportfilterservice field through this when it runs, not when
            // it is created. A later SetOriginalSapObject therefore changes which COM object it
            // calls.
            disposables.Add(new DisposeDecriptor { BaseObject = _returnValue, GetOriginSAPValueMethod = () => reportfilterservice.GetTaxReportFilter(_pitaxreportfilterparams), NameMethod = "GetTaxReportFilter" });
            this.Execute(OriginalSapObject, "GetTaxReportFilter");

            return _returnValue;
        }

        public void UpdateTaxReportFilter(CylaLia.BaseLayer.DI.TaxReportFilter pITaxReportFilter)
        {
            SAPbobsCOM.TaxReportFilter _pitaxreportfilter = ((object)pITaxReportFilter as TaxReportFilterSap).OriginalSapObject;

            reportfilterservice.UpdateTaxReportFilter(_pitaxreportfilter);
            this.Execute(OriginalSapObject, "UpdateTaxReportFilter");
        }

        public CylaLia.BaseLayer.DI.TaxReportFilterParams AddTaxReportFilter(CylaLia.BaseLayer.DI.TaxReportFilter pITaxReportFilter)
        {
            SAPbobsCOM.TaxReportFilter _pitaxreportfilter = ((object)pITaxReportFilter as TaxReportFilterSap).OriginalSapObject;

            dynamic _returnValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxReportFilterParams>(reportfilterservice.AddTaxReportFilter(_pitaxreportfilter), this);

            // Invoking GetOriginSAPValueMethod runs AddTaxReportFilter on the SAP service again
            // with the same captured filter object.
            disposables.Add(new DisposeDecriptor { BaseObject = _returnValue, GetOriginSAPValueMethod = () => reportfilterservice.AddTaxReportFilter(_pitaxreportfilter), NameMethod = "AddTaxReportFilter" });
            this.Execute(OriginalSapObject, "AddTaxReportFilter");

            return _returnValue;
        }

        public CylaLia.BaseLayer.DI.TaxReportFiltersParams GetTaxReportFilterList(CylaLia.BaseLayer.DI.TaxReportFilterParams pITaxReportFilterParams)
        {
            SAPbobsCOM.TaxReportFilterParams _pitaxreportfilterparams = ((object)pITaxReportFilterParams as TaxReportFilterParamsSap).OriginalSapObject;

            dynamic _returnValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxReportFiltersParams>(reportfilterservice.GetTaxReportFilterList(_pitaxreportfilterparams), this);

            disposables.Add(new DisposeDecriptor { BaseObject = _returnValue, GetOriginSAPValueMethod = () => reportfilterservice.GetTaxReportFilterList(_pitaxreportfilterparams), NameMethod = "GetTaxReportFilterList" });
            this.Execute(OriginalSapObject, "GetTaxReportFilterList");

            return _returnValue;
        }

        public void DeleteTaxReportFilter(CylaLia.BaseLayer.DI.TaxReportFilterParams pITaxReportFilterParams)
        {
            SAPbobsCOM.TaxReportFilterParams _pitaxreportfilterparams = ((object)pITaxReportFilterParams as TaxReportFilterParamsSap).OriginalSapObject;

            // The SAP call comes before Execute. If the COM call throws, Execute is never reached
            // for this method.
            reportfilterservice.DeleteTaxReportFilter(_pitaxreportfilterparams);
            this.Execute(OriginalSapObject, "DeleteTaxReportFilter");
        }

        public override void DisposeImp()
        {
            // The COM object is released first and the field is cleared second. Clearing the field
            // stops GetOriginalSapObject from handing out a released reference.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
            return;
        }

        public override object GetOriginalSapObject()
        {
            return reportfilterservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The direct cast throws InvalidCastException for any object that is not a
            // ReportFilterService, but it accepts null.
            reportfilterservice = (SAPbobsCOM.ReportFilterService)newObject;
        }
    }
}
