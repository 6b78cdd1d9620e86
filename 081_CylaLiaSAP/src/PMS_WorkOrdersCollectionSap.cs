/*
 * Wraps a SAP Business One DI work-order collection behind the CylaLia interface and forwards each
 * call to the held COM object. Item and Add wrap the returned row through the wrapper factory,
 * with this instance as parent. They also record a descriptor in the inherited disposables list
 * and then report the call through Execute. DisposeImp releases the COM object and clears the
 * field, so later member calls throw until SetOriginalSapObject supplies a new one. Callers walk
 * the collection with Count and Item, since enumeration is not supported.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.SAP
{
  [Log(LogLevel.Trace)]
  [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.PMS_WorkOrdersCollection))]
  class PMS_WorkOrdersCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PMS_WorkOrdersCollection
  {
    private SAPbobsCOM.PMS_WorkOrdersCollection pms_workorderscollection;
    /// <summary>
    /// Backing value for Token; nothing in this class reads it except the Token getter.
    /// </summary>
    private string pbk;
    public SAPbobsCOM.PMS_WorkOrdersCollection OriginalSapObject

    {
      get
      {
        return pms_workorderscollection;
      }
      private set
      {
        pms_workorderscollection = value;
      }
    }
    public PMS_WorkOrdersCollectionSap(SAPbobsCOM.PMS_WorkOrdersCollection __pms_workorderscollection)
    {
      pms_workorderscollection = __pms_workorderscollection;
    }
    public string Token

    {
      get
      {
        return pbk;
      }
      set
      {
        pbk = value;
      }
    }
    public int Count

    {
      get
      {
        return pms_workorderscollection.Count;
      }
    }

    public CylaLia.BaseLayer.DI.PMS_WorkOrderData Item(object vtIndex)
    {
      dynamic ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_WorkOrderData>(pms_workorderscollection.Item(vtIndex), this);
      // Each time the descriptor's lambda runs, it repeats the SAP Item call with the captured
      // vtIndex.
      disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => pms_workorderscollection.Item(vtIndex), NameMethod = "Item" });
      dynamic ret_ = ret;
      Execute(OriginalSapObject, "Item");
      return ret_;
    }

    public CylaLia.BaseLayer.DI.PMS_WorkOrderData Add()
    {
      dynamic ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_WorkOrderData>(pms_workorderscollection.Add(), this);
      // Each time this lambda runs, it makes a fresh SAP Add call.
      disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => pms_workorderscollection.Add(), NameMethod = "Add" });
      dynamic ret_ = ret;
      Execute(OriginalSapObject, "Add");
      return ret_;
    }

    public void ToXMLFile(string bstrFileName)
    {
      pms_workorderscollection.ToXMLFile(bstrFileName);
      Execute(OriginalSapObject, "ToXMLFile");
    }
    /// <summary>
    /// Unlike ToXMLFile, this method and GetXMLSchema return the SAP result without calling
    /// Execute.
    /// </summary>
    public string ToXMLString()
    {
      string ret = pms_workorderscollection.ToXMLString();
      return ret;
    }
    public string GetXMLSchema()
    {
      string ret = pms_workorderscollection.GetXMLSchema();
      return ret;
    }
    public override void DisposeImp()
    {
      Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }
    public override object GetOriginalSapObject()
    {
      return pms_workorderscollection;
    }
    public override void SetOriginalSapObject(object newObject)
    {
      // The value is converted at runtime, so an object of an incompatible type throws a
      // RuntimeBinderException here.
      pms_workorderscollection = (dynamic)newObject;
    }

    public System.Collections.IEnumerator GetEnumerator()
    {
        // This always throws, so a foreach over this wrapper fails at its first step.
        throw new System.NotSupportedException();
    }
  }
}
