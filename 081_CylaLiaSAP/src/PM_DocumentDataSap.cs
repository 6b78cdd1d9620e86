/*
 * Wraps an SAPbobsCOM PM_DocumentData COM object behind the PM_DocumentData interface, passing
 * each property and XML call straight to that object. Enum values are converted in both directions
 * between the COM enums and the wrapper's own enums. UserFields is wrapped on first read and
 * registered in the base class's disposables list. DisposeImp releases the COM object, and the
 * wrapper must not be used after that.
 */
using CylaLia.BaseLayer.DI;
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP {
  [Wraps(WrapperType = typeof(SAPbobsCOM.PM_DocumentData))]
  internal class PM_DocumentDataSap : BaseCOMBridge, PM_DocumentData {
    /// <summary>
    /// The wrapped COM object that every property and method reads or writes through, so it must
    /// stay non-null until disposal.
    /// </summary>
    private SAPbobsCOM.PM_DocumentData pm_documentdata;
    public SAPbobsCOM.PM_DocumentData OriginalSapObject {
      get {  return pm_documentdata;  }
      private set { pm_documentdata = value;  }
    }
    public PM_DocumentDataSap(SAPbobsCOM.PM_DocumentData __pm_documentdata) { pm_documentdata = __pm_documentdata;  }
    /// <summary>
    /// Token is held only in this wrapper and is never passed to the COM object.
    /// </summary>
    private string token;
    public string Token {
      set { token = value;  }
      get {  return token;  }
    }
    public int LineId {
      get {  return pm_documentdata.LineId;  }
    }
    public int StageID {
      set { pm_documentdata.StageID = value;  }
      get {  return pm_documentdata.StageID;  }
    }
    public PMDocumentTypeEnum DocType {
      // ConvertEnum translates between the COM enum and the wrapper enum. DocType, Categorize and
      // Operation convert both ways, while Status and AmountCategory are read-only.
      get {  return Wrapper.Wrapper.ConvertEnum<PMDocumentTypeEnum>(pm_documentdata.DocType);  }
      set { pm_documentdata.DocType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.PMDocumentTypeEnum>(value);  }
    }
    public int DocEntry {
      get {  return pm_documentdata.DocEntry;  }
      set { pm_documentdata.DocEntry = value;  }
    }
    public DateTime DocDate {
      get {  return pm_documentdata.DocDate;  }
    }
    public double Total {
      get {  return pm_documentdata.Total;  }
    }
    public int LineNumber {
      get {  return pm_documentdata.LineNumber;  }
      set { pm_documentdata.LineNumber = value;  }
    }
    public LineStatusTypeEnum Status {
      get {  return Wrapper.Wrapper.ConvertEnum<LineStatusTypeEnum>(pm_documentdata.Status);  }
    }
    public AmountCatTypeEnum AmountCategory {
      get {  return Wrapper.Wrapper.ConvertEnum<AmountCatTypeEnum>(pm_documentdata.AmountCategory);  }
    }
    private Fields userfields;
    public Fields UserFields {
      get {
        // Built only while the field is null, so repeated reads return the same wrapper. The
        // descriptor's lambda reads pm_documentdata when it is called, so it follows any object
        // later set by SetOriginalSapObject.
        if (userfields == default(Fields)) {
          userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(pm_documentdata.UserFields, this);
          disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = ()=> pm_documentdata.UserFields, NameProperty = "UserFields" });
        }
        return userfields;
      }
    }
    public PMCategorizeTypeEnum Categorize {
      get {  return Wrapper.Wrapper.ConvertEnum<PMCategorizeTypeEnum>(pm_documentdata.Categorize);  }
      set { pm_documentdata.Categorize = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.PMCategorizeTypeEnum>(value);  }
    }
    public PMOperationTypeEnum Operation {
      get {  return Wrapper.Wrapper.ConvertEnum<PMOperationTypeEnum>(pm_documentdata.Operation);  }
      set { pm_documentdata.Operation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.PMOperationTypeEnum>(value);  }
    }
    public void ToXMLFile(string bstrFileName) {
      pm_documentdata.ToXMLFile(bstrFileName);
      // The COM call runs first, and Execute then gets the COM object and the method name.
      // ToXMLString and GetXMLSchema skip this step.
      Execute(OriginalSapObject, "ToXMLFile");
    }
    public string ToXMLString() {
      return pm_documentdata.ToXMLString();
    }
    public string GetXMLSchema() {
      return pm_documentdata.GetXMLSchema();
    }
    public void FromXMLFile(string bstrFileName) {
      pm_documentdata.FromXMLFile(bstrFileName);
      Execute(OriginalSapObject, "FromXMLFile");
    }
    public void FromXMLString(string bstrXML) {
      pm_documentdata.FromXMLString(bstrXML);
      Execute(OriginalSapObject, "FromXMLString");
    }
    /// <summary>
    /// After this the field is null, so any later property or method call on this wrapper throws
    /// NullReferenceException.
    /// </summary>
    public override void DisposeImp() {
      CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }
    public override object GetOriginalSapObject() {
      return pm_documentdata;
    }
    public override void SetOriginalSapObject(object newObject) {
      // The cast throws InvalidCastException for any other type, and the cached UserFields wrapper
      // is not rebuilt here.
      pm_documentdata = (SAPbobsCOM.PM_DocumentData)newObject;
    }
  }
}
