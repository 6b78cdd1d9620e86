/*
 * Defines a serializable exception type that only forwards to Exception's constructors, so callers
 * can catch this failure by its type.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core.DI.Database.Exceptions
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
        /// Keeps the underlying failure as InnerException, so its stack trace is not lost when
        /// wrapped.
        /// </summary>
        public DatabaseCreditionalsRecivingException(string message, Exception inner) : base(message, inner)
        {
        }

        protected DatabaseCreditionalsRecivingException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
