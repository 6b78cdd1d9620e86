/*
 * Exposes phone, fax, e-mail and foreign-language address, header and phone fields as read-write
 * string properties, each forwarding its get and set to the member of the same name on
 * userdefaultgroups.
 */
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class UserDefaultGroupsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.UserDefaultGroups
    {
        /// <summary>
        /// Nothing is stored or checked in this class, so a null or empty value is handed to
        /// userdefaultgroups exactly as given.
        /// </summary>
        public string PhoneNumber2 { get { return userdefaultgroups.PhoneNumber2; } set { userdefaultgroups.PhoneNumber2 = value; } }

        public string FaxNumber { get { return userdefaultgroups.FaxNumber; } set { userdefaultgroups.FaxNumber = value; } }

        public string eMail { get { return userdefaultgroups.eMail; } set { userdefaultgroups.eMail = value; } }

        public string AddressinForeignLanguage { get { return userdefaultgroups.AddressinForeignLanguage; } set { userdefaultgroups.AddressinForeignLanguage = value; } }

        public string PrintingHeaderInForeignLangu { get { return userdefaultgroups.PrintingHeaderInForeignLangu; } set { userdefaultgroups.PrintingHeaderInForeignLangu = value; } }

        public string PhoneNumber1ForeignLang { get { return userdefaultgroups.PhoneNumber1ForeignLang; } set { userdefaultgroups.PhoneNumber1ForeignLang = value; } }
    }
}
