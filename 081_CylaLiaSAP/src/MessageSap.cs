/*
 * Adapts a SAPbobsCOM.Message COM object to the Message interface, with scalar properties reading
 * and writing the wrapped object directly. The child collections are wrapped lazily on first read
 * and added to the inherited disposables list, each with a delegate that reads the live COM value
 * again. The XML import and export methods call the COM method first and then pass the original
 * object and the method name to the inherited Execute. DisposeImp releases the COM object and
 * clears the reference, which leaves the forwarding members with no object to reach.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Message))]
    internal class MessageSap : BaseCom.BaseCOMBridge, Message
    {
        /// <summary>
        /// Every forwarding member reads this field at call time, so a replacement through
        /// SetOriginalSapObject takes effect at once.
        /// </summary>
        private SAPbobsCOM.Message message;

        public SAPbobsCOM.Message OriginalSapObject
        {
            get => message;
            private set => message = value;
        }

        public MessageSap(SAPbobsCOM.Message __message)
        {
            message = __message;
        }

        /// <summary>
        /// Token is kept only on the wrapper and is never passed to the COM object.
        /// </summary>
        private string token;

        public string Token
        {
            get => token;
            set => token = value;
        }

        public int User
        {
            get => message.User;
            set => message.User = value;
        }

        public BoMsgPriorities Priority
        {
            // Priority goes through Wrapper.ConvertEnum in both directions, because the interface
            // and SAPbobsCOM each declare their own BoMsgPriorities.
            get => Wrapper.Wrapper.ConvertEnum<BoMsgPriorities>(message.Priority);
            set => message.Priority = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoMsgPriorities>(value);
        }

        public string Subject
        {
            get => message.Subject;
            set => message.Subject = value;
        }

        public string Text
        {
            get => message.Text;
            set => message.Text = value;
        }

        public int Attachment
        {
            get => message.Attachment;
            set => message.Attachment = value;
        }

        private MessageDataColumns messagedatacolumns;

        public MessageDataColumns MessageDataColumns
        {
            get
            {
                // The wrapper is cached, so only the first read creates one wrapper and one
                // disposal entry. If the setter assigns null, the next read comes back here.
                if (messagedatacolumns == null)
                {
                    messagedatacolumns = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MessageDataColumns>((message.MessageDataColumns), this);
                    // The delegate reads message.MessageDataColumns when it runs, not when it is
                    // registered, so it follows any later swap of the COM object.
                    disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = messagedatacolumns, GetOriginSAPValueMethod = () => { return message.MessageDataColumns; }, NameProperty = "MessageDataColumns" });
                }

                return messagedatacolumns;
            }
            // Setting this replaces only the cached wrapper; the disposal entry already registered
            // stays unchanged.
            set => messagedatacolumns = value;
        }

        private RecipientCollection recipientcollection;

        public RecipientCollection RecipientCollection
        {
            get
            {
                if (recipientcollection == null)
                {
                    recipientcollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RecipientCollection>((message.RecipientCollection), this);
                    disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = recipientcollection, GetOriginSAPValueMethod = () => { return message.RecipientCollection; }, NameProperty = "RecipientCollection" });
                }

                return recipientcollection;
            }
            set => recipientcollection = value;
        }

        public void ToXMLFile(string bstrFileName)
        {
            message.ToXMLFile(bstrFileName);
            // ToXMLString and GetXMLSchema, by contrast, return the COM result without calling
            // Execute.
            Execute((OriginalSapObject), "ToXMLFile");
        }

        public string ToXMLString()
        {
            return message.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return message.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            message.FromXMLFile(bstrFileName);
            Execute((OriginalSapObject), "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            message.FromXMLString(bstrXML);
            Execute((OriginalSapObject), "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject((OriginalSapObject));
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return message;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Because of the dynamic cast, the conversion to SAPbobsCOM.Message is checked only at
            // run time.
            message = (dynamic)newObject;
        }
    }
}
