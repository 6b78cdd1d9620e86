/*
 * Adapts a COM payment-block service to the BaseLayer.DI.PaymentBlocksService interface by holding
 * the COM object and forwarding each call to it. Wrapper arguments are unwrapped to their COM
 * objects before a call, and COM results are wrapped again, with this instance passed as their
 * owner. Calls that return an object record a DisposeDecriptor in the inherited disposables list.
 * Every payment-block operation ends by calling Execute with its own method name.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PaymentBlocksService))]
    internal class PaymentBlocksServiceSap : BaseCom.BaseCOMBridge, BaseLayer.DI.PaymentBlocksService
    {
        /// <summary>
        /// The single COM instance that every forwarding method calls; it is null after DisposeImp.
        /// </summary>
        SAPbobsCOM.PaymentBlocksService paymentblocksservice;

        public SAPbobsCOM.PaymentBlocksService OriginalSapObject { get => paymentblocksservice; private set => paymentblocksservice = value; }

        /// <summary>
        /// Releases the COM object and then clears the reference, so any later call on this
        /// instance fails with a NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return paymentblocksservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object that is not a
            // PaymentBlocksService throws there.
            this.paymentblocksservice = ((dynamic)newObject);
        }

        public PaymentBlocksServiceSap(SAPbobsCOM.PaymentBlocksService __paymentblocksservice)
        {
            paymentblocksservice = __paymentblocksservice;
        }

        private string token;

        public string Token { get => token; set => token = value; }

        public object GetDataInterface(BaseLayer.DI.PaymentBlocksServiceDataInterfaces enumMSDI)
        {
            // The wrapper enum is converted to the matching SAP enum, and the COM data object that
            // comes back is wrapped with this service as its owner.
            return Wrapper.Wrapper.GetWrapper((dynamic)this.paymentblocksservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.PaymentBlocksServiceDataInterfaces>((object)enumMSDI)), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper((dynamic)this.paymentblocksservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper((dynamic)this.paymentblocksservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public BaseLayer.DI.PaymentBlockParams AddPaymentBlock(BaseLayer.DI.PaymentBlock pIPaymentBlock)
        {
            // The argument must be a PaymentBlockSap, because the as-cast gives null for any other
            // type and reading OriginalSapObject then throws.
            SAPbobsCOM.PaymentBlock _pipaymentblock = (pIPaymentBlock as PaymentBlockSap).OriginalSapObject;
            var result = Wrapper.Wrapper.GetWrapper(this.paymentblocksservice.AddPaymentBlock(_pipaymentblock), this);
            // The descriptor keeps the wrapper, a delegate that repeats the same COM call with the
            // same argument, and the method name.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => this.paymentblocksservice.AddPaymentBlock(_pipaymentblock), NameMethod = "AddPaymentBlock" });
            // Execute runs only after the COM call has returned and its result has been recorded.
            Execute(OriginalSapObject, "AddPaymentBlock");
            return result;
        }

        public void UpdatePaymentBlock(BaseLayer.DI.PaymentBlock pIPaymentBlock)
        {
            SAPbobsCOM.PaymentBlock _pipaymentblock = (pIPaymentBlock as PaymentBlockSap).OriginalSapObject;
            // No descriptor is recorded here, because the COM call returns nothing.
            this.paymentblocksservice.UpdatePaymentBlock(_pipaymentblock);
            Execute(OriginalSapObject, "UpdatePaymentBlock");
        }

        public void DeletePaymentBlock(BaseLayer.DI.PaymentBlockParams pIPaymentBlockParams)
        {
            SAPbobsCOM.PaymentBlockParams _pipaymentblockparams = (pIPaymentBlockParams as PaymentBlockParamsSap).OriginalSapObject;
            this.paymentblocksservice.DeletePaymentBlock(_pipaymentblockparams);
            Execute(OriginalSapObject, "DeletePaymentBlock");
        }

        public BaseLayer.DI.PaymentBlock GetPaymentBlock(BaseLayer.DI.PaymentBlockParams pIPaymentBlockParams)
        {
            SAPbobsCOM.PaymentBlockParams _pipaymentblockparams = (pIPaymentBlockParams as PaymentBlockParamsSap).OriginalSapObject;
            var result = Wrapper.Wrapper.GetWrapper(this.paymentblocksservice.GetPaymentBlock(_pipaymentblockparams), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => this.paymentblocksservice.GetPaymentBlock(_pipaymentblockparams), NameMethod = "GetPaymentBlock" });
            Execute(OriginalSapObject, "GetPaymentBlock");
            return result;
        }

        public BaseLayer.DI.PaymentBlocksParams GetPaymentBlockList()
        {
            var result = Wrapper.Wrapper.GetWrapper(this.paymentblocksservice.GetPaymentBlockList(), this);
            // The list call takes no argument, so the recorded delegate repeats the call exactly.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => this.paymentblocksservice.GetPaymentBlockList(), NameMethod = "GetPaymentBlockList" });
            Execute(OriginalSapObject, "GetPaymentBlockList");
            return result;
        }
    }
}
