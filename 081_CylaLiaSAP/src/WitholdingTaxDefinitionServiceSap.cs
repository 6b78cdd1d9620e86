/*
 * Wraps the SAP withholding tax definition COM service behind the CylaLia interface. Each call
 * takes the SAP object out of the CylaLia argument, calls the SAP service, wraps any SAP object it
 * returns, and then calls Execute with the method name. AddWTDCode and Get also add a dispose
 * descriptor to the base class's disposables list. The descriptor holds the wrapped result and a
 * lambda that repeats the same SAP call with the same captured argument. DisposeImp releases the
 * held COM object, and the base class can read or replace that object through GetOriginalSapObject
 * and SetOriginalSapObject.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
  [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof (SAPbobsCOM.WitholdingTaxDefinitionService))]
  internal class WitholdingTaxDefinitionServiceSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.WitholdingTaxDefinitionService, CylaLia.BaseLayer.IBaseSap, IDisposable
  {
    /// <summary>
    /// Every member reads this wrapped COM service, and DisposeImp leaves it null.
    /// </summary>
    private SAPbobsCOM.WitholdingTaxDefinitionService witholdingtaxdefinitionservice;
    private string tToken;

    public WitholdingTaxDefinitionServiceSap(
      SAPbobsCOM.WitholdingTaxDefinitionService __witholdingtaxdefinitionservice)
    {
      witholdingtaxdefinitionservice = __witholdingtaxdefinitionservice;
    }

    public string Token
    {
      get
      {
        return tToken;
      }
      set
      {
        tToken = value;
      }
    }

    public SAPbobsCOM.WitholdingTaxDefinitionService OriginalSapObject
    {
      get
      {
        return witholdingtaxdefinitionservice;
      }
      private set { witholdingtaxdefinitionservice = value; }
    }

    public object GetDataInterface(WitholdingTaxDefinitionServiceDataInterfaces enumMSDI)
    {
      // The CylaLia enum value is boxed and mapped to the SAP enum before the SAP call. The
      // returned data interface is then passed to GetWrapper along with this service.
      SAPbobsCOM.WitholdingTaxDefinitionServiceDataInterfaces _enumMSDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WitholdingTaxDefinitionServiceDataInterfaces>((object) enumMSDI);
      return Wrapper.Wrapper.GetWrapper((dynamic) witholdingtaxdefinitionservice.GetDataInterface(_enumMSDI), this);
    }

    public object GetDataInterfaceFromXMLFile(string bstrFileName)
    {
      return Wrapper.Wrapper.GetWrapper((dynamic) witholdingtaxdefinitionservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
    }

    public object GetDataInterfaceFromXMLString(string bstrXMLString)
    {
      return Wrapper.Wrapper.GetWrapper((dynamic) witholdingtaxdefinitionservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
    }

    public WTDCodeParamsCollection AddWTDCode(WTDCode pIWTDCode)
    {
      // The argument must be a WTDCodeSap: for any other implementation, or null, the as-cast
      // yields null and reading OriginalSapObject throws NullReferenceException.
      SAPbobsCOM.WTDCode _piwtdcode = (pIWTDCode as WTDCodeSap).OriginalSapObject;
      object _withholdingTaxDefinitionServiceObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDCodeParamsCollection>(witholdingtaxdefinitionservice.AddWTDCode(_piwtdcode), this);
      // The lambda captures _piwtdcode, so invoking GetOriginSAPValueMethod calls AddWTDCode on
      // the SAP service again with that same object instead of returning the stored result.
      this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
      {
        BaseObject = _withholdingTaxDefinitionServiceObject,
        GetOriginSAPValueMethod = () => this.witholdingtaxdefinitionservice.AddWTDCode(_piwtdcode),
        NameMethod = nameof (AddWTDCode)
      });
      // Execute runs only after the SAP call has returned, so it sees whatever state that call
      // left on the service.
      this.Execute(this.OriginalSapObject, nameof (AddWTDCode));
      return (WTDCodeParamsCollection)_withholdingTaxDefinitionServiceObject;
    }

    public void UpdateWTDCode(WTDCode pIWTDCode)
    {
      SAPbobsCOM.WTDCode pIWTDCode1 = (pIWTDCode as WTDCodeSap).OriginalSapObject;
      this.witholdingtaxdefinitionservice.UpdateWTDCode(pIWTDCode1);
      this.Execute(this.OriginalSapObject, nameof (UpdateWTDCode));
    }

    public void Delete(WTDCodeParamsCollection pIWTDCodeParamsCollection)
    {
      SAPbobsCOM.WTDCodeParamsCollection pIWTDCodeParamsCollection1 = (pIWTDCodeParamsCollection as WTDCodeParamsCollectionSap).OriginalSapObject;
      this.witholdingtaxdefinitionservice.Delete(pIWTDCodeParamsCollection1);
      this.Execute(this.OriginalSapObject, nameof (Delete));
    }

    public WTDCode Get(WTDCodeParams pIWTDCodeParams)
    {
      SAPbobsCOM.WTDCodeParams _piwtdcodeparams = (pIWTDCodeParams as WTDCodeParamsSap).OriginalSapObject;
      object _withholdingTaxDefinitionServiceObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDCode>(this.witholdingtaxdefinitionservice.Get(_piwtdcodeparams), this);
      this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
      {
        BaseObject = _withholdingTaxDefinitionServiceObject,
        GetOriginSAPValueMethod = () => this.witholdingtaxdefinitionservice.Get(_piwtdcodeparams),
        NameMethod = nameof (Get)
      });
      this.Execute(this.OriginalSapObject, nameof (Get));
      return (WTDCode) _withholdingTaxDefinitionServiceObject;
    }

    /// <summary>
    /// Releases the COM object first, then clears the field so OriginalSapObject stops returning
    /// the released reference.
    /// </summary>
    public override void DisposeImp()
    {
      Memory.ReleaseCOMObject(this.OriginalSapObject);
      this.OriginalSapObject = (SAPbobsCOM.WitholdingTaxDefinitionService) null;
    }

    public override object GetOriginalSapObject()
    {
      return this.witholdingtaxdefinitionservice;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // This is a plain cast: null is accepted, but an object of any other type throws
      // InvalidCastException.
      this.witholdingtaxdefinitionservice = (SAPbobsCOM.WitholdingTaxDefinitionService) newObject;
    }
  }
}
