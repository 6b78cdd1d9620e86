/*
 * Forwards check-for-payment properties and the Add and SaveXML calls to the wrapped SAP object in
 * checksforpayment. After each call it passes the method name to Execute along with
 * OriginalSapObject.
 */
namespace CylaLia.SAP
{
    internal partial class ChecksforPaymentSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ChecksforPayment
    {
        #region Properties

        public string AddressName { get => checksforpayment.AddressName; set => checksforpayment.AddressName = value; }
        /// <summary>
        /// Converts between the base-layer and SAPbobsCOM yes/no enums in both directions, so
        /// callers never handle the SAP type.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum ManualCheck { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(checksforpayment.ManualCheck); set => checksforpayment.ManualCheck = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        /// <summary>
        /// Read-only here, unlike the percentage below.
        /// </summary>
        public double WithholdingTaxAmount => checksforpayment.WithholdingTaxAmount;

        public double WithholdingTaxPercentage { get => checksforpayment.WithholdingTaxPercentage; set => checksforpayment.WithholdingTaxPercentage = value; }

        public int AttachmentEntry { get => checksforpayment.AttachmentEntry; set => checksforpayment.AttachmentEntry = value; }

        #endregion Properties

        #region Functions

        public int Add()
        {
            // If Token is already in a transaction, the add runs directly; otherwise
            // SingleExecutionWithoutTransaction wraps it. Either way the SAP result code is
            // returned.
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                var result= checksforpayment.Add();
                Execute(OriginalSapObject, nameof(Add));
                return result;
            }
            else
            {
                return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var result = checksforpayment.Add();
                    Execute(OriginalSapObject, nameof(Add));
                    return result;
                }, Token);
            }
        }

        public void SaveXML(ref string FileName)
        {
            // FileName is passed by reference, so any change the SAP call makes to it reaches the
            // caller.
            checksforpayment.SaveXML(ref FileName);

            Execute(OriginalSapObject, nameof(SaveXML));
        }

        #endregion Functions
    }
}
