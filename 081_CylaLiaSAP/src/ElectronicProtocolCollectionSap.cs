/*
 * Wraps a SAP Business One ElectronicProtocolCollection COM object, forwarding each call to it.
 * Item and Add wrap the returned protocol with this collection as parent, then record it in the
 * inherited disposables list with a delegate that can fetch the underlying COM value again. Both
 * then call Execute with the operation name. DisposeImp releases the COM object, and the
 * Get/SetOriginalSapObject overrides let the base class read or replace it.
 */
namespace CylaLia.SAP
{
  using System;

  using CylaLia.BaseLayer.DI;
  using CylaLia.SAP.BaseCom;
  using CylaLia.SAP.Common;
  using CylaLia.SAP.Wrapper;

  /// <summary>
  /// Wrapper for ElectronicProtocolCollection
  /// </summary>	
  [Wraps(WrapperType = typeof(SAPbobsCOM.ElectronicProtocolCollection))]
  internal class ElectronicProtocolCollectionSap : BaseCOMBridge, ElectronicProtocolCollection
  {
    /// <summary>
    /// Underlying COM collection; it is null after DisposeImp, so members that dereference it must
    /// not be called afterwards.
    /// </summary>
    private SAPbobsCOM.ElectronicProtocolCollection electronicprotocolcollection;

    public SAPbobsCOM.ElectronicProtocolCollection OriginalSapObject
    {
      get
      {
        return this.electronicprotocolcollection;
      }

      private set
      {
        this.electronicprotocolcollection = value;
      }
    }

    public ElectronicProtocolCollectionSap(SAPbobsCOM.ElectronicProtocolCollection __electronicprotocolcollection)
    {
      this.electronicprotocolcollection = __electronicprotocolcollection;
    }

    /// <summary>
    /// Held only in this wrapper and never passed to the COM object.
    /// </summary>
    private string token;

    public string Token
    {
      get
      {
        return this.token;
      }

      set
      {
        this.token = value;
      }
    }

    public int Count
    {
      get
      {
        // Read from the COM object on every access, with nothing cached.
        return this.electronicprotocolcollection.Count;
      }
    }

    public ElectronicProtocol Item(object vtIndex)
    {
      // The wrapper is created with this collection as its parent.
      var res = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ElectronicProtocol>(this.electronicprotocolcollection.Item(vtIndex), this);
      // The lambda captures vtIndex, so a re-fetch looks up the same position or key again.
      disposables.Add(new DisposeDecriptor() { BaseObject = res, GetOriginSAPValueMethod = () => this.electronicprotocolcollection.Item(vtIndex), NameMethod = "Item" });
      this.Execute(this.OriginalSapObject, "Item");
      return res;
    }

    public ElectronicProtocol Add()
    {
      var res = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ElectronicProtocol>(this.electronicprotocolcollection.Add(), this);
      disposables.Add(new DisposeDecriptor() { BaseObject = res, GetOriginSAPValueMethod = () => this.electronicprotocolcollection.Add(), NameMethod = "Add" });
      this.Execute(this.OriginalSapObject, "Add");
      return res;
    }

    public void ToXMLFile(string bstrFileName)
    {
      this.electronicprotocolcollection.ToXMLFile(bstrFileName);
      this.Execute(this.OriginalSapObject, "ToXMLFile");
    }

    public string ToXMLString()
    {
      var res = this.electronicprotocolcollection.ToXMLString();
      return res;
    }

    public string GetXMLSchema()
    {
      var res = this.electronicprotocolcollection.GetXMLSchema();
      return res;
    }

    public override void DisposeImp()
    {
      Memory.ReleaseCOMObject(this.OriginalSapObject);
      // Uses the private setter so the field and the property stay in step.
      this.OriginalSapObject = null;
    }

    public override object GetOriginalSapObject()
    {
      return this.electronicprotocolcollection;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The cast throws InvalidCastException if newObject is not an ElectronicProtocolCollection.
      this.electronicprotocolcollection = (SAPbobsCOM.ElectronicProtocolCollection)newObject;
    }

    public System.Collections.IEnumerator GetEnumerator()
    {
        throw new System.NotSupportedException();
    }
  }
}
