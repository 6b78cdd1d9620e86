/*
 * Defines three exception types that add no members or logic of their own. Each forwards the four
 * standard Exception constructor shapes to the base class, so callers can tell the failures apart
 * only by type in catch clauses.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core.DI.Database
{
    [Serializable]
    [Log]
    public class TableNameMissingException : Exception
    {
        public TableNameMissingException() { }

        public TableNameMissingException(string message) : base(message) { }

        public TableNameMissingException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// Serialization constructor. Together with [Serializable], it lets a serialized instance
        /// of this derived type be rebuilt from its stored data.
        /// </summary>
        protected TableNameMissingException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }
    }

    [Serializable]
    [Log]
    public class ResultColumnsMissingException : Exception
    {
        public ResultColumnsMissingException() { }

        public ResultColumnsMissingException(string message) : base(message) { }

        public ResultColumnsMissingException(string message, Exception inner) : base(message, inner) { }

        protected ResultColumnsMissingException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }
    }

    [Serializable]
    [Log]
    public class SQLQueryException : Exception
    {
        public SQLQueryException() { }

        public SQLQueryException(string message) : base(message) { }

        public SQLQueryException(string message, Exception inner) : base(message, inner) { }

        protected SQLQueryException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }
    }
}
