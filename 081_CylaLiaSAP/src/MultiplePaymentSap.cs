/*
 * Wraps an SAPbobsCOM.MultiplePayment COM object behind the CylaLia.BaseLayer.DI.MultiplePayment
 * interface and forwards each property and XML call to that one held object. The IsDebit flag is
 * translated between the layer's BoYesNoEnum and SAP's through Wrapper.ConvertEnum in both
 * directions. FromXMLString and the two file calls are each followed by the base Execute, given
 * the wrapped object and the method name. DisposeImp releases the COM object and clears the field,
 * so members used afterwards reach a null reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.MultiplePayment))]
    [Log("detailed")]
    internal class MultiplePaymentSap : BaseCOMBridge, CylaLia.BaseLayer.DI.MultiplePayment, IDisposable, IBaseSap
    {
        /// <summary>
        /// The single backing COM object that every member reads and writes through; it is null
        /// after DisposeImp.
        /// </summary>
        private SAPbobsCOM.MultiplePayment multiplepayment;

        public SAPbobsCOM.MultiplePayment OriginalSapObject
        {
            get
            {
                return multiplepayment;
            }

            private set
            {
                multiplepayment =  value;
            }
        }

        public MultiplePaymentSap(SAPbobsCOM.MultiplePayment __multiplepayment)
        { 
                multiplepayment = __multiplepayment;
        }
		/// <summary>
		/// Kept only on this wrapper; nothing in this class passes it on to the COM object.
		/// </summary>
		private string token;

        public string Token
        {
            get
            {
                return token;
            }

            set
            {
                token = value;
            }
        }

        public int BankStatmentLineID
        {
            get
            {
                return multiplepayment.BankStatmentLineID;
            }
        }

        public int ListLineID
        {
            get
            {
                return multiplepayment.ListLineID;
            }
        }

        public string DocumentIdentifier
        {
            get
            {
                return multiplepayment.DocumentIdentifier;
            }

            set
            {
               multiplepayment.DocumentIdentifier = value;
            }
        }

        public double AmountLC
        {
            get
            {
                return multiplepayment.AmountLC;
            }

            set
            {
               multiplepayment.AmountLC = value;
            }
        }

        public double AmountFC
        {
            get
            {
                return multiplepayment.AmountFC;
            }

            set
            {
               multiplepayment.AmountFC = value;
            }
        }

        public BoYesNoEnum IsDebit
        {
            get
            {
                // Converts SAP's enum into the layer's BoYesNoEnum, and the setter below converts
                // back the other way.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(multiplepayment.IsDebit);
            }

            set
            {
               multiplepayment.IsDebit = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
             multiplepayment.ToXMLFile(bstrFileName);
             // Runs only after the COM call returns, so an exception from ToXMLFile skips it.
             Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the file calls and FromXMLString, the result is returned directly with no
            // Execute call.
            var result = multiplepayment.ToXMLString();
             
            return result;
        }

        public string GetXMLSchema()
        {
			var result = multiplepayment.GetXMLSchema();
             
            return result;
        }

        public void FromXMLFile(string bstrFileName)
        {
             multiplepayment.FromXMLFile(bstrFileName);
             Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
             multiplepayment.FromXMLString(bstrXML);
             Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
             // The COM reference is released before the field is cleared, so GetOriginalSapObject
             // returns null from then on.
             Common.Memory.ReleaseCOMObject(OriginalSapObject);
             OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var result = multiplepayment;
             
            return result;
        }

        public override void SetOriginalSapObject(object newObject)
        { 
            // The dynamic conversion is checked at run time, so an object that is not a
            // MultiplePayment throws here rather than being stored.
            multiplepayment = (dynamic)newObject;
        }
    }
}
