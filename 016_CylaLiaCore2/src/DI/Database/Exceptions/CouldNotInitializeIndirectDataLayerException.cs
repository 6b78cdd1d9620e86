/*
 * Declares a serializable exception that adds no data or behavior of its own, with constructors
 * that pass the message, inner exception or serialized state straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core2.DI.Database.Exceptions
{
    [Serializable]
    public class CouldNotInitializeIndirectDataLayerException : Exception
    {
        public CouldNotInitializeIndirectDataLayerException()
        {
        }

        public CouldNotInitializeIndirectDataLayerException(string message) 
            : base(message)
        {
        }

        /// <summary>
        /// Pass the original failure as inner so its stack trace stays reachable.
        /// </summary>
        public CouldNotInitializeIndirectDataLayerException(string message, Exception inner) 
            : base(message, inner)
        {
        }

        /// <summary>
        /// Called when a serialized instance is rebuilt; it pairs with the Serializable attribute.
        /// </summary>
        protected CouldNotInitializeIndirectDataLayerException(
            SerializationInfo info, 
            StreamingContext context) 
            : base(info, context)
        {
        }
    }
}
