/*
 * Defines a serializable exception that carries only a message and an optional inner exception,
 * and adds no fields of its own.
 */
using System;
using System.Runtime.Serialization;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.DI.Database
{
    [Serializable]
    public class DataLayerConnectionNotEstablischedException : Exception
    {
        public DataLayerConnectionNotEstablischedException() { }
        public DataLayerConnectionNotEstablischedException(string message) : base(message) { }
        public DataLayerConnectionNotEstablischedException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Rebuilds the exception from serialized data so that the Serializable attribute can
        /// round-trip it.
        /// </summary>
        protected DataLayerConnectionNotEstablischedException(
        SerializationInfo info,
        StreamingContext context) : base(info, context)
        { }
    }
}
