/*
 * Defines the message that is written to and read from a stream, the exceptions for setup and send
 * failures, and string constants for event kinds. A message carries a type, sender, text,
 * string-keyed parameters and a response flag. It writes itself either as XML or in binary form
 * and is read back with the matching static method. Binary reads go through a binder that resolves
 * only the types a message is built from, so a stream naming any other type fails with a
 * serialization exception.
 */
using System;

namespace CylaLia.Core.UI.PipeEvents
{
    using PostSharp.Patterns.Diagnostics;
    using System.Collections.Generic;
    using System.IO;

    public class EventTypes
    {
        public const string RightClick = "rightClick";
        public const string Shift = "shift";
        public const string Control = "control";
    }

    [System.Serializable]
    public class EventServerInitializationException : Exception
    {
        public EventServerInitializationException() { }
        public EventServerInitializationException(string message) : base(message) { }
        public EventServerInitializationException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// This constructor lets runtime serialization rebuild the exception from stored data.
        /// </summary>
        [Log("detailed")]
        protected EventServerInitializationException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }

    [Serializable()]
    public class SendMessageException : Exception
    {
        public SendMessageException() { }
        public SendMessageException(string message) : base(message) { }
        public SendMessageException(string message, Exception inner) : base(message, inner) { }
        [Log("detailed")]
        protected SendMessageException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class Message : EventArgs
    {
        public bool WaitForResponse { get; set; }

        public string EventType { get; set; }

        public string EventSender { get; set; }

        public string MessageText { get; set; }

        public Dictionary<string, object> Parameters { get; set; }

        public Message()
        { }

        [Log("extreeme")]
        public void SerializeXml(Stream stream)
        {
            // The serializer is built from the Message type on each call.
            var ser = new System.Xml.Serialization.XmlSerializer(typeof(Message));
            ser.Serialize(stream, this);
        }

        [Log("extreeme")]
        public static Message DeserializeXml(Stream stream)
        {
            var ser = new System.Xml.Serialization.XmlSerializer(typeof(Message));
            var objResult = ser.Deserialize(stream);
            // If the stream's root element is not a Message, this cast throws.
            var msg = (Message)objResult;
            return msg;
        }

        [Log("extreeme")]
        public void Serialize(Stream stream)
        {
            var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            bf.Serialize(stream, this);
        }

        [Log("extreeme")]
        public static Message Deserialize(Stream stream)
        {
            var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // The binder must be set before Deserialize so that every type the stream names is
            // resolved through it.
            bf.Binder = new MessageBinder();
            var deserMessage = bf.Deserialize(stream);
            var result = (Message)deserMessage;
            return result;
        }
    }

    /// <summary>
    /// Lets a message bring only its own types (its parameters as a string-keyed dictionary); any other type stops the read.
    /// </summary>
    public class MessageBinder : System.Runtime.Serialization.SerializationBinder
    {
        /// <summary>
        /// The comparer entry is the runtime type of the default string comparer, which a
        /// default-built Dictionary&lt;string, object&gt; stores along with its entries.
        /// </summary>
        private static readonly Type[] MessageTypes = { typeof(Message), typeof(Dictionary<string, object>), typeof(KeyValuePair<string, object>), EqualityComparer<string>.Default.GetType() };

        public override Type BindToType(string assemblyName, string typeName)
        {
            // Matching uses only the full type name and ignores assemblyName, so
            // "CylaLia.Core.UI.PipeEvents.Message" resolves to Message from any assembly name.
            foreach (var t in MessageTypes)
                if (t.FullName == typeName)
                    return t;
            // Throwing here ends the whole read and yields no partial message.
            throw new System.Runtime.Serialization.SerializationException(string.Format("Type {0} is not allowed in a message", typeName));
        }
    }
}
