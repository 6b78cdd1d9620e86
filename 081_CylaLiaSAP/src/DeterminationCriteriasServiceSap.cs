/*
 * Adapts an SAPbobsCOM DeterminationCriteriasService to the CylaLia.BaseLayer.DI service interface
 * by holding the COM object and forwarding each call to it. Base-layer arguments are unwrapped to
 * their SAP objects through the matching Sap wrapper's OriginalSapObject, and SAP results come
 * back wrapped by Wrapper.GetWrapper with this service as parent. Get and GetList also register
 * the returned wrapper in the base class's disposables, then call Execute with the method name.
 * DisposeImp releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using CylaLia.SAP.Common;


namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DeterminationCriteriasService))]
    [PostSharp.Patterns.Diagnostics.Log]
    internal class DeterminationCriteriasServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DeterminationCriteriasService, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        #region Consturctors
        [PostSharp.Patterns.Diagnostics.Log]
        public DeterminationCriteriasServiceSap(SAPbobsCOM.DeterminationCriteriasService __determinationcriteriasservice)
        {
            determinationcriteriasservice = __determinationcriteriasservice;
        }
        #endregion

        /// <summary>
        /// The wrapped COM object, shared by every forwarding method; it is null once DisposeImp
        /// has run.
        /// </summary>
        private SAPbobsCOM.DeterminationCriteriasService determinationcriteriasservice;
        public SAPbobsCOM.DeterminationCriteriasService OriginalSapObject
        {
            get
            {
                return determinationcriteriasservice;
            }
            private set
            {
                determinationcriteriasservice = value;
            }
        }
        #region Fields and Props
        #region Token prop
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
        #endregion
        #endregion

        [PostSharp.Patterns.Diagnostics.Log]
        public object GetDataInterface(CylaLia.BaseLayer.DI.DeterminationCriteriasServiceDataInterfaces enumMSDI)
        {
            // The base-layer enum is converted to the SAP enum before the call, and the SAP data
            // interface is handed back wrapped, typed only as object.
            return (CylaLia.SAP.Wrapper.Wrapper.GetWrapper(determinationcriteriasservice.GetDataInterface(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DeterminationCriteriasServiceDataInterfaces>(enumMSDI)), this));
        }
        [PostSharp.Patterns.Diagnostics.Log]
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return (CylaLia.SAP.Wrapper.Wrapper.GetWrapper(determinationcriteriasservice.GetDataInterfaceFromXMLFile(bstrFileName), this));
        }
        [PostSharp.Patterns.Diagnostics.Log]
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return (CylaLia.SAP.Wrapper.Wrapper.GetWrapper(determinationcriteriasservice.GetDataInterfaceFromXMLString(bstrXMLString), this));
        }
        [PostSharp.Patterns.Diagnostics.Log]
        public CylaLia.BaseLayer.DI.DeterminationCriteria Get(CylaLia.BaseLayer.DI.DeterminationCriteriaParams pIDeterminationCriteriaParams)
        {
            // The argument must be a DeterminationCriteriaParamsSap: any other implementation
            // makes the as-cast yield null, and reading OriginalSapObject then throws
            // NullReferenceException.
            SAPbobsCOM.DeterminationCriteriaParams _pideterminationcriteriaparams = ((pIDeterminationCriteriaParams) as DeterminationCriteriaParamsSap).OriginalSapObject;
            var returnItem = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DeterminationCriteria>(determinationcriteriasservice.Get(_pideterminationcriteriaparams), this);
            // The descriptor keeps the wrapper, a lambda that repeats the same SAP Get with the
            // same captured params object, and the method name, so the base class can reach the
            // SAP value again by name.
            base.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
            {
                BaseObject = returnItem,
                GetOriginSAPValueMethod = () => determinationcriteriasservice.Get(_pideterminationcriteriaparams),
                NameMethod = nameof(Get)
            });
            // Runs after the SAP call has returned and the wrapper has been registered, passing
            // the raw service object and the name "Get".
            Execute(this.OriginalSapObject,nameof(Get));

            return returnItem;
        }
        [PostSharp.Patterns.Diagnostics.Log]
        public void Update(CylaLia.BaseLayer.DI.DeterminationCriteria pIDeterminationCriteria)
        {
            // Same precondition as Get: only a DeterminationCriteriaSap argument can be unwrapped,
            // and the SAP object it holds is what Update sends.
            SAPbobsCOM.DeterminationCriteria _pideterminationcriteria = ((pIDeterminationCriteria) as DeterminationCriteriaSap).OriginalSapObject;
            determinationcriteriasservice.Update(_pideterminationcriteria);
            Execute(this.OriginalSapObject,nameof(Update));

        }
        [PostSharp.Patterns.Diagnostics.Log]
        public CylaLia.BaseLayer.DI.DeterminationCriteriaParamsCollection GetList()
        {
            // Follows the same pattern as Get, but the re-run lambda takes no arguments because
            // GetList needs none.
            var returnItem = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DeterminationCriteriaParamsCollection>(determinationcriteriasservice.GetList(), this); base.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
            {
                BaseObject = returnItem,
                GetOriginSAPValueMethod = () => determinationcriteriasservice.GetList(),
                NameMethod = nameof(GetList)
            });
            Execute(this.OriginalSapObject, nameof(GetList));

            return returnItem;
        }
        [PostSharp.Patterns.Diagnostics.Log]
        public override void DisposeImp()
        {
            // The COM reference is released first and then cleared through the private setter, so
            // later forwarding calls on this instance find a null service.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        #region IBaseSAP

        [PostSharp.Patterns.Diagnostics.Log]
        public override object GetOriginalSapObject()
        {
            return (determinationcriteriasservice);
        }

        [Log]
        public override void SetOriginalSapObject(object newObject)
        {

            // Throws InvalidCastException unless the object is a DeterminationCriteriasService;
            // the new object replaces the field without releasing the previous one.
            determinationcriteriasservice = (SAPbobsCOM.DeterminationCriteriasService)newObject;
        }
        #endregion
    }
}
