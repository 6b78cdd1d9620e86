/*
 * Exposes the partner, statement, ordering and reference fields of a bank statement row by
 * forwarding each property to the wrapped bankstatementrow object. Plain values pass straight
 * through, while the two enum properties are translated between the wrapper's enum types and the
 * SAPbobsCOM enums by Wrapper.Wrapper.ConvertEnum.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    /// <summary>
    /// Wrapper for the <see cref="SAPbobsCOM.BankStatementRow"/> object.
    /// </summary>
    internal partial class BankStatementRowSap : BaseCOMBridge, BankStatementRow
    {
        public string BPCode
        {
            get => bankstatementrow.BPCode;
            set => bankstatementrow.BPCode = value;
        }

        public string BPName
        {
            get => bankstatementrow.BPName;
            set => bankstatementrow.BPName = value;
        }

        /// <summary>
        /// Get-only, so callers can read the statement number and row status but cannot assign them
        /// through this wrapper.
        /// </summary>
        public int StatementNumber => bankstatementrow.StatementNumber;

        public string RowStatus => bankstatementrow.RowStatus;

        public int VisualOrder
        {
            get => bankstatementrow.VisualOrder;
            set => bankstatementrow.VisualOrder = value;
        }

        public BoBpsDocTypes DocNumType
        {
            // Reading converts the SAPbobsCOM value to the wrapper's BoBpsDocTypes, and writing
            // converts back, so callers never handle the COM enum type.
            get => Wrapper.Wrapper.ConvertEnum<BoBpsDocTypes>(bankstatementrow.DocNumType);
            set => bankstatementrow.DocNumType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoBpsDocTypes>(value);
        }

        public string Details2
        {
            get => bankstatementrow.Details2;
            set => bankstatementrow.Details2 = value;
        }

        public string PaymentReferenceNo
        {
            get => bankstatementrow.PaymentReferenceNo;
            set => bankstatementrow.PaymentReferenceNo = value;
        }

        /// <summary>
        /// Get-only, and converted from the COM value on every read.
        /// </summary>
        public CreateMethodEnum CreateMethod => Wrapper.Wrapper.ConvertEnum<CreateMethodEnum>(bankstatementrow.CreateMethod);
    }
}
