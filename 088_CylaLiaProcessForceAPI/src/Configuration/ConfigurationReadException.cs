/*
 * Application exception for configuration read failures, built from a message and an optional
 * cause.
 */
namespace CylaLia.ProcessForce.API.Configuration
{
    using System;

    public class ConfigurationReadException : ApplicationException
    {
        public ConfigurationReadException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the underlying exception available as InnerException.
        /// </summary>
        public ConfigurationReadException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
