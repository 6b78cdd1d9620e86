/*
 * An exception type that adds no data of its own; each constructor forwards its message, inner
 * exception or serialized state to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core2.DI.Database
{
    [Serializable()]
    public class DataLayerConnectionNotEstablischedException : Exception
    {
        public DataLayerConnectionNotEstablischedException() : base() { }
        public DataLayerConnectionNotEstablischedException(string message) : base(message) { }
        public DataLayerConnectionNotEstablischedException(string message, System.Exception inner) : base(message, inner) { }

        /// <summary>
        /// Rebuilds an instance from serialized state, which the Serializable attribute needs
        /// during deserialization.
        /// </summary>
        protected DataLayerConnectionNotEstablischedException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
