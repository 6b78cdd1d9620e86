/*
 * Exposes a subset of a contact's properties by forwarding them to the underlying SAP `contacts`
 * COM object. Scalar properties read and write straight through. `Priority` converts between the
 * two enum types on each access. `Attachments` and `Browser` create their wrappers lazily on first
 * read, cache them in fields and record each one in `disposables`.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class ContactsSap : BaseCom.BaseCOMBridge, Contacts
    {
        [LogException()]
        [Log()]
        public string Subject
        {
            get { return contacts.Subject; }
            set { contacts.Subject = value; }
        }
        [LogException()]
        [Log()]
        public int DocType
        {
            get { return contacts.DocType; }
            set { contacts.DocType = value; }
        }
        /// <summary>
        /// Only a getter is exposed, so callers cannot assign `DocNum` through this class.
        /// </summary>
        [LogException()]
        [Log()]
        public string DocNum { get { return contacts.DocNum; } }

        [LogException()]
        [Log()]
        public string DocEntry
        {
            get { return contacts.DocEntry; }
            set { contacts.DocEntry = value; }
        }
        [LogException()]
        [Log()]
        public Attachments Attachments
        {
            get
            {
                // The wrapper is built on the first read and cached in `attachments`. Later reads
                // return that same instance, and it is added to `disposables` only once.
                if (attachments == null)
                {
                    attachments = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Attachments>(contacts.Attachments, this);
                    // The descriptor pairs the cached wrapper with its property name and a lambda
                    // that rereads `contacts.Attachments` from the COM object.
                    disposables.Add(new BaseCom.DisposeDecriptor()
                    {
                        BaseObject = attachments,
                        GetOriginSAPValueMethod = () => { return contacts.Attachments; },
                        NameProperty = "Attachments"
                    });
                }
                return attachments;
            }
        }

        [LogException()]
        [Log()]
        public DataBrowser Browser
        {
            get
            {
                // Same lazy pattern as `Attachments`: the first read builds and caches the wrapper
                // and registers it, and later reads reuse it.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(contacts.Browser, this);
                    disposables.Add(new BaseCom.DisposeDecriptor()
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () => { return contacts.Browser; },
                        NameProperty = "Browser"
                    });
                }
                return browser;
            }
        }
        [LogException()]
        [Log()]
        public int ContactCode
        {
            get { return contacts.ContactCode; }
        }

        [LogException()]
        [Log()]
        public BoMsgPriorities Priority
        {
            get
            {
                // `ConvertEnum` turns the `SAPbobsCOM` priority into this library's
                // `BoMsgPriorities`. The setter converts in the opposite direction before
                // assigning.
                return Wrapper.Wrapper.ConvertEnum<BoMsgPriorities>(contacts.Priority);
            }
            set
            {
                contacts.Priority = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoMsgPriorities>(value);
            }
        }
        [LogException()]
        [Log()]
        public string Details
        {
            get
            {
                return contacts.Details;
            }
            set
            {
                contacts.Details = value;
            }
        }
    }
}
