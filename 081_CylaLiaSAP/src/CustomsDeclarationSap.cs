/*
 * Wraps a SAPbobsCOM.CustomsDeclaration COM object behind the CustomsDeclaration interface, and
 * each declaration property reads and writes the wrapped object directly. The user fields
 * collection is wrapped lazily on first access and registered in the inherited disposables list.
 * XML calls are forwarded to the COM object. File export and both imports also pass the object and
 * the method name to the inherited Execute afterwards. DisposeImp releases the COM object and
 * clears the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP {
  [Wraps(WrapperType = typeof(SAPbobsCOM.CustomsDeclaration))]
  internal class CustomsDeclarationSap : BaseCOMBridge, CustomsDeclaration {
    private SAPbobsCOM.CustomsDeclaration customsdeclaration;
    public SAPbobsCOM.CustomsDeclaration OriginalSapObject { get => customsdeclaration; private set => customsdeclaration = value; }

    public CustomsDeclarationSap(SAPbobsCOM.CustomsDeclaration __customsdeclaration) {
      customsdeclaration = __customsdeclaration;
    }
    /// <summary>
    /// Token is held only in this wrapper and is never passed to the COM object.
    /// </summary>
    private string token;
    public string Token { get => token; set => token = value; }
    public string CCDNum { get => customsdeclaration.CCDNum; set => customsdeclaration.CCDNum = value; }
    public System.DateTime Date { get => customsdeclaration.Date; set => customsdeclaration.Date = value; }
    public string CustomsBroker { get => customsdeclaration.CustomsBroker; set => customsdeclaration.CustomsBroker = value; }
    public string DocNum { get => customsdeclaration.DocNum; set => customsdeclaration.DocNum = value; }
    public System.DateTime DocDate { get => customsdeclaration.DocDate; set => customsdeclaration.DocDate = value; }
    public string SupplyNum { get => customsdeclaration.SupplyNum; set => customsdeclaration.SupplyNum = value; }
    public System.DateTime SupplyDate { get => customsdeclaration.SupplyDate; set => customsdeclaration.SupplyDate = value; }
    public string CustomsTerminal { get => customsdeclaration.CustomsTerminal; set => customsdeclaration.CustomsTerminal = value; }
    public string PaymentKey { get => customsdeclaration.PaymentKey; set => customsdeclaration.PaymentKey = value; }
    private CylaLia.BaseLayer.DI.Fields userfields;
    /// <summary>
    /// The wrapper is built once and cached. Its descriptor keeps the property name and a delegate
    /// that reads UserFields from whatever COM object the field holds at that moment, so it can
    /// follow a later SetOriginalSapObject.
    /// </summary>
    public CylaLia.BaseLayer.DI.Fields UserFields { get { if (userfields == null) { userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(customsdeclaration.UserFields, this); disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => customsdeclaration.UserFields, NameProperty = "UserFields" }); }; return userfields; } }
    public void ToXMLFile(string bstrFileName) {
      customsdeclaration.ToXMLFile(bstrFileName);
      // Execute runs only after the COM call returns, so it is skipped if ToXMLFile throws.
      Execute(OriginalSapObject, "ToXMLFile");
    }
    public string ToXMLString() {
      return customsdeclaration.ToXMLString();
    }
    public string GetXMLSchema() {
      return customsdeclaration.GetXMLSchema();
    }
    public void FromXMLFile(string bstrFileName) {
      customsdeclaration.FromXMLFile(bstrFileName);
      Execute(OriginalSapObject, "FromXMLFile");
    }
    public void FromXMLString(string bstrXML) {
      customsdeclaration.FromXMLString(bstrXML);
      Execute(OriginalSapObject, "FromXMLString");
    }

    public override void DisposeImp() {
      Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }

    public override object GetOriginalSapObject() {
      return customsdeclaration;
    }

    public override void SetOriginalSapObject(object newObject) {
      // The dynamic assignment converts at run time and throws if newObject is not a
      // CustomsDeclaration.
      customsdeclaration = (dynamic)newObject;
    }
  }
}
