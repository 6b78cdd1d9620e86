/*
 * Exception for an installation that cannot be completed, offering the standard constructors for a
 * message, an inner exception and serialization.
 */
namespace CylaLia.Core2.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class CannotFinishInstalationException : Exception
    {
        /// <summary>
        /// Falls back to a fixed message that names the install procedure to run.
        /// </summary>
        public CannotFinishInstalationException() : base("Installation Cannot be finilized please intstall procedure CT_PF_Install  ")
        {
        }

        public CannotFinishInstalationException(string message) : base(message)
        {
        }

        public CannotFinishInstalationException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Restores the exception's state during deserialization.
        /// </summary>
        protected CannotFinishInstalationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
