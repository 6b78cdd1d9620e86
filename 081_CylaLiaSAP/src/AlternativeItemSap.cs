/*
 * Adapts an SAP Business One alternative-item COM object to the
 * CylaLia.BaseLayer.DI.AlternativeItem interface. Property reads and writes go straight to the
 * wrapped object. The XML import and file-export methods call the COM method first, then pass the
 * wrapped object and method name to the inherited Execute. After DisposeImp, later member calls
 * throw.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
  [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.AlternativeItem))]
  [Log]
  internal class AlternativeItemSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AlternativeItem, IDisposable, IBaseSap
  {
    private SAPbobsCOM.AlternativeItem alternativeitem;
    /// <summary>
    /// Backs Token; it stays in this wrapper and never reaches the COM object.
    /// </summary>
    private string idt;

    public SAPbobsCOM.AlternativeItem OriginalSapObject
    {
      get => alternativeitem;
      private set => alternativeitem = value;
    }

    [Log]
    public AlternativeItemSap(SAPbobsCOM.AlternativeItem __alternativeitem) => alternativeitem = __alternativeitem;

    public string Token
    {
      get => idt;
      set => idt = value;
    }

    public string AlternativeItemCode
    {
      get => alternativeitem.AlternativeItemCode;
      set => alternativeitem.AlternativeItemCode = value;
    }

    public double MatchFactor
    {
      get => alternativeitem.MatchFactor;
      set => alternativeitem.MatchFactor = value;
    }

    public string Remarks
    {
      get => alternativeitem.Remarks;
      set => alternativeitem.Remarks = value;
    }

    [Log]
    public void ToXMLFile(string bstrFileName)
    {
      alternativeitem.ToXMLFile(bstrFileName);
      Execute(OriginalSapObject, "ToXMLFile");
    }

    [Log]
    public string ToXMLString()
    {
      // Unlike the file and import methods, this returns without calling Execute.
      return alternativeitem.ToXMLString();
    }

    [Log]
    public string GetXMLSchema()
    {
      return alternativeitem.GetXMLSchema();
    }

    [Log]
    public void FromXMLFile(string bstrFileName)
    {
      alternativeitem.FromXMLFile(bstrFileName);
      Execute(OriginalSapObject, "FromXMLFile");
    }

    [Log]
    public void FromXMLString(string bstrXML)
    {
      alternativeitem.FromXMLString(bstrXML);
      Execute(OriginalSapObject, "FromXMLString");
    }

    [Log]
    public override void DisposeImp()
    {
      // Releases the COM reference before nulling the field, since reversing the order would leave
      // nothing to release.
      Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }

    [Log]
    public override object GetOriginalSapObject() => alternativeitem;

    [Log]
    public override void SetOriginalSapObject(object newObject) => alternativeitem = (dynamic) newObject;
  }
}
