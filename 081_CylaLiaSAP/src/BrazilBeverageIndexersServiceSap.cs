/*
 * Adapts a SAP Business One DI API service for Brazilian beverage indexers to the
 * CylaLia.BaseLayer.DI interface, so callers work with wrapper types rather than raw SAPbobsCOM
 * objects. Each call unwraps incoming wrapper arguments to their SAP objects, invokes the held COM
 * service, and wraps any returned COM object through Wrapper.GetWrapper with this instance passed
 * along. Add, Get and GetList also record a descriptor in the base class's disposables list. The
 * descriptor holds the wrapper, a delegate that repeats the same SAP call, and the method name.
 * Add, Delete, Get and GetList then call Execute with the service and the method name.
 */
using System;
using PostSharp.Extensibility;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using DIS = CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    using SAP = SAPbobsCOM;

    /// <summary>
    ///   Wraps <c cref="SAPbobsCOM.BrazilBeverageIndexersService">SAPbobsCOM.BrazilBeverageIndexersService</c>
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAP.BrazilBeverageIndexersService))]
    class BrazilBeverageIndexersServiceSap : BaseCOMBridge, DIS.BrazilBeverageIndexersService
    {
        /// <summary>
        ///   Gets the original 
        /// <c cref="SAPbobsCOM.BrazilBeverageIndexersService">SAPbobsCOM.BrazilBeverageIndexersService</c>
        ///  object.
        /// </summary>
        public SAP.BrazilBeverageIndexersService OriginalSapObject
        {
            get
            {
                return brazilbeverageindexersservice;
            }
            private set
            {
                brazilbeverageindexersservice = value;
            }
        }
        /// <summary>
        /// The COM service every member forwards to; set by the constructor, replaced by
        /// SetOriginalSapObject, and released and nulled by DisposeImp.
        /// </summary>
        private SAP.BrazilBeverageIndexersService brazilbeverageindexersservice;
        private string token;
		
        /// <summary>
        ///   Initializes a new instance of BrazilBeverageIndexersServiceSap.
        /// </summary>
        /// <param name="__brazilbeverageindexersservice">
        ///   The <c cref="SAPbobsCOM.BrazilBeverageIndexersService">SAPbobsCOM.BrazilBeverageIndexersService</c> object to wrap.
        /// </param>
        public BrazilBeverageIndexersServiceSap(SAP.BrazilBeverageIndexersService __brazilbeverageindexersservice)
        {
            brazilbeverageindexersservice = __brazilbeverageindexersservice;
        }
		
        /// <summary>
        ///   Gets or sets the Token property.
        /// </summary>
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
        /// <summary>
        ///   The GetDataInterface method.
        /// </summary>
        /// <returns>
        ///   The wrapped data interface.
        /// </returns>
        public object GetDataInterface(DIS.BrazilBeverageIndexersServiceDataInterfaces enumMSDI)
        {
            // The DI-layer enum is converted to its SAPbobsCOM counterpart first, because the COM
            // method takes only the SAP enum type.
            SAP.BrazilBeverageIndexersServiceDataInterfaces _enumMSDI = Wrapper.Wrapper.ConvertEnum<SAP.BrazilBeverageIndexersServiceDataInterfaces>((object) enumMSDI);
            return (object) Wrapper.Wrapper.GetWrapper(brazilbeverageindexersservice.GetDataInterface(_enumMSDI), this);
        }
        /// <summary>
        ///   The GetDataInterfaceFromXMLFile method.
        /// </summary>
        /// <returns>
        ///   The wrapped data interface.
        /// </returns>
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            // The file path is passed through unchanged; unlike Add, Get and GetList, the wrapped
            // result is not recorded in disposables and Execute is not called.
            return (object) Wrapper.Wrapper.GetWrapper(brazilbeverageindexersservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        /// <summary>
        ///   The GetDataInterfaceFromXMLString method.
        /// </summary>
        /// <returns>
        ///   The wrapped data interface.
        /// </returns>
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return (object) Wrapper.Wrapper.GetWrapper(brazilbeverageindexersservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
		
        /// <summary>
        ///   The Add method.
        /// </summary>
        /// <returns>
        ///   The wrapped parameters of the added indexer.
        /// </returns>
        public DIS.BrazilBeverageIndexerParams Add(DIS.BrazilBeverageIndexer pIBrazilBeverageIndexer)
        {
            // The as cast yields null for any argument that is not a BrazilBeverageIndexerSap, so
            // reading OriginalSapObject then throws NullReferenceException before the SAP service
            // is reached.
            SAP.BrazilBeverageIndexer _pibrazilbeverageindexer = (pIBrazilBeverageIndexer as BrazilBeverageIndexerSap).OriginalSapObject;
            var ret = Wrapper.Wrapper.GetWrapper<SAP.BrazilBeverageIndexerParams>(brazilbeverageindexersservice.Add(_pibrazilbeverageindexer), this);
            // The delegate captures the unwrapped indexer, so invoking it calls Add on the service
            // again with that same indexer.
            disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = new Func<object>(() => brazilbeverageindexersservice.Add(_pibrazilbeverageindexer)), NameMethod = "Add" });
            // Execute runs only after the SAP call has returned and its result has been wrapped
            // and registered.
            Execute(OriginalSapObject, "Add");
            return ret;
        }
		
        /// <summary>
        ///   The Delete method.
        /// </summary>
        public void Delete(DIS.BrazilBeverageIndexerParams pIBrazilBeverageIndexerParams)
        {
            // A null argument or one that is not a BrazilBeverageIndexerParamsSap fails here with
            // NullReferenceException, as in Add.
            SAP.BrazilBeverageIndexerParams _pibrazilbeverageindexerparams = (pIBrazilBeverageIndexerParams as BrazilBeverageIndexerParamsSap).OriginalSapObject;
            // Delete produces no COM result, so no wrapper or disposable descriptor is created.
            brazilbeverageindexersservice.Delete(_pibrazilbeverageindexerparams);
            Execute(OriginalSapObject, "Delete");
        }
		
        /// <summary>
        ///   The Get method.
        /// </summary>
        /// <returns>
        ///   The wrapped indexer.
        /// </returns>
        public DIS.BrazilBeverageIndexer Get(DIS.BrazilBeverageIndexerParams pIBrazilBeverageIndexerParams)
        {
            SAP.BrazilBeverageIndexerParams _pibrazilbeverageindexerparams = (pIBrazilBeverageIndexerParams as BrazilBeverageIndexerParamsSap).OriginalSapObject;
            var ret = Wrapper.Wrapper.GetWrapper<SAP.BrazilBeverageIndexer>(brazilbeverageindexersservice.Get(_pibrazilbeverageindexerparams), this);
            // As in Add, the captured params object is reused if the delegate repeats the Get
            // call.
            disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = new Func<object>(() => brazilbeverageindexersservice.Get(_pibrazilbeverageindexerparams)), NameMethod = "Get" });
            Execute(OriginalSapObject, "Get");
            return ret;
        }
		
        /// <summary>
        ///   The GetList method.
        /// </summary>
        /// <returns>
        ///   The wrapped list of indexer parameters.
        /// </returns>
        public DIS.BrazilBeverageIndexersParams GetList()
        {
            // GetList takes no input, so the delegate below repeats the call with nothing
            // captured.
            var ret = Wrapper.Wrapper.GetWrapper<SAP.BrazilBeverageIndexersParams>(brazilbeverageindexersservice.GetList(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = new Func<object>(() => brazilbeverageindexersservice.GetList()), NameMethod = "GetList" });
            Execute(OriginalSapObject, "GetList");
            return ret;
        }
		
        
        /// <summary>
        /// Base method
        /// </summary>
        public override void DisposeImp()
        {
            // The release comes before the setter clears the field, because reversing the order
            // would hand null to ReleaseCOMObject. Afterwards, GetOriginalSapObject returns null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
		
        /// <summary>
        /// Base method
        /// </summary>
        public override object GetOriginalSapObject()
        {
            // Returns the same reference as OriginalSapObject, typed as object for the base-class
            // contract.
            return brazilbeverageindexersservice;
        }
		
        /// <summary>
        /// Base method
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to runtime, so an object that is not a SAP
            // BrazilBeverageIndexersService fails at this assignment rather than at compile time.
            brazilbeverageindexersservice = (dynamic) newObject;
        }
    }
}
