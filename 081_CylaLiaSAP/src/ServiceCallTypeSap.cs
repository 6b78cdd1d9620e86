/*
 * Adapts a SAPbobsCOM ServiceCallType COM object to the CylaLia ServiceCallType interface,
 * forwarding name, description, ID and XML import and export to the wrapped object. ToXMLFile,
 * FromXMLFile and FromXMLString pass the wrapped object and their own method name to the inherited
 * Execute after the COM call returns. Every member reads the one wrapped reference, which
 * SetOriginalSapObject can replace and DisposeImp releases and sets to null.
 */
using CylaLia.BaseLayer; 
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;


namespace CylaLia.SAP
{
  [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallType))]
  internal class  ServiceCallTypeSap: BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallType
  {
    private SAPbobsCOM.ServiceCallType servicecalltype;
    /// <summary>
    /// Backs Token. It is kept only in this wrapper and never passed to the COM object.
    /// </summary>
    private string rcc;

    public SAPbobsCOM.ServiceCallType OriginalSapObject { get { return servicecalltype; } private set { servicecalltype = value; } }
        public ServiceCallTypeSap(SAPbobsCOM.ServiceCallType __servicecalltype)
    {
      servicecalltype = __servicecalltype;
    }
    public string Token
    {
      get
      {
        return rcc;
      }
      set
      {
        rcc = value;
      }
    }

    public int CallTypeID
    {
      get
      {
        return servicecalltype.CallTypeID;
      }
    }

    public string Name
    {
      get
      {
        return servicecalltype.Name;
      }
      set
      {
        servicecalltype.Name = value;
      }
    }

    public string Description
    {
      get
      {
        return servicecalltype.Description;
      }
      set
      {
        servicecalltype.Description = value;
      }
    }

    public void ToXMLFile(string bstrFileName)
    {
      servicecalltype.ToXMLFile(bstrFileName);
      Execute(OriginalSapObject, "ToXMLFile");
    }

    public string ToXMLString()
    {
      var res = servicecalltype.ToXMLString();
      return res;
    }

    public string GetXMLSchema()
    {
      var res = servicecalltype.GetXMLSchema();
      return res;
    }

    public void FromXMLFile(string bstrFileName)
    {
      servicecalltype.FromXMLFile(bstrFileName);
      Execute(OriginalSapObject, "FromXMLFile");
    }

    public void FromXMLString(string bstrXML)
    {
      servicecalltype.FromXMLString(bstrXML);
      Execute(OriginalSapObject, "FromXMLString");
    }

    /// <summary>
    /// Releases the COM object first, then clears the reference, so later member calls fail on null
    /// rather than reach a released object.
    /// </summary>
    public override void DisposeImp()
    {
      CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }

    public override object GetOriginalSapObject()
    {
      var res = (object)servicecalltype;
      return res;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic value is converted at run time, so an object that is not a ServiceCallType
      // throws RuntimeBinderException here.
      servicecalltype = (dynamic)newObject;
    }


  }
}
