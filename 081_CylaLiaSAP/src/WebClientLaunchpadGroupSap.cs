/*
 * Wraps a SAPbobsCOM launchpad group COM object behind the BaseLayer.DI interface. Most properties
 * read and write the COM object directly, and Visible is converted between the two BoYesNoEnum
 * types. The tiles collection is wrapped on first access and registered in disposables. XML load
 * and save calls are followed by Execute on the wrapped object, and DisposeImp releases the COM
 * object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
  [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientLaunchpadGroup))]
  internal class WebClientLaunchpadGroupSap : BaseCOMBridge, BaseLayer.DI.WebClientLaunchpadGroup, IDisposable, BaseLayer.IBaseSap
  {
    private SAPbobsCOM.WebClientLaunchpadGroup webclientlaunchpadgroup;

    public SAPbobsCOM.WebClientLaunchpadGroup OriginalSapObject
    {
      get
      {
        return webclientlaunchpadgroup;
      }

      private set
      {
        webclientlaunchpadgroup = value;
      }
    }

    public WebClientLaunchpadGroupSap(SAPbobsCOM.WebClientLaunchpadGroup __webclientlaunchpadgroup)
    {
      webclientlaunchpadgroup = __webclientlaunchpadgroup;
    }

    /// <summary>
    /// Backing field for Token, which lives only in this wrapper and is never passed to the COM
    /// object.
    /// </summary>
    private string suz;

    public string Token
    {
      get
      {
        return suz;
      }

      set
      {
        suz = value;
      }
    }

    public string Guid
    {
      get
      {
        return webclientlaunchpadgroup.Guid;
      }

      set
      {
        webclientlaunchpadgroup.Guid = value;
      }
    }

    public int Order
    {
      get
      {
        return webclientlaunchpadgroup.Order;
      }

      set
      {
        webclientlaunchpadgroup.Order = value;
      }
    }

    public string GroupId
    {
      get
      {
        return webclientlaunchpadgroup.GroupId;
      }

      set
      {
        webclientlaunchpadgroup.GroupId = value;
      }
    }

    public string GroupName
    {
      get
      {
        return webclientlaunchpadgroup.GroupName;
      }

      set
      {
        webclientlaunchpadgroup.GroupName = value;
      }
    }

    public BaseLayer.DI.BoYesNoEnum Visible
    {
      get
      {
        // ConvertEnum maps the COM enum to the BaseLayer enum on each read, so nothing is cached
        // here.
        return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(webclientlaunchpadgroup.Visible);
      }

      set
      {
        webclientlaunchpadgroup.Visible = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
      }
    }

    private BaseLayer.DI.WebClientLaunchpadTiles webclientlaunchpadtiles;

    public BaseLayer.DI.WebClientLaunchpadTiles WebClientLaunchpadTiles
    {
      get
      {
        // The tiles wrapper is built once and then reused, so every later get returns the same
        // instance.
        if (webclientlaunchpadtiles == null)
        {
          webclientlaunchpadtiles = Wrapper.Wrapper.GetWrapper(webclientlaunchpadgroup.WebClientLaunchpadTiles, this);
          // The lambda reads the webclientlaunchpadgroup field each time it runs, so after
          // SetOriginalSapObject it returns tiles from the new COM object.
          disposables.Add(new DisposeDecriptor() { BaseObject = webclientlaunchpadtiles, GetOriginSAPValueMethod = () => { return webclientlaunchpadgroup.WebClientLaunchpadTiles; }, NameProperty = "WebClientLaunchpadTiles" });
        }

        return webclientlaunchpadtiles;
      }
    }

    public void ToXMLFile(string bstrFileName)
    {
      webclientlaunchpadgroup.ToXMLFile(bstrFileName);
      // Execute runs only if ToXMLFile returned without throwing.
      Execute(OriginalSapObject, "ToXMLFile");
    }

    public string ToXMLString()
    {
      var res = webclientlaunchpadgroup.ToXMLString();

      return res;
    }

    public string GetXMLSchema()
    {
      var res = webclientlaunchpadgroup.GetXMLSchema();

      return res;
    }

    public void FromXMLFile(string bstrFileName)
    {
      webclientlaunchpadgroup.FromXMLFile(bstrFileName);
      Execute(OriginalSapObject, "FromXMLFile");
    }

    public void FromXMLString(string bstrXML)
    {
      webclientlaunchpadgroup.FromXMLString(bstrXML);
      Execute(OriginalSapObject, "FromXMLString");
    }

    public override void DisposeImp()
    {
      Common.Memory.ReleaseCOMObject(OriginalSapObject);
      // Once cleared, every forwarding property and method here throws NullReferenceException.
      OriginalSapObject = null;
    }

    public override object GetOriginalSapObject()
    {
      return webclientlaunchpadgroup;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic cast defers the type check to runtime, so an incompatible object fails here
      // rather than at compile time. The cached tiles wrapper is not reset.
      webclientlaunchpadgroup = (dynamic)newObject;
    }
  }
}
