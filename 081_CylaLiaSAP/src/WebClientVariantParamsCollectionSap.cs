/*
 * Exposes an SAP COM WebClientVariantParamsCollection through the DI interface by forwarding each
 * call to the held COM object. Item and Add wrap the returned element with Wrapper.GetWrapper,
 * passing this collection as parent, and record it in disposables with a delegate that fetches the
 * COM value again. They then call Execute with the method name. DisposeImp releases the COM
 * object, and the Get/SetOriginalSapObject overrides let the base class read or replace it.
 */
using System;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using DI = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
  [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantParamsCollection))]
  internal class WebClientVariantParamsCollectionSap : BaseCOMBridge, DI.WebClientVariantParamsCollection
  {
    private SAPbobsCOM.WebClientVariantParamsCollection webclientvariantparamscollection;
    private string _token;
    /// <summary>
    /// The new modifier hides the base member, and the property shares its backing field with the
    /// other members, so changing it changes every call.
    /// </summary>
    public new SAPbobsCOM.WebClientVariantParamsCollection OriginalSapObject { get => webclientvariantparamscollection; private set => webclientvariantparamscollection = value; }

    public WebClientVariantParamsCollectionSap(SAPbobsCOM.WebClientVariantParamsCollection __webclientvariantparamscollection)
    {
      OriginalSapObject = __webclientvariantparamscollection;
    }

    public string Token { get => _token; set => _token = value; }

    public int Count
    {
      get
      {
        return this.webclientvariantparamscollection.Count;
      }

    }

    public DI.WebClientVariantParams Item(object vtIndex)
    {
        dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantParams>(this.webclientvariantparamscollection.Item(vtIndex), this);
        // The descriptor's delegate captures vtIndex, so it fetches the element at the same index.
        disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return webclientvariantparamscollection.Item(vtIndex); }, NameMethod = "Item"});
        Execute(OriginalSapObject, "Item");
        return result;
    
    }

    public DI.WebClientVariantParams Add()
    {
      dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantParams>(this.webclientvariantparamscollection.Add(), this);
      disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return this.webclientvariantparamscollection.Add(); }, NameMethod = "Add" });
      Execute(OriginalSapObject, "Add");
      return result;
    }

    public void ToXMLFile(string bstrFileName)
    {
      this.webclientvariantparamscollection.ToXMLFile(bstrFileName);
      Execute(OriginalSapObject, "ToXMLFile");
    }

    public string ToXMLString()
    {
     
      return this.webclientvariantparamscollection.ToXMLString();
    }

    public string GetXMLSchema()
    {
      return this.webclientvariantparamscollection.GetXMLSchema();
    }

    public override void DisposeImp()
    {

      Memory.ReleaseCOMObject(this.OriginalSapObject);
      // Clearing the reference means later calls through this wrapper no longer reach the released
      // COM object.
      OriginalSapObject = null;
    }

    public override object GetOriginalSapObject()
    {
      return this.webclientvariantparamscollection;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The cast throws InvalidCastException for any object that is not this COM collection type.
      this.webclientvariantparamscollection = (SAPbobsCOM.WebClientVariantParamsCollection)newObject;
    }

    /// <summary>
    /// Enumeration is not supported, so callers iterate with Count and Item.
    /// </summary>
    public System.Collections.IEnumerator GetEnumerator()
    {
        throw new System.NotSupportedException();
    }
  }
}
