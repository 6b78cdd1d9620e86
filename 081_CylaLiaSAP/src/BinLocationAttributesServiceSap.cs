/*
 * Adapts the SAP DI API bin location attribute service to the CylaLia.BaseLayer.DI interface by
 * passing each call on to a wrapped COM object. Base-layer arguments are unwrapped to their SAP
 * objects, and results are wrapped again with this bridge as owner. Calls that return an object
 * record a descriptor in the inherited disposables list before Execute is called with the method
 * name. The COM object can be swapped through SetOriginalSapObject and is released in DisposeImp.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{ 
  [Wraps(WrapperType = typeof(SAPbobsCOM.BinLocationAttributesService))]
  class BinLocationAttributesServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BinLocationAttributesService
  { 
    private SAPbobsCOM.BinLocationAttributesService binlocationattributesservice;
    private string token;
    public SAPbobsCOM.BinLocationAttributesService OriginalSapObject { get { return binlocationattributesservice; } private set { binlocationattributesservice = value; } }
    /// <summary>
    /// Stores the COM object as given, with no null check.
    /// </summary>
    public BinLocationAttributesServiceSap(SAPbobsCOM.BinLocationAttributesService __binlocationattributesservice) { binlocationattributesservice = __binlocationattributesservice;}
    public string Token { get { return token; } set { token = value; } }
    public object GetDataInterface(BinLocationAttributesServiceDataInterfaces enumMSDI)
    {
      // The base-layer enum is converted to the matching SAP enum before the COM call receives it.
      var a1 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BinLocationAttributesServiceDataInterfaces>((object)enumMSDI);
      return Wrapper.Wrapper.GetWrapper(binlocationattributesservice.GetDataInterface(a1),this);;
    }

    public object GetDataInterfaceFromXMLFile(string bstrFileName)
    {
      return Wrapper.Wrapper.GetWrapper(binlocationattributesservice.GetDataInterfaceFromXMLFile(bstrFileName),this);;
    }

    public object GetDataInterfaceFromXMLString(string bstrXMLString)
    {
      return Wrapper.Wrapper.GetWrapper(binlocationattributesservice.GetDataInterfaceFromXMLString(bstrXMLString),this);;
    }

    public CylaLia.BaseLayer.DI.BinLocationAttribute Get(CylaLia.BaseLayer.DI.BinLocationAttributeParams pIBinLocationAttributeParams)
    {
      // The argument must be a BinLocationAttributeParamsSap; with null or any other
      // implementation, `as` gives null and reading OriginalSapObject throws
      // NullReferenceException before SAP is called.
      var _pibinlocationattributeparams = (pIBinLocationAttributeParams as BinLocationAttributeParamsSap).OriginalSapObject;
      var result=Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BinLocationAttribute>(binlocationattributesservice.Get(_pibinlocationattributeparams),this);
      // The descriptor pairs the wrapped result with a delegate that repeats the same SAP Get call
      // and with the method name. The delegate reads the field when it runs, so it follows a later
      // SetOriginalSapObject.
      disposables.Add(new DisposeDecriptor(){BaseObject = result,GetOriginSAPValueMethod= ()=>{return binlocationattributesservice.Get(_pibinlocationattributeparams);},NameMethod= "Get"});
      // Runs only after the result is wrapped and registered, passing the same name as NameMethod.
      Execute(OriginalSapObject,"Get");
      return result;
    }

    public CylaLia.BaseLayer.DI.BinLocationAttributeParams Add(CylaLia.BaseLayer.DI.BinLocationAttribute pIBinLocationAttribute)
    {
      // Same precondition: the argument must be a BinLocationAttributeSap, or a
      // NullReferenceException is thrown.
      var _pibinlocationattribute = (pIBinLocationAttribute as BinLocationAttributeSap).OriginalSapObject;
      var result=Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BinLocationAttributeParams>(binlocationattributesservice.Add(_pibinlocationattribute),this);
      disposables.Add(new DisposeDecriptor(){BaseObject = result,GetOriginSAPValueMethod= ()=>{return binlocationattributesservice.Add(_pibinlocationattribute);},NameMethod= "Add"});
      Execute(OriginalSapObject,"Add");
      return result;
    }

    public void Update(CylaLia.BaseLayer.DI.BinLocationAttribute pIBinLocationAttribute)
    {
      var _pibinlocationattribute = (pIBinLocationAttribute as BinLocationAttributeSap).OriginalSapObject;
      
      
      // Update and Delete return nothing, so no descriptor is registered and only Execute follows.
      binlocationattributesservice.Update(_pibinlocationattribute);
        Execute(OriginalSapObject,"Update");
    }

    public void Delete(CylaLia.BaseLayer.DI.BinLocationAttributeParams pIBinLocationAttributeParams)
    {
      var _pibinlocationattributeparams = (pIBinLocationAttributeParams as BinLocationAttributeParamsSap).OriginalSapObject;
      
      
      binlocationattributesservice.Delete(_pibinlocationattributeparams);
        Execute(OriginalSapObject,"Delete");
    }

    public CylaLia.BaseLayer.DI.BinLocationAttributeCollectionParams GetList()
    {
      var result=Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BinLocationAttributeCollectionParams>(binlocationattributesservice.GetList(),this);
      disposables.Add(new DisposeDecriptor(){BaseObject = result,GetOriginSAPValueMethod= ()=>{return binlocationattributesservice.GetList();},NameMethod= "GetList"});
      Execute(OriginalSapObject,"GetList");
      return result;
    }

    public override void DisposeImp()
    {
      // Clears the reference through the private setter after release, so a later service call
      // throws NullReferenceException.
      Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }

    public override object GetOriginalSapObject()
    {
      return binlocationattributesservice;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // A direct cast, so an object of another type throws InvalidCastException, while null is
      // accepted.
      binlocationattributesservice = (SAPbobsCOM.BinLocationAttributesService) newObject;
    }
  }
}
