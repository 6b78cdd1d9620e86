/*
 * Exposes payment wizard settings by forwarding each property to an underlying SAPbobsCOM payment
 * wizard object held by this partial class. Enum values are converted between the base-layer and
 * SAP enum types on every read and write, strings pass through unchanged, and the currency
 * restrictions child object is wrapped once and then reused.
 */
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class WizardPaymentMethodsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.WizardPaymentMethods
    {
        #region WizardPaymentMethods Members

        public CylaLia.BaseLayer.DI.BoYesNoEnum PosttoGLInterimAccount
        {
            // The PostSharp Log attribute with AttributeExclude set keeps this getter out of the
            // logging aspect; each getter here carries the same setting.
            [Log(AttributeExclude = true)]
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(wizardpaymentmethods.PosttoGLInterimAccount);
            }
            set
            {
                // Converts the base-layer value back into the SAP enum type before assigning it to
                // the COM object.
                wizardpaymentmethods.PosttoGLInterimAccount = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum <SAPbobsCOM.BoYesNoEnum >(value);
            }
        }

        /// <summary>
        /// Read-only here: there is no setter, so the key can only be read from the COM object.
        /// </summary>
        public int BankAccountKey
        {
            [Log(AttributeExclude = true)]
            get
            {
                return wizardpaymentmethods.BankAccountKey;
            }
        }

        public CylaLia.BaseLayer.DI.CurrencyRestrictions CurrencyRestrictions
        {
            [Log(AttributeExclude = true)]
            get
            {
                // The wrapper is built on the first read only; later reads return the cached
                // instance.
                if (currencyrestrictions == null)
                {
                    currencyrestrictions = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CurrencyRestrictions>(wizardpaymentmethods.CurrencyRestrictions,  this);
                    // Registered inside the null check so each wrapper is added to disposables
                    // once, with a delegate that re-reads the COM child and its property name.
                    disposables.Add(new DisposeDecriptor() { BaseObject = currencyrestrictions, GetOriginSAPValueMethod = () => { return wizardpaymentmethods.CurrencyRestrictions; }, NameProperty = "CurrencyRestrictions" });
                }
                return currencyrestrictions;
            }
        }

        public string DocType
        {
            [Log(AttributeExclude = true)]
            get
            {
                // No conversion or validation happens; the value goes straight to or from the COM
                // object, as with the other string properties below.
                return wizardpaymentmethods.DocType;
            }
            set
            {
                wizardpaymentmethods.DocType = value;
            }
        }

        public string Accepted
        {
            [Log(AttributeExclude = true)]
            get
            {
                return wizardpaymentmethods.Accepted;
            }
            set
            {
                wizardpaymentmethods.Accepted = value;
            }
        }

        public string PortfolioID
        {
            [Log(AttributeExclude = true)]
            get
            {
                return wizardpaymentmethods.PortfolioID;
            }
            set
            {
                wizardpaymentmethods.PortfolioID = value;
            }
        }

        public string CurCode
        {
            [Log(AttributeExclude = true)]
            get
            {
                return wizardpaymentmethods.CurCode;
            }
            set
            {
                wizardpaymentmethods.CurCode = value;
            }
        }

        #endregion
    }
}
