/*
 * Wraps an SAP DI API expense type COM object behind the base layer's ExpenseTypeData interface.
 * Each property reads or writes straight through to the wrapped object, and the yes/no enum is
 * converted between the two enum types. XML export and import calls are forwarded too. The file
 * save and both loads also pass the wrapped object and the method's name to the bridge's Execute.
 * Disposal releases the COM object and drops the reference.
 */
using System;

namespace CylaLia.SAP
{
	[CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ExpenseTypeData))]
	internal class ExpenseTypeDataSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ExpenseTypeData, System.IDisposable, CylaLia.BaseLayer.IBaseSap
	{
		private SAPbobsCOM.ExpenseTypeData expensetypedata;
		private string token;

		public SAPbobsCOM.ExpenseTypeData OriginalSapObject {
			get {
				return expensetypedata;
			}
			private set {
				this.expensetypedata = value;
			}
		}

		public ExpenseTypeDataSap(SAPbobsCOM.ExpenseTypeData __expensetypedata)
		{
			this.expensetypedata = __expensetypedata;
		}

		public string Token {
			get {
				return this.token;
			}
			set {
				this.token = value;
			}
		}

		public string ExpenseType {
			get {
				return expensetypedata.ExpenseType;
			}
			set {
				expensetypedata.ExpenseType = value;
			}
		}

		public string ExpenseName {
			get {
				return expensetypedata.ExpenseName;
			}
			set {
				expensetypedata.ExpenseName = value;
			}
		}

		public string ExpenseAccount {
			get {
				return expensetypedata.ExpenseAccount;
			}
			set {
				expensetypedata.ExpenseAccount = value;
			}
		}

		/// <summary>
		/// Every get and set converts between the base-layer and SAP enums, so callers never see
		/// the SAP type.
		/// </summary>
		public CylaLia.BaseLayer.DI.BoYesNoEnum PaidByCompany {
			get {
				return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(expensetypedata.PaidByCompany);
			}
			set {
				expensetypedata.PaidByCompany = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}

		public string VatGroup {
			get {
				return expensetypedata.VatGroup;
			}
			set {
				expensetypedata.VatGroup = value;
			}
		}

		public void ToXMLFile (string bstrFileName)
		{
			expensetypedata.ToXMLFile(bstrFileName);
			// Execute runs only after the SAP call has returned, so an exception from the SAP call
			// skips it.
			Execute(this.OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString ()
		{
			return expensetypedata.ToXMLString();
		}

		public string GetXMLSchema ()
		{
			return expensetypedata.GetXMLSchema();
		}

		public void FromXMLFile (string bstrFileName)
		{
			expensetypedata.FromXMLFile(bstrFileName);
			Execute(this.OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString (string bstrXML)
		{
			expensetypedata.FromXMLString(bstrXML);
			Execute(this.OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp()
		{
			// Properties use the field directly, so after it is nulled here they cannot be used on
			// this wrapper.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return expensetypedata;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check to run time, so an object of another type
			// fails here instead of at compile time.
			expensetypedata = (dynamic)newObject;
		}
	}
}
