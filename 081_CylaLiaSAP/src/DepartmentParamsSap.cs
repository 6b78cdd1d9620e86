/*
 * Wraps a SAPbobsCOM DepartmentParams COM object and forwards its Code, Name and XML import and
 * export to it. The wrapped object comes in through the constructor and can later be read or
 * replaced through Get and SetOriginalSapObject. File export and the file and string imports also
 * call the inherited Execute with the operation's name. DisposeImp releases the COM object and
 * clears the reference.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
namespace CylaLia.SAP
{
  [Wraps(WrapperType = typeof(DepartmentParams))]
  [Log("detailed")]
  internal class DepartmentParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DepartmentParams, IDisposable, CylaLia.BaseLayer.IBaseSap
  {
    private DepartmentParams departmentparams;
    /// <summary>
    /// Only stored and returned here; nothing in this class reads it.
    /// </summary>
    private string token;
    public DepartmentParams OriginalSapObject
    {
      get
      {
        return this.departmentparams;
      }
      private set
      {
        this.departmentparams = value;
      }
    }
    public DepartmentParamsSap(DepartmentParams __departmentparams)
    {
      this.departmentparams = __departmentparams;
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
    public int Code
    {
      get
      {
        return this.departmentparams.Code;
      }
      set
      {
        this.departmentparams.Code = value;
      }
    }
    /// <summary>
    /// No setter, so Name is read-only through this wrapper.
    /// </summary>
    public string Name
    {
      get
      {
        return this.departmentparams.Name;
      }
    }
    public void ToXMLFile(string bstrFileName)
    {
      this.departmentparams.ToXMLFile(bstrFileName);
      // Execute runs only after the COM call returns, so it is skipped if that call throws.
      this.Execute(this.OriginalSapObject, "ToXMLFile");
    }
    public string ToXMLString()
    {
      return this.departmentparams.ToXMLString();
    }
    public string GetXMLSchema()
    {
      return this.departmentparams.GetXMLSchema();
    }
    public void FromXMLFile(string bstrFileName)
    {
      this.departmentparams.FromXMLFile(bstrFileName);
      this.Execute(this.OriginalSapObject, "FromXMLFile");
    }
    public void FromXMLString(string bstrXML)
    {
      this.departmentparams.FromXMLString(bstrXML);
      this.Execute(this.OriginalSapObject, "FromXMLString");
    }
    public override void DisposeImp()
    {
      // Release must come before clearing, since clearing first would pass null to the release.
      Common.Memory.ReleaseCOMObject((object) this.OriginalSapObject);
      this.OriginalSapObject = (DepartmentParams) null;
    }
    public override object GetOriginalSapObject()
    {
      return (object) this.departmentparams;
    }
    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic cast checks the type only at runtime, so a non-DepartmentParams object fails
      // at this assignment.
      this.departmentparams = (dynamic) newObject;
    }
  }
}
