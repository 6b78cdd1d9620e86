/*
 * Internal exception type; its message constructor hands the text to the base Exception unchanged.
 */
using System;

namespace CylaLia.LicenseServer.API.Exceptions
{
    internal class InvalidLicenseSignatureException : Exception
    {
        public InvalidLicenseSignatureException()
        {
        }

        public InvalidLicenseSignatureException(string message)
            : base(message)
        { 
        }
    }
}
