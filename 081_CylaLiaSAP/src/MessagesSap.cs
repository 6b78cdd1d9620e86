using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    /// <summary>
    /// Represents a SAP object in which users can find and manage messages sent in SAP Business One.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.Messages))]

    internal class MessagesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Messages
    {
        /// <summary>
        /// Local variable for SAPbobsCOM.Messages instance
        /// </summary>
        /// <remarks>
        /// Values should be access only via OriginalSapObject property:
        /// Getter (user SAPbobsCOM.Messages <see cref="Messages"/>) should be used to access the orignal object
        /// Setter (user SAPbobsCOM.Messages = null <see cref="Messages"/>) should be used to release reference to the object 
        /// </remarks>
        private SAPbobsCOM.Messages messages;
        /// <summary>
        /// Gets or sets an original SAP object.
        /// </summary>
        /// <value>The original sap object.</value>
        public SAPbobsCOM.Messages OriginalSapObject
        {
            get
            {
                return messages;
            }
            private set
            { messages = value; }
        }

        /// <summary>
        /// The original-object constructor is intended for internal use only.
        /// </summary>
        /// <remarks>
        /// Sets the original sap object to the value provided as parameter.
        /// </remarks>
        /// <param name="__messages">instance of the object that will be set as original</param>
        public MessagesSap(SAPbobsCOM.Messages __messages)
        {
            messages = (SAPbobsCOM.Messages)__messages;
        }

        private string token;

        /// <summary>
        /// Selects the transaction context that Add checks and passes on; it is null until set.
        /// </summary>
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        /// <summary>
        /// Converts between the add-on and DI priority enums in both directions.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoMsgPriorities Priority
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoMsgPriorities>(messages.Priority);
            }
            set
            {
                messages.Priority = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoMsgPriorities>(value);
            }
        }

        public string Subject
        {
            get
            {
                return messages.Subject;
            }
            set
            {
                messages.Subject = value;
            }
        }

        public string MessageText
        {
            get
            {
                return messages.MessageText;
            }
            set
            {
                messages.MessageText = value;
            }
        }

        CylaLia.BaseLayer.DI.Attachments attachments;

        public CylaLia.BaseLayer.DI.Attachments Attachments
        {
            get
            {
                if (attachments == null)
                {
                    // The wrapper is created once and cached, so repeated reads return the same
                    // instance and register only one dispose descriptor.
                    attachments = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Attachments>(messages.Attachments, this);
                    // The descriptor keeps a delegate that rereads messages.Attachments rather
                    // than a captured value, so it follows whichever object the wrapper holds at
                    // that moment.
                    disposables.Add(new SAP.BaseCom.DisposeDecriptor { BaseObject = attachments, GetOriginSAPValueMethod = () => messages.Attachments, NameProperty = "Attachments" });
                }
                return attachments;
            }
        }

        /// <summary>
        /// Contains a RecipientsObject object.
        /// </summary>
        CylaLia.BaseLayer.DI.Recipients recipients;

        public CylaLia.BaseLayer.DI.Recipients Recipients
        {
            get
            {
                if (recipients == null)
                {
                    // Cached on first access like Attachments; recipients added through this
                    // wrapper stay on the same underlying collection for later reads.
                    recipients = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Recipients>(messages.Recipients, this);
                    disposables.Add(new SAP.BaseCom.DisposeDecriptor { BaseObject = recipients, GetOriginSAPValueMethod = () => messages.Recipients, NameProperty = "Recipients" });
                }
                return recipients;
            }
        }

        public int AttachmentEntry
        {
            get
            {
                return messages.AttachmentEntry;
            }
            set
            {
                messages.AttachmentEntry = value;
            }
        }

        public int Add()
        {
            // When the token already has an open transaction, the add joins it directly; otherwise
            // the add runs as a single execution outside any transaction.
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                // The DI return code is captured before Execute runs, so the caller receives the
                // result of messages.Add itself.
                int ReturnValueOR = messages.Add(); Execute(OriginalSapObject, "Add"); return ReturnValueOR;
            }
            else {
                {
                    return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                    {
                        int ReturnValueOR = messages.Add();
                        Execute(OriginalSapObject, "Add");
                        return ReturnValueOR;
                    }
                    , Token);
                }
            }
        }

        public void AddDataColumn(string Title, string Text, CylaLia.BaseLayer.DI.BoObjectTypes Object, string ObjectKey)
        {
            // The add-on enum is converted to the DI enum before the call, so the object type must
            // have a matching DI value.
            var Object_All_1 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoObjectTypes>(Object);
            messages.AddDataColumn(Title, Text, Object_All_1, ObjectKey);
            // Execute runs only after the DI call returns, and it receives the wrapped object
            // together with the operation name.
            Execute(OriginalSapObject, "AddDataColumn");
        }


        /// <summary>
        /// Disposes the specified object.
        /// </summary>
        public override void DisposeImp()
        {
            {
                // The COM reference is released first and the field is cleared afterwards, so
                // later access through OriginalSapObject gets null instead of a released object.
                SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
            }
        }

        /// <summary>
        /// Returns the underlying SAP object for direct manipulation
        /// </summary>
        /// <remarks>
        /// The method should be used only when there is lack of implenentation of some function/property in the CylaLia wrapper
        /// </remarks>
        /// <returns>The underlying SAP object</returns>
        public override object GetOriginalSapObject()
        {
            return messages;
        }


        /// <summary>
        /// Sets the original sap object.
        /// </summary>
        /// <remarks>
        /// Intented for internal use only.
        /// </remarks>
        /// <param name="newObject">instance of the object that will be set as original</param>
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if anything other than a DI Messages object is
            // passed; cached Attachments and Recipients wrappers are left as they are.
            messages = (SAPbobsCOM.Messages)newObject;
        }


    }
}
