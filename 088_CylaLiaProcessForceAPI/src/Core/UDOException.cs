using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Core
{
    [Serializable()]
    [Log(AttributeExclude = true)]
    public class UDOException : Exception
    {
        public UDOException()
        {
        }

        /// <summary>
        /// Stays null unless set by the two-string constructor or the setter.
        /// </summary>
        public string ObjectCode { get; set; }

        public UDOException(string message, string udotype) : base(message)
        {
            ObjectCode = udotype;
        }
        public UDOException(string message, Exception inner) : base(message, inner)
        {

        }

        protected UDOException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
