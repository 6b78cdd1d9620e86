/*
 * Wraps a SAPbobsCOM GovPayCodeAuthority COM object and forwards its properties and XML import and
 * export straight to the held instance. The Wraps attribute ties this bridge to that COM type.
 * After each file-based or string-based XML load, and after file export, the base bridge's Execute
 * is called with the same object; ToXMLString and GetXMLSchema skip it. DisposeImp releases the
 * COM object and clears the field, so the wrapper must not be used after disposal.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
[global::CylaLia.SAP.Wrapper.WrapsAttribute(WrapperType = typeof(global::SAPbobsCOM.GovPayCodeAuthority))]
internal class GovPayCodeAuthoritySap : global::CylaLia.SAP.BaseCom.BaseCOMBridge, GovPayCodeAuthority
{
  SAPbobsCOM.GovPayCodeAuthority govpaycodeauthority;
  /// <summary>
  /// Kept only in this wrapper and never passed to the COM object.
  /// </summary>
  private string token;
  public SAPbobsCOM.GovPayCodeAuthority OriginalSapObject
  {
    get
    {
      return govpaycodeauthority;
    }
    private set
    {
      govpaycodeauthority = value;
    }
  }
  public GovPayCodeAuthoritySap(SAPbobsCOM.GovPayCodeAuthority __govpaycodeauthority)
  {
    govpaycodeauthority = __govpaycodeauthority;
  }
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
  public int AbsId
  {
    get
    {
      return govpaycodeauthority.AbsId;
    }
  }
  public int BPLID
  {
    get
    {
      return govpaycodeauthority.BPLID;
    }
    set
    {
      govpaycodeauthority.BPLID = value;
    }
  }
  public string State
  {
    get
    {
      return govpaycodeauthority.State;
    }
    set
    {
      govpaycodeauthority.State = value;
    }
  }
  public string CardCode
  {
    get
    {
      return govpaycodeauthority.CardCode;
    }
    set
    {
      govpaycodeauthority.CardCode = value;
    }
  }
  public void ToXMLFile(string bstrFileName)
  {
    govpaycodeauthority.ToXMLFile(bstrFileName);
    // Runs only after the COM call has returned, so a COM exception skips it.
    Execute(OriginalSapObject, "ToXMLFile");
  }
  public string ToXMLString()
  {
    var returnValue = govpaycodeauthority.ToXMLString();
    return returnValue;
  }
  public string GetXMLSchema()
  {
    var returnValue = govpaycodeauthority.GetXMLSchema();
    return returnValue;
  }
  public void FromXMLFile(string bstrFileName)
  {
    govpaycodeauthority.FromXMLFile(bstrFileName);
    Execute(OriginalSapObject, "FromXMLFile");
  }
  public void FromXMLString(string bstrXML)
  {
    govpaycodeauthority.FromXMLString(bstrXML);
    Execute(OriginalSapObject, "FromXMLString");
  }
  public override void DisposeImp()
  {
    CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
    // Cleared after release so GetOriginalSapObject returns null from then on.
    OriginalSapObject = null;
  }
  public override object GetOriginalSapObject()
  {
    var returnValue = govpaycodeauthority;
    return returnValue;
  }
  public override void SetOriginalSapObject(System.Object newObject)
  {
    // The dynamic cast checks the COM interface at runtime, so an object that does not implement
    // it fails here.
    govpaycodeauthority = (dynamic)newObject;
  }
}
}
