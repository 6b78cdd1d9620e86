/*
 * Declares a serializable exception type whose constructors each pass their arguments unchanged to
 * System.Exception, adding no state of its own.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.Core2.Translations
{
    [LogException(Level=LogLevel.Warning)]
    [Serializable]
    public class MessageTranslationFileNotFoundException : Exception
    {
        public MessageTranslationFileNotFoundException()
            :base(){}
        public MessageTranslationFileNotFoundException(string message)
            : base(message){}
        public MessageTranslationFileNotFoundException(string message, Exception inner)
            : base(message, inner){}
        /// <summary>
        /// Deserialization rebuilds the exception through this constructor, as [Serializable] types
        /// expect; no extra fields need restoring.
        /// </summary>
        protected MessageTranslationFileNotFoundException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

    }

}
