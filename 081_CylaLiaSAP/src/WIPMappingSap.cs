/*
 * Wraps an SAP DI API WIPMapping COM object, forwarding its properties and XML import/export calls
 * to it. The two account properties read and write through; AbsoluteEntry and LineNumber are
 * read-only. File and string loads, plus file export, then pass the wrapped object and the method
 * name to the base Execute. DisposeImp releases the COM object, and SetOriginalSapObject swaps in
 * another.
 */
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;


namespace CylaLia.SAP
{
  [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WIPMapping))]
  class WIPMappingSap : CylaLia.SAP.BaseCom.BaseCOMBridge, BaseLayer.DI.WIPMapping
  {
    /// <summary>
    /// Every member reads or writes through this field, so it must be non-null. After DisposeImp it
    /// is null.
    /// </summary>
    private WIPMapping wipmapping;
    public WIPMapping OriginalSapObject { get { return wipmapping; } private set { wipmapping = value; } }

    public WIPMappingSap(WIPMapping __wipmapping)
    {
      this.wipmapping = __wipmapping;
    }

    string token;
    public string Token { get { return token; } set { token = value; } }




    public int AbsoluteEntry
    {
      get
      {

        return wipmapping.AbsoluteEntry;

      }
    }

    public int LineNumber
    {
      get
      {

        return wipmapping.LineNumber;

      }
    }

    public string AccountFrom
    {
      get
      {

        return wipmapping.AccountFrom;

      }
      set
      {

        wipmapping.AccountFrom = value;

      }
    }

    public string AccountTo
    {
      get
      {

        return wipmapping.AccountTo;

      }
      set
      {

        wipmapping.AccountTo = value;

      }
    }

    public void ToXMLFile(string bstrFileName)
    {

      wipmapping.ToXMLFile(bstrFileName);
      // Runs only after the SDK call returns. ToXMLString and GetXMLSchema skip this step.
      Execute(OriginalSapObject, "ToXMLFile");
    }

    public string ToXMLString()
    {
      string rValue = wipmapping.ToXMLString();


      return rValue;

    }

    public string GetXMLSchema()
    {
      string rValue = wipmapping.GetXMLSchema();


      return rValue;

    }

    public void FromXMLFile(string bstrFileName)
    {

      wipmapping.FromXMLFile(bstrFileName);
      Execute(OriginalSapObject, "FromXMLFile");

    }

    public void FromXMLString(string bstrXML)
    {

      wipmapping.FromXMLString(bstrXML);
      Execute(OriginalSapObject, "FromXMLString");

    }


    #region BaseCOMBridge Members

    public override void DisposeImp()
    {
      CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
      this.OriginalSapObject = null;
    }

    public override object GetOriginalSapObject()
    {
      return wipmapping;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The runtime cast throws if newObject is not a WIPMapping.
      this.wipmapping = (SAPbobsCOM.WIPMapping)((dynamic)newObject);
    }
    #endregion

  }


}
