/*
 * Adapts a SAPbobsCOM PM_ActivityData COM object to the CylaLia.BaseLayer.DI.PM_ActivityData
 * interface by forwarding each property and XML call to the wrapped object. The user-field wrapper
 * is built on first read and registered with the base class's disposables list. After loading from
 * an XML file or string, and after saving to a file, the call name is passed to Execute together
 * with the wrapped object.
 */
using SAPbobsCOM;
using System;

namespace CylaLia.SAP {
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Wrapper;
    using CylaLia.SAP.Common;
    
    [Wraps(WrapperType = typeof(SAPbobsCOM.PM_ActivityData))]
	internal class PM_ActivityDataSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.PM_ActivityData {
        
		private SAPbobsCOM.PM_ActivityData pm_activitydata;
		
		/// <summary>
		/// Held only by this wrapper; Token is never passed to the COM object.
		/// </summary>
		private string pby;
		
		private CylaLia.BaseLayer.DI.Fields userfields;
		
		public SAPbobsCOM.PM_ActivityData OriginalSapObject { 
			get {
				return this.pm_activitydata;
			}
			private set {
				this.pm_activitydata = value;
			}
		}
		
		public PM_ActivityDataSap(SAPbobsCOM.PM_ActivityData __pm_activitydata) {
			this.pm_activitydata = __pm_activitydata;			
		}
		
		public string Token { 
			get {
				return this.pby;
			} 
			set {
				this.pby = value;
			}
		}
		
		public int LineId { 
			get {
				return this.pm_activitydata.LineId;
			} 
		}
		
		public int StageID { 
			get {
				return this.pm_activitydata.StageID;
			} 
			set {
				this.pm_activitydata.StageID = value;
			}
		}
		
		public int ActivityID { 
			get {
				return this.pm_activitydata.ActivityID;
			} 
			set {
				this.pm_activitydata.ActivityID = value;
			}
		}
		
		public CylaLia.BaseLayer.DI.Fields UserFields { 
			get {
				// Built once per instance, so repeated reads return the same wrapper and add only
				// one dispose descriptor.
				if ((this.userfields == null)) {
					this.userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(this.pm_activitydata.UserFields, this);
					// The descriptor's callback reads UserFields from whatever pm_activitydata
					// holds at call time, so it follows a replacement made through
					// SetOriginalSapObject.
					this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() {
                                BaseObject = this.userfields,
                                GetOriginSAPValueMethod = () => { return this.pm_activitydata.UserFields; },
                                NameProperty = "UserFields"
                            });
				}
				return this.userfields;
			}
		}
		
		public void ToXMLFile(string bstrFileName) {
			this.pm_activitydata.ToXMLFile(bstrFileName);
			this.Execute(this.OriginalSapObject, "ToXMLFile");
		}
		
		public string ToXMLString() {
			return this.pm_activitydata.ToXMLString();
		}
		
		public string GetXMLSchema() {
			return this.pm_activitydata.GetXMLSchema();
		}
		
		public void FromXMLFile(string bstrFileName) {
			this.pm_activitydata.FromXMLFile(bstrFileName);
			this.Execute(this.OriginalSapObject, "FromXMLFile");
		}
		
		public void FromXMLString(string bstrXML) {
			this.pm_activitydata.FromXMLString(bstrXML);
			this.Execute(this.OriginalSapObject, "FromXMLString");
		}
		
		public override void DisposeImp() {
			// Releases the COM reference, then clears the field so the released object is no
			// longer reached through this wrapper.
			Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;
		}
		
		public override object GetOriginalSapObject() {
			return this.pm_activitydata;
		}
		
		public override void SetOriginalSapObject(object newObject) {
			// The cast throws InvalidCastException for any non-null object that is not a
			// PM_ActivityData; the cached userfields wrapper is kept as is.
			this.pm_activitydata = ((SAPbobsCOM.PM_ActivityData)(newObject));
		}
	}
}
