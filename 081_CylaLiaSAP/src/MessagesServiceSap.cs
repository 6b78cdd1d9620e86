/*
 * Exposes a SAP Business One messages service COM object through the MessagesService interface,
 * forwarding each call to the wrapped object held in messagesservice. Results are wrapped by
 * Wrapper.Wrapper.GetWrapper, with this instance passed as their parent. The methods returning
 * inbox, outbox, sent messages or a single message, and the send method, also record a
 * DisposeDecriptor in the inherited disposables list and then call Execute with the method name.
 * DisposeImp releases the COM object, and SetOriginalSapObject can swap in another one.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.CompilerServices;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.MessagesService))]
    internal class MessagesServiceSap : BaseCOMBridge, MessagesService
    {
        /// <summary>
        /// Stays null after DisposeImp, so any later call on this instance fails.
        /// </summary>
        private SAPbobsCOM.MessagesService messagesservice;
        public SAPbobsCOM.MessagesService OriginalSapObject
        {
            get { return messagesservice; }
            private set { messagesservice = value; }
        }
        private string token;

        public MessagesServiceSap(SAPbobsCOM.MessagesService __messagesservice)
        {
            messagesservice = __messagesservice;
        }
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public object GetDataInterface(MessagesServiceDataInterfaces enumMSDI)
        {
            // The interface enum is mapped to the SAP enum by ConvertEnum before the call; unlike
            // the methods below, the result is not added to disposables.
            return Wrapper.Wrapper.GetWrapper(messagesservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.MessagesServiceDataInterfaces>(enumMSDI)), this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(messagesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(messagesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public MessageHeaders GetInbox()
        {
            dynamic _this = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MessageHeaders>(messagesservice.GetInbox(), this);

            // The lambda reads the messagesservice field when it runs, so after
            // SetOriginalSapObject it calls GetInbox on the replacement object, not the one used
            // here.
            disposables.Add(new DisposeDecriptor { BaseObject = _this, GetOriginSAPValueMethod = () => messagesservice.GetInbox(), NameMethod = "GetInbox" });

            Execute(OriginalSapObject, "GetInbox");
            return _this;
        }

        public MessageHeaders GetOutbox()
        {
            dynamic _this = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MessageHeaders>(messagesservice.GetOutbox(), this);

            disposables.Add(new DisposeDecriptor { BaseObject = _this, GetOriginSAPValueMethod = () => messagesservice.GetOutbox(), NameMethod = "GetOutbox" });

            Execute(OriginalSapObject, "GetOutbox");
            return _this;
        }

        public MessageHeaders GetSentMessages()
        {
            dynamic _this = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MessageHeaders>(messagesservice.GetSentMessages(), this);

            disposables.Add(new DisposeDecriptor { BaseObject = _this, GetOriginSAPValueMethod = () => messagesservice.GetSentMessages(), NameMethod = "GetSentMessages" });

            Execute(OriginalSapObject, "GetSentMessages");
            return _this;
        }
        public Message GetMessage(MessageHeader pMessageHeader)
        {
            // The header must be a MessageHeaderSap; for null or any other implementation, the
            // `as` cast yields null and reading OriginalSapObject throws a NullReferenceException.
            SAPbobsCOM.MessageHeader _pmessageheader = (pMessageHeader as MessageHeaderSap).OriginalSapObject;

            dynamic _this = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Message>(messagesservice.GetMessage(_pmessageheader), this);

            // The lambda captures the unwrapped header, so rerunning it fetches the message for
            // that same header.
            disposables.Add(new DisposeDecriptor { BaseObject = _this, GetOriginSAPValueMethod = () => messagesservice.GetMessage(_pmessageheader), NameMethod = "GetMessage" });

            Execute(OriginalSapObject, "GetMessage");
            return _this;
        }
        public MessageHeader SendMessage(Message pMessage)
        {
            // As in GetMessage, only a MessageSap is accepted; other or null arguments throw a
            // NullReferenceException.
            SAPbobsCOM.Message _pmessage = (pMessage as MessageSap).OriginalSapObject;

            dynamic _this = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MessageHeader>(messagesservice.SendMessage(_pmessage), this);

            // Rerunning this lambda calls SendMessage again with the same message.
            disposables.Add(new DisposeDecriptor { BaseObject = _this, GetOriginSAPValueMethod = () => messagesservice.SendMessage(_pmessage), NameMethod = "SendMessage" });

            Execute(OriginalSapObject, "SendMessage");
            return _this;
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return messagesservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object that is not a
            // SAPbobsCOM.MessagesService fails here rather than at compile time.
            messagesservice = (dynamic)newObject;
        }
    }
}
