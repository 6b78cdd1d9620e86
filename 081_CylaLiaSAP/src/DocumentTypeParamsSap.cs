/*
 * Wraps a SAPbobsCOM.DocumentTypeParams COM object behind the DocumentTypeParams interface,
 * passing each property and XML method straight to the held object. That one reference is the
 * state everything shares: DisposeImp releases and clears it, and SetOriginalSapObject replaces
 * it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP {
  [Wraps(WrapperType = typeof(SAPbobsCOM.DocumentTypeParams))]
  class DocumentTypeParamsSap : BaseCOMBridge, DocumentTypeParams {
    private SAPbobsCOM.DocumentTypeParams documenttypeparams;
    /// <summary>
    /// Reads and writes the same field that GetOriginalSapObject returns.
    /// </summary>
    public SAPbobsCOM.DocumentTypeParams OriginalSapObject { get { return documenttypeparams; } private set { documenttypeparams = value; } }
    public DocumentTypeParamsSap(SAPbobsCOM.DocumentTypeParams __documenttypeparams) :
      base () {
      this.documenttypeparams = __documenttypeparams;
    }
    /// <summary>
    /// Token is kept only in this wrapper and is never passed to the COM object.
    /// </summary>
    string token;
    public string Token {
      get {
        return token;
      }
      set {
        token = value;
      }
    }
    public string DocumentSubType {
      get {
        return documenttypeparams.DocumentSubType;
      }
      set {
        documenttypeparams.DocumentSubType = value;
      }
    }
    public string Document {
      get {
        return documenttypeparams.Document;
      }
      set {
        documenttypeparams.Document = value;
      }
    }
    public void ToXMLFile(string bstrFileName) {
      documenttypeparams.ToXMLFile(bstrFileName);
      // After the COM call returns, Execute gets the wrapped object and the method name;
      // ToXMLString and GetXMLSchema skip this step.
      Execute(OriginalSapObject, "ToXMLFile");
    }
    public string ToXMLString() {
      return documenttypeparams.ToXMLString();
    }
    public string GetXMLSchema() {
      return documenttypeparams.GetXMLSchema();
    }
    public void FromXMLFile(string bstrFileName) {
      documenttypeparams.FromXMLFile(bstrFileName);
      Execute(OriginalSapObject, "FromXMLFile");
    }
    public void FromXMLString(string bstrXML) {
      documenttypeparams.FromXMLString(bstrXML);
      Execute(OriginalSapObject, "FromXMLString");
    }
    public override void DisposeImp() {
      // Hands the object to the release helper, then nulls the field through the private setter.
      Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }
    public override object GetOriginalSapObject() {
      return documenttypeparams;
    }
    public override void SetOriginalSapObject(object newObject) {
      // The dynamic cast moves the type check to run time, so an incompatible object throws here.
      documenttypeparams = (dynamic)newObject;
    }
  }
}
