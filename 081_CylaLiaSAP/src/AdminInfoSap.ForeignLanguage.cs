/*
 * Exposes company administration settings (the default tax code and the foreign-language
 * letterhead, phone, fax and managing director fields) by forwarding each get and set straight to
 * the wrapped admininfo object, so these properties keep no local copy.
 */
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdminInfo
    {
        /// <summary>
        /// Values pass through unchecked in both directions, so null or empty strings reach
        /// admininfo exactly as given.
        /// </summary>
        public string DefaultTaxCode { get => admininfo.DefaultTaxCode; set => admininfo.DefaultTaxCode = value; }
        public string LetterHeaderinForeignLangu { get => admininfo.LetterHeaderinForeignLangu; set => admininfo.LetterHeaderinForeignLangu = value; }
        public string PhoneNumber1ForeignLang { get => admininfo.PhoneNumber1ForeignLang; set => admininfo.PhoneNumber1ForeignLang = value; }
        public string PhoneNumber2ForeignLang { get => admininfo.PhoneNumber2ForeignLang; set => admininfo.PhoneNumber2ForeignLang = value; }
        public string FaxNumberForeignLang { get => admininfo.FaxNumberForeignLang; set => admininfo.FaxNumberForeignLang = value; }
        public string ManagingDirectorForeignLan { get => admininfo.ManagingDirectorForeignLan; set => admininfo.ManagingDirectorForeignLan = value; }
    }
}
