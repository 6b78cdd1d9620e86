/*
 * Declares a serializable exception type that adds no state of its own, only passing an optional
 * message and inner exception to the base Exception.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core2.DI.Database.Exceptions
{

    [Serializable]
    public class DatabaseCreditionalsRecivingException : Exception
    {
        public DatabaseCreditionalsRecivingException()
        {
        }

        public DatabaseCreditionalsRecivingException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception as InnerException so its details survive wrapping.
        /// </summary>
        public DatabaseCreditionalsRecivingException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data.
        /// </summary>
        protected DatabaseCreditionalsRecivingException(
          SerializationInfo info,
          StreamingContext context) : base(info, context)
        {
        }
    }

}
