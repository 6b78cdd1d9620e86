/*
 * Application exception for configuration update failures, built from a message and an optional
 * cause.
 */
namespace CylaLia.ProcessForce.API.Configuration
{
    using System;

    public class ConfigurationUpdateException : ApplicationException
    {
        public ConfigurationUpdateException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the underlying exception available as InnerException.
        /// </summary>
        public ConfigurationUpdateException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
