/*
 * Application exception for rejected configuration values, built from a message and an optional
 * cause.
 */
namespace CylaLia.ProcessForce.API.Configuration
{
    using System;

    public class InvalidConfigurationValueException : ApplicationException
    {
        public InvalidConfigurationValueException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the underlying exception available as InnerException.
        /// </summary>
        public InvalidConfigurationValueException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
