/*
 * Adapts an SAPbobsCOM QueryAuthGroupCollection to the CylaLia interface by holding the COM object
 * and forwarding calls to it. Item and Add wrap each returned group, add a descriptor to the
 * inherited disposables list, then pass the COM object and method name to Execute. DisposeImp
 * releases the COM object and clears the reference, and the Get/SetOriginalSapObject overrides
 * read or replace it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
  ///  <inheritdoc cref="SAPbobsCOM.QueryAuthGroupCollection"/>
  [Wraps(WrapperType = typeof(SAPbobsCOM.QueryAuthGroupCollection))]
  internal class QueryAuthGroupCollectionSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.QueryAuthGroupCollection, System.IDisposable, IBaseSap
  {
    /// <summary>
    /// Every member goes through this field, so after DisposeImp calls fail with
    /// NullReferenceException until SetOriginalSapObject supplies another object.
    /// </summary>
    private SAPbobsCOM.QueryAuthGroupCollection queryauthgroupcollection;

    public SAPbobsCOM.QueryAuthGroupCollection OriginalSapObject { get => queryauthgroupcollection; private set => queryauthgroupcollection = value; }

    public QueryAuthGroupCollectionSap(SAPbobsCOM.QueryAuthGroupCollection __queryauthgroupcollection)
    {
      queryauthgroupcollection = __queryauthgroupcollection;
    }
    private string token;

    public string Token { get => token; set => token = value; }
    /// A long value that represents the current number of items in the collection. 
    ///  Value is read-only.
    public int Count => queryauthgroupcollection.Count;

    ///  <inheritdoc cref="SAPbobsCOM.QueryAuthGroupCollection.Item(System.Object)"/>
    public CylaLia.BaseLayer.DI.QueryAuthGroup Item(object vtIndex)
    {
      // Because _result is dynamic, its conversion to the interface return type is checked only at
      // runtime.
      dynamic _result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.QueryAuthGroup>(queryauthgroupcollection.Item(vtIndex), this);
      // The delegate repeats the Item call with the same vtIndex, and NameMethod records which
      // call produced this wrapper.
      this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = _result, GetOriginSAPValueMethod = () => queryauthgroupcollection.Item(vtIndex), NameMethod = "Item" });
      Execute(OriginalSapObject, "Item");
      return _result;
    }

    ///  <inheritdoc cref="SAPbobsCOM.QueryAuthGroupCollection.Add()"/>
    public CylaLia.BaseLayer.DI.QueryAuthGroup Add()
    {
      dynamic _result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.QueryAuthGroup>(queryauthgroupcollection.Add(), this);
      // Invoking this delegate calls Add on the collection again, so each call adds another group.
      this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = _result, GetOriginSAPValueMethod = () => queryauthgroupcollection.Add(), NameMethod = "Add" });
      Execute(OriginalSapObject, "Add");
      return _result;
    }

    ///  <inheritdoc cref="SAPbobsCOM.QueryAuthGroupCollection.ToXMLFile(string)"/>
    public void ToXMLFile(string bstrFileName)
    {
      queryauthgroupcollection.ToXMLFile(bstrFileName);
      Execute(OriginalSapObject, "ToXMLFile");
    }

    ///  <inheritdoc cref="SAPbobsCOM.QueryAuthGroupCollection.ToXMLString()"/>
    public string ToXMLString()
    {
      // Unlike ToXMLFile, this and GetXMLSchema return straight away without calling Execute.
      return queryauthgroupcollection.ToXMLString();
    }

    ///  <inheritdoc cref="SAPbobsCOM.QueryAuthGroupCollection.GetXMLSchema()"/>
    public string GetXMLSchema()
    {
      return queryauthgroupcollection.GetXMLSchema();
    }


    public override void DisposeImp()
    {
      Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;

    }

    public override object GetOriginalSapObject()
    {
      return queryauthgroupcollection;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic cast means a wrong object type is caught only at runtime, not at compile time.
      queryauthgroupcollection = (dynamic)newObject;
    }

    public System.Collections.IEnumerator GetEnumerator()
    {
        // Callers must loop with Count and Item instead, since enumeration always throws.
        throw new System.NotSupportedException();
    }
  }
}
