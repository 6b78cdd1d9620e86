/*
 * Adapts a COM house bank account object to the HouseBankAccounts interface by forwarding each
 * scalar property straight to the held COM instance. Browser and UserFields are wrapped lazily on
 * first read, cached, and recorded in the inherited disposables collection along with a delegate
 * that re-reads the COM property. Token is local state only and never reaches the COM object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using HouseBankAccounts = CylaLia.BaseLayer.DI.HouseBankAccounts;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.HouseBankAccounts))]
    internal partial class HouseBankAccountsSap : BaseCOMBridge, HouseBankAccounts, IBaseSap
    {
        private SAPbobsCOM.HouseBankAccounts housebankaccounts;
        public SAPbobsCOM.HouseBankAccounts OriginalSapObject
        {
            get => housebankaccounts;
            private set => housebankaccounts = value;
        }

        /// <summary>
        /// The reference is stored without a null check, so a null argument only fails later, when
        /// a forwarding property is read.
        /// </summary>
        public HouseBankAccountsSap(SAPbobsCOM.HouseBankAccounts __housebankaccounts)
        {
            housebankaccounts = __housebankaccounts;
        }
        private string tokenValue;
        public string Token
        {
            get => tokenValue;
            set => tokenValue = value;
        }
        private DataBrowser browser;
        public DataBrowser Browser
        {
            get
            {
                // The wrapper is built once; later reads return the cached instance, so only one
                // descriptor is added per property.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(housebankaccounts.Browser, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => { return housebankaccounts.Browser; }, NameProperty = nameof(Browser) });
                }
                return browser;
            }
        }
        private UserFields userfields;
        public UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(housebankaccounts.UserFields, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return housebankaccounts.UserFields; }, NameProperty = nameof(UserFields) });
                }
                return userfields;
            }
        }
        /// <summary>
        /// BankCode has no setter here, so callers can read it but not change it.
        /// </summary>
        public string BankCode => housebankaccounts.BankCode;

        public string AccNo
        {
            get => housebankaccounts.AccNo;
            set => housebankaccounts.AccNo = value;
        }

        public string Branch
        {
            get => housebankaccounts.Branch;
            set => housebankaccounts.Branch = value;
        }
    }
}
