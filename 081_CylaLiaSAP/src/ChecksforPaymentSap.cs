/*
 * Wraps a SAPbobsCOM ChecksforPayment COM object behind the ChecksforPayment interface, so callers
 * read and write check-for-payment data through it. Scalar properties pass straight through to the
 * COM object held in one field. UserFields and Browser are wrapped on first access and registered
 * in the inherited disposables collection. Token is held only in this wrapper.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ChecksforPayment))]
    internal partial class ChecksforPaymentSap : BaseCOMBridge, ChecksforPayment
    {
		/// <summary>
		/// Set by the constructor without a null check; every pass-through property dereferences
		/// it.
		/// </summary>
		SAPbobsCOM.ChecksforPayment checksforpayment;
        public SAPbobsCOM.ChecksforPayment OriginalSapObject
        {
			get 
            {
				return checksforpayment;
            }
			private set
            {
				checksforpayment = value;
            }
        }
        public ChecksforPaymentSap(SAPbobsCOM.ChecksforPayment __checksforpayment)
        {
			checksforpayment = __checksforpayment;
		}
/// <summary>
/// Never sent to the COM object; it lives only in this wrapper.
/// </summary>
string tokenValue;
        public string Token
        {
            get
            {
                return tokenValue;
            }
            set
            {
                tokenValue = value;
            }
        }

        CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Lazy creation: the first call wraps and registers, and later calls return the
                // same wrapper instance.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(checksforpayment.UserFields, this);
					// The lambda re-reads checksforpayment.UserFields each time it runs instead of
					// capturing the current value.
					disposables.Add(new DisposeDecriptor() { BaseObject = userfields, NameProperty = "UserFields", GetOriginSAPValueMethod = () => checksforpayment.UserFields });
                }
                return userfields;
            }
        }

        CylaLia.BaseLayer.DI.DataBrowser browser;
        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(checksforpayment.Browser, this);
					disposables.Add(new DisposeDecriptor() { BaseObject = browser, NameProperty = "Browser", GetOriginSAPValueMethod = () => checksforpayment.Browser });
                }
                return browser;
            }
        }
        
        /// <summary>
        /// There is no setter, so callers cannot assign the key through this wrapper.
        /// </summary>
        public int CheckKey
        {
            get
            {
                return checksforpayment.CheckKey;
            }
        }

        public int CheckNumber
        {
            get
            {
                return checksforpayment.CheckNumber;
            }
            set
            {
				checksforpayment.CheckNumber = value;
            }
        }
        
        public string BankCode
        {
            get
            {
                return checksforpayment.BankCode;
            }
            set
            {
                checksforpayment.BankCode = value;
            }
        }

		CylaLia.BaseLayer.DI.ChecksforPaymentLines lines;
		
    }
}
