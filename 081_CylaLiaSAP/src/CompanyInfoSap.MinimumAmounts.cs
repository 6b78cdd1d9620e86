/*
 * Exposes minimum-amount, stamp-tax and yes/no company settings as properties that read and write
 * straight through to the wrapped companyinfo object. Numbers and strings pass unchanged, while
 * each yes/no property converts between the local BoYesNoEnum and SAPbobsCOM.BoYesNoEnum, so
 * callers see only the local enum.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class CompanyInfoSap : BaseCOMBridge, CompanyInfo
    {
        public double MinimumBaseAmountPerDoc
        {
            get
            {
                return companyinfo.MinimumBaseAmountPerDoc;
            }

            set
            {
                // No range check happens here, so zero or negative amounts reach the wrapped
                // object as given.
                companyinfo.MinimumBaseAmountPerDoc = value;
            }
        }

        public BoYesNoEnum DataOwnershipIndication
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(companyinfo.DataOwnershipIndication);
            }

            set
            {
                // Setter and getter convert in opposite directions and must stay paired.
                companyinfo.DataOwnershipIndication = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public double MinimumAmountForAppndixOP
        {
            get
            {
                return companyinfo.MinimumAmountForAppndixOP;
            }

            set
            {
                companyinfo.MinimumAmountForAppndixOP = value;
            }
        }

        public BoYesNoEnum DisplayTransactionsByDflt
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(companyinfo.DisplayTransactionsByDflt);
            }

            set
            {
                companyinfo.DisplayTransactionsByDflt = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string DefaultStampTax
        {
            get
            {
                return companyinfo.DefaultStampTax;
            }

            set
            {
                // Null or empty strings are passed through unchecked.
                companyinfo.DefaultStampTax = value;
            }
        }
    }
}
