/*
 * Wraps a SAPbobsCOM SeriesLine COM object behind the CylaLia SeriesLine interface, forwarding
 * each property read and write directly to the wrapped object. The XML load and save methods first
 * call the COM method, then hand the wrapped object and the method name to the inherited Execute.
 * DisposeImp releases the COM object and clears the reference, so forwarding members throw
 * afterwards.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP {
  [PostSharp.Patterns.Diagnostics.Log]
  [Wraps(WrapperType = typeof(SAPbobsCOM.SeriesLine))]
  class SeriesLineSap : BaseCOMBridge, CylaLia.BaseLayer.DI.SeriesLine,IBaseSap {
    /// <summary>
    /// The single wrapped COM object; OriginalSapObject, GetOriginalSapObject and
    /// SetOriginalSapObject all read or replace this one field.
    /// </summary>
    private SAPbobsCOM.SeriesLine seriesline;
    /// <summary>
    /// Backing store for Token, held only in this wrapper and never passed to the COM object.
    /// </summary>
    private string qts;
    #region Objects originals
    public SAPbobsCOM.SeriesLine OriginalSapObject {
      get {
        return this.seriesline;
      }

      private set {
        this.seriesline = value;
      }
    }
    #endregion Objects originals
    public SeriesLineSap(SAPbobsCOM.SeriesLine __seriesline) {
      this.seriesline = __seriesline;
    }
    public string Token {
      get { return qts; }
      set { qts = value; }
    }
    public int Series {
      get { return this.seriesline.Series; }
    }
    public string Prefix {
      get { return this.seriesline.Prefix; }
      set { this.seriesline.Prefix = value; }
    }
    public int FirstNum {
      get { return this.seriesline.FirstNum; }
      set { this.seriesline.FirstNum = value; }
    }
    public int NextNum {
      get { return this.seriesline.NextNum; }
    }
    public int LastNum {
      get { return this.seriesline.LastNum; }
      set { this.seriesline.LastNum = value; }
    }
    public void ToXMLFile(string bstrFileName) {
      this.seriesline.ToXMLFile(bstrFileName);
      // Execute runs only after the COM call has finished, receiving the wrapped object and the
      // method name.
      this.Execute(OriginalSapObject, "ToXMLFile");
    }
    public string ToXMLString() {
      return this.seriesline.ToXMLString();
    }
    public string GetXMLSchema() {
      return this.seriesline.GetXMLSchema();
    }
    public void FromXMLFile(string bstrFileName) {
      this.seriesline.FromXMLFile(bstrFileName);
      this.Execute(OriginalSapObject, "FromXMLFile");
    }
    public void FromXMLString(string bstrXML) {
      this.seriesline.FromXMLString(bstrXML);
      this.Execute(OriginalSapObject, "FromXMLString");
    }
    public override void DisposeImp() {
      // Released before the reference is cleared, because nulling first would leave nothing to
      // release.
      Memory.ReleaseCOMObject(this.OriginalSapObject);
      this.OriginalSapObject = null;
    }
    public override object GetOriginalSapObject() {
      return this.seriesline;
    }
    public override void SetOriginalSapObject(object newObject) {
      // The dynamic conversion happens at runtime, so an object that is not a SeriesLine throws
      // here rather than failing at compile time.
      this.seriesline = (dynamic)newObject;
    }
  }
}
