/*
 * Adapts a SAPbobsCOM bank statement line to the CylaLia interface by forwarding each property and
 * XML call to one held COM object. Only the account code and sequence are writable; date,
 * reference, amount and details are read-only. The three void XML methods pass the wrapped object
 * and method name to the inherited Execute after the COM call, while the string-returning ones
 * return the COM result directly. Disposal releases the COM object and clears the field, so each
 * forwarding member needs a non-null wrapped object.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
namespace CylaLia.SAP {
	[Wraps(WrapperType = typeof(ReconciliationBankStatementLine))]
	internal class ReconciliationBankStatementLineSap:BaseCOMBridge,CylaLia.BaseLayer.DI.ReconciliationBankStatementLine,IDisposable,IBaseSap {
		private ReconciliationBankStatementLine reconciliationbankstatementline;
		public ReconciliationBankStatementLine OriginalSapObject {
			get {
				return reconciliationbankstatementline;
			}
			private set {
				reconciliationbankstatementline = value;
			}
		}
		/// <summary>
		/// The object is stored without a null check, so a null only surfaces when a member is
		/// first used.
		/// </summary>
		public ReconciliationBankStatementLineSap(ReconciliationBankStatementLine __reconciliationbankstatementline) {
			reconciliationbankstatementline = __reconciliationbankstatementline;
		}
		/// <summary>
		/// Token lives only in this wrapper and is never passed to the COM object.
		/// </summary>
		private string token;
		public string Token {
			get {
				return token;
			}
			set {
				token=value;
			}
		}
		public string BankStatementAccountCode {
			get {
				return reconciliationbankstatementline.BankStatementAccountCode; 
			}
			set {
				reconciliationbankstatementline.BankStatementAccountCode= value;
			}
		}
		public int Sequence {
			get {
				return reconciliationbankstatementline.Sequence; 
			}
			set {
				reconciliationbankstatementline.Sequence= value;
			}
		}
		public System.DateTime Date {
			get {
				return reconciliationbankstatementline.Date; 
			}
		}
		public string Ref1 {
			get {
				return reconciliationbankstatementline.Ref1; 
			}
		}
		public double amount {
			get {
				return reconciliationbankstatementline.amount; 
			}
		}
		public string Details {
			get {
				return reconciliationbankstatementline.Details; 
			}
		}
		public void ToXMLFile(string bstrFileName) {
			reconciliationbankstatementline.ToXMLFile(bstrFileName);
			this.Execute(this.OriginalSapObject,"ToXMLFile");
		}
		public string ToXMLString() {
			string ret_val=reconciliationbankstatementline.ToXMLString();
			return ret_val;
		}
		public string GetXMLSchema() {
			string ret_val=reconciliationbankstatementline.GetXMLSchema();
			return ret_val;
		}
		public void FromXMLFile(string bstrFileName) {
			reconciliationbankstatementline.FromXMLFile(bstrFileName);
			this.Execute(this.OriginalSapObject,"FromXMLFile");
		}
		public void FromXMLString(string bstrXML) {
			reconciliationbankstatementline.FromXMLString(bstrXML);
			this.Execute(this.OriginalSapObject,"FromXMLString");
		}
		/// <summary>
		/// The object is released before the field is nulled, so later member calls throw
		/// NullReferenceException.
		/// </summary>
		public override void DisposeImp() {
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			OriginalSapObject=null;
		}
		public override object GetOriginalSapObject() {
			return reconciliationbankstatementline;
		}
		/// <summary>
		/// The dynamic value is converted at run time, so an incompatible object throws here.
		/// </summary>
		public override void SetOriginalSapObject(dynamic newObject) {
			reconciliationbankstatementline=newObject;
		}
	}
}
