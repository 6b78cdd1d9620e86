/*
 * Exposes the GST transaction type, revision flag and original reference fields of the wrapped
 * SAPbobsCOM document. Each property reads and writes the underlying documents object directly.
 * Enum properties convert with Wrapper.ConvertEnum in both directions, while string and date
 * values pass through unchanged.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class DocumentsSap : BaseCom.BaseCOMBridge, Documents
    {
        public GSTTransactionTypeEnum GSTTransactionType
        {
            get => Wrapper.Wrapper.ConvertEnum<GSTTransactionTypeEnum>(documents.GSTTransactionType);
            // The value is converted to the SAPbobsCOM enum before assignment because the
            // underlying document property is typed with that enum, not the wrapper's.
            set => documents.GSTTransactionType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.GSTTransactionTypeEnum>(value);
        }

        public BoYesNoEnum Revision
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.Revision);
            set => documents.Revision = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public string OriginalRefNo
        {
            get => documents.OriginalRefNo;
            set => documents.OriginalRefNo = value;
        }

        public DateTime OriginalRefDate
        {
            get => documents.OriginalRefDate;
            set => documents.OriginalRefDate = value;
        }

        public string OriginalCreditOrDebitNo
        {
            get => documents.OriginalCreditOrDebitNo;
            set => documents.OriginalCreditOrDebitNo = value;
        }
    }
}
