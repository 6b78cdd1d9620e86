/*
 * Wraps an SAPbobsCOM ServiceCallProblemSubTypeParams object behind the library's interface and
 * forwards each property and XML method to it. ToXMLFile, FromXMLFile and FromXMLString then pass
 * the wrapped object and the method name to the base Execute; the other calls do not. The
 * constructor or SetOriginalSapObject sets the wrapped object, and DisposeImp releases it and
 * leaves the reference null.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
  [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallProblemSubTypeParams))]
  internal class ServiceCallProblemSubTypeParamsSap : BaseCOMBridge, ServiceCallProblemSubTypeParams
  {
    /// <summary>
    /// Token stays in this wrapper and is never passed to the wrapped object.
    /// </summary>
    private string token;

    private SAPbobsCOM.ServiceCallProblemSubTypeParams servicecallproblemsubtypeparams;

    public SAPbobsCOM.ServiceCallProblemSubTypeParams OriginalSapObject
    {
      get { return servicecallproblemsubtypeparams; }
      private set { servicecallproblemsubtypeparams = value; }
    }

    public ServiceCallProblemSubTypeParamsSap(SAPbobsCOM.ServiceCallProblemSubTypeParams __servicecallproblemsubtypeparams)
    {
      servicecallproblemsubtypeparams = __servicecallproblemsubtypeparams;
    }

    public string Token
    {
      get { return token; }
      set { token = value; }
    }

    public int ProblemSubTypeID
    {
      get { return servicecallproblemsubtypeparams.ProblemSubTypeID; }
      set { servicecallproblemsubtypeparams.ProblemSubTypeID = value; }
    }

    /// <summary>
    /// Read-only: no setter forwards Name to the wrapped object.
    /// </summary>
    public string Name
    {
      get { return servicecallproblemsubtypeparams.Name; }
    }

    public void ToXMLFile(string bstrFileName)
    {
      servicecallproblemsubtypeparams.ToXMLFile(bstrFileName);
      // Execute runs only after the wrapped call returns; if that call throws, Execute is skipped.
      Execute(OriginalSapObject, "ToXMLFile");
    }

    public string ToXMLString()
    {
      return servicecallproblemsubtypeparams.ToXMLString();
    }

    public string GetXMLSchema()
    {
      return servicecallproblemsubtypeparams.GetXMLSchema();
    }

    public void FromXMLFile(string bstrFileName)
    {
      servicecallproblemsubtypeparams.FromXMLFile(bstrFileName);
      Execute(OriginalSapObject, "FromXMLFile");
    }

    public void FromXMLString(string bstrXML)
    {
      servicecallproblemsubtypeparams.FromXMLString(bstrXML);
      Execute(OriginalSapObject, "FromXMLString");
    }

    public override void DisposeImp()
    {
      Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }

    public override object GetOriginalSapObject()
    {
      return OriginalSapObject;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic conversion is checked at runtime, so an object that does not implement the SAP
      // interface throws here.
      servicecallproblemsubtypeparams = (dynamic)newObject;
    }
  }
}
