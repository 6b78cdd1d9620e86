/*
 * Adapts the SAP DI API cost element service to the CylaLia.BaseLayer.DI.CostElementService
 * interface. Each call unwraps its CylaLia argument to the SAP object it holds and forwards the
 * call to the held SAP service. SAP results come back wrapped through Wrapper.GetWrapper, with
 * this service as the owner. Calls that return an object record it in the inherited disposables
 * list, and every SAP call is followed by Execute with the method name.
 */
#region Usings
using System;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
#endregion
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CostElementService))]
    internal class CostElementServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.CostElementService
    {
        /// <summary>
        /// Shared backing field for OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject, so a change through any of them is seen by all service calls.
        /// </summary>
        private SAPbobsCOM.CostElementService costelementservice;
        public SAPbobsCOM.CostElementService OriginalSapObject
        {
            get
            {
                return costelementservice;
            }
            private set
            {
                costelementservice = value;
            }
        }
        #region Constructors
        public CostElementServiceSap(SAPbobsCOM.CostElementService __costelementservice)
        {
            costelementservice = __costelementservice;
        }
        #endregion
        #region Properties
        private string token;
        /// <summary>
        /// Only stored and returned; nothing in this class reads it.
        /// </summary>
        public string Token
        {
            set
            {
                token = value;
            }
            get
            {
                return token;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// The CylaLia enum value is converted to the matching SAP enum before the call, and the
        /// interface SAP returns is wrapped.
        /// </summary>
        public object GetDataInterface(CylaLia.BaseLayer.DI.CostElementServiceDataInterfaces enumMSDI)
        {
            SAPbobsCOM.CostElementServiceDataInterfaces p = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CostElementServiceDataInterfaces>((object)enumMSDI);
            return Wrapper.Wrapper.GetWrapper(costelementservice.GetDataInterface(p), this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(costelementservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(costelementservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        public CylaLia.BaseLayer.DI.CostElement GetCostElement(CylaLia.BaseLayer.DI.CostElementParams pICostElementParams)
        {
            // The argument must be a CostElementParamsSap; for any other type, or null, the as
            // cast gives null and reading OriginalSapObject throws NullReferenceException.
            SAPbobsCOM.CostElementParams _picostelementparams = (pICostElementParams as CostElementParamsSap).OriginalSapObject;
            dynamic _wrapedobject = Wrapper.Wrapper.GetWrapper(costelementservice.GetCostElement(_picostelementparams), this);
            // The descriptor keeps the wrapper, a delegate that repeats the same SAP call with the
            // same unwrapped argument, and the method name.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = _wrapedobject, GetOriginSAPValueMethod = () => costelementservice.GetCostElement(_picostelementparams), NameMethod = "GetCostElement" });
            // Runs after the SAP call has returned and its result has been wrapped and registered.
            Execute(OriginalSapObject, "GetCostElement");
            return _wrapedobject;
        }
        public CylaLia.BaseLayer.DI.CostElementParams AddCostElement(CylaLia.BaseLayer.DI.CostElement pICostElement)
        {
            // Same precondition as above: only a CostElementSap gets through this cast.
            SAPbobsCOM.CostElement _picostelement = (pICostElement as CostElementSap).OriginalSapObject;
            dynamic _wrapedobject = Wrapper.Wrapper.GetWrapper(costelementservice.AddCostElement(_picostelement), this);
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = _wrapedobject, GetOriginSAPValueMethod = () => costelementservice.AddCostElement(_picostelement), NameMethod = "AddCostElement" });
            Execute(OriginalSapObject, "AddCostElement");
            return _wrapedobject;
        }
        /// <summary>
        /// Returns nothing, so unlike the getters and AddCostElement it adds no entry to
        /// disposables.
        /// </summary>
        public void UpdateCostElement(CylaLia.BaseLayer.DI.CostElement pICostElement)
        {
            SAPbobsCOM.CostElement p = (pICostElement as CostElementSap).OriginalSapObject;
            costelementservice.UpdateCostElement(p);
            Execute(OriginalSapObject, "UpdateCostElement");
        }
        public void DeleteCostElement(CylaLia.BaseLayer.DI.CostElementParams pICostElementParams)
        {
            SAPbobsCOM.CostElementParams p = (pICostElementParams as CostElementParamsSap).OriginalSapObject;
            costelementservice.DeleteCostElement(p);
            Execute(OriginalSapObject, "DeleteCostElement");
        }
        public CylaLia.BaseLayer.DI.CostElementsParams GetCostElementList()
        {
            dynamic _wrapedobject = Wrapper.Wrapper.GetWrapper(costelementservice.GetCostElementList(), this);
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = _wrapedobject, GetOriginSAPValueMethod = () => costelementservice.GetCostElementList(), NameMethod = "GetCostElementList" });
            Execute(OriginalSapObject, "GetCostElementList");
            return _wrapedobject;
        }

        /// <summary>
        /// Releases the COM object and clears the field, so any service call made after this
        /// dereferences null.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return costelementservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object that is not a
            // CostElementService fails here, not at compile time.
            costelementservice = (dynamic)newObject;
        }
        #endregion
    }
}
