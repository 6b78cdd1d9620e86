/*
 * Wraps an SAP DI API COM collection of workflow task input objects behind the CylaLia interface
 * by forwarding each member to the held COM object. Item and Add wrap the returned COM object with
 * Wrapper.GetWrapper, record it in the inherited disposables list and then call Execute with the
 * method name. DisposeImp releases the COM object and clears the field, so it must be the last
 * call on an instance.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
  [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WorkflowTaskInputObjectCollection))]
  internal class WorkflowTaskInputObjectCollectionSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.WorkflowTaskInputObjectCollection //	class Decleration

    {
    #region SAP Properties and Constructors
    /// <summary>
    /// The wrapped COM collection, which every member reads; it is null after DisposeImp.
    /// </summary>
    private SAPbobsCOM.WorkflowTaskInputObjectCollection workflowtaskinputobjectcollection;
    //Implement property Token
    private string token;
    
    //Implement Getters and Setters for Original object
    public SAPbobsCOM.WorkflowTaskInputObjectCollection OriginalSapObject
    {
      get { return this.workflowtaskinputobjectcollection; }
      private set { this.workflowtaskinputobjectcollection = value; }
    }
    //Implement Constructor to Wrap Original object
    public WorkflowTaskInputObjectCollectionSap(SAPbobsCOM.WorkflowTaskInputObjectCollection __workflowtaskinputobjectcollection)
    {

      // Stores the reference as given, with no null check.
      this.workflowtaskinputobjectcollection = __workflowtaskinputobjectcollection;
    }

    //Implement Getter and Setter for Token
    public string Token
    {
      get { return token; }
      set { token = value; }
    }
    #endregion
    //Implement Property Count
    public int Count
    {
      get {  return workflowtaskinputobjectcollection.Count ; ;}
    }
    
    //Implement Method Item
    public CylaLia.BaseLayer.DI.WorkflowTaskInputObject Item(object vtIndex)
    {
      
      
      
      
      dynamic result = null ;
      
      // vtIndex goes unchanged to the COM Item call, and this instance is passed as the new
      // wrapper's owner.
      result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WorkflowTaskInputObject>(  workflowtaskinputobjectcollection.Item(vtIndex),this );
      
      // The descriptor keeps the wrapper, the method name and a lambda that captures vtIndex and
      // repeats the same COM call.
      disposables.Add( new BaseCom.DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => workflowtaskinputobjectcollection.Item(vtIndex),NameMethod="Item"});
      
      // Execute runs only after the wrapper and its descriptor exist.
      Execute(this.OriginalSapObject,"Item");
      
      
      
      
      return result;
      
      
    }
    //Implement Method Add
    public CylaLia.BaseLayer.DI.WorkflowTaskInputObject Add()
    {
      
      
      
      
      dynamic result = null ;
      
      result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WorkflowTaskInputObject>(  workflowtaskinputobjectcollection.Add(),this );
      
      // Unlike Item's lambda, this one captures no argument and calls Add again each time it is
      // invoked.
      disposables.Add( new BaseCom.DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => workflowtaskinputobjectcollection.Add(),NameMethod="Add"});
      
      Execute(this.OriginalSapObject,"Add");
      
      
      
      
      return result;
      
      
    }
    //Implement Method ToXMLFile
    public void ToXMLFile(string bstrFileName)
    {
      
      
      
      
      
      
      
      workflowtaskinputobjectcollection.ToXMLFile(bstrFileName);
      
      // Of the XML members, only ToXMLFile calls Execute afterwards.
      Execute(this.OriginalSapObject,"ToXMLFile");
      
      
      
      
    }
    //Implement Method ToXMLString
    public string ToXMLString()
    {
      
      
      
      
      
      
      string result = null ;
      
      result =  workflowtaskinputobjectcollection.ToXMLString();
      
      
      
      
      return result;
      
      
    }
    //Implement Method GetXMLSchema
    public string GetXMLSchema()
    {
      
      
      
      
      
      
      string result = null ;
      
      result =  workflowtaskinputobjectcollection.GetXMLSchema();
      
      
      
      
      return result;
      
      
    }
    //Implement Method DisposeImp
    public override void DisposeImp()
    {
      
      
      
      
      
      // The release happens before the field is cleared, because clearing it first would lose the
      // only reference to release.
      CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
      
      
      
      
    }
    //Implement Method GetOriginalSapObject
    public override object GetOriginalSapObject()
    {
      
      
      
      
      
      
      object result = null ;
      
      result =  workflowtaskinputobjectcollection;
      
      
      
      
      return result;
      
      
    }
    //Implement Method SetOriginalSapObject
    public override void SetOriginalSapObject(object newObject)
    {
      
      
      
      
      
      // A newObject of another type throws InvalidCastException, while null is stored as is.
      this.workflowtaskinputobjectcollection =                       (SAPbobsCOM.WorkflowTaskInputObjectCollection)newObject;
      
      
      
      
    }

    public System.Collections.IEnumerator GetEnumerator()
    {
        // Enumeration always throws, so callers must loop with Count and Item.
        throw new System.NotSupportedException();
    }
  }// End Of Class

} // End Of NameSpace
