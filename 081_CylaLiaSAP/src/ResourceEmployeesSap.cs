/*
 * Exposes an SAPbobsCOM ResourceEmployees collection through the CylaLia ResourceEmployees
 * interface by forwarding each call to the held COM object. Item and Add wrap the returned COM
 * child and record it in the inherited disposables list, then pass the method name to Execute.
 * DisposeImp releases the COM object, and Get/SetOriginalSapObject let the held object be read or
 * replaced.
 */
namespace CylaLia.SAP
{
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

[Wraps(WrapperType = typeof(SAPbobsCOM.ResourceEmployees))]
internal class ResourceEmployeesSap : BaseCOMBridge, ResourceEmployees
{
private SAPbobsCOM.ResourceEmployees resourceemployees;
private string token;
public SAPbobsCOM.ResourceEmployees OriginalSapObject
{
get
{
return resourceemployees;
}
private set
{
resourceemployees = value;
}
}


public ResourceEmployeesSap(SAPbobsCOM.ResourceEmployees __resourceemployees)
{
resourceemployees = __resourceemployees;
}


public string Token
{
get
{
return token;
}
set
{
token = value;
}
}


public int Count
{
get
{
return resourceemployees.Count;
}
}


public CylaLia.BaseLayer.DI.ResourceEmployee Item(object vtIndex)
{
dynamic resourceEmployee;
resourceEmployee = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ResourceEmployee>(resourceemployees.Item(vtIndex), this);
// The stored lambda repeats Item with the same vtIndex, so the COM child can be fetched again from
// the current collection.
disposables.Add(new DisposeDecriptor() { BaseObject = resourceEmployee, GetOriginSAPValueMethod = () => resourceemployees.Item(vtIndex), NameMethod = "Item" });
Execute(OriginalSapObject, "Item");
return resourceEmployee;
}


public CylaLia.BaseLayer.DI.ResourceEmployee Add()
{
dynamic resourceEmployee;
resourceEmployee = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ResourceEmployee>(resourceemployees.Add(), this);
// Recorded as in Item, but the stored lambda repeats the Add call itself.
disposables.Add(new DisposeDecriptor() { BaseObject = resourceEmployee, GetOriginSAPValueMethod = () => resourceemployees.Add(), NameMethod = "Add" });
Execute(OriginalSapObject, "Add");
return resourceEmployee;
}


public void ToXMLFile(string bstrFileName)
{
resourceemployees.ToXMLFile(bstrFileName);
Execute(OriginalSapObject, "ToXMLFile");
}


public string ToXMLString()
{
// The XML string and schema calls return directly, without calling Execute.
return resourceemployees.ToXMLString();
}


public string GetXMLSchema()
{
return resourceemployees.GetXMLSchema();
}


public void Remove(object vtIndex)
{
resourceemployees.Remove(vtIndex);
Execute(OriginalSapObject, "Remove");
}


public override void DisposeImp()
{
Memory.ReleaseCOMObject(OriginalSapObject);
// Nulling after release stops GetOriginalSapObject from handing out the released object.
OriginalSapObject = null;
}


public override object GetOriginalSapObject()
{
return resourceemployees;
}


public override void SetOriginalSapObject(object newObject)
{
// The dynamic conversion is checked only at run time, so a wrong-typed argument throws here.
resourceemployees = (dynamic)newObject;
}

    public System.Collections.IEnumerator GetEnumerator()
    {
        // Enumeration throws; entries are reached through Count and Item.
        throw new System.NotSupportedException();
    }
}
}
