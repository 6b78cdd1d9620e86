/*
 * Wraps an SAP DI API AdvancedGLAccountReturnParams COM object behind the base-layer interface,
 * forwarding the account code read and XML import and export to it. After writing an XML file or
 * loading XML, it also passes the wrapped object and method name to the inherited Execute.
 * Disposal releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP {

	[Wraps(WrapperType = typeof(SAPbobsCOM.AdvancedGLAccountReturnParams))]

	class AdvancedGLAccountReturnParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdvancedGLAccountReturnParams {
		/// <summary>
		/// Backing store shared by OriginalSapObject and SetOriginalSapObject.
		/// </summary>
		private SAPbobsCOM.AdvancedGLAccountReturnParams advancedglaccountreturnparams;

		public SAPbobsCOM.AdvancedGLAccountReturnParams OriginalSapObject {
			get {
				return advancedglaccountreturnparams;
			}

			private set {
				advancedglaccountreturnparams = value;
			}
		}

		public AdvancedGLAccountReturnParamsSap(SAPbobsCOM.AdvancedGLAccountReturnParams __advancedglaccountreturnparams) {
			this.advancedglaccountreturnparams = __advancedglaccountreturnparams;
		}

		public string Token { get; set; }

		public string AccountCode {
			get {
				return OriginalSapObject.AccountCode;
			}
		}

		public void ToXMLFile(string bstrFileName) {
			OriginalSapObject.ToXMLFile(bstrFileName);
			// Runs only after the COM call returns without throwing.
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString() {
			return OriginalSapObject.ToXMLString();
		}

		public string GetXMLSchema() {
			return OriginalSapObject.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName) {
			OriginalSapObject.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML) {
			OriginalSapObject.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp() {
			// Releases before nulling so the COM reference is still reachable; afterwards members
			// reading OriginalSapObject throw NullReferenceException.
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject() {
			return OriginalSapObject;
		}
		public override void SetOriginalSapObject(object newObject) {
			// The dynamic conversion fails at runtime, not compile time, if newObject is another
			// type.
			advancedglaccountreturnparams = (dynamic)newObject;
		}

	}
}
