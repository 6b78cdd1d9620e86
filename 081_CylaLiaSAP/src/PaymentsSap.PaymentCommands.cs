/*
 * Wraps a dynamic payments object that SetOriginalSapObject assigns; each operation calls it, then
 * passes the operation's name to Execute on OriginalSapObject, and returns the call's own result.
 */
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class PaymentsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Payments
    {
        public override void SetOriginalSapObject(object newObject)
        {
            payments = (dynamic)newObject;
        }

        int AddPayment()
        {
            int result = payments.Add();
            // Execute runs only after the native call has finished, and its outcome does not
            // change the returned status.
            Execute(this.OriginalSapObject, "Add");
            return result;
        }

        int UpdatePayment()
        {
            int result = payments.Update();
            Execute(this.OriginalSapObject, "Update");
            return result;
        }
        int RemovePayment()
        {
            int result = payments.Remove();
            Execute(this.OriginalSapObject, "Remove");
            return result;
        }

        /// <summary>
        /// Holds an owner and RctEntry so that LoadByKey can fetch that entry through the owner's
        /// payments object.
        /// </summary>
        private sealed class PaymentsKeyLookup
        {
            public PaymentsSap Owner;
            public int RctEntry;

            internal bool LoadByKey()
            {
                var result = Owner.payments.GetByKey(RctEntry);
                Owner.Execute(Owner.OriginalSapObject, "GetByKey");
                return result;
            }
        }
    }
}
