/*
 * Wraps one COM ElectronicCommunicationActionService object behind the library's own interface.
 * Each action method takes the wrapper arguments, pulls out their underlying COM objects, and
 * calls the COM service directly. It then calls Execute, which comes from BaseCOMBridge, with the
 * method's name. GetAction also wraps its result and records, in the inherited disposables list,
 * how to fetch that result again. DisposeImp releases the COM object, and the
 * Get/SetOriginalSapObject overrides let the base class read or replace it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.CompilerServices;

namespace CylaLia.SAP
{
  [Wraps(WrapperType = typeof(SAPbobsCOM.ElectronicCommunicationActionService))]
  internal class ElectronicCommunicationActionServiceSap : BaseCOMBridge, ElectronicCommunicationActionService, IDisposable, IBaseSap
  {
    /// <summary>
    /// Every call forwards to this object; DisposeImp sets it to null, so the wrapper is not usable
    /// after disposal.
    /// </summary>
    private SAPbobsCOM.ElectronicCommunicationActionService electroniccommunicationactionservice;
    /// <summary>
    /// Only stored and returned here; nothing in this class reads it.
    /// </summary>
    private string token;

    public SAPbobsCOM.ElectronicCommunicationActionService OriginalSapObject
    {
      get
      {
        return this.electroniccommunicationactionservice;
      }
      private set
      {
        this.electroniccommunicationactionservice = value;
      }
    }

    public ElectronicCommunicationActionServiceSap(SAPbobsCOM.ElectronicCommunicationActionService __electroniccommunicationactionservice)
    {
      this.electroniccommunicationactionservice = __electroniccommunicationactionservice;
    }

    public string Token
    {
      get
      {
        return this.token;
      }
      set
      {
        this.token = value;
      }
    }

    public object GetDataInterface(ElectronicCommunicationActionServiceDataInterfaces enumMSDI)
    {
      // The wrapper enum is mapped to the SAP enum by ConvertEnum, and the COM result is wrapped
      // with this service as its owner.
      object obj = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.electroniccommunicationactionservice.GetDataInterface(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ElectronicCommunicationActionServiceDataInterfaces>((object) enumMSDI)), this);
      return obj;
    }

    public object GetDataInterfaceFromXMLFile(string bstrFileName)
    {
      object wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.electroniccommunicationactionservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
      return wrapper;
    }

    public object GetDataInterfaceFromXMLString(string bstrXMLString)
    {
      object wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.electroniccommunicationactionservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
      return wrapper;
    }

    public void ConfirmSuccessOfCommunication(ECMCodeParams pIECMCodeParams)
    {
      // The argument must be an ECMCodeParamsSap; any other implementation makes the as-cast null
      // and the property access throws NullReferenceException.
      SAPbobsCOM.ECMCodeParams ecmCodeParams = ((object) pIECMCodeParams as ECMCodeParamsSap).OriginalSapObject;
      this.electroniccommunicationactionservice.ConfirmSuccessOfCommunication(ecmCodeParams);
      // Runs only after the COM call returns, so it is skipped if the COM call throws.
      this.Execute(this.OriginalSapObject, "ConfirmSuccessOfCommunication");
    }

    public void ReportErrorAndContinue(ECMCodeParams pIECMCodeParams)
    {
      SAPbobsCOM.ECMCodeParams ecmCodeParams = ((object) pIECMCodeParams as ECMCodeParamsSap).OriginalSapObject;
      this.electroniccommunicationactionservice.ReportErrorAndContinue(ecmCodeParams);
      this.Execute(this.OriginalSapObject, "ReportErrorAndContinue");
    }

    public void ReportErrorAndStop(ECMCodeParams pIECMCodeParams)
    {
      SAPbobsCOM.ECMCodeParams ecmCodeParams = ((object) pIECMCodeParams as ECMCodeParamsSap).OriginalSapObject;
      this.electroniccommunicationactionservice.ReportErrorAndStop(ecmCodeParams);
      this.Execute(this.OriginalSapObject, "ReportErrorAndStop");
    }

    public ECMActionStatusData GetAction(ECMCodeParams pIECMCodeParams)
    {
      SAPbobsCOM.ECMCodeParams _piecmcodeparams = (pIECMCodeParams as ECMCodeParamsSap).OriginalSapObject;
      // The wrapper comes back as dynamic, and the assignment to ECMActionStatusData further down
      // converts it at runtime.
      dynamic actionStatusData = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ECMActionStatusData>(this.electroniccommunicationactionservice.GetAction(_piecmcodeparams), this);
      DisposeDecriptor disposeDecriptor = new DisposeDecriptor();
      disposeDecriptor.BaseObject = actionStatusData;
      // The lambda reads the field when it is invoked, not when it is created, so after
      // SetOriginalSapObject it calls GetAction on the replacement COM object with the same
      // parameters.
      disposeDecriptor.GetOriginSAPValueMethod = (Func<object>) (() => electroniccommunicationactionservice.GetAction(_piecmcodeparams));
      disposeDecriptor.NameMethod = "GetAction";
      // The descriptor is registered before Execute runs, so it is tracked even if Execute throws.
      this.disposables.Add(disposeDecriptor);
      this.Execute(this.OriginalSapObject, "GetAction");
      ECMActionStatusData pIECMActionStatusData = actionStatusData;
      return pIECMActionStatusData;
    }

    public void UpdateAction(ECMActionStatusData pActionStatusData)
    {
      // Same precondition as above: the argument must be an ECMActionStatusDataSap, typically the
      // object returned by GetAction.
      SAPbobsCOM.ECMActionStatusData actionStatusData = ((object) pActionStatusData as ECMActionStatusDataSap).OriginalSapObject;
      this.electroniccommunicationactionservice.UpdateAction(actionStatusData);
      this.Execute(this.OriginalSapObject, "UpdateAction");
    }

    public override void DisposeImp()
    {
      // The COM object is released first, then the reference is cleared so later code does not
      // reuse a released object.
      Memory.ReleaseCOMObject(this.OriginalSapObject);
      this.OriginalSapObject = (SAPbobsCOM.ElectronicCommunicationActionService) null;
    }

    public override object GetOriginalSapObject()
    {
      object electroniccommunicationactionservice = (object) this.electroniccommunicationactionservice;
      return electroniccommunicationactionservice;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic conversion is checked only at runtime, so an object of the wrong type fails
      // here rather than at compile time.
      this.electroniccommunicationactionservice = (dynamic) newObject;
    }
  }
}
