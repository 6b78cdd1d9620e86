/*
 * Assembly-internal exception type whose second constructor forwards its message to the base
 * Exception.
 */
using System;

namespace CylaLia.LicenseServer.API.Exceptions
{
    internal class InvalidHardwareKeyException : Exception
    {
        public InvalidHardwareKeyException()
        {
        }

        public InvalidHardwareKeyException(string message)
            : base(message)
        { 
        }
    }
}
