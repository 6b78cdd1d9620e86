/*
 * Exposes contact timing, closing, phone and fax fields by reading and writing the matching
 * members of the wrapped contacts object, so each get or set acts directly on that object and
 * nothing is cached here.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class ContactsSap : BaseCOMBridge, Contacts
    {
        public DateTime ContactTime
        {
            get { return contacts.ContactTime; }
            set { contacts.ContactTime = value; }
        }

        public DateTime Recontact
        {
            get { return contacts.Recontact; }
            set { contacts.Recontact = value; }
        }

        /// <summary>
        /// Converts between this layer's BoYesNoEnum and SAPbobsCOM.BoYesNoEnum in each direction
        /// through Wrapper.ConvertEnum.
        /// </summary>
        public BoYesNoEnum Closed
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(contacts.Closed); }
            set { contacts.Closed = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public DateTime CloseDate
        {
            get { return contacts.CloseDate; }
            set { contacts.CloseDate = value; }

        }

        /// <summary>
        /// Strings pass through unchanged, with no trimming or validation here.
        /// </summary>
        public string Phone
        {
            get { return contacts.Phone; }
            set { contacts.Phone = value; }
        }

        public string Fax
        {
            get { return contacts.Fax; }
            set { contacts.Fax = value; }
        }
    }
}
