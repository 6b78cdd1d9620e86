/*
 * Exposes the pick, payment-block and dunning-block fields of the wrapped SAPbobsCOM document held
 * in `documents` as properties of the wrapper's Documents interface. Each property reads or writes
 * `documents` directly, with nothing cached here. Yes/no flags go through
 * Wrapper.Wrapper.ConvertEnum in both directions, while strings and ints pass through unchanged.
 * Submitted, Segment and PickStatus have only getters.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class DocumentsSap : BaseCom.BaseCOMBridge, Documents
    {
        public BoYesNoEnum BlockDunning
        {
            get
            {
                // Maps the COM flag onto the wrapper's own BoYesNoEnum, so callers don't handle
                // SAPbobsCOM types.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.BlockDunning);
            }
            set
            {
                // Converts the other way; the fully qualified target type is needed because both
                // enums share the name BoYesNoEnum.
                documents.BlockDunning = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>( value);
            }
        }

        public BoYesNoEnum Submitted
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.Submitted);
            }
        }

        public int Segment
        {
            get
            {
                return documents.Segment;
            }
        }

        public BoYesNoEnum PickStatus
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.PickStatus);
            }
        }

        public BoYesNoEnum Pick
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.Pick);
            }
            set
            {
                documents.Pick = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string PaymentMethod
        {
            get
            {
                return documents.PaymentMethod;
            }
            set
            {
                documents.PaymentMethod = value;
            }
        }

        public BoYesNoEnum PaymentBlock
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.PaymentBlock);
            }
            set
            {
                documents.PaymentBlock = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Passed through as a raw int with no check, and set separately from the PaymentBlock
        /// flag.
        /// </summary>
        public int PaymentBlockEntry
        {
            get
            {
                return documents.PaymentBlockEntry;
            }
            set
            {
                documents.PaymentBlockEntry = value;
            }
        }
    }
}
