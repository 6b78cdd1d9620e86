/*
 * Wraps an SAPbobsCOM.TaxInvoiceReportLine COM object behind the BaseLayer.DI.TaxInvoiceReportLine
 * interface. Every read-only property forwards to the wrapped object, and LineType is also
 * converted to the layer's own enum. The XML methods forward as well. ToXMLFile, FromXMLFile and
 * FromXMLString then pass the wrapped object and the method name to Execute. DisposeImp releases
 * the COM object and clears the field, so any later member access throws NullReferenceException.
 */
using System;
namespace CylaLia.SAP
{
	using CylaLia.SAP.BaseCom;
	using CylaLia.SAP.Wrapper;

	using NLog;

	using PostSharp.Patterns.Diagnostics;

	[Wrapper.Wraps(WrapperType = typeof (SAPbobsCOM.TaxInvoiceReportLine))]
	class TaxInvoiceReportLineSap : BaseCOMBridge,BaseLayer.DI.TaxInvoiceReportLine
	{
		SAPbobsCOM.TaxInvoiceReportLine taxinvoicereportline;
		/// <summary>
		/// The property and the field share one storage location, so SetOriginalSapObject and
		/// DisposeImp change what every property reads.
		/// </summary>
		public SAPbobsCOM.TaxInvoiceReportLine OriginalSapObject { get { return this.taxinvoicereportline; } private set { this.taxinvoicereportline = value; } }
		public TaxInvoiceReportLineSap (SAPbobsCOM.TaxInvoiceReportLine __taxinvoicereportline):base()
		{
			this.taxinvoicereportline = __taxinvoicereportline;
		}

		/// <summary>
		/// Token is kept only in this wrapper and is never passed to the COM object.
		/// </summary>
		string token;
		public string Token			{ get { return token; } set { token = value;}}
		public  int DocumentType 
{
 get { return this.taxinvoicereportline.DocumentType; }
 
} 

		public  int DocumentEntry 
{
 get { return this.taxinvoicereportline.DocumentEntry; }
 
} 

		public  BaseLayer.DI.TaxInvoiceReportLineTypeEnum LineType 
{
 // The COM enum value is translated by ConvertEnum rather than exposed directly, so callers depend
 // only on the layer's enum type.
 get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.TaxInvoiceReportLineTypeEnum>(this.taxinvoicereportline.LineType); }
 
} 

		public  double BaseAmount 
{
 get { return this.taxinvoicereportline.BaseAmount; }
 
} 

		public  double TaxAmount 
{
 get { return this.taxinvoicereportline.TaxAmount; }
 
} 

		public  double ItemQuantity 
{
 get { return this.taxinvoicereportline.ItemQuantity; }
 
} 

		public  string ItemNo 
{
 get { return this.taxinvoicereportline.ItemNo; }
 
} 

		public  string ItemDescription 
{
 get { return this.taxinvoicereportline.ItemDescription; }
 
} 

		public  string TaxCode 
{
 get { return this.taxinvoicereportline.TaxCode; }
 
} 

		public  DateTime DocumentDate 
{
 get { return this.taxinvoicereportline.DocumentDate; }
 
} 

		public  double ItemPrice 
{
 get { return this.taxinvoicereportline.ItemPrice; }
 
} 

		public  int LineNumber 
{
 get { return this.taxinvoicereportline.LineNumber; }
 
} 

		public  string Currency 
{
 get { return this.taxinvoicereportline.Currency; }
 
} 

		public  int BusinessPlace 
{
 get { return this.taxinvoicereportline.BusinessPlace; }
 
} 

		public  string TaxInvoiceReportNumber 
{
 get { return this.taxinvoicereportline.TaxInvoiceReportNumber; }
 
} 

		public  string BPCode 
{
 get { return this.taxinvoicereportline.BPCode; }
 
} 

		public  string BPName 
{
 get { return this.taxinvoicereportline.BPName; }
 
} 

		public  string Legacy 
{
 get { return this.taxinvoicereportline.Legacy; }
 
} 

	public void  ToXMLFile ( string bstrFileName)
{
 this.taxinvoicereportline.ToXMLFile( bstrFileName);
 // Execute runs only after the COM call has returned without throwing, and it receives the same
 // object and the name of the method.
 Execute(this.OriginalSapObject, "ToXMLFile");
} 

	public string  ToXMLString ()
{
 return this.taxinvoicereportline.ToXMLString();
} 

	public string  GetXMLSchema ()
{
 return this.taxinvoicereportline.GetXMLSchema();
} 

	public void  FromXMLFile ( string bstrFileName)
{
 this.taxinvoicereportline.FromXMLFile( bstrFileName);
 Execute(this.OriginalSapObject, "FromXMLFile");
} 

	public void  FromXMLString ( string bstrXML)
{
 this.taxinvoicereportline.FromXMLString( bstrXML);
 Execute(this.OriginalSapObject, "FromXMLString");
} 

	public override void  DisposeImp()
	{
		// The COM object is released before the reference is cleared, because releasing needs the
		// reference.
		Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
		this.OriginalSapObject = null;
	}

	public override object GetOriginalSapObject()
	{
return this.taxinvoicereportline; 
	}

	public override void SetOriginalSapObject(object newObject)
	{
// The cast throws InvalidCastException for any other object type, but it accepts null.
this.taxinvoicereportline = (SAPbobsCOM.TaxInvoiceReportLine)newObject; 
	}

	}

}
