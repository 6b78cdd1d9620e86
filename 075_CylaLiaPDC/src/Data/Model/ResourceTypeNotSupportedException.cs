/*
 * Custom exception with the usual constructor set, including the protected serialization
 * constructor that, together with Serializable, lets instances be rebuilt from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.PDC.Data.Model
{
    [Serializable]
    public class ResourceTypeNotSupportedException : Exception
    {
        public ResourceTypeNotSupportedException() { }
        public ResourceTypeNotSupportedException(string message) : base(message) { }
        public ResourceTypeNotSupportedException(string message, Exception inner) : base(message, inner) { }
        protected ResourceTypeNotSupportedException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
