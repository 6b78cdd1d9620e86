/*
 * Adapts a SAP Business One DI API IntrastatConfigurationService COM object to the
 * CylaLia.BaseLayer.DI.IntrastatConfigurationService interface. Each service call takes the SAP
 * object out of its argument and forwards the call to the held COM service. Any COM object that
 * comes back is wrapped through Wrapper.GetWrapper with this instance as parent, and Execute is
 * then called with the operation name. Calls that return an object also add a descriptor to
 * disposables, holding the wrapper and a delegate that repeats the same SAP call. DisposeImp
 * releases the held COM object and clears it, so service calls must come before disposal.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;

namespace CylaLia.SAP
{
  [Wraps(WrapperType = typeof(SAPbobsCOM.IntrastatConfigurationService))]
  internal class IntrastatConfigurationServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.IntrastatConfigurationService
  {
	/// <summary>
	/// The COM service that every call forwards to; the constructor or SetOriginalSapObject sets it
	/// and DisposeImp clears it.
	/// </summary>
	private SAPbobsCOM.IntrastatConfigurationService intrastatconfigurationservice;
    public SAPbobsCOM.IntrastatConfigurationService OriginalSapObject 
    {
      get { return intrastatconfigurationservice; } 
      private set { intrastatconfigurationservice = value;}
    }
	public IntrastatConfigurationServiceSap(SAPbobsCOM.IntrastatConfigurationService __intrastatconfigurationservice)
	{
		intrastatconfigurationservice = __intrastatconfigurationservice;
    }
    string token;
    public string Token
    {
get {return token;} 
set {token = value;}
    }
    public object GetDataInterface(IntrastatConfigurationServiceDataInterfaces enumMSDI)
    {
      // The CylaLia enum value is converted to the SAP enum of the same name before it reaches the
      // COM call.
      SAPbobsCOM.IntrastatConfigurationServiceDataInterfaces _pienumMSDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.IntrastatConfigurationServiceDataInterfaces>(enumMSDI);
      return Wrapper.Wrapper.GetWrapper(intrastatconfigurationservice.GetDataInterface(_pienumMSDI), this);
    }
    public object GetDataInterfaceFromXMLFile(string bstrFileName)
    {
      return Wrapper.Wrapper.GetWrapper(intrastatconfigurationservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
    }
    public object GetDataInterfaceFromXMLString(string bstrXMLString)
    {
      return Wrapper.Wrapper.GetWrapper(intrastatconfigurationservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
    }
    public CylaLia.BaseLayer.DI.IntrastatConfiguration Get(CylaLia.BaseLayer.DI.IntrastatConfigurationParams pIIntrastatConfigurationParams)
    {
      // The argument must be an IntrastatConfigurationParamsSap: for null or any other
      // implementation the as cast yields null, and reading OriginalSapObject then throws
      // NullReferenceException.
      SAPbobsCOM.IntrastatConfigurationParams _piintrastatconfigurationparams = (pIIntrastatConfigurationParams as IntrastatConfigurationParamsSap).OriginalSapObject;
      var _value = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.IntrastatConfiguration>(intrastatconfigurationservice.Get(_piintrastatconfigurationparams), this);
      // The delegate captures the unwrapped params, so invoking it calls Get on the service again
      // with the same key instead of returning the wrapper already built.
      disposables.Add(new DisposeDecriptor { BaseObject = _value, GetOriginSAPValueMethod = () => intrastatconfigurationservice.Get(_piintrastatconfigurationparams), NameMethod = "Get" });
      Execute(OriginalSapObject, "Get");
      return _value;
    }
    public CylaLia.BaseLayer.DI.IntrastatConfigurationParams Add(CylaLia.BaseLayer.DI.IntrastatConfiguration pIIntrastatConfiguration)
    {
      SAPbobsCOM.IntrastatConfiguration _piintrastatconfiguration = (pIIntrastatConfiguration as IntrastatConfigurationSap).OriginalSapObject;
      var _value = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.IntrastatConfigurationParams>(intrastatconfigurationservice.Add(_piintrastatconfiguration), this);
      disposables.Add(new DisposeDecriptor { BaseObject = _value, GetOriginSAPValueMethod = () => intrastatconfigurationservice.Add(_piintrastatconfiguration), NameMethod = "Add" });
      Execute(OriginalSapObject, "Add");
      return _value;
    }
    public void Update(CylaLia.BaseLayer.DI.IntrastatConfiguration pIIntrastatConfiguration)
    {
      SAPbobsCOM.IntrastatConfiguration _piintrastatconfiguration = (pIIntrastatConfiguration as IntrastatConfigurationSap).OriginalSapObject;
      // No descriptor is recorded here because Update returns nothing to wrap; Delete follows the
      // same pattern.
      intrastatconfigurationservice.Update(_piintrastatconfiguration);
      Execute(OriginalSapObject, "Update");
    }
    public void Delete(CylaLia.BaseLayer.DI.IntrastatConfigurationParams pIIntrastatConfigurationParams)
    {
      SAPbobsCOM.IntrastatConfigurationParams _piintrastatconfigurationparams = (pIIntrastatConfigurationParams as IntrastatConfigurationParamsSap).OriginalSapObject;
      intrastatconfigurationservice.Delete(_piintrastatconfigurationparams);
      Execute(OriginalSapObject, "Delete");
    }
    public CylaLia.BaseLayer.DI.IntrastatConfigurationCollectionParams GetList()
    {
      var _value = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.IntrastatConfigurationCollectionParams>(intrastatconfigurationservice.GetList(), this);
      disposables.Add(new DisposeDecriptor { BaseObject = _value, GetOriginSAPValueMethod = () => intrastatconfigurationservice.GetList(), NameMethod = "GetList" });
      Execute(OriginalSapObject, "GetList");
      return _value;
    }
    public override void DisposeImp()
    {
      // After this the field is null, so any later service call on this instance throws
      // NullReferenceException.
      CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }
    public override object GetOriginalSapObject()
    {
      return intrastatconfigurationservice;
    }
    public override void SetOriginalSapObject(object newObject)
    {
      // The explicit cast throws InvalidCastException for an object of another type, while null
      // passes the cast and clears the field.
      intrastatconfigurationservice = (SAPbobsCOM.IntrastatConfigurationService)newObject;
    }
  }
}
