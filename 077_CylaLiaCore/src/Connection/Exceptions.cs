/*
 * Declares three exception types for the connection namespace, each a plain subclass of Exception
 * with the usual constructors: none, a message, a message with an inner exception, and a protected
 * serialization one. None adds fields or behaviour, so catch blocks can tell them apart only by
 * type.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace CylaLia.Core.Connection
{

    /// <summary>
    /// Serializable, together with the protected serialization constructor, lets formatter-based
    /// serialization rebuild this exception; any added field would also need a GetObjectData
    /// override.
    /// </summary>
    [Serializable]
    public class ConnectionNotFoundInConnectionsScopeException : Exception
    {
        public ConnectionNotFoundInConnectionsScopeException() {
        }

        public ConnectionNotFoundInConnectionsScopeException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the original failure reachable through InnerException.
        /// </summary>
        public ConnectionNotFoundInConnectionsScopeException(string message, Exception inner)
            : base(message, inner)
        {
        }


        /// <summary>
        /// The base constructor restores message, inner exception and stack trace from info.
        /// </summary>
        protected ConnectionNotFoundInConnectionsScopeException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }

    }


    [Serializable]
    public class DIConnectionCallException : Exception
    {
        public DIConnectionCallException()
        {
        }

        public DIConnectionCallException(string message)
            : base(message)
        {
        }

        public DIConnectionCallException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected DIConnectionCallException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Follows the same pattern as the two types above.
    /// </summary>
    [Serializable]
    public class TransationRollbackException : Exception
    {
        public TransationRollbackException()
        {
        }

        public TransationRollbackException(string message) : base(message)
        {
        }

        public TransationRollbackException(string message, Exception inner) : base(message, inner)
        {
        }

        protected TransationRollbackException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
    }
}
