/*
 * Exposes warehouse, sales employee, invoice-payment partner, cash and checking account and
 * receipt-printing defaults by passing each get and set straight through to the userdefaultgroups
 * object. Only PrintReceipt translates values, converting between the SAPbobsCOM and BaseLayer.DI
 * enum types in each direction.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;


namespace CylaLia.SAP
{
    internal partial class UserDefaultGroupsSap : BaseCOMBridge, BaseLayer.DI.UserDefaultGroups
    {
        /// <summary>
        /// Nothing is cached here, so each read returns whatever userdefaultgroups holds at that
        /// moment.
        /// </summary>
        public string Warehouse
        {
            get { return userdefaultgroups.Warehouse; }
            set { userdefaultgroups.Warehouse = value; }
        }

        public int SalesEmployee
        {
            get { return userdefaultgroups.SalesEmployee; }
            set { userdefaultgroups.SalesEmployee = value; }
        }

        public string BPforInvoicePayment
        {
            get { return userdefaultgroups.BPforInvoicePayment; }
            set { userdefaultgroups.BPforInvoicePayment = value; }
        }

        public string CashAccount
        {
            get { return userdefaultgroups.CashAccount; }
            set { userdefaultgroups.CashAccount = value; }
        }

        public string CheckingAcct
        {
            get { return userdefaultgroups.CheckingAcct; }
            set { userdefaultgroups.CheckingAcct = value; }
        }

        public BaseLayer.DI.BoPrintReceiptEnum PrintReceipt
        {
            get
            {
                // The SAPbobsCOM value is converted so callers get the BaseLayer.DI enum type.
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoPrintReceiptEnum>(userdefaultgroups.PrintReceipt);
            }
            set
            {
                // The conversion is reversed before assignment, because userdefaultgroups takes
                // the SAPbobsCOM enum type.
                userdefaultgroups.PrintReceipt = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoPrintReceiptEnum>(value);
            }
        }
    }
}
