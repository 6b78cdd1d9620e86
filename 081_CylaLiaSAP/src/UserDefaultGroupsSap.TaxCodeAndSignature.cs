/*
 * Exposes part of the user default group settings by forwarding each property straight to the
 * wrapped userdefaultgroups object, with no caching or checks. Four string properties pass values
 * unchanged, the signature is read-only, and the tax-use flag is converted between the wrapper's
 * BoYesNoEnum and the SAPbobsCOM one in both directions. Every accessor except the signature's
 * carries an Info-level PostSharp log aspect.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class UserDefaultGroupsSap : BaseCOMBridge, UserDefaultGroups
    {
        public string PhoneNumber2ForeignLang
        {
            [Log(LogLevel.Info)]
            get
            {
                // This code does not alter the value in either direction, so null or empty strings
                // reach the caller or the COM object exactly as given.
                return userdefaultgroups.PhoneNumber2ForeignLang;
            }
            [Log(LogLevel.Info)]
            set
            {
                userdefaultgroups.PhoneNumber2ForeignLang = value;
            }
        }

        public string FaxNumberForeignLang
        {
            [Log(LogLevel.Info)]
            get
            {
                return userdefaultgroups.FaxNumberForeignLang;
            }
            [Log(LogLevel.Info)]
            set
            {
                userdefaultgroups.FaxNumberForeignLang = value;
            }
        }

        public string DefaultTaxCode
        {
            [Log(LogLevel.Info)]
            get
            {
                return userdefaultgroups.DefaultTaxCode;
            }
            [Log(LogLevel.Info)]
            set
            {
                userdefaultgroups.DefaultTaxCode = value;
            }
        }

        public string AdditionalIdNumber
        {
            [Log(LogLevel.Info)]
            get
            {
                return userdefaultgroups.AdditionalIdNumber;
            }
            [Log(LogLevel.Info)]
            set
            {
                userdefaultgroups.AdditionalIdNumber = value;
            }
        }

        /// <summary>
        /// This getter has no setter and no log aspect, so callers can only read the signature here
        /// and reads are not logged.
        /// </summary>
        public int UserSignature => userdefaultgroups.UserSignature;

        public BoYesNoEnum UseTax
        {
            [Log(LogLevel.Info)]
            get
            {
                // ConvertEnum maps the COM enum to the wrapper's BoYesNoEnum, and the setter below
                // applies the reverse mapping.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(userdefaultgroups.UseTax);
            }
            [Log(LogLevel.Info)]
            set
            {
                userdefaultgroups.UseTax = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
