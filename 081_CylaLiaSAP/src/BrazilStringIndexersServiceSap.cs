/*
 * Adapts an SAPbobsCOM Brazil string indexers service object to the CylaLia.BaseLayer.DI
 * interface. Each operation unwraps its argument to the underlying SAP object and calls the held
 * COM service. It wraps any result with GetWrapper bound to this instance, records a
 * DisposeDecriptor in disposables for that result, and then calls Execute with the method name.
 * The held COM reference is shared by every call, and it can be swapped through
 * SetOriginalSapObject or released by DisposeImp.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BrazilStringIndexersService))]
    class BrazilStringIndexersServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BrazilStringIndexersService
    {

        /// <summary>
        /// Single COM reference behind every call. It is null after DisposeImp, so no operation may
        /// be called after disposal.
        /// </summary>
        private SAPbobsCOM.BrazilStringIndexersService brazilstringindexersservice;
        public SAPbobsCOM.BrazilStringIndexersService OriginalSapObject
        {
            get
            {
                return brazilstringindexersservice;
            }
            private set
            {

                brazilstringindexersservice = value;
            }
        }
        public BrazilStringIndexersServiceSap(SAPbobsCOM.BrazilStringIndexersService __brazilstringindexersservice)
        {

            brazilstringindexersservice = __brazilstringindexersservice;
        }

        private string token;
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
        public object GetDataInterface(BrazilStringIndexersServiceDataInterfaces enumMSDI)
        {
            // The caller's enum is converted to the SAP enum of the same name before the COM call.
            SAPbobsCOM.BrazilStringIndexersServiceDataInterfaces _enummsdi = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BrazilStringIndexersServiceDataInterfaces>(enumMSDI);
            // The dynamic cast makes the GetWrapper overload be chosen from the runtime type of
            // the returned data interface, not from object.
            return
        CylaLia.SAP.Wrapper.Wrapper.GetWrapper((dynamic)brazilstringindexersservice.GetDataInterface(_enummsdi), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {

            return
        CylaLia.SAP.Wrapper.Wrapper.GetWrapper((dynamic)brazilstringindexersservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {

            return
        CylaLia.SAP.Wrapper.Wrapper.GetWrapper((dynamic)brazilstringindexersservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public BrazilStringIndexerParams Add(BrazilStringIndexer pIBrazilStringIndexer)
        {
            // The argument must be a BrazilStringIndexerSap. With any other implementation or with
            // null, the as cast yields null and reading OriginalSapObject throws
            // NullReferenceException.
            SAPbobsCOM.BrazilStringIndexer _pibrazilstringindexer = (pIBrazilStringIndexer as BrazilStringIndexerSap).OriginalSapObject;
            var returnCom = (brazilstringindexersservice.Add(_pibrazilstringindexer)).GetWrapper<SAPbobsCOM.BrazilStringIndexerParams>(this);
            // The lambda reads the brazilstringindexersservice field when it runs, not when it is
            // created. After SetOriginalSapObject it therefore repeats Add on the new object, with
            // the same captured indexer.
            disposables.Add(new DisposeDecriptor { BaseObject = returnCom, GetOriginSAPValueMethod = () => brazilstringindexersservice.Add(_pibrazilstringindexer), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return returnCom;
        }

        public void Delete(BrazilStringIndexerParams pIBrazilStringIndexerParams)
        {


            // Same precondition as Add: only a BrazilStringIndexerParamsSap can be unwrapped.
            // Nothing is returned, so no descriptor is recorded.
            SAPbobsCOM.BrazilStringIndexerParams _pibrazilstringindexerparams = (pIBrazilStringIndexerParams as BrazilStringIndexerParamsSap).OriginalSapObject;
            brazilstringindexersservice.Delete(_pibrazilstringindexerparams);
            Execute(OriginalSapObject, "Delete");
        }

        public BrazilStringIndexer Get(BrazilStringIndexerParams pIBrazilStringIndexerParams)
        {
            SAPbobsCOM.BrazilStringIndexerParams _pibrazilstringindexerparams = (pIBrazilStringIndexerParams as BrazilStringIndexerParamsSap).OriginalSapObject;
            var returnCom = (brazilstringindexersservice.Get(_pibrazilstringindexerparams)).GetWrapper<SAPbobsCOM.BrazilStringIndexer>(this);
            disposables.Add(new DisposeDecriptor { BaseObject = returnCom, GetOriginSAPValueMethod = () => brazilstringindexersservice.Get(_pibrazilstringindexerparams), NameMethod = "Get" });
            Execute(OriginalSapObject, "Get");
            return returnCom;
        }

        public BrazilStringIndexersParams GetIndexerTypeList(BrazilStringIndexerParams pIBrazilStringIndexerParams)
        {
            SAPbobsCOM.BrazilStringIndexerParams _pibrazilstringindexerparams = (pIBrazilStringIndexerParams as BrazilStringIndexerParamsSap).OriginalSapObject;
            var returnCom = (brazilstringindexersservice.GetIndexerTypeList(_pibrazilstringindexerparams)).GetWrapper<SAPbobsCOM.BrazilStringIndexersParams>(this);
            disposables.Add(new DisposeDecriptor { BaseObject = returnCom, GetOriginSAPValueMethod = () => brazilstringindexersservice.GetIndexerTypeList(_pibrazilstringindexerparams), NameMethod = "GetIndexerTypeList" });
            Execute(OriginalSapObject, "GetIndexerTypeList");
            return returnCom;
        }
        public override void DisposeImp()
        {

            // The COM object is released first, and then the field is cleared, so no later call
            // reaches the released object through this instance.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {

            return brazilstringindexersservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {


            // The dynamic assignment checks the type at runtime. An object that is not a
            // BrazilStringIndexersService therefore fails here, not at compile time.
            brazilstringindexersservice = (dynamic)newObject;
        }

    }
}
