/*
 * Wraps an SAP Business One DI API WebClientFormSettingItems COM collection behind the CylaLia DI
 * interface, forwarding each call to the held COM object. Item and Add wrap the returned element
 * with Wrapper.GetWrapper, passing this class as parent, record it in the inherited disposables
 * list, then call Execute with the method name. DisposeImp releases the COM object and nulls the
 * field, so members called afterwards hit a null reference. Token is a plain string kept alongside
 * and never passed to the COM object.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
namespace CylaLia.SAP
{
  /// <summary>
  /// Ties this class to the SAP COM type it wraps.
  /// </summary>
  [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WebClientFormSettingItems))]
  internal class WebClientFormSettingItemsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientFormSettingItems, IDisposable, IBaseSap
  {
    /// <summary>
    /// Every member reads this one reference, and OriginalSapObject, GetOriginalSapObject and
    /// SetOriginalSapObject all expose or replace it.
    /// </summary>
    private SAPbobsCOM.WebClientFormSettingItems webclientformsettingitems;
    /// <summary>
    /// Backs Token only; nothing else in the class reads it.
    /// </summary>
    private string sts;
    public SAPbobsCOM.WebClientFormSettingItems OriginalSapObject
    {
      get
      {
        return webclientformsettingitems;
      }
      private set
      {
        webclientformsettingitems = value;
      }
    } // property OriginalSapObject

    public WebClientFormSettingItemsSap(SAPbobsCOM.WebClientFormSettingItems __webclientformsettingitems)
    {
      webclientformsettingitems = __webclientformsettingitems;
    }
    public string Token
    {
      get
      {
        return sts;
      }
      set
      {
        sts = value;
      }
    }// property Token


    public int Count
    {
      get
      {
        return webclientformsettingitems.Count;
      }
    }// property Count


    public CylaLia.BaseLayer.DI.WebClientFormSettingItem Item(object vtIndex)
    {
      try
      {
        // The wrapper is dynamic, so its conversion to the returned interface type is only checked
        // at runtime.
        dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientFormSettingItem>(webclientformsettingitems.Item(vtIndex), this);
        // The lambda captures vtIndex and reads the field when it runs, so after
        // SetOriginalSapObject it fetches the element from the new COM object.
        disposables.Add(new DisposeDecriptor() { BaseObject = wrapper, GetOriginSAPValueMethod = () => webclientformsettingitems.Item(vtIndex), NameMethod = "Item" });
        Execute(OriginalSapObject, "Item");
        return wrapper;
      }
      catch (Exception ex)
      {
        throw;
      }


    }// Method Item

    public CylaLia.BaseLayer.DI.WebClientFormSettingItem Add()
    {
      try
      {
        dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientFormSettingItem>(webclientformsettingitems.Add(), this);
        // Each run of this lambda calls Add on the COM collection again instead of returning the
        // element already wrapped.
        disposables.Add(new DisposeDecriptor() { BaseObject = wrapper, GetOriginSAPValueMethod = () => webclientformsettingitems.Add(), NameMethod = "Add" });
        Execute(OriginalSapObject, "Add");
        return wrapper;
      }
      catch (Exception ex)
      {
        throw;
      }


    }// Method Add

    public void ToXMLFile(string bstrFileName)
    {
      try
      {
        webclientformsettingitems.ToXMLFile(bstrFileName);
        Execute(OriginalSapObject, "ToXMLFile");
      }
      catch (Exception ex)
      {

        throw;
      }


    }// Method ToXMLFile

    public string ToXMLString()
    {
      string functionReturnValue = null;
      try
      {
        // Like GetXMLSchema, this read returns straight from the COM object without calling
        // Execute.
        functionReturnValue = webclientformsettingitems.ToXMLString();
        return functionReturnValue;
      }
      catch (Exception ex)
      {
        throw;
      }
    }// Method ToXMLString

    public string GetXMLSchema()
    {
      string functionReturnValue = null;
      try
      {
        functionReturnValue = webclientformsettingitems.GetXMLSchema();
        return functionReturnValue;
      }
      catch (Exception ex)
      {
        throw;
      }
    }// Method GetXMLSchema

    public void Remove(object vtIndex)
    {
      try
      {
        webclientformsettingitems.Remove(vtIndex);
        Execute(OriginalSapObject, "Remove");
      }
      catch (Exception ex)
      {
        throw;
      }
    }// Method Remove

    public override void DisposeImp()
    {
      try
      {
        // Releases the COM reference before nulling the field; GetOriginalSapObject returns null
        // after this.
        CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
        OriginalSapObject = null;
      }
      catch (Exception ex)
      {
        throw;
      }
    }// Method DisposeImp


    public override object GetOriginalSapObject()
    {
      object functionReturnValue = null;
      try
      {
        functionReturnValue = webclientformsettingitems;
        return functionReturnValue;
      }
      catch (Exception ex)
      {
        throw;
      }


    }// Method GetOriginalSapObject

    public override void SetOriginalSapObject(object newObject)
    {
      try
      {
        // Assigning through dynamic converts at runtime, so an object of another type throws a
        // RuntimeBinderException here.
        webclientformsettingitems = (dynamic)newObject;
      }
      catch (Exception ex)
      {
        throw;
      }
    }// Method SetOriginalSapObject

    public System.Collections.IEnumerator GetEnumerator()
    {
        throw new System.NotSupportedException();
    }
  }// class WebClientFormSettingItemsSap
} // CylaLia.SAP
