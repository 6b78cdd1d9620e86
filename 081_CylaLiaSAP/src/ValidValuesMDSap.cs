/*
 * Wraps an SAP Business One DI API ValidValuesMD COM object behind the ValidValuesMD interface,
 * forwarding Count, Value, Description, Add, SetCurrentLine and Delete to it. Add, SetCurrentLine
 * and Delete each pass the wrapped object and their own name to Execute after the COM call.
 * DisposeImp releases the COM object and nulls the reference, so later member calls fail.
 */
using System;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
namespace CylaLia.SAP {
	[Wraps(WrapperType = typeof(SAPbobsCOM.ValidValuesMD))]
	internal class ValidValuesMDSap : BaseCOMBridge, ValidValuesMD, IDisposable, IBaseSap {
		public SAPbobsCOM.ValidValuesMD OriginalSapObject {
			get {
				return validvaluesmd;
			}
			private set {
				validvaluesmd = value;
			}
		}
		private SAPbobsCOM.ValidValuesMD validvaluesmd;
		public ValidValuesMDSap(SAPbobsCOM.ValidValuesMD __validvaluesmd) {
			validvaluesmd = __validvaluesmd;
		}
		/// <summary>
		/// Held only in this wrapper and never passed to the COM object.
		/// </summary>
		private string token;
		public string Token {
			get {
				return token;
			}
			set {
				token = value;
			}
		}
		public int Count {
			get {
				return validvaluesmd.Count;
			}
		}
		public string Value {
			get {
				return validvaluesmd.Value;
			}
			set {
				validvaluesmd.Value = value;
			}
		}
		public string Description {
			get {
				return validvaluesmd.Description;
			}
			set {
				validvaluesmd.Description = value;
			}
		}
		public void Add() {
			validvaluesmd.Add();
			Execute(OriginalSapObject, "Add");
		}
		public void SetCurrentLine(int LineNum) {
			validvaluesmd.SetCurrentLine(LineNum);
			Execute(OriginalSapObject, "SetCurrentLine");
		}
		public void Delete() {
			validvaluesmd.Delete();
			Execute(OriginalSapObject, "Delete");
		}
		public override void DisposeImp() {
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		public override object GetOriginalSapObject() {
			return validvaluesmd;
		}
		public override void SetOriginalSapObject(object newObject) {
			// The dynamic cast converts at runtime, so an object of another type throws here
			// instead of failing at compile time.
			validvaluesmd = (dynamic)newObject;
		}
    }
}
