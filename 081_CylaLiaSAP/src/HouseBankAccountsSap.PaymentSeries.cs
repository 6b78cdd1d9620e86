/*
 * Reads and writes the street number, building, the three series numbers and the import file name
 * of a house bank account directly on the housebankaccounts object. No value is cached here, so
 * each getter returns whatever that object currently holds.
 */
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class HouseBankAccountsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.HouseBankAccounts
    {
        #region HouseBankAccounts Members

        public string StreetNo
        {
            get
            {
                return housebankaccounts.StreetNo;
            }
            set
            {
                // The value is assigned straight to housebankaccounts, so null or empty strings
                // are passed on as given rather than filtered.
                housebankaccounts.StreetNo = value;
            }
        }

        public string Building
        {
            get
            {
                return housebankaccounts.Building;
            }
            set
            {
                housebankaccounts.Building = value;
            }
        }

        public int IncomingPaymentSeries
        {
            get
            {
                return housebankaccounts.IncomingPaymentSeries;
            }
            set
            {
                // No range or zero check is made here, and the int goes to housebankaccounts
                // unchanged.
                housebankaccounts.IncomingPaymentSeries = value;
            }
        }

        public int OutgoingPaymentSeries
        {
            get
            {
                return housebankaccounts.OutgoingPaymentSeries;
            }
            set
            {
                housebankaccounts.OutgoingPaymentSeries = value;
            }
        }

        public int JournalEntrySeries
        {
            get
            {
                return housebankaccounts.JournalEntrySeries;
            }
            set
            {
                housebankaccounts.JournalEntrySeries = value;
            }
        }

        public string ImportFileName
        {
            get
            {
                return housebankaccounts.ImportFileName;
            }
            set
            {
                // The name is stored as given, and nothing here checks that such a file exists.
                housebankaccounts.ImportFileName = value;
            }
        }
        #endregion
    }
}
