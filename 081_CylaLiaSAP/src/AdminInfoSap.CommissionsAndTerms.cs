/*
 * Exposes the commission flags and default payment-term values of the wrapped admininfo object,
 * reading and writing it directly with no local copy; yes/no flags are converted between this
 * layer's BoYesNoEnum and SAPbobsCOM.BoYesNoEnum through Wrapper.ConvertEnum, while the integer
 * terms pass straight through.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCOMBridge, AdminInfo
    {
        /// <summary>
        /// Each read converts the COM enum to this layer's enum and each write converts it back, so
        /// callers never handle SAPbobsCOM types; the item and SE flags below follow the same
        /// pattern.
        /// </summary>
        public BoYesNoEnum SetCommissionbyCustomer
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.SetCommissionbyCustomer);
            }
            set
            {
                admininfo.SetCommissionbyCustomer = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum SetCommissionbyItem
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.SetCommissionbyItem);
            }
            set
            {
                admininfo.SetCommissionbyItem = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum SetCommissionbySE
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.SetCommissionbySE);
            }
            set
            {
                admininfo.SetCommissionbySE = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// The integer is forwarded unchecked in both directions, so any value, including zero or a
        /// negative one, reaches admininfo as given.
        /// </summary>
        public int DefaultCustomerPaymentTerms
        {
            get
            {
                return admininfo.DefaultCustomerPaymentTerms;
            }
            set
            {
                admininfo.DefaultCustomerPaymentTerms = value;
            }
        }
        /// <summary>
        /// Works like the customer default, with the same unchecked pass-through.
        /// </summary>
        public int DefaultVendorPaymentTerms
        {
            get
            {
                return admininfo.DefaultVendorPaymentTerms;
            }
            set
            {
                admininfo.DefaultVendorPaymentTerms = value;
            }
        }
    }
}
