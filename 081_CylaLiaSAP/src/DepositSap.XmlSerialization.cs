/*
 * Passes XML load and save requests to the wrapped SAP Deposit COM object, then calls Execute with
 * OriginalSapObject and the method's name after each one. The class also exposes, replaces and
 * releases the wrapped object.
 */
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    partial class DepositSap : BaseCom.BaseCOMBridge, BaseLayer.DI.Deposit
    {
        public void FromXMLFile(string bstrFileName)
        {
            deposit.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
            deposit.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));
        }

        public void ToXMLFile(string bstrFileName)
        {
            deposit.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return deposit;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any object that is not an
            // SAPbobsCOM.Deposit, while a null argument is stored as null.
            deposit = (SAPbobsCOM.Deposit)newObject;
        }
    }
}
