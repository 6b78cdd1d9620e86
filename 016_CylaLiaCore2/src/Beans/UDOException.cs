/*
 * Serializable exception that carries an optional code string beside its message; only the
 * (message, udotype) constructor sets that code, so ObjectCode otherwise stays null unless
 * assigned through the setter.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core2.Beans
{
    [Serializable()]
    public class UDOException : Exception
    {
        private string objectCode;

        public UDOException()
            : base()
        {
        }

        public string ObjectCode
        {
            get { return objectCode; }
            set { objectCode = value; }
        }

        public UDOException(string message, string udotype)
            : base(message)
        {
            objectCode = udotype;
        }

        /// <summary>
        /// Wraps an inner exception for chaining; this constructor leaves ObjectCode null.
        /// </summary>
        public UDOException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected UDOException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
