/*
 * Declares a serializable exception whose constructors only forward an optional message and inner
 * exception to the base Exception.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core2.DI.Database
{
    [Serializable]
    public class IncorrectSQLParameterException : Exception
    {
        public IncorrectSQLParameterException()
        {
        }

        public IncorrectSQLParameterException(string message) : base(message)
        {
        }

        /// <summary>
        /// The inner exception becomes InnerException, keeping the original cause.
        /// </summary>
        public IncorrectSQLParameterException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Deserialization calls this constructor to rebuild the exception's state.
        /// </summary>
        protected IncorrectSQLParameterException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
