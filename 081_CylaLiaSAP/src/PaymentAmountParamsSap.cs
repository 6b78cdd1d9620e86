/*
 * Wraps an SAPbobsCOM.PaymentAmountParams COM object behind the CylaLia PaymentAmountParams
 * interface. The document type, entry, installment, cash discount and total payment values are
 * read-only and read straight from the wrapped object on each access. DocType is the one value
 * that is translated, from the SAP enum to the layer's own enum. The XML methods forward to the
 * same object, and the file and load variants then pass their method name to Execute. DisposeImp
 * releases the COM object, and SetOriginalSapObject can swap in a different one.
 */
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Log(AttributePriority = 2, AttributeTargetMemberAttributes = MulticastAttributes.UserCode)]
    [Wraps(WrapperType = typeof(SAPbobsCOM.PaymentAmountParams))]
    class PaymentAmountParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PaymentAmountParams
    {
        /// <summary>
        /// Single backing store for every member. It is null after DisposeImp, so any property or
        /// XML call made after disposal throws NullReferenceException.
        /// </summary>
        SAPbobsCOM.PaymentAmountParams paymentamountparams;
        /// <summary>
        /// Only stored and returned. Nothing in this class passes it to the SAP object.
        /// </summary>
        string token;
        public SAPbobsCOM.PaymentAmountParams OriginalSapObject
        {
            get
            {
                return paymentamountparams;
            }
            private set
            {
                paymentamountparams = value;
            }
        }
        public PaymentAmountParamsSap(SAPbobsCOM.PaymentAmountParams __paymentamountparams)
        {

            paymentamountparams = __paymentamountparams;
        }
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
        public CylaLia.BaseLayer.DI.PaymentInvoiceTypeEnum DocType
        {
            get
            {
                // Conversion runs on every read through Wrapper.ConvertEnum, so nothing is cached.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.PaymentInvoiceTypeEnum>(paymentamountparams.DocType);
            }
        }

        public int DocEntry
        {
            get { return paymentamountparams.DocEntry; }
        }

        public int InstallmentId
        {
            get { return paymentamountparams.InstallmentId; }
        }

        public double CashDiscountPercentage
        {
            get { return paymentamountparams.CashDiscountPercentage; }
        }

        public double CashDiscountAmount
        {
            get { return paymentamountparams.CashDiscountAmount; }
        }

        public double CashDiscountAmountFC
        {
            get { return paymentamountparams.CashDiscountAmountFC; }
        }

        public double CashDiscountAmountSC
        {
            get { return paymentamountparams.CashDiscountAmountSC; }
        }

        public double TotalPaymentAmount
        {
            get { return paymentamountparams.TotalPaymentAmount; }
        }

        public double TotalPaymentAmountFC
        {
            get { return paymentamountparams.TotalPaymentAmountFC; }
        }

        public double TotalPaymentAmountSC
        {
            get { return paymentamountparams.TotalPaymentAmountSC; }
        }


        public void ToXMLFile(string bstrFileName)
        {
            paymentamountparams.ToXMLFile(bstrFileName);
            // Execute runs only after the SAP call returns. ToXMLString and GetXMLSchema do not
            // call Execute.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return paymentamountparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return paymentamountparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            paymentamountparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            paymentamountparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, because clearing it
            // first would leave nothing to release. After this, GetOriginalSapObject returns null.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {
            return paymentamountparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Because of the dynamic cast, the conversion to PaymentAmountParams is checked at run
            // time. An object of another type fails at that point rather than at compile time.
            paymentamountparams = (dynamic)newObject;
        }
    }
}
