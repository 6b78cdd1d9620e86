/*
 * Wraps an SAPbobsCOM UserGroupParams COM object behind the CylaLia UserGroupParams interface.
 * Properties and XML methods pass straight through to the wrapped object. The three XML methods
 * that load data or write a file also call the base Execute with the operation name once the COM
 * call returns.
 */
namespace CylaLia.SAP
{
  using System;
  using CylaLia.BaseLayer.DI;
  using CylaLia.SAP.BaseCom;
  using CylaLia.SAP.Common;
  using CylaLia.SAP.Wrapper;
  using SAPbobsCOM;

  [Wraps(WrapperType=typeof(SAPbobsCOM.UserGroupParams))]
  internal class UserGroupParamsSap: BaseCOMBridge, CylaLia.BaseLayer.DI.UserGroupParams{
    private SAPbobsCOM.UserGroupParams usergroupparams;
    /// <summary>
    /// Held only in this wrapper and never passed to the COM object.
    /// </summary>
    private string token;
    public SAPbobsCOM.UserGroupParams OriginalSapObject{
      get{return usergroupparams;}
      private set{usergroupparams = value;}
    }
    public UserGroupParamsSap(SAPbobsCOM.UserGroupParams __usergroupparams){OriginalSapObject = __usergroupparams;}
    public string Token{get{return token;}set{token = value;}}
    public int UserGroupId{get{return usergroupparams.UserGroupId;}set{usergroupparams.UserGroupId = value;}}
    public string UserGroupName{get{return usergroupparams.UserGroupName;}set{usergroupparams.UserGroupName = value;}}
    /// <summary>
    /// Execute gets the wrapped object and the method name only after the COM call has succeeded.
    /// </summary>
    public void ToXMLFile(string bstrFileName){usergroupparams.ToXMLFile(bstrFileName);Execute(OriginalSapObject,"ToXMLFile");}

    public string ToXMLString(){return usergroupparams.ToXMLString();}
    public string GetXMLSchema(){return usergroupparams.GetXMLSchema();}
    public void FromXMLFile(string bstrFileName){usergroupparams.FromXMLFile(bstrFileName);Execute(OriginalSapObject,"FromXMLFile");}

    public void FromXMLString(string bstrXML){usergroupparams.FromXMLString(bstrXML);Execute(OriginalSapObject,"FromXMLString");}
    /// <summary>
    /// Releases the COM object and nulls the reference, so the pass-through members cannot be used
    /// after disposal.
    /// </summary>
    public override void DisposeImp()
    {
      CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }
    public override object GetOriginalSapObject()
    {
      return usergroupparams;
    }

    /// <summary>
    /// A null argument passes the cast, while an object of another type throws
    /// InvalidCastException.
    /// </summary>
    public override void SetOriginalSapObject(object newObject)
    {
      usergroupparams = (SAPbobsCOM.UserGroupParams) newObject;
    }
  }
}
