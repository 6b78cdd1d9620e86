/*
 * Exception visible only inside this assembly, constructible with or without a message for the
 * base class.
 */
using System;

namespace CylaLia.LicenseServer.API.Exceptions
{
    internal class InvalidProductLicenseException : Exception
    {
        public InvalidProductLicenseException()
        {
        }

        public InvalidProductLicenseException(string message)
            : base(message)
        { 
        }
    }
}
