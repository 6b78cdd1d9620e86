/*
 * Adapts a SAPbobsCOM batch number details service to the CylaLia BatchNumberDetailsService
 * interface by holding the COM object and forwarding each call to it. CylaLia arguments are
 * unwrapped to their underlying SAP objects before forwarding, and SAP results are wrapped again
 * through Wrapper.GetWrapper with this service passed as parent. Update and Get then call the base
 * Execute with the method's name. DisposeImp releases the COM object and clears the reference, so
 * calls made after it have no object to reach.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BatchNumberDetailsService))]
    internal class BatchNumberDetailsServiceSap : BaseCOMBridge, BatchNumberDetailsService
    {
        private SAPbobsCOM.BatchNumberDetailsService batchnumberdetailsservice;

        public SAPbobsCOM.BatchNumberDetailsService OriginalSapObject { get => batchnumberdetailsservice; private set => batchnumberdetailsservice = value; }

        
        public BatchNumberDetailsServiceSap(SAPbobsCOM.BatchNumberDetailsService __batchnumberdetailsservice)
        {
            batchnumberdetailsservice = __batchnumberdetailsservice;
        }

        private string _token;

        public string Token { get => _token; set => _token = value; }

        public object GetDataInterface(BatchNumberDetailsServiceDataInterfaces enumMSDI)
        {
            // The CylaLia enum value is converted to the SAPbobsCOM enum before the SAP call.
            var _senumMSDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BatchNumberDetailsServiceDataInterfaces>(enumMSDI);
            return  Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterface(_senumMSDI),this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return  Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterfaceFromXMLFile(bstrFileName),this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return  Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterfaceFromXMLString(bstrXMLString),this);
        }

        public void Update(BatchNumberDetail pIBatchNumberDetail)
        {
            // The "as" cast yields null for any other implementation, and reading
            // OriginalSapObject then throws NullReferenceException.
            var _opibatchnumberdetail= (pIBatchNumberDetail as BatchNumberDetailSap).OriginalSapObject;
             OriginalSapObject.Update(_opibatchnumberdetail);
            Execute(OriginalSapObject, "Update");
        }

        public BatchNumberDetail Get(BatchNumberDetailParams pIBatchNumberDetailParams)
        {
            SAPbobsCOM.BatchNumberDetailParams _pibatchnumberdetailparams = (pIBatchNumberDetailParams as BatchNumberDetailParamsSap).OriginalSapObject;
            var _sodisposeobject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BatchNumberDetail>(OriginalSapObject.Get(_pibatchnumberdetailparams), this);
            // The descriptor keeps the wrapped result plus a delegate that repeats the same SAP
            // Get with the same parameters.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = _sodisposeobject,
                GetOriginSAPValueMethod = () =>OriginalSapObject.Get(_pibatchnumberdetailparams),
                NameMethod = "Get",
            });
            Execute(OriginalSapObject, "Get");
            BatchNumberDetail _soreturn = _sodisposeobject;
            return _soreturn;
        }

        
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field means any later call on this wrapper throws
            // NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of another type throws
            // there.
            batchnumberdetailsservice = (dynamic)newObject;
        }
        
    }
}
