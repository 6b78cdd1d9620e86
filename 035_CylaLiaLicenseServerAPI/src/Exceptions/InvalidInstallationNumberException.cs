/*
 * Internal exception with no extra state; one constructor leaves the default message, and the
 * other passes one through.
 */
using System;

namespace CylaLia.LicenseServer.API.Exceptions
{
    internal class InvalidInstallationNumberException : Exception
    {
        public InvalidInstallationNumberException()
        {
        }

        public InvalidInstallationNumberException(string message)
            : base(message)
        { 
        }
    }
}
