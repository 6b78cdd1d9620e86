/*
 * Wraps a COM payment block behind the PaymentBlock interface, forwarding its properties and XML
 * import and export to the held SAPbobsCOM object. After writing to or loading from a file or
 * loading from a string, the wrapped object and the method's name go to the inherited Execute;
 * ToXMLString and GetXMLSchema only forward. The COM object is passed in at construction and
 * released by DisposeImp.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PaymentBlock))]
    class PaymentBlockSap : BaseCOMBridge, PaymentBlock
    {
        SAPbobsCOM.PaymentBlock paymentblock;
        public SAPbobsCOM.PaymentBlock OriginalSapObject { get { return this.paymentblock; } private set { this.paymentblock = value; } }
        public PaymentBlockSap(SAPbobsCOM.PaymentBlock __paymentblock)
        {
            this.paymentblock = __paymentblock;
        }
        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        string token;
        public string Token
        {
            get
            {
                return this.token;
            }

            set
            {
                this.token = value;
            }
        }
        public int AbsEntry
        {
            get
            {
                return paymentblock.AbsEntry;
            }
        }

        public string PaymentBlockCode
        {
            get
            {
                return paymentblock.PaymentBlockCode;
            }

            set
            {
                paymentblock.PaymentBlockCode = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            paymentblock.ToXMLFile(bstrFileName);
            // Execute runs only if the COM call returns without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return paymentblock.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return paymentblock.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            paymentblock.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            paymentblock.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Once the reference is cleared, later member calls on this wrapper throw
            // NullReferenceException rather than reaching a released COM object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return paymentblock;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to runtime, so an object that is not a
            // PaymentBlock fails here when it runs.
            paymentblock = (dynamic)newObject;
        }
    }
}
