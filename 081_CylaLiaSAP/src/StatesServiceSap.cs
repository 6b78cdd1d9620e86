/*
 * Adapts SAP's COM StatesService to the library's StatesService interface. Each method unwraps
 * argument wrappers to their SAP objects, forwards the call to the held COM object, and passes any
 * result through Wrapper.GetWrapper with this as owner. AddState, GetState and GetStateList also
 * register a DisposeDecriptor in the inherited disposables list. Those three, UpdateState and
 * DeleteState then call the inherited Execute with the method's name. DisposeImp releases the COM
 * object and nulls the field, so any later call throws NullReferenceException.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;

    [Wraps(WrapperType = typeof(SAPbobsCOM.StatesService))]
    [Log("detailed")]
    class StatesServiceSap : BaseCOMBridge, StatesService, System.IDisposable, IBaseSap
    {
        /// <summary>
        /// The COM object every call forwards to; the property setter and SetOriginalSapObject both
        /// overwrite it.
        /// </summary>
        private SAPbobsCOM.StatesService statesservice;
        public SAPbobsCOM.StatesService OriginalSapObject { get => statesservice; private set => statesservice = value; }
        public StatesServiceSap(SAPbobsCOM.StatesService __statesservice)
        {
            statesservice = __statesservice;
        }
        /// <summary>
        /// Held for callers only; no method of this class reads it.
        /// </summary>
        private string token;
        public string Token { get => token; set => token = value; }
        public object GetDataInterface(StatesServiceDataInterfaces enumMSDI)
        {
            // ConvertEnum maps the library's enum to SAP's enum type before the COM call.
            return Wrapper.Wrapper.GetWrapper(statesservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.StatesServiceDataInterfaces>(enumMSDI)), this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(statesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(statesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        public StateParams AddState(State pIState)
        {
            // The as-cast yields null for a State that is not a StateSap, so this line then throws
            // NullReferenceException. UpdateState, DeleteState and GetState have the same
            // precondition.
            SAPbobsCOM.State _pistate = (pIState as StateSap).OriginalSapObject;
            dynamic r = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.StateParams>(statesservice.AddState(_pistate), this);
            // The descriptor pairs the returned wrapper with a lambda that issues the same SAP
            // call again, plus the method's name.
            disposables.Add(new DisposeDecriptor { BaseObject = r, GetOriginSAPValueMethod = () => { return statesservice.AddState(_pistate); }, NameMethod = "AddState" });
            // If the SAP call throws, neither the descriptor nor Execute is reached.
            Execute(OriginalSapObject, "AddState");
            return r;
        }

        public void UpdateState(State pIState)
        {
            SAPbobsCOM.State p = (pIState as StateSap).OriginalSapObject;
            statesservice.UpdateState(p);
            Execute(OriginalSapObject, "UpdateState");
        }
        public void DeleteState(StateParams pIStateParams)
        {
            SAPbobsCOM.StateParams p = (pIStateParams as StateParamsSap).OriginalSapObject;
            statesservice.DeleteState(p);
            Execute(OriginalSapObject, "DeleteState");
        }
        public State GetState(StateParams pIStateParams)
        {
            SAPbobsCOM.StateParams _pistateparams = (pIStateParams as StateParamsSap).OriginalSapObject;
            dynamic r = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.State>(statesservice.GetState(_pistateparams), this);
            disposables.Add(new DisposeDecriptor { BaseObject = r, GetOriginSAPValueMethod = () => { return statesservice.GetState(_pistateparams); }, NameMethod = "GetState" });
            Execute(OriginalSapObject, "GetState");
            return r;
        }
        public StatesParams GetStateList()
        {
            dynamic r = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.StatesParams>(statesservice.GetStateList(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = r, GetOriginSAPValueMethod = () => { return statesservice.GetStateList(); }, NameMethod = "GetStateList" });
            Execute(OriginalSapObject, "GetStateList");
            return r;
        }
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Nulling here makes GetOriginalSapObject return null after disposal.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type, while null passes.
            statesservice = (SAPbobsCOM.StatesService)(newObject);
        }
    }
}
