/*
 * Exposes a document's pay-to-bank settings and its branch ID through the CylaLia Documents
 * interface by forwarding every get and set to the wrapped SAPbobsCOM `documents` object.
 * IsPayToBank is the one property here that translates values, mapping between the two yes/no enum
 * types with Wrapper.ConvertEnum; the string and int properties pass values through unchanged.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class DocumentsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Documents
    {
        public CylaLia.BaseLayer.DI.BoYesNoEnum IsPayToBank
        {
            get
            {
                // Converts the SAPbobsCOM yes/no value into the interface's own enum, so callers
                // of this getter get the CylaLia type.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(documents.IsPayToBank);
            }
            set
            {
                // Converts in the opposite direction before storing, because the COM property
                // takes the SAPbobsCOM enum.
                documents.IsPayToBank = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string PayToBankCountry
        {
            get
            {
                return documents.PayToBankCountry;
            }
            set
            {
                documents.PayToBankCountry = value;
            }
        }

        public string PayToBankCode
        {
            get
            {
                return documents.PayToBankCode;
            }
            set
            {
                documents.PayToBankCode = value;
            }
        }

        public string PayToBankAccountNo
        {
            get
            {
                return documents.PayToBankAccountNo;
            }
            set
            {
                documents.PayToBankAccountNo = value;
            }
        }

        public string PayToBankBranch
        {
            get
            {
                return documents.PayToBankBranch;
            }
            set
            {
                documents.PayToBankBranch = value;
            }
        }

        /// <summary>
        /// The int is read and written as is, without range checks or conversion.
        /// </summary>
        public int BPL_IDAssignedToInvoice
        {
            get
            {
                return documents.BPL_IDAssignedToInvoice;
            }
            set
            {
                documents.BPL_IDAssignedToInvoice = value;
            }
        }
    }
}
