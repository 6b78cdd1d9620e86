/*
 * Exposes a WIP mapping collection from the SAP DI API by forwarding each call to the held COM
 * collection. Item and Add wrap the returned COM element, with this bridge passed as its parent,
 * and record it in disposables with a callback and method name. Most calls then pass the COM
 * object and the method name to Execute. The COM reference comes from the constructor or
 * SetOriginalSapObject and is released in DisposeImp.
 */
namespace CylaLia.SAP
{
 using System;
 using System.Collections.Generic;
 using CylaLia.BaseLayer.DI;
 using CylaLia.SAP.BaseCom;
 using CylaLia.SAP.Wrapper;
 using NLog;
 using PostSharp.Patterns.Diagnostics;
 
 [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WIPMappingCollection))]
 internal class WIPMappingCollectionSap : BaseCOMBridge, WIPMappingCollection
 {
  private SAPbobsCOM.WIPMappingCollection wipmappingcollection;
  public SAPbobsCOM.WIPMappingCollection OriginalSapObject
  {
   get { return wipmappingcollection; }
   private set { wipmappingcollection = value; }
  }
  
  public WIPMappingCollectionSap(SAPbobsCOM.WIPMappingCollection __wipmappingcollection)
  {
   OriginalSapObject = __wipmappingcollection;
  }
  
  private string token;
  public string Token
  {
   get { return token; }
   set { token = value; }
  }
 
  public int Count
  {
   get { return wipmappingcollection.Count; }
   
  }
  public WIPMapping Item(object vtIndex)
  {
   var index = vtIndex;
   // The index is passed unchanged to the COM Item call, and the stored callback calls Item again
   // with that same index.
   var mapping = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WIPMapping>(wipmappingcollection.Item(index), this);
   disposables.Add(new DisposeDecriptor
   {
    BaseObject = mapping,
    GetOriginSAPValueMethod = () => wipmappingcollection.Item(index),
    NameMethod = "Item"
   });
   Execute(OriginalSapObject, "Item");
   return mapping;
   
  }
  public WIPMapping Add()
  {
   var mapping = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WIPMapping>(wipmappingcollection.Add(), this);
   disposables.Add(new DisposeDecriptor
   {
    BaseObject = mapping,
    GetOriginSAPValueMethod = () => wipmappingcollection.Add(),
    NameMethod = "Add"
   });
   Execute(OriginalSapObject, "Add");
   return mapping;
   
  }
  
  public void ToXMLFile(string bstrFileName)
  {
   wipmappingcollection.ToXMLFile(bstrFileName);
   Execute(OriginalSapObject, "ToXMLFile");
  }
  /// <summary>
  /// Returns the COM result directly without calling Execute, as GetXMLSchema also does.
  /// </summary>
  public string ToXMLString()
  {
   var retVal_ = wipmappingcollection.ToXMLString();
   
   return retVal_;
  }
  public string GetXMLSchema()
  {
   var retVal_ = wipmappingcollection.GetXMLSchema();
   
   return retVal_;
  }
  public void Remove(object vtIndex)
  {
   wipmappingcollection.Remove(vtIndex);
   Execute(OriginalSapObject, "Remove");
  }
  
  /// <summary>
  /// After this runs, the field is null, so any later forwarding call throws a
  /// NullReferenceException.
  /// </summary>
  public override void DisposeImp()
  {
   Common.Memory.ReleaseCOMObject(OriginalSapObject);
   OriginalSapObject = null;
  }
  
  public override System.Object GetOriginalSapObject()
  {
   var retVal_ = this.wipmappingcollection;
   return retVal_;
  }
  public override void SetOriginalSapObject(object newObject)
  {
   // The dynamic cast is checked only at runtime, so an object that is not a WIPMappingCollection
   // fails here.
   this.wipmappingcollection = (dynamic)newObject;
  }
 }
}
