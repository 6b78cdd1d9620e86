/*
 * Wraps an SAP Business One PaymentBPCode COM object behind the PaymentBPCode interface,
 * forwarding BPCode, Date and XML calls to it. Every member uses the one held object, set by the
 * constructor or SetOriginalSapObject, so DisposeImp must come last. ToXMLFile and both loaders
 * also pass that object to the inherited Execute.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PaymentBPCode))]
    class PaymentBPCodeSap : BaseCOMBridge, PaymentBPCode
    {

        SAPbobsCOM.PaymentBPCode paymentbpcode;
        public SAPbobsCOM.PaymentBPCode OriginalSapObject
        {
            get
            {
                return paymentbpcode;
            }
            private set
            {
                paymentbpcode = value;
            }
        }
        public PaymentBPCodeSap(SAPbobsCOM.PaymentBPCode __paymentbpcode) { paymentbpcode = __paymentbpcode; }


        /// <summary>
        /// Token stays in this wrapper; nothing here sends it to the COM object.
        /// </summary>
        private string token;
        public string Token { get => token; set => token = value; }
        public string BPCode { get => paymentbpcode.BPCode; set => paymentbpcode.BPCode = value; }
        public DateTime Date { get => paymentbpcode.Date; set => paymentbpcode.Date = value; }

        public void ToXMLFile(string bstrFileName)
        {
            paymentbpcode.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Returns the COM result directly, without the Execute call that the loaders make.
        /// </summary>
        public string ToXMLString()
        {
            return paymentbpcode.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return paymentbpcode.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            paymentbpcode.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }


        public void FromXMLString(string bstrXML)
        {
            paymentbpcode.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // After the release and the clearing below, any forwarded member throws
            // NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return paymentbpcode;
        }
        public override void SetOriginalSapObject(object newObject)
        {

            // The dynamic cast checks the type only at run time, so a wrong object fails here.
            paymentbpcode = (dynamic)newObject;
        }
    }

}
