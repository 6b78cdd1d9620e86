/*
 * Wraps a SAPbobsCOM.PaymentInvoiceEntry COM object behind the platform's PaymentInvoiceEntry
 * interface, with each property read or written straight through the held SAP object. The file and
 * string XML imports, and the file export, call the SAP object and then pass it to the base
 * bridge's Execute with the method name. DisposeImp releases the object and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PaymentInvoiceEntry))]
    [Log]
    class PaymentInvoiceEntrySap : BaseCOMBridge,PaymentInvoiceEntry
	{
		#region Members

		/// <summary>
		/// The wrapped COM object; every member works through it, and SetOriginalSapObject can swap
		/// it.
		/// </summary>
		SAPbobsCOM.PaymentInvoiceEntry paymentinvoiceentry;
		string oso;
		#endregion

		#region Properties

		public SAPbobsCOM.PaymentInvoiceEntry OriginalSapObject
		{
			get { return paymentinvoiceentry; }
			// Only DisposeImp writes through this setter; the constructor and SetOriginalSapObject
			// assign the field directly.
			private set { paymentinvoiceentry = value; }
		}
		#endregion

		#region Constructors

		public PaymentInvoiceEntrySap(SAPbobsCOM.PaymentInvoiceEntry __paymentinvoiceentry)
		{
			paymentinvoiceentry=__paymentinvoiceentry;
		}
		#endregion
		#region Methods
		public string Token
		{
			get { return oso; }

			set { oso = value; }
		}

		#endregion

		public CylaLia.BaseLayer.DI.PaymentInvoiceTypeEnum DocType
		{
			// ConvertEnum maps the SAP enum to the platform enum here, and the setter maps back
			// before storing.
			get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.PaymentInvoiceTypeEnum>(paymentinvoiceentry.DocType); }

			set { paymentinvoiceentry.DocType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.PaymentInvoiceTypeEnum>(value); }
		}

		public int DocEntry
		{
			get { return paymentinvoiceentry.DocEntry; }

			set { paymentinvoiceentry.DocEntry = value; }
		}

		public int InstallmentId
		{
			get { return paymentinvoiceentry.InstallmentId; }

			set { paymentinvoiceentry.InstallmentId = value; }
		}

		public void ToXMLFile(string bstrFileName)
		{

            paymentinvoiceentry.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");                
        }

		public string ToXMLString()
		{ 
            return paymentinvoiceentry.ToXMLString();
        }

		public string GetXMLSchema()
		{ 
            return paymentinvoiceentry.GetXMLSchema();
        }

		public void FromXMLFile(string bstrFileName)
		{

            paymentinvoiceentry.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

		public void FromXMLString(string bstrXML)
		{

            paymentinvoiceentry.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }


		public override void DisposeImp()
		{
			// The reference is nulled after release, so GetOriginalSapObject then returns null.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject );
			OriginalSapObject = null; 
		}

		public override object GetOriginalSapObject()
		{
			return paymentinvoiceentry;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion is checked at run time, so an object of the wrong type throws
			// here.
			paymentinvoiceentry = (dynamic)newObject;
		}
	}
}
