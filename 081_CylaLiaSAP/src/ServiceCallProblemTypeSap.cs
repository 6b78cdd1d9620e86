/*
 * Wraps a SAPbobsCOM ServiceCallProblemType COM object behind the ServiceCallProblemType
 * interface, with property reads and writes going straight to the wrapped object. The methods that
 * save to a file or load XML then call the base class's Execute with the wrapped object and the
 * method name. Disposal releases the COM object and clears the reference.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
  [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallProblemType))]
  internal class ServiceCallProblemTypeSap : BaseCOMBridge, ServiceCallProblemType
  {
    private SAPbobsCOM.ServiceCallProblemType servicecallproblemtype;

    public SAPbobsCOM.ServiceCallProblemType OriginalSapObject
    {
      get
      {
        return this.servicecallproblemtype;
      }
      private set
      {
        this.servicecallproblemtype = value;
      }
    }

    public ServiceCallProblemTypeSap(SAPbobsCOM.ServiceCallProblemType __servicecallproblemtype)
    {
      this.servicecallproblemtype = __servicecallproblemtype;
    }

    /// <summary>
    /// Kept only in this wrapper and never passed to the SAP object.
    /// </summary>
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

    /// <summary>
    /// Read-only because the wrapper has no setter.
    /// </summary>
    public int ProblemTypeID
    {
      get
      {
        return this.servicecallproblemtype.ProblemTypeID;
      }
    }

    public string Name
    {
      get
      {
        return this.servicecallproblemtype.Name;
      }
      set
      {
        this.servicecallproblemtype.Name = value;
      }
    }

    public string Description
    {
      get
      {
        return this.servicecallproblemtype.Description;
      }
      set
      {
        this.servicecallproblemtype.Description = value;
      }
    }

    public void ToXMLFile(string bstrFileName)
    {
      this.servicecallproblemtype.ToXMLFile(bstrFileName);
      // Execute runs only after the SAP call returns, so an exception from SAP skips it.
      this.Execute((object) this.OriginalSapObject, nameof (ToXMLFile));
    }

    public string ToXMLString()
    {
      // Unlike the file and load methods, this method and GetXMLSchema never call Execute.
      string str = this.servicecallproblemtype.ToXMLString();
      return str;
    }

    public string GetXMLSchema()
    {
      string xmlSchema = this.servicecallproblemtype.GetXMLSchema();
      return xmlSchema;
    }

    public void FromXMLFile(string bstrFileName)
    {
      this.servicecallproblemtype.FromXMLFile(bstrFileName);
      this.Execute((object) this.OriginalSapObject, nameof (FromXMLFile));
    }

    public void FromXMLString(string bstrXML)
    {
      this.servicecallproblemtype.FromXMLString(bstrXML);
      this.Execute((object) this.OriginalSapObject, nameof (FromXMLString));
    }

    public override void DisposeImp()
    {
      // Afterwards the field is null, so any later member access on this wrapper throws
      // NullReferenceException.
      Memory.ReleaseCOMObject(this.OriginalSapObject);
      this.OriginalSapObject = (SAPbobsCOM.ServiceCallProblemType) null;
    }

    public override object GetOriginalSapObject()
    {
      return (object) this.servicecallproblemtype;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic cast means an object of the wrong type fails at runtime, not at compile time.
      this.servicecallproblemtype = (dynamic) newObject;
    }

    private string token;
  }
}
