/*
 * Adapts an SAPbobsCOM service for service call problem subtypes to the BaseLayer.DI interface, so
 * callers work with wrapper types instead of raw COM objects. Each method unwraps any wrapper
 * argument to its SAP object, forwards the call to the held COM service, and wraps any returned
 * object with this instance as its parent. Methods that return a subtype, params or list also
 * record the result, plus a lambda that repeats the same COM call, in the disposables list before
 * calling Execute with the method name. DisposeImp releases the held COM object and clears it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using SAPbobsCOM;

#pragma warning disable 109
#pragma warning disable 659

namespace CylaLia.SAP
{
  [Wrapper.Wraps(WrapperType = typeof(global::SAPbobsCOM.ServiceCallProblemSubTypesService))]
  class ServiceCallProblemSubTypesServiceSap : BaseCOMBridge, BaseLayer.DI.ServiceCallProblemSubTypesService
  {
	/// <summary>
	/// Every forwarding method reads this field directly, so once DisposeImp has set it to null,
	/// any further call throws NullReferenceException.
	/// </summary>
	private global::SAPbobsCOM.ServiceCallProblemSubTypesService servicecallproblemsubtypesservice;
	public global::SAPbobsCOM.ServiceCallProblemSubTypesService OriginalSapObject
      {
          get 
          {
              return this.servicecallproblemsubtypesservice;
          }
          private set
          {
              this.servicecallproblemsubtypesservice=value;
          }
      }
	/// <summary>
	/// The COM object is stored without any check, so null is accepted here and only fails on first
	/// use.
	/// </summary>
	public ServiceCallProblemSubTypesServiceSap(global::SAPbobsCOM.ServiceCallProblemSubTypesService __servicecallproblemsubtypesservice)
	{
		this.OriginalSapObject=__servicecallproblemsubtypesservice;
	}

	string token;
	public string Token{ get{ return token;} set{ token=value;}}

	/// <summary>
	/// The BaseLayer enum is converted to the SAP enum by ConvertEnum before the call; unlike the
	/// typed getters, the result is neither tracked in disposables nor followed by Execute.
	/// </summary>
	public object GetDataInterface(BaseLayer.DI.ServiceCallProblemSubTypesServiceDataInterfaces enumMSDI)
	{ 
      return Wrapper.Wrapper.GetWrapper(servicecallproblemsubtypesservice. GetDataInterface( Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.ServiceCallProblemSubTypesServiceDataInterfaces>(enumMSDI)), this);
	}
	public object GetDataInterfaceFromXMLFile(string bstrFileName)
	{ 
      return Wrapper.Wrapper.GetWrapper(servicecallproblemsubtypesservice. GetDataInterfaceFromXMLFile( bstrFileName), this); 
	}
	public object GetDataInterfaceFromXMLString(string bstrXMLString)
	{ 
      return Wrapper.Wrapper.GetWrapper(servicecallproblemsubtypesservice. GetDataInterfaceFromXMLString( bstrXMLString), this); 
	}
	public BaseLayer.DI.ServiceCallProblemSubType GetServiceCallProblemSubType (BaseLayer.DI.ServiceCallProblemSubTypeParams pIServiceCallProblemSubTypeParams)
	{
      // The as cast yields null for any implementation other than
      // ServiceCallProblemSubTypeParamsSap, so reading OriginalSapObject then throws
      // NullReferenceException.
      global::SAPbobsCOM.ServiceCallProblemSubTypeParams _piservicecallproblemsubtypeparams=((pIServiceCallProblemSubTypeParams as ServiceCallProblemSubTypeParamsSap).OriginalSapObject);
      var result =  Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.ServiceCallProblemSubType>(servicecallproblemsubtypesservice. GetServiceCallProblemSubType( _piservicecallproblemsubtypeparams), this);
			// The lambda captures the unwrapped params, so calling it later repeats the same COM
			// lookup with the same argument.
			disposables.Add(new DisposeDecriptor{BaseObject = result, GetOriginSAPValueMethod = () =>
					servicecallproblemsubtypesservice. GetServiceCallProblemSubType( _piservicecallproblemsubtypeparams), NameMethod = "GetServiceCallProblemSubType"});
      // Execute runs only after the COM call has succeeded and the result has been registered.
      this.Execute(this.OriginalSapObject, "GetServiceCallProblemSubType");
      return result;
	}
	public BaseLayer.DI.ServiceCallProblemSubTypeParams AddServiceCallProblemSubType (BaseLayer.DI.ServiceCallProblemSubType pIServiceCallProblemSubType)
	{
      global::SAPbobsCOM.ServiceCallProblemSubType _piservicecallproblemsubtype=((pIServiceCallProblemSubType as ServiceCallProblemSubTypeSap).OriginalSapObject);
      var result =  Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.ServiceCallProblemSubTypeParams>(servicecallproblemsubtypesservice. AddServiceCallProblemSubType( _piservicecallproblemsubtype), this);
			// The captured lambda repeats AddServiceCallProblemSubType itself, so invoking it
			// issues another add with the same SAP object.
			disposables.Add(new DisposeDecriptor{BaseObject = result, GetOriginSAPValueMethod = () =>
					servicecallproblemsubtypesservice. AddServiceCallProblemSubType( _piservicecallproblemsubtype), NameMethod = "AddServiceCallProblemSubType"});
      this.Execute(this.OriginalSapObject, "AddServiceCallProblemSubType");
      return result;
	}
	public void UpdateServiceCallProblemSubType (BaseLayer.DI.ServiceCallProblemSubType pIServiceCallProblemSubType)
	{
      global::SAPbobsCOM.ServiceCallProblemSubType p=(pIServiceCallProblemSubType as ServiceCallProblemSubTypeSap).OriginalSapObject;
      // Update and delete return nothing, so nothing is added to disposables, but Execute still
      // runs after the COM call.
      servicecallproblemsubtypesservice. UpdateServiceCallProblemSubType( p);this.Execute(this.OriginalSapObject, "UpdateServiceCallProblemSubType"); 
	}
	public void DeleteServiceCallProblemSubType (BaseLayer.DI.ServiceCallProblemSubTypeParams pIServiceCallProblemSubTypeParams)
	{
      global::SAPbobsCOM.ServiceCallProblemSubTypeParams p=(pIServiceCallProblemSubTypeParams as ServiceCallProblemSubTypeParamsSap).OriginalSapObject;
      servicecallproblemsubtypesservice. DeleteServiceCallProblemSubType( p);this.Execute(this.OriginalSapObject, "DeleteServiceCallProblemSubType"); 
	}
	public BaseLayer.DI.ServiceCallProblemSubTypeParamsCollection GetServiceCallProblemSubTypeList ()
	{
      var result =  Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.ServiceCallProblemSubTypeParamsCollection>(servicecallproblemsubtypesservice. GetServiceCallProblemSubTypeList (), this); 
			// The list call takes no arguments, so the lambda captures only the service field and
			// reads its value when it is invoked.
			disposables.Add(new DisposeDecriptor{BaseObject = result, GetOriginSAPValueMethod = () =>
					servicecallproblemsubtypesservice. GetServiceCallProblemSubTypeList(), NameMethod = "GetServiceCallProblemSubTypeList"});
      this.Execute(this.OriginalSapObject, "GetServiceCallProblemSubTypeList");
      return result;

	}
    public override void DisposeImp()
    {
      // The COM reference is released before the field is cleared, so the object is not left
      // referenced after disposal.
      CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject=null;
    }
    public override object GetOriginalSapObject()
    {
      return OriginalSapObject;
    }
    public override void SetOriginalSapObject(object newObject)
    {
      // The cast throws InvalidCastException for any other type, while null passes and clears the
      // held service.
      this.OriginalSapObject=(global::SAPbobsCOM.ServiceCallProblemSubTypesService)newObject;
    }
  }
}
