/*
 * Adapts a SAPbobsCOM CertificateSeriesParams COM object to the CylaLia DI interface by forwarding
 * property reads, the AbsEntry write and XML conversions to the wrapped object held in a single
 * field. Token is kept on the wrapper itself and never reaches the COM object. After an XML file
 * export or any XML import, the wrapper calls the inherited Execute with the wrapped object and
 * the method name. DisposeImp releases the COM object and clears the field, so later property or
 * XML calls dereference null.
 */
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{

[Wraps(WrapperType = typeof(SAPbobsCOM.CertificateSeriesParams))]
internal class CertificateSeriesParamsSap: BaseCOMBridge, CylaLia.BaseLayer.DI.CertificateSeriesParams
{
  private SAPbobsCOM.CertificateSeriesParams certificateseriesparams;
  /// <summary>
  /// Backing value for Token; held only in the wrapper.
  /// </summary>
  private string kee;
  public SAPbobsCOM.CertificateSeriesParams OriginalSapObject
    {
    get
    {
    return certificateseriesparams;
    }
    private set
    {
    certificateseriesparams = value;
    }
    }
  /// <summary>
  /// The passed object is stored without a check; every forwarded member reads this field.
  /// </summary>
  public CertificateSeriesParamsSap(SAPbobsCOM.CertificateSeriesParams __certificateseriesparams)
    {
    certificateseriesparams = __certificateseriesparams;
    }
  public string Token
    {
    get
    {
    return kee;
    }
    set
    {
    kee = value;
    }
    }
  public int AbsEntry
    {
    get
    {
    return certificateseriesparams.AbsEntry;
    }
    set
    {
    certificateseriesparams.AbsEntry = value;
    }
    }
  /// <summary>
  /// Code, Section and Location have no setter here; each read goes to the COM object.
  /// </summary>
  public string Code
    {
    get
    {
    return certificateseriesparams.Code;
    }
    }
  public int Section
    {
    get
    {
    return certificateseriesparams.Section;
    }
    }
  public int Location
    {
    get
    {
    return certificateseriesparams.Location;
    }
    }
  public void ToXMLFile(string bstrFileName)
    {
    certificateseriesparams.ToXMLFile(bstrFileName);
    // Reached only if the COM call returned without throwing; ToXMLString and GetXMLSchema skip
    // this step.
    Execute(OriginalSapObject,"ToXMLFile");
    }
  public string ToXMLString()
    {
    return certificateseriesparams.ToXMLString();
    }
  public string GetXMLSchema()
    {
    return certificateseriesparams.GetXMLSchema();
    }
  public void FromXMLFile(string bstrFileName)
    {
    certificateseriesparams.FromXMLFile(bstrFileName);
    Execute(OriginalSapObject,"FromXMLFile");
    }
  public void FromXMLString(string bstrXML)
    {
    certificateseriesparams.FromXMLString(bstrXML);
    Execute(OriginalSapObject,"FromXMLString");
    }
  public override void DisposeImp()
    {
    // Release comes before clearing because OriginalSapObject reads the same field.
    CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
    OriginalSapObject  =  null;
    }
  public override object GetOriginalSapObject()
    {
    return certificateseriesparams;
    }
  public override void SetOriginalSapObject(object newObject)
    {
    // The as cast stores null instead of throwing when newObject is not a CertificateSeriesParams.
    certificateseriesparams  =   newObject as SAPbobsCOM.CertificateSeriesParams;
    }
  }
}
