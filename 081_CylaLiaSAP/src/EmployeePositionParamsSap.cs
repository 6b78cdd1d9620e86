/*
 * Exposes a SAPbobsCOM EmployeePositionParams COM object through the CylaLia DI interface by
 * forwarding each property and XML call to the wrapped instance. That instance is set by the
 * constructor or by SetOriginalSapObject, and every member shares it. DisposeImp should therefore
 * come last, because afterwards the members dereference null.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EmployeePositionParams))]
    internal class EmployeePositionParamsSap :
    BaseCOMBridge,
    CylaLia.BaseLayer.DI.EmployeePositionParams

    {
#pragma warning disable 0169

    #region Object

    private SAPbobsCOM.EmployeePositionParams employeepositionparams;
    public SAPbobsCOM.EmployeePositionParams OriginalSapObject
    {
      get { return employeepositionparams; }
      private set { employeepositionparams = value; }
    }

    public EmployeePositionParamsSap(SAPbobsCOM.EmployeePositionParams __employeepositionparams)
    {
      employeepositionparams = __employeepositionparams;
    }

    /// <summary>
    /// Held only in this wrapper and never passed to the SAP object.
    /// </summary>
    private string token;

    public string Token
    {
      get { return token; }
      set { token = value; }
    }

    #endregion Object

    public int PositionID
    {
      get { return employeepositionparams.PositionID; }
      set { employeepositionparams.PositionID = value; }
    }

    /// <summary>
    /// Read-only here; PositionID is the only property that can be set through the wrapper.
    /// </summary>
    public string Name
    {
      get { return employeepositionparams.Name; }
    }

    public string Description
    {
      get { return employeepositionparams.Description; }
    }

    public void ToXMLFile(string bstrFileName)
    {
      employeepositionparams.ToXMLFile(bstrFileName);
      // Reached only if the SAP call returns without throwing; ToXMLString and GetXMLSchema skip
      // this step.
      Execute(OriginalSapObject, "ToXMLFile");
    }

    public string ToXMLString()
    {
      return employeepositionparams.ToXMLString();
    }

    public string GetXMLSchema()
    {
      return employeepositionparams.GetXMLSchema();
    }

    public void FromXMLFile(string bstrFileName)
    {
      employeepositionparams.FromXMLFile(bstrFileName);
      Execute(OriginalSapObject, "FromXMLFile");
    }

    public void FromXMLString(string bstrXML)
    {
      employeepositionparams.FromXMLString(bstrXML);
      Execute(OriginalSapObject, "FromXMLString");
    }

    public override void DisposeImp()
    {
      // Releases the COM reference before clearing the field, so the wrapper must not be used
      // afterwards.
      Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }

    #region Wrapper Initialization

    public override object GetOriginalSapObject()
    {
      return employeepositionparams;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic cast defers the type check to run time, so a mismatched object fails here
      // rather than at compile time.
      employeepositionparams = (dynamic)newObject;
    }

    #endregion Wrapper Initialization

#pragma warning restore 0169
}
}
