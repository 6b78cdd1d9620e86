/*
 * Message types read and send messages through MessagesService. The inbox, outbox and sent-message
 * calls each return a MessageHeaders list; GetMessage takes one header and returns a Message, and
 * SendMessage takes a filled Message and returns a MessageHeader. A Message nests its data as
 * columns, and each column holds its own lines. Messages is a flatter shape: it takes a column's
 * title, text, object type and key in one AddDataColumn call and saves with Add, which returns an
 * int. Every interface here extends IDisposable, so each can sit in a using block.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface Message : IDisposable, IBaseSap
    {
        int User { get; set; }
        BoMsgPriorities Priority { get; set; }
        string Subject { get; set; }
        string Text { get; set; }
        /// <summary>
        /// Attachment is a plain int here, as AttachmentEntry is on Messages, rather than an
        /// attachments object.
        /// </summary>
        int Attachment { get; set; }
        MessageDataColumns MessageDataColumns { get; set; }
        /// <summary>
        /// RecipientCollection has a setter, as MessageDataColumns does, while Attachments and
        /// Recipients on Messages are read-only.
        /// </summary>
        RecipientCollection RecipientCollection { get; set; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// A column carries a name, a yes/no Link flag and its own MessageDataLines, and each line
    /// there holds a Value plus an Object and ObjectKey pair.
    /// </summary>
    [SAP]
    public interface MessageDataColumn : IDisposable, IBaseSap
    {
        string ColumnName { get; set; }
        BoYesNoEnum Link { get; set; }
        MessageDataLines MessageDataLines { get; set; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// GetEnumerator lets foreach run over the collection, and foreach (MessageDataColumn c in
    /// cols) casts each object the enumerator yields. Unlike the element type, no FromXML methods
    /// are declared, so the collection can be written as XML but not loaded from it.
    /// </summary>
    [SAP]
    public interface MessageDataColumns : IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();
        MessageDataColumn Item(object vtIndex);
        MessageDataColumn Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();

    }

    [SAP]
    public interface MessageDataLine : IDisposable, IBaseSap
    {
        string Value { get; set; }
        string Object { get; set; }
        string ObjectKey { get; set; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface MessageDataLines : IDisposable, IBaseSap
    {
        int Count { get; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();

        System.Collections.IEnumerator GetEnumerator();
        MessageDataLine Item(object vtIndex);
        MessageDataLine Add();
    }

    [SAP]
    public interface MessageHeader : IDisposable, IBaseSap
    {
        /// <summary>
        /// Code is the only settable member, so a header the caller fills in for GetMessage can
        /// carry just a code; the read flags and the separate date and time values are read-only.
        /// </summary>
        int Code { get; set; }
        BoYesNoEnum Received { get; }
        BoYesNoEnum Read { get; }
        DateTime ReceivedDate { get; }
        DateTime ReceivedTime { get; }
        DateTime SentDate { get; }
        DateTime SentTime { get; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface MessageHeaders : IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();
        MessageHeader Item(object vtIndex);
        MessageHeader Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    [SAP]
    public interface Messages : IDisposable, IBaseSap
    {
        BoMsgPriorities Priority { get; set; }
        string Subject { get; set; }
        string MessageText { get; set; }
        Attachments Attachments { get; }
        Recipients Recipients { get; }
        int AttachmentEntry { get; set; }

        int Add();
        void AddDataColumn(string Title, string Text, BoObjectTypes Object, string ObjectKey);
    }

    [SAP]
    public interface MessagesService : IDisposable, IBaseSap
    {
        /// <summary>
        /// GetDataInterface returns object, so the caller casts the result; the enum's three
        /// members are named after Message, MessageHeader and MessageHeaders.
        /// </summary>
        object GetDataInterface(MessagesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        MessageHeaders GetInbox();

        MessageHeaders GetOutbox();

        MessageHeaders GetSentMessages();

        Message GetMessage(MessageHeader pMessageHeader);
        MessageHeader SendMessage(Message pMessage);
    }

    public enum MessagesServiceDataInterfaces
    {
        msdiMessage,
        msdiMessageHeader,
        msdiMessageHeaders
    }
}
