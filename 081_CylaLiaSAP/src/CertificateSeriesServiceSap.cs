/*
 * Exposes an SAP Business One certificate-series COM service through the project's own
 * CertificateSeriesService interface. Each call takes the wrapper arguments, unwraps them to their
 * SAP objects, calls the COM service and wraps any result with Wrapper.GetWrapper, passing this
 * instance as the parent. Calls that return an object also add a DisposeDecriptor to the inherited
 * disposables list. Every service method then passes the SAP object and its own name to Execute.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute ties this class to the SAPbobsCOM type whose instance it holds.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.CertificateSeriesService))]
    internal class CertificateSeriesServiceSap : BaseCOMBridge, CertificateSeriesService
    {

        
        /// <summary>
        /// The wrapped COM instance; DisposeImp sets it to null after releasing it.
        /// </summary>
        private SAPbobsCOM.CertificateSeriesService certificateseriesservice;
        public SAPbobsCOM.CertificateSeriesService OriginalSapObject { get => certificateseriesservice; private set => certificateseriesservice = value; }
        public CertificateSeriesServiceSap(SAPbobsCOM.CertificateSeriesService __certificateseriesservice)
        {
            certificateseriesservice = __certificateseriesservice;
        }
        private string token;

        public string Token { get => token; set => token = value; }
        /// <summary>
        /// The wrapper enum is converted to the matching SAPbobsCOM enum before the call, and the
        /// returned data interface is wrapped in turn.
        /// </summary>
        public object GetDataInterface(CertificateSeriesServiceDataInterfaces enumMSDI) => Wrapper.Wrapper.GetWrapper(certificateseriesservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CertificateSeriesServiceDataInterfaces>(enumMSDI)), this);

        public object GetDataInterfaceFromXMLFile(string bstrFileName) => Wrapper.Wrapper.GetWrapper(certificateseriesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);

        public object GetDataInterfaceFromXMLString(string bstrXMLString) => Wrapper.Wrapper.GetWrapper(certificateseriesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);

        public CertificateSeriesParams AddCertificateSeries(CertificateSeries pICertificateSeries)
        {
            // The argument must be a CertificateSeriesSap; any other type or null makes the
            // as-cast yield null, and reading OriginalSapObject then throws
            // NullReferenceException.
            var _picertificateseries = (pICertificateSeries as CertificateSeriesSap).OriginalSapObject;
             var retObj =  Wrapper.Wrapper.GetWrapper(certificateseriesservice.AddCertificateSeries(_picertificateseries), this);
            // The descriptor keeps the returned wrapper and the method name, along with a lambda
            // that captures the unwrapped argument and repeats the same service call when invoked.
            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = retObj,
                GetOriginSAPValueMethod = () => certificateseriesservice.AddCertificateSeries(_picertificateseries),
                NameMethod = "AddCertificateSeries"
            });
            Execute(this.OriginalSapObject, "AddCertificateSeries");
            return retObj;
        }

        public void UpdateCertificateSeries(CertificateSeries pICertificateSeries)
        {
            var _picertificateseries = (pICertificateSeries as CertificateSeriesSap).OriginalSapObject;
            // Update returns nothing, so unlike Add, Get and GetList it records no dispose
            // descriptor.
            certificateseriesservice.UpdateCertificateSeries(_picertificateseries);
            Execute(this.OriginalSapObject, "UpdateCertificateSeries");
        }

        public void DeleteCertificateSeries(CertificateSeriesParams pICertificateSeriesParams)
        {
            // The argument must be a CertificateSeriesParamsSap, for the same as-cast reason as in
            // AddCertificateSeries.
            var _picertificateseriesparams = (pICertificateSeriesParams as CertificateSeriesParamsSap).OriginalSapObject;
            certificateseriesservice.DeleteCertificateSeries(_picertificateseriesparams);
            Execute(this.OriginalSapObject, "DeleteCertificateSeries");
        }

        public CertificateSeries GetCertificateSeries(CertificateSeriesParams pICertificateSeriesParams)
        {
            var _picertificateseriesparams = (pICertificateSeriesParams as CertificateSeriesParamsSap).OriginalSapObject;
            var retObj = Wrapper.Wrapper.GetWrapper(certificateseriesservice.GetCertificateSeries(_picertificateseriesparams), this);
            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = retObj,
                GetOriginSAPValueMethod = () => certificateseriesservice.GetCertificateSeries(_picertificateseriesparams),
                NameMethod = "GetCertificateSeries"
            });
            Execute(this.OriginalSapObject, "GetCertificateSeries");
            return retObj;
        }

        public CertificateSeriesParamsCollection GetCertificateSeriesList()
        {
            // Takes no argument, so the recorded lambda only repeats the parameterless list call.
            var retObj = Wrapper.Wrapper.GetWrapper(certificateseriesservice.GetCertificateSeriesList(), this);
            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = retObj,
                GetOriginSAPValueMethod = () => certificateseriesservice.GetCertificateSeriesList(),
                NameMethod = "GetCertificateSeriesList"
            });
            Execute(this.OriginalSapObject, "GetCertificateSeriesList");
            return retObj;
        }

        public override void DisposeImp()
        {

            // The COM object is released while the field still holds it, and only then cleared.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.certificateseriesservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast binds at run time, so an object that is not a
            // CertificateSeriesService fails at this assignment rather than at compile time.
            this.certificateseriesservice = (dynamic)newObject;
        }

           
        
    }
}
