/*
 * Wraps a SAP Business One ChecksforPayment COM object, forwarding save, add, update and remove
 * calls to it and then naming each call to Execute.
 */
namespace CylaLia.SAP
{
    using CylaLia.SAP.BaseCom;
    using SAPbobsCOM;

internal partial class ChecksforPaymentSap:BaseCOMBridge, BaseLayer.DI.ChecksforPayment
    {
        public void SaveToFile(string FileName)
        {
            checksforpayment.SaveToFile(FileName);
            Execute(this.OriginalSapObject, "SaveToFile");
        }

        public override void DisposeImp()
        {
            // Releasing the COM reference before clearing the field frees the underlying object;
            // afterwards the wrapper holds nothing.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return checksforpayment;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException when the new object is not a ChecksforPayment.
            checksforpayment = (SAPbobsCOM.ChecksforPayment)newObject;
        }
   
        private int AddRecord()
        {
            // The DI API result code (zero means success) is kept and returned after Execute runs.
            var result = checksforpayment.Add();
            Execute(this.OriginalSapObject, "Add");
            return result;
        }
        private int UpdateRecord() 
        { 
            var result=checksforpayment.Update();
            Execute(this.OriginalSapObject, "Update");
            return result;
        }
        private int RemoveRecord()
        {
            var result = checksforpayment.Remove();
            Execute(this.OriginalSapObject, "Remove");
            return result;
        }

    }
}
