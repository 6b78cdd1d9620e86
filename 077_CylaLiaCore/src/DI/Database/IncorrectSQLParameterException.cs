/*
 * Exception for SQL parameter errors, with the usual four constructors and [Log] so that PostSharp
 * logging applies to its members.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.Core.DI.Database
{
    [Log]
    [Serializable]
    public class IncorrectSQLParameterException : Exception
    {
        public IncorrectSQLParameterException() { }
        public IncorrectSQLParameterException(string message) : base(message) { }
        public IncorrectSQLParameterException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// The runtime calls this when it deserializes this [Serializable] exception.
        /// </summary>
        protected IncorrectSQLParameterException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
