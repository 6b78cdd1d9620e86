/*
 * Adapts an SAPbobsCOM BOELineParams COM object to the CylaLia.BaseLayer.DI.BOELineParams
 * interface by forwarding each member to one wrapped object. The file write and both XML loads
 * also pass that object to the base Execute with the call's name, and disposal releases it.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
  using SAPbobsCOM;

  using CylaLia.SAP.BaseCom;
  using CylaLia.SAP.Common;
  using CylaLia.SAP.Wrapper;

  [Wraps(WrapperType = typeof(BOELineParams))]
  internal class BOELineParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BOELineParams
  {
    /// <summary>
    /// The single reference behind OriginalSapObject and the Get/Set overrides; after disposal it
    /// is null, so any later member call throws.
    /// </summary>
    private BOELineParams boelineparams;
    public BOELineParams OriginalSapObject
    {
      get
      {
        return boelineparams;
      }
      private set
      {
        boelineparams = value;
      }
    }
    public BOELineParamsSap(BOELineParams __boelineparams)
    {
boelineparams = __boelineparams;
}
    public string Token { get; set; }
    public int BOEKey
    {
      get
      {
        return this.boelineparams.BOEKey;
      }
      set
      {
        this.boelineparams.BOEKey = value;
      }
    }
    public void ToXMLFile(string bstrFileName)
    {
      boelineparams.ToXMLFile(bstrFileName);
      // Execute runs only after the SAP call returns, so it is skipped if that call throws.
      Execute(this.OriginalSapObject, "ToXMLFile");
}
    public string ToXMLString()
    {
      return boelineparams.ToXMLString();
    }
    public string GetXMLSchema()
    {
      return boelineparams.GetXMLSchema();
    }
    public void FromXMLFile(string bstrFileName)
    {
      boelineparams.FromXMLFile(bstrFileName);
      Execute(this.OriginalSapObject, "FromXMLFile");
}
    public void FromXMLString(string bstrXML)
    {
      boelineparams.FromXMLString(bstrXML);
      Execute(this.OriginalSapObject, "FromXMLString");
}
    public override void DisposeImp()
    {
      try
      {
        Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
        // Cleared after release so the released COM object cannot be reached again.
        this.OriginalSapObject = null;
      }
      catch (System.Exception)
      {
        throw;
      }
    }
    public override object GetOriginalSapObject()
    {
      return boelineparams;
    }
    public override void SetOriginalSapObject(dynamic newObject)
    {
      // The dynamic value is converted at runtime, so anything that is not a BOELineParams throws
      // here.
      boelineparams = newObject;
    }
  }
}
