/*
 * Exposes the SAP DI API credit lines service through the CylaLia.BaseLayer.DI.CreditLinesService
 * interface by holding one SAPbobsCOM.CreditLinesService and forwarding each call to it. Results
 * are wrapped by Wrapper.GetWrapper with this instance as owner. GetCreditLine and
 * GetValidCreditLineList also record a dispose descriptor that can repeat the same SAP call, then
 * pass through Execute. Disposal releases the held COM object and clears the field.
 */
using SAPbobsCOM;
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
  [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CreditLinesService))]
  [Log()]
  class CreditLinesServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.CreditLinesService
  {
    private SAPbobsCOM.CreditLinesService creditlinesservice;
    /// <summary>
    /// This property, GetOriginalSapObject and SetOriginalSapObject all read and write the same
    /// creditlinesservice field.
    /// </summary>
    public SAPbobsCOM.CreditLinesService OriginalSapObject { get { return creditlinesservice; } private set { creditlinesservice = value; } }
    public CreditLinesServiceSap(SAPbobsCOM.CreditLinesService __creditlinesservice)
    {
      creditlinesservice = __creditlinesservice;
    }
    private string token;

    public string Token {get {return token; } set {token=value; } }
    public object GetDataInterface(CylaLia.BaseLayer.DI.CreditLinesServiceDataInterfaces enumMSDI)
    {
      return Wrapper.Wrapper.GetWrapper(creditlinesservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CreditLinesServiceDataInterfaces>(enumMSDI)), this);
    }
    public object GetDataInterfaceFromXMLFile(string bstrFileName)
    {
      return Wrapper.Wrapper.GetWrapper(creditlinesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
    }
    public object GetDataInterfaceFromXMLString(string bstrXMLString)
    {
      return Wrapper.Wrapper.GetWrapper(creditlinesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
    }
    public CylaLia.BaseLayer.DI.CreditLine GetCreditLine(CylaLia.BaseLayer.DI.CreditLineParams pICreditLineParams)
    {
      // The argument must be a CreditLineParamsSap, since any other implementation makes the
      // as-cast yield null and the property access throw NullReferenceException.
      var _picreditlineparams = (pICreditLineParams as CreditLineParamsSap).OriginalSapObject;
      var ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CreditLine>(creditlinesservice.GetCreditLine(_picreditlineparams), this);
      // The lambda captures the unwrapped params, so re-fetching the value repeats the call with
      // the same SAP parameters object.
      disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => creditlinesservice.GetCreditLine(_picreditlineparams), NameMethod = "GetCreditLine" });
      Execute(OriginalSapObject, "GetCreditLine");
      return (CylaLia.BaseLayer.DI.CreditLine)ret;
    }
    public CylaLia.BaseLayer.DI.CreditLinesParams GetValidCreditLineList()
    {
      var ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CreditLinesParams>(creditlinesservice.GetValidCreditLineList(), this);
      disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => creditlinesservice.GetValidCreditLineList(), NameMethod = "GetValidCreditLineList" });
      Execute(OriginalSapObject, "GetValidCreditLineList");
      return (CylaLia.BaseLayer.DI.CreditLinesParams)ret;
    }
    public override void DisposeImp()
    {
      // The COM reference is released before the field is nulled, so afterwards
      // GetOriginalSapObject returns null.
      Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }
    public override object GetOriginalSapObject()
    {
      return creditlinesservice;
    }
    public override void SetOriginalSapObject(object newObject)
    {
      // The cast throws InvalidCastException if newObject is not a SAPbobsCOM.CreditLinesService.
      creditlinesservice = (SAPbobsCOM.CreditLinesService)newObject;
    }
  }
}
