/*
 * Wraps a SAPbobsCOM PaymentBlocksParams COM collection behind the PaymentBlocksParams interface,
 * forwarding each call to the held COM object. Item and Add wrap the returned element with this
 * object as parent, record a descriptor in the inherited disposables list, then pass the COM
 * object and method name to Execute. DisposeImp releases the COM object and sets the reference to
 * null.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    [SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.PaymentBlocksParams))]
    class PaymentBlocksParamsSap : BaseCOMBridge, PaymentBlocksParams
    {
        private SAPbobsCOM.PaymentBlocksParams paymentblocksparams;
        public SAPbobsCOM.PaymentBlocksParams OriginalSapObject
        {
            get { return paymentblocksparams; }
            private set { paymentblocksparams = value; }
        }
        public PaymentBlocksParamsSap(SAPbobsCOM.PaymentBlocksParams __paymentblocksparams)
        {
            paymentblocksparams = __paymentblocksparams;
        }
        private string ord;
        public string Token
        {
            get { return ord; }
            set { ord = value; }
        }

        public int Count
        {
            get { return paymentblocksparams.Count; }
        }

        public PaymentBlockParams Item(object vtIndex)
        {
            var org = paymentblocksparams.Item(vtIndex);
            var ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PaymentBlockParams>(org, this);;
            // The lambda reads the paymentblocksparams field at call time, so after
            // SetOriginalSapObject it fetches the same index from the replacement object.
            disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => paymentblocksparams.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return ret;
        }

        public PaymentBlockParams Add()
        {
            var org = paymentblocksparams.Add();
            var ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PaymentBlockParams>(org, this);
            // Each invocation of this delegate calls Add again, appending another element rather
            // than returning the one wrapped here.
            disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => paymentblocksparams.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return ret;
        }

        public void ToXMLFile(string bstrFileName)
        {
            paymentblocksparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Returns directly without calling Execute, unlike ToXMLFile; GetXMLSchema does the
            // same.
            return paymentblocksparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return paymentblocksparams.GetXMLSchema();
        }
        public override void DisposeImp()
        {
            // Once cleared, OriginalSapObject and GetOriginalSapObject return null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return paymentblocksparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check, so a non-matching object fails only at run
            // time.
            paymentblocksparams = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
