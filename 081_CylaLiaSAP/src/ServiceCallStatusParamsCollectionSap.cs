/*
 * Wraps a SAP Business One ServiceCallStatusParamsCollection COM object behind the CylaLia
 * interface and forwards each call to it. Item and Add wrap the returned element with this
 * instance as parent, register it in the disposables list with a delegate that produces the COM
 * value again, then call Execute with the operation name. DisposeImp releases the COM object and
 * clears the reference, and Get/SetOriginalSapObject let the base class read or replace it.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
  [Wraps(WrapperType = typeof (SAPbobsCOM.ServiceCallStatusParamsCollection))]
  internal partial class ServiceCallStatusParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallStatusParamsCollection, IDisposable, IBaseSap
  {
    /// <summary>
    /// Underlying COM collection that every member forwards to; it is null after DisposeImp.
    /// </summary>
    private SAPbobsCOM.ServiceCallStatusParamsCollection servicecallstatusparamscollection;
    private string token;

    public SAPbobsCOM.ServiceCallStatusParamsCollection OriginalSapObject
    {
      get
        => this.servicecallstatusparamscollection;
      private set
      {
        this.servicecallstatusparamscollection = value;
      }
    }

    public ServiceCallStatusParamsCollectionSap(SAPbobsCOM.ServiceCallStatusParamsCollection __servicecallstatusparamscollection)
    {
      this.servicecallstatusparamscollection = __servicecallstatusparamscollection;
    }

    public string Token
    {
      get
        => this.token;
      set
      {
        this.token = value;
      }
    }

    public int Count => this.servicecallstatusparamscollection.Count;

    public CylaLia.BaseLayer.DI.ServiceCallStatusParams Item(object vtIndex)
    {
      // vtIndex goes unchanged to the COM Item call, and the wrapper is built with this instance
      // as its parent.
      dynamic origin = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallStatusParams>(this.servicecallstatusparamscollection.Item(vtIndex), this);
      // The descriptor pairs the wrapper with a delegate that fetches the same element again by
      // vtIndex, so the base class can reach a current COM value later.
      this.disposables.Add(new DisposeDecriptor()
      {
        BaseObject = origin,
        GetOriginSAPValueMethod = ( () => this.servicecallstatusparamscollection.Item(vtIndex)),
        NameMethod = nameof (Item)
      });
      // Execute runs only after the wrapper is registered, receiving the raw COM object and the
      // operation name.
      this.Execute((object) this.OriginalSapObject, nameof (Item));
      return origin;
    }

    public CylaLia.BaseLayer.DI.ServiceCallStatusParams Add()
    {
      // Creates a new element in the COM collection and wraps it the same way as Item.
      dynamic origin = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallStatusParams>(this.servicecallstatusparamscollection.Add(), this);
      this.disposables.Add(new DisposeDecriptor()
      {
        BaseObject = origin,
        GetOriginSAPValueMethod = ( () => this.servicecallstatusparamscollection.Add()),
        NameMethod = nameof (Add)
      });
      this.Execute((object) this.OriginalSapObject, nameof (Add));
      return origin;
    }

    public void ToXMLFile(string bstrFileName)
    {
      this.servicecallstatusparamscollection.ToXMLFile(bstrFileName);
      this.Execute((object) this.OriginalSapObject, nameof (ToXMLFile));
    }

    public string ToXMLString() => this.servicecallstatusparamscollection.ToXMLString();

    public string GetXMLSchema() => this.servicecallstatusparamscollection.GetXMLSchema();

    public override void DisposeImp()
    {
      // Released before the field is nulled, because the property is the only reference used for
      // the release.
      Memory.ReleaseCOMObject((object) this.OriginalSapObject);
      this.OriginalSapObject = (SAPbobsCOM.ServiceCallStatusParamsCollection) null;
    }

    public override object GetOriginalSapObject() => (object) this.servicecallstatusparamscollection;

    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic conversion is checked at runtime, so an object of any other type fails here
      // rather than at compile time.
      this.servicecallstatusparamscollection = (dynamic) newObject;
    }

    public System.Collections.IEnumerator GetEnumerator()
    {
        throw new System.NotSupportedException();
    }
  }
}
