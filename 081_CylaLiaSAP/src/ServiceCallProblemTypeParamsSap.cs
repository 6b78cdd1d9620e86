/*
 * Wraps a SAPbobsCOM ServiceCallProblemTypeParams COM object behind the CylaLia interface,
 * forwarding the ID, name and XML conversions to it. The file writer and both XML loaders first
 * make the native call, then pass the wrapped object and the method name to the inherited Execute.
 * Disposal releases the COM object and clears the field. The base class can read or replace the
 * wrapped object through the untyped get and set overrides.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
  [Wraps(WrapperType = typeof (SAPbobsCOM.ServiceCallProblemTypeParams))]
  internal class ServiceCallProblemTypeParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallProblemTypeParams, IDisposable, IBaseSap
  {
    private SAPbobsCOM.ServiceCallProblemTypeParams servicecallproblemtypeparams;
    /// <summary>
    /// Kept only in this wrapper and never passed to the wrapped object.
    /// </summary>
    private string token;

    public SAPbobsCOM.ServiceCallProblemTypeParams OriginalSapObject
    {
      get
      {
        return this.servicecallproblemtypeparams;
      }
      private set
      {
        this.servicecallproblemtypeparams = value;
      }
    }

    public ServiceCallProblemTypeParamsSap(SAPbobsCOM.ServiceCallProblemTypeParams __servicecallproblemtypeparams)
    {
      this.servicecallproblemtypeparams = __servicecallproblemtypeparams;
    }

    public string Token
    {
      get
      {
        return this.token;
      }
      set
      {
        this.token = value;
      }
    }

    public int ProblemTypeID
    {
      get
      {
        return this.servicecallproblemtypeparams.ProblemTypeID;
      }
      set
      {
        this.servicecallproblemtypeparams.ProblemTypeID = value;
      }
    }

    /// <summary>
    /// Read-only here, so a new name can only arrive through the XML loaders.
    /// </summary>
    public string Name
    {
      get
      {
        return this.servicecallproblemtypeparams.Name;
      }
    }

    public void ToXMLFile(string bstrFileName)
    {
      this.servicecallproblemtypeparams.ToXMLFile(bstrFileName);
      // Execute runs after the native call and receives the method name as a string.
      this.Execute((object) this.OriginalSapObject, "ToXMLFile");
    }

    /// <summary>
    /// Unlike the loaders, this and GetXMLSchema make no Execute call.
    /// </summary>
    public string ToXMLString()
    {
      return this.servicecallproblemtypeparams.ToXMLString();
    }

    public string GetXMLSchema()
    {
      return this.servicecallproblemtypeparams.GetXMLSchema();
    }

    public void FromXMLFile(string bstrFileName)
    {
      this.servicecallproblemtypeparams.FromXMLFile(bstrFileName);
      this.Execute((object) this.OriginalSapObject, "FromXMLFile");
    }

    public void FromXMLString(string bstrXML)
    {
      this.servicecallproblemtypeparams.FromXMLString(bstrXML);
      this.Execute((object) this.OriginalSapObject, "FromXMLString");
    }

    public override void DisposeImp()
    {
      // Once the field is nulled, any further member access on this wrapper throws
      // NullReferenceException.
      Memory.ReleaseCOMObject((object) this.OriginalSapObject);
      this.OriginalSapObject = (SAPbobsCOM.ServiceCallProblemTypeParams) null;
    }

    public override object GetOriginalSapObject()
    {
      return (object) this.servicecallproblemtypeparams;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic cast defers the type check to run time, so an incompatible object fails here
      // and not at compile time.
      this.servicecallproblemtypeparams = (dynamic) newObject;
    }
  }
}
