using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class UserDefaultGroupsSap : BaseCOMBridge, UserDefaultGroups
    {
        /// <summary>
        /// Each string property reads and writes the COM object directly, so there is no local
        /// cache and every get reflects the ERP object's current value.
        /// </summary>
        public string PhoneNumber2ForeignLang
        {
            [LogInfo]
            get
            {
                return userdefaultgroups.PhoneNumber2ForeignLang;
            }
            [LogInfo]
            set
            {
                userdefaultgroups.PhoneNumber2ForeignLang = value;
            }
        }

        public string FaxNumberForeignLang
        {
            [LogInfo]
            get
            {
                return userdefaultgroups.FaxNumberForeignLang;
            }
            [LogInfo]
            set
            {
                userdefaultgroups.FaxNumberForeignLang = value;
            }
        }

        public string DefaultTaxCode
        {
            [LogInfo]
            get
            {
                return userdefaultgroups.DefaultTaxCode;
            }
            [LogInfo]
            set
            {
                userdefaultgroups.DefaultTaxCode = value;
            }
        }

        public string AdditionalIdNumber
        {
            [LogInfo]
            get
            {
                return userdefaultgroups.AdditionalIdNumber;
            }
            [LogInfo]
            set
            {
                userdefaultgroups.AdditionalIdNumber = value;
            }
        }

        /// <summary>
        /// Read-only with no LogInfo attribute, so reads of the signature are not logged, unlike
        /// the other properties.
        /// </summary>
        public int UserSignature => userdefaultgroups.UserSignature;

        public BoYesNoEnum UseTax
        {
            [LogInfo]
            get
            {
                // The COM enum and the program's BoYesNoEnum are distinct types, so each direction
                // converts through ConvertEnum rather than casting.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(userdefaultgroups.UseTax);
            }
            [LogInfo]
            set
            {
                userdefaultgroups.UseTax = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
