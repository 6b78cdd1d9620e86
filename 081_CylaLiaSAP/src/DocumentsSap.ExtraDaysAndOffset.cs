/*
 * Exposes payment-term and approval settings of a document by forwarding each read and write
 * straight to the wrapped documents object, with no local copy kept. Integer values pass through
 * unchanged, while enum values are translated between the BaseLayer.DI types and the SAPbobsCOM
 * types through Wrapper.ConvertEnum in both directions.
 */
using CylaLia.SAP.Wrapper;


namespace CylaLia.SAP
{
    partial class DocumentsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.Documents
    {
        /// <summary>
        /// Reads and assignments reach the underlying document immediately, so a get always
        /// reflects its current value.
        /// </summary>
        public int GTSPayee
        {
            get
            {
                return documents.GTSPayee;
            }
            set
            {
                documents.GTSPayee = value;
            }
        }

        public int ExtraMonth
        {
            get
            {
                return documents.ExtraMonth;
            }
            set
            {
                documents.ExtraMonth = value;
            }
        }

        public int ExtraDays
        {
            get
            {
                return documents.ExtraDays;
            }
            set
            {
                documents.ExtraDays = value;
            }
        }

        public int CashDiscountDateOffset
        {
            get
            {
                return documents.CashDiscountDateOffset;
            }
            set
            {
                documents.CashDiscountDateOffset = value;
            }
        }

        /// <summary>
        /// The getter converts the SAPbobsCOM value into the BaseLayer.DI enum, and the setter
        /// converts back before storing.
        /// </summary>
        public BaseLayer.DI.BoPayTermDueTypes StartFrom
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoPayTermDueTypes>(documents.StartFrom);
            }
            set
            {
                // The value must become the SAPbobsCOM enum type before assignment, because the
                // underlying property takes that type rather than the BaseLayer.DI one.
                documents.StartFrom = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoPayTermDueTypes>(value);
            }
        }

        public BaseLayer.DI.BoYesNoEnum NTSApproved
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(documents.NTSApproved);
            }
            set
            {
                // Mirrors the getter's conversion in reverse.
                documents.NTSApproved = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
