/*
 * Adapts a SAPbobsCOM.Contacts COM object to the CylaLia base-layer Contacts interface. CardCode,
 * Notes and ContactDate read and write straight through to the wrapped object, so there is no
 * local copy to keep in sync.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Contacts))]
    partial class ContactsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Contacts, IDisposable,IBaseSap
    {
        /// <summary>
        /// Reads and writes the same field the forwarding properties use.
        /// </summary>
        public SAPbobsCOM.Contacts OriginalSapObject { get => contacts; private set => contacts = value; }
        private SAPbobsCOM.Contacts contacts;
        private string tokenValue;
        private BaseLayer.DI.Attachments attachments;
        private BaseLayer.DI.DataBrowser browser;
        private BaseLayer.DI.UserFields userfields;
        /// <summary>
        /// The argument is stored unchecked, so a null here makes the forwarding properties throw
        /// NullReferenceException.
        /// </summary>
        public ContactsSap(SAPbobsCOM.Contacts __contacts)
        {

            contacts = __contacts;

        }

        /// <summary>
        /// Held only in this wrapper and never passed to the COM object.
        /// </summary>
        public string Token { get => tokenValue; set => tokenValue = value; }

        public string CardCode { get => contacts.CardCode; set => contacts.CardCode = value; }
        public string Notes { get => contacts.Notes; set => contacts.Notes = value; }
        public DateTime ContactDate { get => contacts.ContactDate; set => contacts.ContactDate = value; }
       
    }
}
