/*
 * Defines a serializable exception type with the standard message and inner-exception constructors
 * and no extra state.
 */
using System;
using System.Runtime.Serialization;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.DI.Database
{
    [Serializable]
    public class DataLayerNotInitializedException : Exception
    {
        public DataLayerNotInitializedException() { }
        public DataLayerNotInitializedException(string message) : base(message) { }
        public DataLayerNotInitializedException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Deserialization constructor that restores the exception from serialized data.
        /// </summary>
        protected DataLayerNotInitializedException(
        SerializationInfo info,
        StreamingContext context) : base(info, context)
        { }
    }
}
