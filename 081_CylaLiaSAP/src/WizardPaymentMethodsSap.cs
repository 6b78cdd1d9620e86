/*
 * Adapts a SAPbobsCOM.WizardPaymentMethods COM object to the
 * CylaLia.BaseLayer.DI.WizardPaymentMethods interface. The string properties read and write the
 * COM object directly, while Browser and UserFields are wrapped on first access, cached, and
 * recorded in the inherited disposables list. Token is held only in this wrapper.
 */
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WizardPaymentMethods))]
    [Log]
    partial class WizardPaymentMethodsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WizardPaymentMethods
    {
        /// <summary>
        /// The wrapped COM object, assigned by the constructor; every pass-through member
        /// dereferences it, so a null here makes those members throw.
        /// </summary>
        SAPbobsCOM.WizardPaymentMethods wizardpaymentmethods;
        public SAPbobsCOM.WizardPaymentMethods OriginalSapObject
        {
            get
            {
                return wizardpaymentmethods;
            }

            private set
            {
                wizardpaymentmethods = value;
            }
        }

        public WizardPaymentMethodsSap(SAPbobsCOM.WizardPaymentMethods __wizardpaymentmethods)
        {
            wizardpaymentmethods = __wizardpaymentmethods;
        }

        /// <summary>
        /// Token is kept locally and never forwarded to the COM object.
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

        CylaLia.BaseLayer.DI.DataBrowser browser;
        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                // The wrapper is built once and cached, so the descriptor is added to disposables
                // only on the first read. The descriptor's delegate re-reads the COM Browser
                // property, and NameProperty names it.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(wizardpaymentmethods.Browser, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = browser, GetOriginSAPValueMethod = () => wizardpaymentmethods.Browser, NameProperty = "Browser" });
                }
                return browser;
            }
        }
        CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Same lazy wrap-and-register pattern as Browser, so repeated reads return the
                // same wrapper instance.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(wizardpaymentmethods.UserFields, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => wizardpaymentmethods.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        CylaLia.BaseLayer.DI.CurrencyRestrictions currencyrestrictions;

        public string PaymentMethodCode
        {
            get
            {
                // No caching: each get and set goes straight to the COM object.
                return wizardpaymentmethods.PaymentMethodCode;
            }

            set
            {
                wizardpaymentmethods.PaymentMethodCode = value;
            }
        }

        public string Description
        {
            get
            {
                return wizardpaymentmethods.Description;
            }

            set
            {
                wizardpaymentmethods.Description = value;
            }
        }

    }
}
