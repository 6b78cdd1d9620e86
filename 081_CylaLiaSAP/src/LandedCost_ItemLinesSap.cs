/*
 * Wraps a SAP Business One COM collection of landed-cost item lines behind the
 * LandedCost_ItemLines interface and forwards each call to the held COM object. Item and Add wrap
 * the returned COM line with Wrapper.GetWrapper, passing this as parent. They also record a
 * descriptor in disposables that holds that wrapper and a lambda repeating the COM call. Most
 * forwarding members then call Execute with the member name, and DisposeImp releases the COM
 * object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using System.Collections.Generic;

namespace CylaLia.SAP {
  [Wraps(WrapperType = typeof(SAPbobsCOM.LandedCost_ItemLines))]
  partial class LandedCost_ItemLinesSap : BaseCOMBridge, LandedCost_ItemLines, IBaseSap {

    public SAPbobsCOM.LandedCost_ItemLines OriginalSapObject {
      get {
        return landedcost_itemlines;
      }
      private set {
        landedcost_itemlines = value;
      }
    }
    SAPbobsCOM.LandedCost_ItemLines landedcost_itemlines;
    public LandedCost_ItemLinesSap(SAPbobsCOM.LandedCost_ItemLines __landedcost_itemlines) {
      landedcost_itemlines = __landedcost_itemlines;
    }
    string token;
    public string Token { get { return token; } set { token = value; } }
    public int Count {
      get {
        return landedcost_itemlines.Count;
      }
    }
    public LandedCost_ItemLine Item(object vtIndex) {
      // The descriptor's lambda captures the same vtIndex, so calling it reads the same position
      // of the collection again.
      dynamic item = Wrapper.Wrapper.GetWrapper< SAPbobsCOM.LandedCost_ItemLine>(landedcost_itemlines.Item(vtIndex),this);
      this.disposables.Add(new DisposeDecriptor() {
          NameMethod="Item",
          GetOriginSAPValueMethod = () =>
          {return this.landedcost_itemlines.Item(vtIndex);},
          BaseObject  = item , 
      });
      Execute(OriginalSapObject, "Item");
      return item;
    }

    public LandedCost_ItemLine Add() {
      dynamic item = Wrapper.Wrapper.GetWrapper< SAPbobsCOM.LandedCost_ItemLine>(landedcost_itemlines.Add(),this);
      this.disposables.Add(new DisposeDecriptor() {
          NameMethod="Add",
          GetOriginSAPValueMethod = () =>
          {return this.landedcost_itemlines.Add();},
          BaseObject  = item , 
      });
      Execute(OriginalSapObject, "Add");
      return item;
    }

    public void ToXMLFile(string bstrFileName) {
      landedcost_itemlines.ToXMLFile(bstrFileName);
      Execute(OriginalSapObject, "ToXMLFile");
    }

    public string ToXMLString() {
      // Unlike ToXMLFile, this getter and GetXMLSchema return straight from the COM object without
      // calling Execute.
      return landedcost_itemlines.ToXMLString();
    }

    public string GetXMLSchema() {
      return landedcost_itemlines.GetXMLSchema();
    }

    public void Remove(object vtIndex) {
      landedcost_itemlines.Remove(vtIndex);
      Execute(OriginalSapObject, "Remove");
    }

    /// <summary>
    /// This releases the COM reference and clears the field, so forwarding calls have no object
    /// until SetOriginalSapObject supplies one.
    /// </summary>
    public override void DisposeImp() {
      Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }
    public override object GetOriginalSapObject() {
      return landedcost_itemlines;
    }
    public override void SetOriginalSapObject(object newObject) {
      // The dynamic cast moves the type check to run time, so an object that is not a
      // LandedCost_ItemLines throws on assignment.
      landedcost_itemlines = (dynamic)newObject;
    }

    public System.Collections.IEnumerator GetEnumerator()
    {
        // Enumeration is not supported, so iterate with Count and Item instead.
        throw new System.NotSupportedException();
    }
  }
}
