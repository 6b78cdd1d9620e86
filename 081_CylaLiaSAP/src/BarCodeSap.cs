/*
 * Wraps a SAPbobsCOM BarCode behind the BaseLayer.DI.BarCode interface, forwarding each property
 * and XML method directly to the held object. ToXMLFile, FromXMLFile and FromXMLString also pass
 * the held object and the operation name to the inherited Execute. The held object can be swapped
 * through Get/SetOriginalSapObject, and DisposeImp releases it.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{

	[Wraps(WrapperType = typeof(SAPbobsCOM.BarCode))]
	[Log]
	internal class BarCodeSap : BaseCOMBridge, BaseLayer.DI.BarCode
	{
		private SAPbobsCOM.BarCode barcode;
		/// <summary>
		/// Only stored and returned here; nothing in this class reads it.
		/// </summary>
		private string token;
		public SAPbobsCOM.BarCode OriginalSapObject {
			get {
				return barcode;
			}
			private set {
				barcode = value;
			}
		}
		public BarCodeSap(SAPbobsCOM.BarCode __barcode)
		{
			barcode = __barcode;
		}
		public string Token {
			get {
				return token;
			}

			set {
				token = value;
			}
		}
		/// <summary>
		/// Read-only; no setter is exposed.
		/// </summary>
		public int AbsEntry {
			get {
				return barcode.AbsEntry;
			}
		}

		public string ItemNo {
			get {
				return barcode.ItemNo;
			}

			set {
				barcode.ItemNo = value;
			}
		}

		public int UoMEntry {
			get {
				return barcode.UoMEntry;
			}

			set {
				barcode.UoMEntry = value;
			}
		}

		public string BarCode {
			get {
				return barcode.BarCode;
			}

			set {
				barcode.BarCode = value;
			}
		}

		public string FreeText {
			get {
				return barcode.FreeText;
			}

			set {
				barcode.FreeText = value;
			}
		}

		public void ToXMLFile(string bstrFileName)
		{
			barcode.ToXMLFile(bstrFileName);
			// Runs after the wrapped call has returned.
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			return barcode.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return barcode.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{
			barcode.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			barcode.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			// Nulling the field makes any later member access throw NullReferenceException.
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return barcode;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion is checked only at runtime, so an incompatible object fails
			// here rather than at compile time.
			barcode = (dynamic)newObject;
		}
	}
}
