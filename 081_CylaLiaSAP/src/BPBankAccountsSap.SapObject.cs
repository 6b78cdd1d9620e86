/*
 * Gets and replaces the wrapped object held in the bpbankaccounts field, so callers can reach or
 * swap it directly.
 */
namespace CylaLia.SAP
{
    partial class BPBankAccountsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.BPBankAccounts
    {
        public override object GetOriginalSapObject()
        {
            return bpbankaccounts;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers any type check on the assignment until run time.
            bpbankaccounts = (dynamic)newObject;
        }
    }
}
