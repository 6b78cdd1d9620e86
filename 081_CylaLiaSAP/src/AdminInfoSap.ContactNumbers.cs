/*
 * Exposes six contact and company-setting strings of the AdminInfo interface by forwarding each
 * get and set straight to the admininfo field used by the rest of this partial class. Nothing is
 * converted, checked or cached, so each read shows that object's current value and each write
 * reaches it at once.
 */
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class AdminInfoSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.AdminInfo
    {
        #region implementation of AdminInfo Interface
        /// <summary>
        /// Values pass through unchanged in both directions; a null or empty string is handed to
        /// admininfo exactly as given.
        /// </summary>
        public string PhoneNumber1
        {
            get
            {
                return admininfo.PhoneNumber1;
            }
            set
            {
                admininfo.PhoneNumber1 = value;
            }
        }

        public string PhoneNumber2
        {
            get
            {
                return admininfo.PhoneNumber2;
            }
            set
            {
                admininfo.PhoneNumber2 = value;
            }
        }
        public string FaxNumber
        {
            get
            {
                return admininfo.FaxNumber;
            }
            set
            {
                admininfo.FaxNumber = value;
            }
        }

        /// <summary>
        /// The lower-case name matches the admininfo member it forwards to.
        /// </summary>
        public string eMail
        {
            get
            {
                return admininfo.eMail;
            }
            set
            {
                admininfo.eMail = value;
            }
        }

        public string ManagingDirector
        {
            get
            {
                return admininfo.ManagingDirector;
            }
            set
            {
                admininfo.ManagingDirector = value;
            }
        }

        /// <summary>
        /// Which values are accepted is left entirely to admininfo, as with the other properties.
        /// </summary>
        public string ChartofAccountsTemplate
        {
            get
            {
                return admininfo.ChartofAccountsTemplate;
            }
            set
            {
                admininfo.ChartofAccountsTemplate = value;
            }
        }
        #endregion
    }
}
