/*
 * Wraps a SAP Business One activity data COM object behind the base layer's activity data
 * interface. Each property reads or writes the wrapped object directly, and the yes/no fields are
 * converted between the two enum types on every access. The XML save and load methods call the COM
 * object first, then pass it to Execute with the operation name. Disposal releases the COM object
 * and clears the reference, so the wrapper cannot be used after that.
 */
using System;
using SAPbobsCOM;
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP {
  [Wraps(WrapperType = typeof(SAPbobsCOM.PMC_ActivityData))]
  [Log]
  class PMC_ActivityDataSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PMC_ActivityData {
    /// <summary>
    /// Backing field for OriginalSapObject and the target of every forwarded call; once DisposeImp
    /// sets it to null, any property or method here throws NullReferenceException.
    /// </summary>
    private PMC_ActivityData pmc_activitydata;
    /// <summary>
    /// Held only in this wrapper and never sent to the COM object.
    /// </summary>
    private string owz;
    public PMC_ActivityData OriginalSapObject {
      get {
        return this.pmc_activitydata;
      }
      private set {
        this.pmc_activitydata = value;
      }
    }
    public PMC_ActivityDataSap( PMC_ActivityData __pmc_activitydata ) {
      this.pmc_activitydata = __pmc_activitydata;
    }
    public string Token {
      get {
        return this.owz;
      }
      set {
        this.owz = value;
      }
    }
    public int ActivityID {
      get {
        return this.pmc_activitydata.ActivityID;
      }
      set {
        this.pmc_activitydata.ActivityID = value;
      }
    }
    public string ActivityType {
      get {
        return this.pmc_activitydata.ActivityType;
      }
      set {
        this.pmc_activitydata.ActivityType = value;
      }
    }
    public string LaborItem {
      get {
        return this.pmc_activitydata.LaborItem;
      }
      set {
        this.pmc_activitydata.LaborItem = value;
      }
    }
    public CylaLia.BaseLayer.DI.BoYesNoEnum IsChargeable {
      get {
        // The SAP value is boxed to object because ConvertEnum takes object; the setter below
        // converts the other way.
        return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>( (System.Object) this.pmc_activitydata.IsChargeable );
      }
      set {
        this.pmc_activitydata.IsChargeable = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>( (System.Object) value );
      }
    }
    public CylaLia.BaseLayer.DI.BoYesNoEnum IsAbsence {
      get {
        return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>( (System.Object) this.pmc_activitydata.IsAbsence );
      }
      set {
        this.pmc_activitydata.IsAbsence = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>( (System.Object) value );
      }
    }
    public void ToXMLFile( string bstrFileName ) {
      this.pmc_activitydata.ToXMLFile( bstrFileName );
      // Execute gets the object only after the file is written.
      Execute(OriginalSapObject, "ToXMLFile");
    }
    public string ToXMLString() {
      return this.pmc_activitydata.ToXMLString();
    }
    public string GetXMLSchema() {
      return this.pmc_activitydata.GetXMLSchema();
    }
    public void FromXMLFile( string bstrFileName ) {
      this.pmc_activitydata.FromXMLFile( bstrFileName );
      Execute(OriginalSapObject, "FromXMLFile");
    }
    public void FromXMLString( string bstrXML ) {
      this.pmc_activitydata.FromXMLString( bstrXML );
      Execute(OriginalSapObject, "FromXMLString");
    }
    public override void DisposeImp() {
      // Release happens before the reference is cleared, since clearing it first would leave
      // nothing to release.
      Memory.ReleaseCOMObject( (System.Object) this.OriginalSapObject );
      this.OriginalSapObject = null;
    }
    public override object GetOriginalSapObject() {
      return OriginalSapObject;
    }
    public override void SetOriginalSapObject(object newObject) {
      // The dynamic cast defers the type check to run time, so an object of the wrong type fails
      // here and not at compile time.
      this.pmc_activitydata = (dynamic) newObject;
    }
  }
}
