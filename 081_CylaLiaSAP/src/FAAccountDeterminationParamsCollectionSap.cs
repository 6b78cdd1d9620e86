/*
 * Wraps a COM fixed-asset account determination params collection behind the base-layer interface
 * and forwards each call to the held COM object. Item and Add wrap the returned element with
 * Wrapper.GetWrapper, record it in disposables with its producing delegate, then call Execute on
 * the collection. After DisposeImp nulls OriginalSapObject, no other member should be called.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP;

[Wraps(WrapperType = typeof(SAPbobsCOM.FAAccountDeterminationParamsCollection))]
internal class FAAccountDeterminationParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.FAAccountDeterminationParamsCollection, IDisposable, IBaseSap
{
    public SAPbobsCOM.FAAccountDeterminationParamsCollection OriginalSapObject { get; private set; }

    public FAAccountDeterminationParamsCollectionSap(SAPbobsCOM.FAAccountDeterminationParamsCollection faaccountdeterminationparamscollection)
    {
        OriginalSapObject = faaccountdeterminationparamscollection;
    }

    public string Token { get; set; }

    public int Count => OriginalSapObject.Count;

    public CylaLia.BaseLayer.DI.FAAccountDeterminationParams Item(object vtIndex)
    {
        // The delegate is stored in the descriptor as GetOriginSAPValueMethod, next to the wrapper
        // built from its first call.
        Func<object> func = () => OriginalSapObject.Item(vtIndex);
        dynamic wrapper = Wrapper.Wrapper.GetWrapper(func(), this);
        disposables.Add(new DisposeDecriptor { BaseObject = wrapper, GetOriginSAPValueMethod = func, NameMethod = "Item" });
        Execute(OriginalSapObject, "Item");
        // Converting the dynamic wrapper to the interface is checked only at runtime and throws if
        // the wrapper does not implement it.
        CylaLia.BaseLayer.DI.FAAccountDeterminationParams result = wrapper;
        return result;
    }

    public CylaLia.BaseLayer.DI.FAAccountDeterminationParams Add()
    {
        Func<object> func = () => OriginalSapObject.Add();
        // func() runs exactly once here, so each Add call adds one element to the COM collection.
        dynamic wrapper = Wrapper.Wrapper.GetWrapper(func(), this);
        disposables.Add(new DisposeDecriptor { BaseObject = wrapper, GetOriginSAPValueMethod = func, NameMethod = "Add" });
        Execute(OriginalSapObject, "Add");
        CylaLia.BaseLayer.DI.FAAccountDeterminationParams result = wrapper;
        return result;
    }

    public void ToXMLFile(string bstrFileName)
    {
        OriginalSapObject.ToXMLFile(bstrFileName);
        Execute(OriginalSapObject, "ToXMLFile");
    }

    public string ToXMLString()
    {
        return OriginalSapObject.ToXMLString();
    }

    public string GetXMLSchema()
    {
        return OriginalSapObject.GetXMLSchema();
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
        // The dynamic assignment converts at runtime, so an object of another type fails here.
        OriginalSapObject = (dynamic)newObject;
    }

    public System.Collections.IEnumerator GetEnumerator()
    {
        // Enumeration is not supported; iterate with Count and Item instead.
        throw new System.NotSupportedException();
    }
}
