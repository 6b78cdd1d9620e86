/*
 * Defines a serializable exception type with no fields of its own, carrying only a message and an
 * optional inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    [Serializable]
    public class SimpleDictionaryInstallException : Exception
    {
        public SimpleDictionaryInstallException()
        {
        }

        public SimpleDictionaryInstallException(string message)
            : base(message)
        {
        }

        public SimpleDictionaryInstallException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Serialization rebuilds the exception through this constructor; the base restores the
        /// message and inner exception.
        /// </summary>
        protected SimpleDictionaryInstallException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
