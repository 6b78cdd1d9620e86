/*
 * Wraps a SAPbobsCOM BrazilNumericIndexersService COM object behind the library's own
 * BrazilNumericIndexersService interface and forwards each call to it. Arguments arrive as library
 * wrappers and are unwrapped to their OriginalSapObject before the COM call. Results are wrapped
 * again through Wrapper.Wrapper.GetWrapper, with this bridge as owner. Add, Get and
 * GetIndexerTypeList register their result in disposables, and all four service calls then pass
 * the service and method name to Execute. DisposeImp releases the held COM object and clears the
 * reference.
 */
using System;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BrazilNumericIndexersService))]
    internal class BrazilNumericIndexersServiceSap : BaseCOMBridge, BrazilNumericIndexersService, IBaseSap 
    {
        /// <summary>
        /// The COM service that every method forwards to; it is replaced by SetOriginalSapObject
        /// and set to null by DisposeImp.
        /// </summary>
        private SAPbobsCOM.BrazilNumericIndexersService brazilnumericindexersservice;

        public SAPbobsCOM.BrazilNumericIndexersService OriginalSapObject
        {
            get { return brazilnumericindexersservice; }
            private set { brazilnumericindexersservice = value; }
        }

        public BrazilNumericIndexersServiceSap(SAPbobsCOM.BrazilNumericIndexersService __brazilnumericindexersservice)
        {
            OriginalSapObject = __brazilnumericindexersservice;
        }
        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }




        /// <summary>
        /// The library enum is mapped to the matching SAPbobsCOM enum by ConvertEnum before the
        /// call. The result is typed object because the interface returned depends on which enum
        /// value was asked for.
        /// </summary>
        public object GetDataInterface(BrazilNumericIndexersServiceDataInterfaces enumMSDI)
        {
            return Wrapper.Wrapper.GetWrapper(brazilnumericindexersservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BrazilNumericIndexersServiceDataInterfaces>(enumMSDI)),this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(brazilnumericindexersservice.GetDataInterfaceFromXMLFile(bstrFileName),this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(brazilnumericindexersservice.GetDataInterfaceFromXMLString(bstrXMLString),this);
        }
        public BrazilNumericIndexerParams Add(BrazilNumericIndexer pIBrazilNumericIndexer)
        {
            // The as cast yields null for a null argument or for one that is not a
            // BrazilNumericIndexerSap, and reading OriginalSapObject then throws
            // NullReferenceException. Only this library's own wrapper type is accepted.
            SAPbobsCOM.BrazilNumericIndexer _pibrazilnumericindexer = ((pIBrazilNumericIndexer as BrazilNumericIndexerSap).OriginalSapObject);
            var o = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BrazilNumericIndexerParams>(brazilnumericindexersservice.Add(_pibrazilnumericindexer),this);
            // The lambda captures the unwrapped argument and, when invoked, calls Add on the
            // service again instead of returning the earlier result.
            disposables.Add(new DisposeDecriptor {  BaseObject = o, GetOriginSAPValueMethod = () => brazilnumericindexersservice.Add(_pibrazilnumericindexer) ,NameMethod ="Add"});
            // Execute runs only after the COM call has already returned, so it receives the
            // service and the method name and cannot stop the call.
            Execute(OriginalSapObject, "Add");
            return o;
        }
        public void Delete(BrazilNumericIndexerParams pIBrazilNumericIndexerParams)
        {
            SAPbobsCOM.BrazilNumericIndexerParams _pibrazilnumericindexerparams = ((pIBrazilNumericIndexerParams as BrazilNumericIndexerParamsSap).OriginalSapObject);
            // Delete returns nothing, so unlike Add and Get it registers nothing in disposables.
            brazilnumericindexersservice.Delete(_pibrazilnumericindexerparams);
            Execute(OriginalSapObject, "Delete");
        }
        public BrazilNumericIndexer Get(BrazilNumericIndexerParams pIBrazilNumericIndexerParams)
        {
            SAPbobsCOM.BrazilNumericIndexerParams _pibrazilnumericindexerparams = ((pIBrazilNumericIndexerParams as BrazilNumericIndexerParamsSap).OriginalSapObject);
            var o = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BrazilNumericIndexer>(brazilnumericindexersservice.Get(_pibrazilnumericindexerparams),this);
            disposables.Add(new DisposeDecriptor {  BaseObject = o, GetOriginSAPValueMethod = () => brazilnumericindexersservice.Get(_pibrazilnumericindexerparams) ,NameMethod ="Get"});
            Execute(OriginalSapObject, "Get");
            return o;
        }
        public BrazilNumericIndexersParams GetIndexerTypeList(BrazilNumericIndexerParams pIBrazilNumericIndexerParams)
        {
            SAPbobsCOM.BrazilNumericIndexerParams _pibrazilnumericindexerparams = ((pIBrazilNumericIndexerParams as BrazilNumericIndexerParamsSap).OriginalSapObject);
            // This call takes a single-indexer params object and returns the plural
            // BrazilNumericIndexersParams, which is wrapped under that type.
            var o = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BrazilNumericIndexersParams>(brazilnumericindexersservice.GetIndexerTypeList(_pibrazilnumericindexerparams),this);
            disposables.Add(new DisposeDecriptor {  BaseObject = o, GetOriginSAPValueMethod = () => brazilnumericindexersservice.GetIndexerTypeList(_pibrazilnumericindexerparams) ,NameMethod ="GetIndexerTypeList"});
            Execute(OriginalSapObject, "GetIndexerTypeList");
            return o;
        }
		
		
        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared. After this, any
            // forwarding method would dereference null.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return brazilnumericindexersservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Because of the dynamic conversion, the cast to the SAPbobsCOM interface is checked
            // at run time. An object of the wrong type throws RuntimeBinderException here.
            this.brazilnumericindexersservice = (dynamic)newObject;
        }

    }
}
