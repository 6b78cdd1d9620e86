/*
 * Exposes print and contact settings of a user default group by forwarding each property get and
 * set directly to the wrapped userdefaultgroups object, holding no copy of the values here. Only
 * the yes/no flag needs translating between the wrapper's enum and the SAPbobsCOM enum.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class UserDefaultGroupsSap : BaseCOMBridge, UserDefaultGroups
    {
        public BoYesNoEnum PrintInvoiceandPaymentinS
        {
            // ConvertEnum bridges the two enum types in both directions, so callers of this
            // wrapper never touch SAPbobsCOM types.
            get { return userdefaultgroups.PrintInvoiceandPaymentinS.ConvertEnum<BoYesNoEnum>(); }
            set { userdefaultgroups.PrintInvoiceandPaymentinS = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(); }
        }

        /// <summary>
        /// The colour is passed through as a plain int, with no range check on this side.
        /// </summary>
        public int WindowsColor
        {
            get { return userdefaultgroups.WindowsColor; }
            set { userdefaultgroups.WindowsColor = value; }
        }

        public string Address
        {
            get { return userdefaultgroups.Address; }
            set { userdefaultgroups.Address = value; }
        }

        public string Country
        {
            get { return userdefaultgroups.Country; }
            set { userdefaultgroups.Country = value; }
        }

        public string PrintingHeader
        {
            get { return userdefaultgroups.PrintingHeader; }
            set { userdefaultgroups.PrintingHeader = value; }
        }

        public string PhoneNumber1
        {
            get { return userdefaultgroups.PhoneNumber1; }
            set { userdefaultgroups.PhoneNumber1 = value; }
        }
    }
}
