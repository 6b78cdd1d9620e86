/*
 * Adapts an SAP Business One DI API legal-data detail COM object to the
 * BaseLayer.DI.LegalDataDetail interface. The constructor stores the wrapped object in a single
 * field. The data properties read and write straight through to it, and the line type is converted
 * between the two enum types. The XML load and save methods that take a file or string call the
 * COM object and then hand it to the inherited Execute step. DisposeImp releases the COM object
 * and clears the field.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;
using SAPbobsCOM;

namespace CylaLia.SAP
{
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.LegalDataDetail))]
	internal class LegalDataDetailSap : BaseCOMBridge, BaseLayer.DI.LegalDataDetail
	{
		private SAPbobsCOM.LegalDataDetail legaldatadetail;

		public SAPbobsCOM.LegalDataDetail OriginalSapObject
		{
			get
			{
				return this.legaldatadetail;
			}
			private set
			{
				this.legaldatadetail = value;
			}
		}

		public LegalDataDetailSap(SAPbobsCOM.LegalDataDetail __legaldatadetail)
		{
			this.legaldatadetail = __legaldatadetail;
		}

		/// <summary>
		/// The token lives only in this wrapper and is never passed to the SAP object.
		/// </summary>
		string _Token;

		public string Token
		{
			get { return _Token; }
			set { _Token = value; }
		}

		public int DocEntry
		{
			get { return legaldatadetail.DocEntry; }
		}

		public int LineSequence
		{
			get { return legaldatadetail.LineSequence; }
		}

		public BaseLayer.DI.LegalDataLineTypeEnum LineType
		{
			get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.LegalDataLineTypeEnum>(legaldatadetail.LineType); }
			set { legaldatadetail.LineType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.LegalDataLineTypeEnum>(value); }
		}

		public string TaxCode
		{
			get { return legaldatadetail.TaxCode; }
			set { legaldatadetail.TaxCode = value; }
		}

		public double TaxRate
		{
			get { return legaldatadetail.TaxRate; }
			set { legaldatadetail.TaxRate = value; }
		}

		public double amount
		{
			get { return legaldatadetail.amount; }
			set { legaldatadetail.amount = value; }
		}

		/// <summary>
		/// Execute runs only after the COM call returns, and it receives the same wrapped object
		/// and the method name.
		/// </summary>
		public void ToXMLFile(string bstrFileName)
		{
			legaldatadetail.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			return legaldatadetail.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return legaldatadetail.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{
			legaldatadetail.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			legaldatadetail.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			// Clearing the field also makes GetOriginalSapObject return null after disposal.
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return legaldatadetail;
		}

		/// <summary>
		/// The dynamic cast defers the type check to run time, so a non-LegalDataDetail object
		/// makes this assignment throw a RuntimeBinderException.
		/// </summary>
		public override void SetOriginalSapObject(object newObject)
		{
			legaldatadetail = (dynamic)newObject;
		}
	}
}
