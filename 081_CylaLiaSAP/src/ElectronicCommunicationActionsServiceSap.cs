/*
 * Adapts the SAP Business One DI API electronic communication actions service to the CylaLia
 * base-layer interface by holding one COM service object and forwarding each call to it. Each call
 * takes the base-layer argument, unwraps it to its underlying SAP object, calls the COM method and
 * wraps any result through Wrapper.GetWrapper with this instance as owner. Methods that return a
 * value also record a DisposeDecriptor for that result, and every call ends by passing the service
 * and the method name to Execute. The wrapped COM object is released in DisposeImp and can be
 * swapped through SetOriginalSapObject.
 */
#pragma warning disable 1591

namespace CylaLia.SAP
{
    using System;
    using SAPbobsCOM;
    using CylaLia.SAP.Wrapper;
    using CylaLia.BaseLayer.DI;


    /// <summary>
    /// The Wraps attribute ties this class to the SAPbobsCOM service type it forwards to.
    /// </summary>
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ElectronicCommunicationActionsService))]
    [PostSharp.Patterns.Diagnostics.Log]
    class ElectronicCommunicationActionsServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ElectronicCommunicationActionsService
    {
        /// <summary>
        /// The single COM service every method calls; DisposeImp sets it to null, so calls after
        /// disposal dereference null.
        /// </summary>
        SAPbobsCOM.ElectronicCommunicationActionsService electroniccommunicationactionsservice;
public SAPbobsCOM.ElectronicCommunicationActionsService OriginalSapObject
{
get
{ return electroniccommunicationactionsservice; }
private set
{
electroniccommunicationactionsservice=value; 
}
}
        
        /// <summary>
        /// The passed COM object is stored as is, with no null check, so a null argument fails only
        /// at the first forwarded call.
        /// </summary>
        public ElectronicCommunicationActionsServiceSap(SAPbobsCOM.ElectronicCommunicationActionsService __electroniccommunicationactionsservice) 
        { 
            electroniccommunicationactionsservice = __electroniccommunicationactionsservice; 
        }
private string token;
        public string Token
        {
           get { return token; }
            set
            {
                token = value;
            }
        }
/// <summary>
/// The base-layer enum is converted to the SAP enum of the same type name before the call, and the
/// result is returned wrapped and typed as object.
/// </summary>
public object GetDataInterface(CylaLia.BaseLayer.DI.ElectronicCommunicationActionsServiceDataInterfaces enumMSDI)
        {
            var _enummsdi = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ElectronicCommunicationActionsServiceDataInterfaces>(enumMSDI);
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(electroniccommunicationactionsservice.GetDataInterface(_enummsdi), this);
        }
/// <summary>
/// Unlike GetEcmAction and the other calls below, the three GetDataInterface variants register no
/// DisposeDecriptor and do not call Execute.
/// </summary>
public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(electroniccommunicationactionsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(electroniccommunicationactionsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
/// <summary>
/// Returns the wrapped action, which is also recorded in disposables together with a way to fetch
/// it again.
/// </summary>
public CylaLia.BaseLayer.DI.EcmAction GetEcmAction(CylaLia.BaseLayer.DI.EcmActionParams pIEcmActionParams)
        {
            // The argument must be an EcmActionParamsSap; any other implementation makes the
            // as-cast yield null and reading OriginalSapObject throws NullReferenceException.
            var _piecmactionparams = (pIEcmActionParams as EcmActionParamsSap).OriginalSapObject; 
            var ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(electroniccommunicationactionsservice.GetEcmAction(_piecmactionparams), this); 
                // The descriptor keeps the returned wrapper, the method name and a lambda that
                // captures the unwrapped argument, so calling it repeats the same COM call with
                // the same parameter object.
                disposables.Add(new  CylaLia.SAP.BaseCom.DisposeDecriptor(){BaseObject=ret, GetOriginSAPValueMethod = new Func<object>(()=>{ return electroniccommunicationactionsservice.GetEcmAction(_piecmactionparams);}),NameMethod="GetEcmAction"});
                // Execute runs after the COM call and after registration, so it receives the
                // service only once the result exists.
                Execute(this.OriginalSapObject, "GetEcmAction"); 
            return ret;
        }
/// <summary>
/// Follows the same unwrap, call, wrap, register and Execute steps as GetEcmAction, with an
/// EcmActionSap argument.
/// </summary>
public CylaLia.BaseLayer.DI.EcmAction AddEcmAction(CylaLia.BaseLayer.DI.EcmAction pIEcmAction)
        {
            var _piecmaction = (pIEcmAction as EcmActionSap).OriginalSapObject; 
            var ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(electroniccommunicationactionsservice.AddEcmAction(_piecmaction), this); 
                disposables.Add(new  CylaLia.SAP.BaseCom.DisposeDecriptor(){BaseObject=ret, GetOriginSAPValueMethod = new Func<object>(()=>{ return electroniccommunicationactionsservice.AddEcmAction(_piecmaction);}),NameMethod="AddEcmAction"});
                Execute(this.OriginalSapObject, "AddEcmAction"); 
            return ret;
        }
/// <summary>
/// Returns nothing, so no wrapper is made and no DisposeDecriptor is registered; only the COM call
/// and Execute run.
/// </summary>
public void UpdateEcmAction(CylaLia.BaseLayer.DI.EcmAction pIEcmAction)
        {
             
            var _piecmaction = (pIEcmAction as EcmActionSap).OriginalSapObject;
            electroniccommunicationactionsservice.UpdateEcmAction(_piecmaction);
            Execute(this.OriginalSapObject, "UpdateEcmAction");
        }
public void DeleteEcmAction(CylaLia.BaseLayer.DI.EcmAction pIEcmAction)
        {
             
            var _piecmaction = (pIEcmAction as EcmActionSap).OriginalSapObject;
            electroniccommunicationactionsservice.DeleteEcmAction(_piecmaction);
            Execute(this.OriginalSapObject, "DeleteEcmAction");
        }
/// <summary>
/// Same steps as GetEcmAction, but the argument must be an EcmActionDocParamsSap.
/// </summary>
public CylaLia.BaseLayer.DI.EcmAction GetEcmActionByDoc(CylaLia.BaseLayer.DI.EcmActionDocParams pIEcmActionDocParams)
        {
            var _piecmactiondocparams = (pIEcmActionDocParams as EcmActionDocParamsSap).OriginalSapObject; 
            var ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(electroniccommunicationactionsservice.GetEcmActionByDoc(_piecmactiondocparams), this); 
                disposables.Add(new  CylaLia.SAP.BaseCom.DisposeDecriptor(){BaseObject=ret, GetOriginSAPValueMethod = new Func<object>(()=>{ return electroniccommunicationactionsservice.GetEcmActionByDoc(_piecmactiondocparams);}),NameMethod="GetEcmActionByDoc"});
                Execute(this.OriginalSapObject, "GetEcmActionByDoc"); 
            return ret;
        }
/// <summary>
/// The log collection is wrapped and registered like a single action, keyed by the name
/// GetEcmActionLogList.
/// </summary>
public CylaLia.BaseLayer.DI.EcmActionLogCollection GetEcmActionLogList(CylaLia.BaseLayer.DI.EcmAction pIEcmAction)
        {
            var _piecmaction = (pIEcmAction as EcmActionSap).OriginalSapObject; 
            var ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(electroniccommunicationactionsservice.GetEcmActionLogList(_piecmaction), this); 
                disposables.Add(new  CylaLia.SAP.BaseCom.DisposeDecriptor(){BaseObject=ret, GetOriginSAPValueMethod = new Func<object>(()=>{ return electroniccommunicationactionsservice.GetEcmActionLogList(_piecmaction);}),NameMethod="GetEcmActionLogList"});
                Execute(this.OriginalSapObject, "GetEcmActionLogList"); 
            return ret;
        }
public CylaLia.BaseLayer.DI.EcmActionLog GetEcmActionLog(CylaLia.BaseLayer.DI.EcmActionLogParams pIEcmActionLogParams)
        {
            var _piecmactionlogparams = (pIEcmActionLogParams as EcmActionLogParamsSap).OriginalSapObject; 
            var ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(electroniccommunicationactionsservice.GetEcmActionLog(_piecmactionlogparams), this); 
                disposables.Add(new  CylaLia.SAP.BaseCom.DisposeDecriptor(){BaseObject=ret, GetOriginSAPValueMethod = new Func<object>(()=>{ return electroniccommunicationactionsservice.GetEcmActionLog(_piecmactionlogparams);}),NameMethod="GetEcmActionLog"});
                Execute(this.OriginalSapObject, "GetEcmActionLog"); 
            return ret;
        }
/// <summary>
/// The argument must be an EcmActionLogSap; the wrapped log that comes back is registered under
/// AddEcmActionLog.
/// </summary>
public CylaLia.BaseLayer.DI.EcmActionLog AddEcmActionLog(CylaLia.BaseLayer.DI.EcmActionLog pIEcmActionLog)
        {
            var _piecmactionlog = (pIEcmActionLog as EcmActionLogSap).OriginalSapObject; 
            var ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(electroniccommunicationactionsservice.AddEcmActionLog(_piecmactionlog), this); 
                disposables.Add(new  CylaLia.SAP.BaseCom.DisposeDecriptor(){BaseObject=ret, GetOriginSAPValueMethod = new Func<object>(()=>{ return electroniccommunicationactionsservice.AddEcmActionLog(_piecmactionlog);}),NameMethod="AddEcmActionLog"});
                Execute(this.OriginalSapObject, "AddEcmActionLog"); 
            return ret;
        }

        /// <summary>
        /// Releases the COM service through Memory.ReleaseCOMObject before dropping the reference.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
         // Goes through the private setter, which writes the same field that the forwarding
         // methods read.
         OriginalSapObject = null;
        }

        /// <summary>
        /// Hands back the raw COM object so base-class code can work with it without knowing its
        /// type.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return electroniccommunicationactionsservice;
        }
        /// <summary>
        /// Replaces the COM object that all later forwarded calls use; the old one is not released
        /// here.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion check to run time, so an object of the wrong
            // type throws at this assignment rather than failing to compile.
            electroniccommunicationactionsservice = (dynamic)newObject;
        }
    }
}
