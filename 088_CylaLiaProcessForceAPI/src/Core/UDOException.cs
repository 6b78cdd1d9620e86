/*
 * Exception for ProcessForce user-defined object errors that can carry the affected object's code
 * in ObjectCode; the ObjectTypes overload stores the enum member's name there.
 */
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

        public string ObjectCode { get; set; }

        public UDOException(string message, string udotype) : base(message)
        {
            ObjectCode = udotype;
        }
        /// <summary>
        /// The object is named by its ProcessForce object type.
        /// </summary>
        public UDOException(string message, ObjectTypes objectType) : this(message, objectType.ToString())
        {
        }

        /// <summary>
        /// Keeps the inner exception as the cause but leaves ObjectCode null, as the parameterless
        /// constructor does.
        /// </summary>
        public UDOException(string message, Exception inner) : base(message, inner)
        {

        }

        protected UDOException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
