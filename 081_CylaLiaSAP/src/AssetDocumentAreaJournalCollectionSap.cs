/*
 * Wraps an SAP Business One DI API COM collection of asset document area journals behind the
 * CylaLia interface, forwarding Count, Item, Add and the XML calls to the held COM object. Item
 * and Add wrap each returned journal with this instance as parent and record the wrapper in the
 * inherited disposables list. Item, Add and ToXMLFile then pass the method name to the inherited
 * Execute. DisposeImp releases the COM object.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
  [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.AssetDocumentAreaJournalCollection))]
  class AssetDocumentAreaJournalCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AssetDocumentAreaJournalCollection, IDisposable, IBaseSap
  {
    private SAPbobsCOM.AssetDocumentAreaJournalCollection assetdocumentareajournalcollection;
    /// <summary>
    /// Only stored and returned here; nothing in this class reads it.
    /// </summary>
    private string token;
    public SAPbobsCOM.AssetDocumentAreaJournalCollection OriginalSapObject
    {
      get
      {
        return assetdocumentareajournalcollection;
      }
      private set
      {
        assetdocumentareajournalcollection = value;
      }
    }
    public AssetDocumentAreaJournalCollectionSap(SAPbobsCOM.AssetDocumentAreaJournalCollection __assetdocumentareajournalcollection)
    {
      assetdocumentareajournalcollection = __assetdocumentareajournalcollection;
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
        return assetdocumentareajournalcollection.Count;
      }
    }
    public CylaLia.BaseLayer.DI.AssetDocumentAreaJournal Item(object vtIndex)
    {
      // The wrapper is created with this collection as its parent.
      dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetDocumentAreaJournal>(assetdocumentareajournalcollection.Item(vtIndex), this);
      // The descriptor keeps a delegate that re-reads the same index from the COM collection, plus
      // the method name.
      disposables.Add(new DisposeDecriptor() { BaseObject = wrapper, GetOriginSAPValueMethod = () => assetdocumentareajournalcollection.Item(vtIndex), NameMethod = "Item" });
      Execute(OriginalSapObject, "Item");
      return wrapper;
    }
    public CylaLia.BaseLayer.DI.AssetDocumentAreaJournal Add()
    {
      dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetDocumentAreaJournal>(assetdocumentareajournalcollection.Add(), this);
      disposables.Add(new DisposeDecriptor() { BaseObject = wrapper, GetOriginSAPValueMethod = () => assetdocumentareajournalcollection.Add(), NameMethod = "Add" });
      Execute(OriginalSapObject, "Add");
      return wrapper;
    }
    public void ToXMLFile(string bstrFileName)
    {
      assetdocumentareajournalcollection.ToXMLFile(bstrFileName);
      Execute(OriginalSapObject, "ToXMLFile");
    }
    public string ToXMLString()
    {
      return assetdocumentareajournalcollection.ToXMLString();
    }
    public string GetXMLSchema()
    {
      return assetdocumentareajournalcollection.GetXMLSchema();
    }
    public override void DisposeImp()
    {
      // After release the field is set to null, so any later forwarding call dereferences null.
      Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }
    public override object GetOriginalSapObject()
    {
      return assetdocumentareajournalcollection;
    }
    public override void SetOriginalSapObject(object newObject)
    {
      // Assigning through dynamic converts at runtime, so an object of another type fails here
      // rather than at compile time.
      assetdocumentareajournalcollection = (dynamic)newObject;
    }

    public System.Collections.IEnumerator GetEnumerator()
    {
        // foreach over this wrapper throws; use Count with Item instead.
        throw new System.NotSupportedException();
    }
  }
}
