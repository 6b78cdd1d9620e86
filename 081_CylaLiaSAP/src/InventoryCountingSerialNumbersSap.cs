/*
 * Wraps an SAP DI API inventory-counting serial-number collection behind the CylaLia DI interface
 * by forwarding each call to the held COM object. Item and Add pass the returned COM element
 * through the wrapper factory with this bridge as parent. They then register a descriptor that can
 * repeat the call in disposables. After that, they report the method name to Execute, as ToXMLFile
 * and Remove do.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;
using CylaLia.BaseLayer.DI;


namespace CylaLia.SAP{
[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InventoryCountingSerialNumbers))]
class InventoryCountingSerialNumbersSap: BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryCountingSerialNumbers{
private SAPbobsCOM.InventoryCountingSerialNumbers inventorycountingserialnumbers;
public SAPbobsCOM.InventoryCountingSerialNumbers OriginalSapObject{
get
{
 return inventorycountingserialnumbers;
}
private set
{
 inventorycountingserialnumbers = value;
}
}
public InventoryCountingSerialNumbersSap (SAPbobsCOM.InventoryCountingSerialNumbers __inventorycountingserialnumbers)
{
inventorycountingserialnumbers = __inventorycountingserialnumbers;
}
private string token;public string Token{
get
{
 return token;
}
set
{
 token= value;
}
}
public int Count{
get
{
 return inventorycountingserialnumbers.Count;
}
}
public CylaLia.BaseLayer.DI.InventoryCountingSerialNumber Item(object vtIndex)
{
dynamic returnValue = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryCountingSerialNumber>(inventorycountingserialnumbers.Item(vtIndex),this);
// The descriptor stores the wrapper, a delegate that repeats the COM call with the same index, and
// the method name.
disposables.Add(new DisposeDecriptor {BaseObject = returnValue, GetOriginSAPValueMethod = delegate{return inventorycountingserialnumbers.Item(vtIndex);}, NameMethod="Item"});
Execute(OriginalSapObject,"Item");

return returnValue;
}
public CylaLia.BaseLayer.DI.InventoryCountingSerialNumber Add()
{
dynamic returnValue = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryCountingSerialNumber>(inventorycountingserialnumbers.Add(),this);
disposables.Add(new DisposeDecriptor {BaseObject = returnValue, GetOriginSAPValueMethod = delegate{return inventorycountingserialnumbers.Add();}, NameMethod="Add"});
Execute(OriginalSapObject,"Add");

return returnValue;
}
public void ToXMLFile(string bstrFileName)
{
inventorycountingserialnumbers.ToXMLFile(bstrFileName);
Execute(OriginalSapObject,"ToXMLFile");

}
/// <summary>
/// Unlike the mutating and file-writing methods, the XML reads return straight from COM without
/// calling Execute.
/// </summary>
public string ToXMLString()
{
string returnValue = inventorycountingserialnumbers.ToXMLString();

return returnValue;
}
public string GetXMLSchema()
{
string returnValue = inventorycountingserialnumbers.GetXMLSchema();

return returnValue;
}
public void Remove(object vtIndex)
{
inventorycountingserialnumbers.Remove(vtIndex);
Execute(OriginalSapObject,"Remove");

}
public override void DisposeImp()
{
// Releases the COM reference and nulls it, so any later forwarding call on this wrapper would
// dereference null.
CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
OriginalSapObject=null;
}
public override object GetOriginalSapObject()
{
return inventorycountingserialnumbers;
}
public override void SetOriginalSapObject(object newObject)
{
// The dynamic assignment accepts any object and only fails at runtime if it isn't the SAP
// collection type.
inventorycountingserialnumbers = (dynamic)newObject;
}

    public System.Collections.IEnumerator GetEnumerator()
    {
        // Enumeration always throws, so iterate with Count and Item instead.
        throw new System.NotSupportedException();
    }
}
}
