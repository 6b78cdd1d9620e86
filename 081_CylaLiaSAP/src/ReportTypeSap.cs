/*
 * Wraps an SAP DI API ReportType COM object behind the BaseLayer.DI.ReportType interface,
 * forwarding each property read and write to it. The XML file and string import calls and the file
 * export call also hand the wrapped object and the method name to the base bridge's Execute.
 * DisposeImp releases the COM object.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP {
  [Wraps(WrapperType = typeof(SAPbobsCOM.ReportType))]
  internal class ReportTypeSap : BaseCOMBridge, BaseLayer.DI.ReportType {
    /// <summary>
    /// Every member reads and writes through this field, so after DisposeImp clears it any further
    /// access fails with a null reference.
    /// </summary>
    private SAPbobsCOM.ReportType reporttype;

    public SAPbobsCOM.ReportType OriginalSapObject { get => reporttype; private set => reporttype = value; }

    public ReportTypeSap(SAPbobsCOM.ReportType __reporttype) {
      reporttype = __reporttype;
    }

    /// <summary>
    /// Token is kept only in the wrapper and is never passed to the COM object.
    /// </summary>
    string token;

    public string Token { get => token; set => token = value; }

    public string TypeCode {
      get =>
       reporttype.TypeCode;
    }

    public string TypeName {
      get =>
       reporttype.TypeName;
      set =>
       reporttype.TypeName = value;
    }

    public string DefaultReportLayout {
      get =>
       reporttype.DefaultReportLayout;
      set =>
       reporttype.DefaultReportLayout = value;
    }

    public string AddonName {
      get =>
       reporttype.AddonName;
      set =>
       reporttype.AddonName = value;
    }

    public string AddonFormType {
      get =>
       reporttype.AddonFormType;
      set =>
       reporttype.AddonFormType = value;
    }

    public string MenuID {
      get =>
       reporttype.MenuID;
      set =>
       reporttype.MenuID = value;
    }

    public void ToXMLFile(string bstrFileName) {
      reporttype.ToXMLFile(bstrFileName);
      // Execute runs after the COM call has finished, here and in both FromXML methods.
      Execute(OriginalSapObject, "ToXMLFile");
    }

    public string ToXMLString() {
      return reporttype.ToXMLString();
    }

    public string GetXMLSchema() {
      return reporttype.GetXMLSchema();
    }

    public void FromXMLFile(string bstrFileName) {
      reporttype.FromXMLFile(bstrFileName);
      Execute(OriginalSapObject, "FromXMLFile");
    }

    public void FromXMLString(string bstrXML) {
      reporttype.FromXMLString(bstrXML);
      Execute(OriginalSapObject, "FromXMLString");
    }

    public override void DisposeImp() {
      CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }

    public override object GetOriginalSapObject() {
      return reporttype;
    }

    public override void SetOriginalSapObject(object newObject) {
      // The dynamic cast converts at runtime, so an object that is not a ReportType throws here.
      reporttype = (dynamic)newObject;
    }
  }
}
