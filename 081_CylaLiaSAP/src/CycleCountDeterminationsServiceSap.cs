/*
 * Wraps a SAPbobsCOM cycle-count-determinations service object behind this library's own interface
 * and forwards each call to the held COM object. Returned objects are wrapped with this instance
 * as their parent. Get and GetList also register a DisposeDecriptor holding the wrapper and a
 * lambda that repeats the raw call. Get, Update and GetList then call Execute with the method
 * name. The single field is shared by every member and can be swapped by SetOriginalSapObject or
 * released by DisposeImp.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using Microsoft.CSharp.RuntimeBinder;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.CompilerServices;

namespace CylaLia.SAP
{
  [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CycleCountDeterminationsService))]
  internal class CycleCountDeterminationsServiceSap : BaseCOMBridge, CycleCountDeterminationsService, IDisposable, CylaLia.BaseLayer.IBaseSap
  {
    /// <summary>
    /// Every member reads this raw COM object directly, and DisposeImp sets it to null.
    /// </summary>
    private SAPbobsCOM.CycleCountDeterminationsService cyclecountdeterminationsservice;
    private string token;

    public SAPbobsCOM.CycleCountDeterminationsService OriginalSapObject
    {
      get
      {
        return this.cyclecountdeterminationsservice;
      }
      private set
      {
        this.cyclecountdeterminationsservice = value;
      }
    }

    public CycleCountDeterminationsServiceSap(SAPbobsCOM.CycleCountDeterminationsService __cyclecountdeterminationsservice)
    {
      this.cyclecountdeterminationsservice = __cyclecountdeterminationsservice;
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

    public object GetDataInterface(CycleCountDeterminationsServiceDataInterfaces enumMSDI)
    {
      // The library enum is converted to the SAPbobsCOM enum before the call.
      return Wrapper.Wrapper.GetWrapper(this.cyclecountdeterminationsservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CycleCountDeterminationsServiceDataInterfaces>((object) enumMSDI)), this);
    }

    public object GetDataInterfaceFromXMLFile(string bstrFileName)
    {
      return Wrapper.Wrapper.GetWrapper(this.cyclecountdeterminationsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
    }

    public object GetDataInterfaceFromXMLString(string bstrXMLString)
    {
      return Wrapper.Wrapper.GetWrapper(this.cyclecountdeterminationsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
    }

    public CycleCountDetermination Get(CycleCountDeterminationParams pICycleCountDeterminationParams)
    {
      // The argument must be a CycleCountDeterminationParamsSap, because its raw COM object is
      // what the service receives.
      SAPbobsCOM.CycleCountDeterminationParams _picyclecountdeterminationparams = ((object) pICycleCountDeterminationParams as CycleCountDeterminationParamsSap).OriginalSapObject;
      dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CycleCountDetermination>(this.cyclecountdeterminationsservice.Get(_picyclecountdeterminationparams), this);
      // The lambda reads the field when it runs, so after SetOriginalSapObject it repeats Get on
      // the replacement object with the same captured params.
      this.disposables.Add(new DisposeDecriptor()
      {
        BaseObject = wrapper,
        GetOriginSAPValueMethod = (Func<object>) (() => this.cyclecountdeterminationsservice.Get(_picyclecountdeterminationparams)),
        NameMethod = "Get"
      });
      // Execute runs only after the wrapper is registered.
      this.Execute(this.OriginalSapObject, "Get");
      return (CycleCountDetermination) wrapper;
    }

    public void Update(CycleCountDetermination pICycleCountDetermination)
    {
      // The argument must be a CycleCountDeterminationSap; nothing comes back, so nothing is
      // registered.
      this.cyclecountdeterminationsservice.Update(((object) pICycleCountDetermination as CycleCountDeterminationSap)
          .OriginalSapObject);
      this.Execute(this.OriginalSapObject,"Update");
    }

    public CycleCountDeterminationParamsCollection GetList()
    {
      dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CycleCountDeterminationParamsCollection>(this.cyclecountdeterminationsservice.GetList(), this);
      this.disposables.Add(new DisposeDecriptor()
      {
        BaseObject = wrapper,
        GetOriginSAPValueMethod = (Func<object>) (() => this.cyclecountdeterminationsservice.GetList()),
        NameMethod = "GetList"
      });
      this.Execute(this.OriginalSapObject,"GetList");
      return (CycleCountDeterminationParamsCollection) wrapper;
    }

    public override void DisposeImp()
    {
      // The object is released before the field is cleared, so methods called afterwards see null.
      Memory.ReleaseCOMObject(this.OriginalSapObject);
      this.OriginalSapObject = (SAPbobsCOM.CycleCountDeterminationsService) null;
    }

    public override object GetOriginalSapObject()
    {
      return this.cyclecountdeterminationsservice;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // A non-null object of another type makes this cast throw.
      this.cyclecountdeterminationsservice = (SAPbobsCOM.CycleCountDeterminationsService) newObject;
    }
  }
}
