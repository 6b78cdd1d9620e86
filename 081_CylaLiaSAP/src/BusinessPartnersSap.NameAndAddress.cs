/*
 * Exposes the business partner's name, group code, street and mail address, and their zip codes,
 * by passing each get and set straight through to the matching member of the businesspartners
 * field, with no checks or conversion in these accessors.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class BusinessPartnersSap : BaseCOMBridge, BusinessPartners, IBaseSap
    {
        /// <summary>
        /// Every accessor here dereferences businesspartners, so that field must refer to an object
        /// before any of these properties are read or written.
        /// </summary>
        public string CardName
        {
            get { return businesspartners.CardName; }
            set { businesspartners.CardName = value; }
        }

        public int GroupCode
        {
            get { return businesspartners.GroupCode; }
            set { businesspartners.GroupCode = value; }
        }

        public string Address
        {
            get { return businesspartners.Address; }
            set { businesspartners.Address = value; }
        }

        public string ZipCode
        {
            get { return businesspartners.ZipCode; }
            set { businesspartners.ZipCode = value; }
        }

        public string MailAddress
        {
            get { return businesspartners.MailAddress; }
            set { businesspartners.MailAddress = value; }
        }

        public string MailZipCode
        {
            get { return businesspartners.MailZipCode; }
            set { businesspartners.MailZipCode = value; }
        }
    }
}
